/*
 * Carries a referral string and a device ID as the Grunt message named "ReferralTracking1", in two
 * wire formats. WriteData and InnerRead put tag byte 16 before each field and let ShouldReadNext
 * decide for each field whether it is read. WriteDataV1 and InnerReadV1 put the int 42 before each
 * field and stop at the first marker that is missing or different. The setters keep both strings
 * non-null, and Equals and GetHashCode rely on this.
 */
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
public class ReferralTracking : GruntMessage
{
	#region Constants
	private const string FULL_NAME = "ReferralTracking1";
	#endregion
	private string referalData = "";
	private string deviceID = "";
	public ReferralTracking() : base(FULL_NAME) {
	}
	public ReferralTracking(GruntReader reader) : base(FULL_NAME, reader) {
	}
	public override void InnerRead(GruntReader reader) {
		if (reader.DataLeftInGroup()) {
			// Any action other than READ or SKIP falls through and still tries the next field.
			switch (ShouldReadNext(16, reader))
			{
				case ReadAction.READ:
					ReferalData = reader.ReadString();
					break;
				case ReadAction.SKIP:
					return;
			}
		}
		if (reader.DataLeftInGroup()) {
			var action = ShouldReadNext(16, reader);
			if (action != ReadAction.READ) { return; }
			DeviceID = reader.ReadString();
			return;
		}
	}
	public override void WriteData(GruntWriter writer) {
		writer.Write((byte)16);
		writer.Write(ReferalData);
		writer.Write((byte)16);
		writer.Write(DeviceID);
		writer.Flush();
	}

	public override void InnerReadV1(GruntReader reader, bool skipFirst) {
		if(!skipFirst)
		{
			// When skipFirst is true, the first marker is not read here. Otherwise, no data left
			// or a value other than 42 leaves both strings empty.
			if(!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {return;}
		}
		ReferalData = reader.ReadString();
		if(!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {return;}
		DeviceID = reader.ReadString();
	}

	public override void WriteDataV1(GruntWriter writer) {
		writer.Write(42);
		writer.Write(referalData);
		writer.Write(42);
		writer.Write(deviceID);
		writer.Flush();
	}

	public string ReferalData {
		get { return this.referalData; }
		// Null is stored as an empty string, so the Equals calls in Equals(ReferralTracking)
		// cannot throw.
		set { this.referalData = value == null ? "" : value; }
	}

	public string DeviceID {
		get { return this.deviceID; }
		set { this.deviceID = value == null ? "" : value; }
	}

	public override bool Equals(object obj)	{
		var o = obj as ReferralTracking;
		if (o != null) { return Equals(o); }
		return base.Equals(obj);
	}

	public bool Equals(ReferralTracking o) {
		if (o == null) { return false; }
		if (!o.ReferalData.Equals(ReferalData)) { return false; }
		if (!o.DeviceID.Equals(DeviceID)) { return false; }
		return true;
	}
	/// <summary>
	/// Built from the fields that Equals compares, so equal messages hash alike.
	/// </summary>
	public override int GetHashCode() { return StaticComparer.Hash(ReferalData, DeviceID); }
}
}

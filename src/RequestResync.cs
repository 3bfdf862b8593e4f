/*
 * Wraps one integer request number in the message named "RequestResync1". The tagged format writes
 * byte 16 and then the int, and reads the value only when ShouldReadNext returns READ. The V1
 * format writes the int 42 and then the value.
 */
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
public class RequestResync : GruntMessage
{
	#region Constants
	private const string FULL_NAME = "RequestResync1";
	#endregion
	private int requestNum;
	public RequestResync() : base(FULL_NAME) {
	}
	public RequestResync(GruntReader reader) : base(FULL_NAME, reader) {
	}
	public override void InnerRead(GruntReader reader) {
		if (reader.DataLeftInGroup()) {
			var action = ShouldReadNext(16, reader);
			if (action != ReadAction.READ) { return; }
			RequestNum = reader.ReadInt32();
			return;
		}
	}
	public override void WriteData(GruntWriter writer) {
		writer.Write((byte)16);
		writer.Write(RequestNum);
		writer.Flush();
	}

	public override void InnerReadV1(GruntReader reader, bool skipFirst) {
		if(!skipFirst)
		{
			// A marker other than 42 has already been consumed by ReadInt32 when this returns, and
			// RequestNum keeps its current value.
			if(!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {return;}
		}
		RequestNum = reader.ReadInt32();
	}

	public override void WriteDataV1(GruntWriter writer) {
		writer.Write(42);
		writer.Write(requestNum);
		writer.Flush();
	}

	public int RequestNum {
		get { return this.requestNum; }
		set { this.requestNum = value; }
	}

	public override bool Equals(object obj)	{
		var o = obj as RequestResync;
		if (o != null) { return Equals(o); }
		return base.Equals(obj);
	}

	public bool Equals(RequestResync o) {
		if (o == null) { return false; }
		// Only RequestNum is compared, matching the single value hashed below.
		if (!o.RequestNum.Equals(RequestNum)) { return false; }
		return true;
	}
	/// <summary>
	/// Built from the fields that Equals compares, so equal messages hash alike.
	/// </summary>
	public override int GetHashCode() { return StaticComparer.Hash(RequestNum); }
}
}

/*
 * Holds a diamond count, a flag for showing a dialog and a request number as the message
 * "ResyncData1". The fields go out in a fixed order: int32, boolean, int32. Each follows tag byte
 * 16 in WriteData or the int 42 in WriteDataV1, and the read methods expect the same order.
 * InnerRead checks each field with ShouldReadNext. InnerReadV1 reads Diamonds after an optional
 * first marker and checks a marker before each later field.
 */
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
public class ResyncData : GruntMessage
{
	#region Constants
	private const string FULL_NAME = "ResyncData1";
	#endregion
	private int diamonds;
	private bool showDialog;
	private int requestNum;
	public ResyncData() : base(FULL_NAME) {
	}
	public ResyncData(GruntReader reader) : base(FULL_NAME, reader) {
	}
	public override void InnerRead(GruntReader reader) {
		if (reader.DataLeftInGroup()) {
			switch (ShouldReadNext(16, reader))
			{
				case ReadAction.READ:
					Diamonds = reader.ReadInt32();
					break;
				case ReadAction.SKIP:
					return;
			}
		}
		if (reader.DataLeftInGroup()) {
			// A SKIP here leaves ShowDialog and RequestNum at their defaults.
			switch (ShouldReadNext(16, reader))
			{
				case ReadAction.READ:
					ShowDialog = reader.ReadBoolean();
					break;
				case ReadAction.SKIP:
					return;
			}
		}
		if (reader.DataLeftInGroup()) {
			var action = ShouldReadNext(16, reader);
			// For the last field, any action other than READ simply ends the read, so there is no
			// separate SKIP case.
			if (action != ReadAction.READ) { return; }
			RequestNum = reader.ReadInt32();
			return;
		}
	}
	public override void WriteData(GruntWriter writer) {
		writer.Write((byte)16);
		writer.Write(Diamonds);
		writer.Write((byte)16);
		writer.Write(ShowDialog);
		writer.Write((byte)16);
		writer.Write(RequestNum);
		writer.Flush();
	}

	public override void InnerReadV1(GruntReader reader, bool skipFirst) {
		if(!skipFirst)
		{
			if(!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {return;}
		}
		Diamonds = reader.ReadInt32();
		// Example: if the data ends after Diamonds, DataLeftInGroup is false, so on an instance
		// whose fields were never set ShowDialog stays false and RequestNum stays 0.
		if(!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {return;}
		ShowDialog = reader.ReadBoolean();
		if(!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {return;}
		RequestNum = reader.ReadInt32();
	}

	public override void WriteDataV1(GruntWriter writer) {
		writer.Write(42);
		writer.Write(diamonds);
		writer.Write(42);
		writer.Write(showDialog);
		writer.Write(42);
		writer.Write(requestNum);
		writer.Flush();
	}

	public int Diamonds {
		get { return this.diamonds; }
		set { this.diamonds = value; }
	}

	public bool ShowDialog {
		get { return this.showDialog; }
		set { this.showDialog = value; }
	}

	public int RequestNum {
		get { return this.requestNum; }
		set { this.requestNum = value; }
	}

	public override bool Equals(object obj)	{
		var o = obj as ResyncData;
		if (o != null) { return Equals(o); }
		return base.Equals(obj);
	}

	public bool Equals(ResyncData o) {
		if (o == null) { return false; }
		// All three fields are compared in the same order in which GetHashCode hashes them.
		if (!o.Diamonds.Equals(Diamonds)) { return false; }
		if (!o.ShowDialog.Equals(ShowDialog)) { return false; }
		if (!o.RequestNum.Equals(RequestNum)) { return false; }
		return true;
	}
	public override int GetHashCode() {
		return StaticComparer.Hash(Diamonds, ShowDialog, RequestNum);
	}
}
}

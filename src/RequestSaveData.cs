/*
 * Defines "RequestSaveData1", a message with no payload: both read methods consume nothing and
 * both write methods only flush.
 */
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
public class RequestSaveData : GruntMessage
{
	#region Constants
	private const string FULL_NAME = "RequestSaveData1";
	#endregion
	public RequestSaveData() : base(FULL_NAME) {
	}
	public RequestSaveData(GruntReader reader) : base(FULL_NAME, reader) {
	}
	public override void InnerRead(GruntReader reader) {
	}
	public override void WriteData(GruntWriter writer) {
		writer.Flush();
	}

	public override void InnerReadV1(GruntReader reader, bool skipFirst) {
	}

	public override void WriteDataV1(GruntWriter writer) {
		writer.Flush();
	}

	public override bool Equals(object obj)	{
		var o = obj as RequestSaveData;
		if (o != null) { return Equals(o); }
		return base.Equals(obj);
	}

	public bool Equals(RequestSaveData o) {
		// With no fields, any non-null RequestSaveData equals any other, so GetHashCode hashes
		// nothing and gives every instance the same input.
		return o != null;
	}
	public override int GetHashCode() { return StaticComparer.Hash(); }
}
}

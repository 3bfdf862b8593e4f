/*
 * Reports a change of a given amount to a resource as the message "ResourceUpdate1". The enum
 * travels as an int32 and the amount as a double. Each is preceded by tag byte 16 in the tagged
 * format or by the int 42 in the V1 format. Reading stops early when ShouldReadNext does not
 * return READ, or in V1 at a missing or wrong marker, and later fields keep their defaults.
 */
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
public class ResourceUpdate : GruntMessage
{
	#region Constants
	private const string FULL_NAME = "ResourceUpdate1";
	#endregion
	private ResourceType resourceType;
	private double delta;
	public ResourceUpdate() : base(FULL_NAME) {
	}
	public ResourceUpdate(GruntReader reader) : base(FULL_NAME, reader) {
	}
	public override void InnerRead(GruntReader reader) {
		if (reader.DataLeftInGroup()) {
			switch (ShouldReadNext(16, reader))
			{
				case ReadAction.READ:
					// The cast does not check the value, so an int that matches no named
					// ResourceType member is kept as is.
					ResourceType = (ResourceType)reader.ReadInt32();
					break;
				case ReadAction.SKIP:
					return;
			}
		}
		if (reader.DataLeftInGroup()) {
			var action = ShouldReadNext(16, reader);
			if (action != ReadAction.READ) { return; }
			Delta = reader.ReadDouble();
			return;
		}
	}
	public override void WriteData(GruntWriter writer) {
		writer.Write((byte)16);
		writer.Write((int)this.ResourceType);
		writer.Write((byte)16);
		writer.Write(Delta);
		writer.Flush();
	}

	public override void InnerReadV1(GruntReader reader, bool skipFirst) {
		if(!skipFirst)
		{
			if(!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {return;}
		}
		ResourceType = (ResourceType)reader.ReadInt32();
		if(!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {return;}
		Delta = reader.ReadDouble();
	}

	public override void WriteDataV1(GruntWriter writer) {
		writer.Write(42);
		writer.Write((int)resourceType);
		writer.Write(42);
		writer.Write(delta);
		writer.Flush();
	}

	public ResourceType ResourceType {
		get { return this.resourceType; }
		set { this.resourceType = value; }
	}

	public double Delta {
		get { return this.delta; }
		set { this.delta = value; }
	}

	public override bool Equals(object obj)	{
		var o = obj as ResourceUpdate;
		if (o != null) { return Equals(o); }
		return base.Equals(obj);
	}

	public bool Equals(ResourceUpdate o) {
		if (o == null) { return false; }
		if (!o.ResourceType.Equals(this.ResourceType)) { return false; }
		// double.Equals treats NaN as equal to NaN, so two NaN deltas compare equal here.
		if (!o.Delta.Equals(Delta)) { return false; }
		return true;
	}
	public override int GetHashCode() { return StaticComparer.Hash(ResourceType, Delta); }
}
}

/*
 * Carries two Int64 values, Timestamp and ServerDelay, as the GruntMessage named Ping1. One
 * read/write pair handles the byte-prefixed layout, and the other handles the layout with an Int32
 * 0x2a marker before each value. Both pairs keep Timestamp first.
 */
using GalneZa.Grunt;
using System;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public class Ping : GruntMessage
	{
		private const string FULL_NAME = "Ping1";

		private Int64 timestamp;
		private Int64 serverDelay;

		public Ping() : base(FULL_NAME) {}
		public Ping(GruntReader reader) : base(FULL_NAME, reader) {}

		public override void InnerRead(GruntReader reader)
		{
			// If DataLeftInGroup is false or ShouldReadNext gives SKIP, the field keeps its
			// current value. A SKIP here also stops the method before ServerDelay.
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
				case ReadAction.READ: Timestamp = reader.ReadInt64(); break;
				case ReadAction.SKIP: return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
				case ReadAction.READ: ServerDelay = reader.ReadInt64(); break;
				case ReadAction.SKIP: return;
				}
			}
		}

		public override void WriteData(GruntWriter writer)
		{
			writer.Write((byte)16);
			writer.Write(Timestamp);

			writer.Write((byte)16);
			writer.Write(ServerDelay);

			writer.Flush();
		}

		public override void InnerReadV1(GruntReader reader, Boolean skipFirst)
		{
			// With skipFirst true, Timestamp is read with no marker check. A wrong or missing
			// marker before ServerDelay returns and leaves ServerDelay unchanged.
			if (!skipFirst) { if (!reader.DataLeftInGroup() || reader.ReadInt32() != 0x2a) return; }
			this.Timestamp = reader.ReadInt64();

			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 0x2a) return;
			this.ServerDelay = reader.ReadInt64();
		}

		public override void WriteDataV1(GruntWriter writer)
		{
			writer.Write(0x2a);
			writer.Write(timestamp);

			writer.Write(0x2a);
			writer.Write(serverDelay);

			writer.Flush();
		}

		public Int64 Timestamp
		{
			get { return this.timestamp; }
			set { this.timestamp = value; }
		}

		public Int64 ServerDelay
		{
			get { return this.serverDelay; }
			set { this.serverDelay = value; }
		}

		public override bool Equals(object obj)
		{
			Ping other = obj as Ping;
			if (other != null)
			{
				return this.Equals(other);
			}
			return base.Equals(obj);
		}

		/// <summary>
		/// A null o gives false. Both values are compared exactly.
		/// </summary>
		public bool Equals(Ping o)
		{

			if (o == null) return false;
			if (!o.Timestamp.Equals(this.Timestamp)) return false;

			if (!o.ServerDelay.Equals(this.ServerDelay)) return false;

			return true;
		}
		/// <summary>
		/// Covers the same two values as Equals, so equal pings hash alike as long as the two lists
		/// match.
		/// </summary>
		public override int GetHashCode()
		{
			return StaticComparer.Hash(this.Timestamp, this.ServerDelay);
		}
	}
}

using System;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	/// <summary>
	/// Single-field message carrying an int delta. Each form writes one marker, then the value.
	/// </summary>
	public class DiamondsUpdate : GruntMessage
	{
		private const string FULL_NAME = "DiamondsUpdate1";

		private int delta;


		public DiamondsUpdate() : base(FULL_NAME)
		{
		}

		public DiamondsUpdate(GruntReader reader) : base(FULL_NAME, reader)
		{
		}

		public override void InnerRead(GruntReader reader)
		{
			if (reader.DataLeftInGroup())  // is there any more data?
			{
				// Expect a byte representing `TYPE:` 000 `FIELD:` 0001, aka 16
				ReadAction action = ShouldReadNext(16, reader);
				// A SKIP, or any action other than READ, leaves delta at its current value.
				switch(action)
				{
					case ReadAction.READ:
				    	// finally read in!
						delta = reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			// if the reader is done, just return
			// if field is optional, use its default value
			// otherwise, it stays null and dev has to deal with the null case, unless its repeated
		}

		public override void WriteData(GruntWriter writer)
		{
			// start by writing the first field identifier to the stream.
			// Every field will have its own binary constant, where we say I'm now doing field X and the data is of type Y
			// Type is represented by the first few bits of that number.
			// Here we write out a 16 which is really `TYPE:` 000 `FIELD:` 0001
			writer.Write((byte)16);
			writer.Write(Delta);
			// flush compeletely to the stream
			writer.Flush();

		}

		public override void InnerReadV1(GruntReader reader, bool skipFirst)
		{
			if (!skipFirst)
			{
				if (!reader.DataLeftInGroup())
				{
					return;
				}
				// Check if we're starting the ReadV1 stream. This happens if the xml schema says it's the first thing we read.
				if (reader.ReadInt32() != 42)
				{
					return;
				}
			}
			// With skipFirst true the caller has already read the 42, so the value is read
			// directly.
			delta = reader.ReadInt32();
		}

		public override void WriteDataV1(GruntWriter writer)
		{
			// v1 messages all start with the v1 marker so the external reader
			// will know how and what to read.
			writer.Write(42);
			writer.Write(delta);
			// flush completely to the stream and return
			writer.Flush();
		}

		public int Delta
		{
			get
			{
				return delta;
			}
			set
			{
				delta = value;
			}
		}

		public override bool Equals(object obj)
		{
			DiamondsUpdate item = obj as DiamondsUpdate;
			if(item != null)
			{
				return this.Equals(item);
			}
			else
			{
				return base.Equals(obj);
			}
		}

		public bool Equals(DiamondsUpdate o)
		{
			if(o == null)
			{
				return false;
			}
			if(!o.Delta.Equals(this.Delta))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Hashes only Delta, matching Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return StaticComparer.Hash(this.Delta);
		}
	}
}

/*
 * Carries a UserTime value and a long time. In both layouts Type is written first and Time second:
 * WriteData and InnerRead tag each value with a GruntFieldType byte, and WriteDataV1 and
 * InnerReadV1 put the int 42 before each value. This order is the reverse of the tutorial
 * messages, where Time comes first.
 */
using System;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public class UpdateUserTime : GruntMessage
	{
		private const string FULL_NAME = "UpdateUserTime1";

		private UserTime type;
		private long time;

		public UpdateUserTime() 
			:base(FULL_NAME)
		{
		}

		public UpdateUserTime(GruntReader reader) 
			: base(FULL_NAME, reader)
		{
		}

		public override void InnerRead(GruntReader reader)
		{
			if(reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(GruntFieldType.Int32, reader))
				{
					case ReadAction.READ:
						// The int is cast to UserTime with no range check, so any Int32 value is
						// kept as it is.
						Type = (UserTime)reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}

			if(reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(GruntFieldType.Int64, reader))
				{
					case ReadAction.READ:
						Time = reader.ReadInt64();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
		}
		
		public override void WriteData(GruntWriter writer)
		{
			writer.Write((byte)GruntFieldType.Int32);
			writer.Write((int)Type);
			writer.Write((byte)GruntFieldType.Int64);
			writer.Write(Time);
			
			writer.Flush();
		}

		/// <summary>
		/// With skipFirst false, an empty group or a first marker other than 42 leaves both fields
		/// unchanged; with skipFirst true, the reader must already be at the Type value.
		/// </summary>
		public override void InnerReadV1(GruntReader reader, bool skipFirst)
		{
			if(!skipFirst)
			{
				if(!reader.DataLeftInGroup())
				{
					return;
				}

				if(reader.ReadInt32() != 42)
				{
					return;
				}
			}

			Type = (UserTime)reader.ReadInt32();

			if(!reader.DataLeftInGroup())
			{
				return;
			}

			if(reader.ReadInt32() != 42)
			{
				return;
			}

			Time = reader.ReadInt64();
		}

		public override void WriteDataV1(GruntWriter writer)
		{
			writer.Write(42);
			writer.Write((int)type);
			writer.Write(42);
			writer.Write(time);
			
			writer.Flush();
		}

		public UserTime Type
		{
			get { return type; }
			set { type = value; }
		}
		
		public long Time
		{
			get { return time; }
			set { time = value; }
		}

		public override bool Equals(object obj)
		{
			// Objects that are not UpdateUserTime, null included, are compared by base.Equals.
			UpdateUserTime o = obj as UpdateUserTime;
			if(o != null)
			{
				return Equals(o);
			}
			return base.Equals(obj);
		}
		
		public bool Equals(UpdateUserTime o)
		{
			if(o == null)
			{
				return false;
			}
			if(!o.Type.Equals(Type))
			{
				return false;
			}
			if(!o.Time.Equals(Time))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Built from the fields that Equals compares, so equal messages hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return StaticComparer.Hash(Type, Time);
		}
	}
}

/*
 * Carries a tutorial completion as a Time value and a TutorialType, and converts it to and from
 * two wire layouts through the GruntMessage hooks. In the tagged layout, WriteData puts a type
 * byte before each value and InnerRead checks it. In the V1 layout, WriteDataV1 puts the int 42
 * before each value and InnerReadV1 checks that instead. Both layouts keep the order Time then
 * TutorialType, so each reader must change together with its writer.
 */
using System;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public class TutorialFinish : GruntMessage
	{
		private const string FULL_NAME = "TutorialFinish1";

		private long time;
		private TutorialType tutorialType;

		public TutorialFinish() 
			:base(FULL_NAME)
		{
		}

		public TutorialFinish(GruntReader reader) 
			: base(FULL_NAME, reader)
		{
		}

		/// <summary>
		/// Fields are read in write order; a missing trailing field leaves the property at its
		/// default, and SKIP stops reading with later fields unset.
		/// </summary>
		public override void InnerRead(GruntReader reader)
		{
			if(reader.DataLeftInGroup())
			{
				// Any result other than READ or SKIP reads nothing here and falls through to the
				// next field check.
				switch(ShouldReadNext(GruntFieldType.Int64, reader))
				{
					case ReadAction.READ:
						Time = reader.ReadInt64();
						break;
					case ReadAction.SKIP:
						return;
				}
			}

			if(reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(GruntFieldType.Int32, reader))
				{
					case ReadAction.READ:
						TutorialType = (TutorialType)reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
		}
		
		public override void WriteData(GruntWriter writer)
		{
			// Each type byte must match the type InnerRead passes to ShouldReadNext at the same
			// position.
			writer.Write((byte)GruntFieldType.Int64);
			writer.Write(Time);
			writer.Write((byte)GruntFieldType.Int32);
			writer.Write((int)TutorialType);
			
			writer.Flush();
		}

		public override void InnerReadV1(GruntReader reader, bool skipFirst)
		{
			// When skipFirst is true the first marker is not checked, so the reader must already
			// be at the Time value.
			if(!skipFirst)
			{
				if(!reader.DataLeftInGroup())
				{
					return;
				}

				// A marker other than 42 ends the read with both fields left as they were.
				if(reader.ReadInt32() != 42)
				{
					return;
				}
			}

			Time = reader.ReadInt64();

			if(!reader.DataLeftInGroup())
			{
				return;
			}

			if(reader.ReadInt32() != 42)
			{
				return;
			}

			TutorialType = (TutorialType)reader.ReadInt32();
		}

		public override void WriteDataV1(GruntWriter writer)
		{
			writer.Write(42);
			writer.Write(time);
			writer.Write(42);
			writer.Write((int)tutorialType);
			
			writer.Flush();
		}

		public long Time
		{
			get { return time; }
			set { time = value; }
		}
		
		public TutorialType TutorialType
		{
			get { return tutorialType; }
			set { tutorialType = value; }
		}

		public override bool Equals(object obj)
		{
			TutorialFinish o = obj as TutorialFinish;
			if(o != null)
			{
				return Equals(o);
			}
			return base.Equals(obj);
		}
		
		public bool Equals(TutorialFinish o)
		{
			if(o == null)
			{
				return false;
			}
			if(!o.Time.Equals(Time))
			{
				return false;
			}
			if(!o.TutorialType.Equals(TutorialType))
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
			return StaticComparer.Hash(Time, TutorialType);
		}
	}
}

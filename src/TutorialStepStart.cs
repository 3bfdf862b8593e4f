/*
 * Describes the start of a tutorial step with Time, TutorialType, a step name and a step number.
 * Its code matches TutorialStepFinish field for field; only the class and the FULL_NAME given to
 * both base constructors differ. WriteData and InnerRead use a type byte per value, and
 * WriteDataV1 and InnerReadV1 use the int 42 per value. Every path keeps the same field order.
 */
using System;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public class TutorialStepStart : GruntMessage
	{
		private const string FULL_NAME = "TutorialStepStart1";

		private long time;
		private TutorialType tutorialType;
		private string tutorialStepName = "";
		private int tutorialStepNum;

		public TutorialStepStart() 
			:base(FULL_NAME)
		{
		}

		public TutorialStepStart(GruntReader reader) 
			: base(FULL_NAME, reader)
		{
		}

		/// <summary>
		/// Reads up to four fields in write order. The end of the group stops further reads and
		/// SKIP returns at once. Any other ShouldReadNext result passes over that field, so a
		/// message with fewer fields still loads, with the rest at their defaults.
		/// </summary>
		public override void InnerRead(GruntReader reader)
		{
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

			if(reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(GruntFieldType.DataString, reader))
				{
					case ReadAction.READ:
						TutorialStepName = reader.ReadString();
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
						TutorialStepNum = reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
		}
		
		/// <summary>
		/// The type bytes Int64, Int32, DataString, Int32 here must stay in step with the types
		/// InnerRead asks ShouldReadNext about.
		/// </summary>
		public override void WriteData(GruntWriter writer)
		{
			writer.Write((byte)GruntFieldType.Int64);
			writer.Write(Time);
			writer.Write((byte)GruntFieldType.Int32);
			writer.Write((int)TutorialType);
			writer.Write((byte)GruntFieldType.DataString);
			writer.Write(TutorialStepName);
			writer.Write((byte)GruntFieldType.Int32);
			writer.Write(TutorialStepNum);
			
			writer.Flush();
		}

		/// <summary>
		/// Each V1 value must be preceded by a 42 marker; skipFirst drops the check on the first
		/// marker, so the reader must then be at the Time value.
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

			if(!reader.DataLeftInGroup())
			{
				return;
			}

			if(reader.ReadInt32() != 42)
			{
				return;
			}

			TutorialStepName = reader.ReadString();

			if(!reader.DataLeftInGroup())
			{
				return;
			}

			// Example: markers 42, 42, 42 and then 7 set Time, TutorialType and TutorialStepName,
			// and TutorialStepNum keeps its previous value.
			if(reader.ReadInt32() != 42)
			{
				return;
			}

			TutorialStepNum = reader.ReadInt32();
		}

		public override void WriteDataV1(GruntWriter writer)
		{
			writer.Write(42);
			writer.Write(time);
			writer.Write(42);
			writer.Write((int)tutorialType);
			writer.Write(42);
			writer.Write(tutorialStepName);
			writer.Write(42);
			writer.Write(tutorialStepNum);
			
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
		
		public string TutorialStepName
		{
			get { return tutorialStepName; }
			// Keeps the name non-null, so Equals can call TutorialStepName.Equals on the other
			// message without a null check.
			set { tutorialStepName = value == null ? "" : value; }
		}
		
		public int TutorialStepNum
		{
			get { return tutorialStepNum; }
			set { tutorialStepNum = value; }
		}

		public override bool Equals(object obj)
		{
			TutorialStepStart o = obj as TutorialStepStart;
			if(o != null)
			{
				return Equals(o);
			}
			return base.Equals(obj);
		}
		
		public bool Equals(TutorialStepStart o)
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
			if(!o.TutorialStepName.Equals(TutorialStepName))
			{
				return false;
			}
			if(!o.TutorialStepNum.Equals(TutorialStepNum))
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
			return StaticComparer.Hash(Time, TutorialType, TutorialStepName, TutorialStepNum);
		}
	}
}

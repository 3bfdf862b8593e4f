/*
 * Holds a finished tutorial step as Time, TutorialType, a step name and a step number, and
 * serializes it in two layouts. WriteData and InnerRead tag each value with a GruntFieldType byte,
 * while WriteDataV1 and InnerReadV1 put the int 42 before each value. All four methods use the
 * same field order. The string field is kept non-null by its initializer and setter, so Equals and
 * GetHashCode can call into it without null checks.
 */
using System;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public class TutorialStepFinish : GruntMessage
	{
		private const string FULL_NAME = "TutorialStepFinish1";

		private long time;
		private TutorialType tutorialType;
		/// <summary>
		/// Starts as "" rather than null; together with the setter, this keeps Equals from calling
		/// Equals on a null string.
		/// </summary>
		private string tutorialStepName = "";
		private int tutorialStepNum;

		public TutorialStepFinish() 
			:base(FULL_NAME)
		{
		}

		public TutorialStepFinish(GruntReader reader) 
			: base(FULL_NAME, reader)
		{
		}

		/// <summary>
		/// Each field is optional on read: reading stops at the end of the group, and SKIP stops
		/// before later fields, which keep their current values.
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
				// The step name is the only DataString field; a result that is neither READ nor
				// SKIP leaves it unchanged and moves on to the step number.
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
		/// Writes all four fields every time, even when they hold defaults, in the order InnerRead
		/// checks them.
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

			// No DataLeftInGroup check precedes this read: once a marker has been accepted, or
			// skipped through skipFirst, its value is read unconditionally.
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

			// Example: a stream holding 42, time, 42, type and then ending returns here, with the
			// name and number unchanged.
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
			// Null becomes "", so reads, Equals and GetHashCode never see a null name.
			set { tutorialStepName = value == null ? "" : value; }
		}
		
		public int TutorialStepNum
		{
			get { return tutorialStepNum; }
			set { tutorialStepNum = value; }
		}

		public override bool Equals(object obj)
		{
			TutorialStepFinish o = obj as TutorialStepFinish;
			if(o != null)
			{
				return Equals(o);
			}
			return base.Equals(obj);
		}
		
		/// <summary>
		/// A null o gives false.
		/// </summary>
		public bool Equals(TutorialStepFinish o)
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
			// The comparison is ordinal and case-sensitive, from string.Equals(string), so "Intro"
			// and "intro" count as different steps.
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

		public override int GetHashCode()
		{
			return StaticComparer.Hash(Time, TutorialType, TutorialStepName, TutorialStepNum);
		}
	}
}

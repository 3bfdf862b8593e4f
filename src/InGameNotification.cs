/*
 * Holds an in-game notification (a type, display text and display duration) and serializes it in
 * two layouts. InnerRead and WriteData mark each field with the byte 16 and let ShouldReadNext
 * decide whether to read it. InnerReadV1 and WriteDataV1 put an int 42 tag in front of each field
 * instead. Both layouts write type, text and duration in that order. Equals and GetHashCode
 * compare and hash the same three values.
 */
using System;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	#pragma warning disable
	public class InGameNotification : GruntMessage
	{
		const string FULL_NAME = "InGameNotification1";
		
		InGameNotificationType type;
		string displayText = "";
		/// <summary>
		/// Defaults to 3 instead of 0. A message whose duration is never read or set keeps this
		/// value.
		/// </summary>
		float duration = 3;
		
		/// <summary>
		///  Base constructor for this class. Do not use with reading.
		/// </summary>
		public InGameNotification() : base(FULL_NAME) 
		{
		}

		public InGameNotification(GruntReader reader) : base(FULL_NAME, reader) 
		{
		}

		/// <summary>
		/// Reads type, text and duration in write order while the group has data. SKIP aborts the
		/// read, and any other non-READ result leaves that field's current value, for example the
		/// default duration of 3.
		/// </summary>
		public override void InnerRead(GruntReader reader)
		{
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						type = (InGameNotificationType) reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						displayText = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			
			if (reader.DataLeftInGroup())
			{
				ReadAction action = ShouldReadNext(16, reader);
				if (action != ReadAction.READ) return;
				// ReadSingle reads the float that WriteData writes for Duration.
				duration = reader.ReadSingle();
			}
		}
		
		/// <summary>
		/// Always writes all three fields, with the enum written as int.
		/// </summary>
		public override void WriteData(GruntWriter writer)
		{
			writer.Write((byte) 16);
			writer.Write((int) Type);
			writer.Write((byte) 16);
			writer.Write(DisplayText);
			writer.Write((byte) 16);
			writer.Write(Duration);
			writer.Flush();
		}
		
		/// <summary>
		/// skipFirst true means the caller has already read the tag before type. The first missing
		/// group or non-42 tag ends the read and leaves later fields unchanged.
		/// </summary>
		public override void InnerReadV1(GruntReader reader, bool skipFirst)
		{
			if (!skipFirst)
			{
				if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) return; // 42 is the tag for type
			}
			type = (InGameNotificationType) reader.ReadInt32();
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) return; // 42 is the tag for displayText
			displayText = reader.ReadString();
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) return; // 42 is the tag for duration
			duration = reader.ReadSingle();
		}

		public override void WriteDataV1(GruntWriter writer)
		{
			writer.Write(42);
			writer.Write((int) type);
			writer.Write(42);
			writer.Write(displayText);
			writer.Write(42);
			writer.Write(duration);
			writer.Flush();	
		}
		
		public InGameNotificationType Type
		{
			get { return type; }
			set { type = value; }
		}

		public string DisplayText
		{
			get { return displayText; }
			// Null becomes an empty string, which keeps DisplayText.Equals in Equals from being
			// called on null through this path.
			set { displayText = value == null ? "" : value; }
		}

		public float Duration
		{
			get { return duration; }
			set { duration = value; }
		}

		public override bool Equals(object obj)
		{
			InGameNotification casted = obj as InGameNotification;
			if (casted != null)
				return Equals(casted);
			return base.Equals(obj);
		}
		
		/// <summary>
		/// Compares type, text and duration. float.Equals treats NaN as equal to NaN, unlike ==.
		/// </summary>
		public bool Equals(InGameNotification o)
		{
			if (o == null) return false;
			if (!o.Type.Equals(Type)) return false;
			if (!o.DisplayText.Equals(DisplayText)) return false;
			if (!o.Duration.Equals(Duration)) return false;
			return true;
		}
		
		public override int GetHashCode()
		{
			return StaticComparer.Hash(Type, DisplayText, Duration);
		}
	}
	#pragma warning restore
}

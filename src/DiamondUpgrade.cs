using System;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	/// <summary>
	/// Eight scalar fields. Both binary forms are positional: WriteData puts tag 16 before each
	/// field, WriteDataV1 puts 42 before each, and the readers expect the same order.
	/// </summary>
	public class DiamondUpgrade : GruntMessage
	{
		private const string FULL_NAME = "DiamondUpgrade1";

		private long time;
		private EmpireType empireType;
		private BusinessType businessType;
		private UpgradeType upgradeType;
		private double upgradeValue;
		private int cost;
		private double resourceGained;
		private BusinessResourceType resourceGainedType;


		public DiamondUpgrade() : base(FULL_NAME)
		{
		}

		public DiamondUpgrade(GruntReader reader) : base(FULL_NAME, reader)
		{
		}

		/// <summary>
		/// Fields are read in write order. The end of data or a SKIP stops reading, and the
		/// remaining fields keep their current values.
		/// </summary>
		public override void InnerRead(GruntReader reader)
		{
			if (reader.DataLeftInGroup())  // is there any more data?
			{
				// Expect a byte representing `TYPE:` 000 `FIELD:` 0001, aka 16
				ReadAction action = ShouldReadNext(16, reader);
				// Any action other than READ or SKIP moves on to the next field without reading a
				// value.
				switch(action)
				{
					case ReadAction.READ:
				    	// finally read in!
						time = reader.ReadInt64();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			// Is there more data?
			if (reader.DataLeftInGroup())
			{
				// Expect a byte representing `TYPE:` 000 `FIELD:` 0001, aka 16
				ReadAction action = ShouldReadNext(16, reader);
				switch(action)
				{
					case ReadAction.READ:
				    	// finally read in!
						empireType = (EmpireType)reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			// Is there more data?
			if (reader.DataLeftInGroup())
			{
				// Expect a byte representing `TYPE:` 000 `FIELD:` 0001, aka 16
				ReadAction action = ShouldReadNext(16, reader);
				switch(action)
				{
					case ReadAction.READ:
				    	// finally read in!
						businessType = (BusinessType)reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			// Is there more data?
			if (reader.DataLeftInGroup())
			{
				// Expect a byte representing `TYPE:` 000 `FIELD:` 0001, aka 16
				ReadAction action = ShouldReadNext(16, reader);
				switch(action)
				{
					case ReadAction.READ:
				    	// finally read in!
						upgradeType = (UpgradeType)reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			// Is there more data?
			if (reader.DataLeftInGroup())
			{
				// Expect a byte representing `TYPE:` 000 `FIELD:` 0001, aka 16
				ReadAction action = ShouldReadNext(16, reader);
				switch(action)
				{
					case ReadAction.READ:
				    	// finally read in!
						upgradeValue = reader.ReadDouble();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			// Is there more data?
			if (reader.DataLeftInGroup())
			{
				// Expect a byte representing `TYPE:` 000 `FIELD:` 0001, aka 16
				ReadAction action = ShouldReadNext(16, reader);
				switch(action)
				{
					case ReadAction.READ:
				    	// finally read in!
						cost = reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			// Is there more data?
			if (reader.DataLeftInGroup())
			{
				// Expect a byte representing `TYPE:` 000 `FIELD:` 0001, aka 16
				ReadAction action = ShouldReadNext(16, reader);
				switch(action)
				{
					case ReadAction.READ:
				    	// finally read in!
						resourceGained = reader.ReadDouble();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			// Is there more data?
			if (reader.DataLeftInGroup())
			{
				// Expect a byte representing `TYPE:` 000 `FIELD:` 0001, aka 16
				ReadAction action = ShouldReadNext(16, reader);
				switch(action)
				{
					case ReadAction.READ:
				    	// finally read in!
						resourceGainedType = (BusinessResourceType)reader.ReadInt32();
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
			// The reader uses ReadInt64 for this field, so Time must stay a 64-bit value.
			writer.Write(Time);
			writer.Write((byte)16);
			// Enums go out as int and are cast back on read, so an int with no named member still
			// round-trips.
			writer.Write((int)EmpireType);
			writer.Write((byte)16);
			writer.Write((int)BusinessType);
			writer.Write((byte)16);
			writer.Write((int)UpgradeType);
			writer.Write((byte)16);
			writer.Write(UpgradeValue);
			writer.Write((byte)16);
			writer.Write(Cost);
			writer.Write((byte)16);
			writer.Write(ResourceGained);
			writer.Write((byte)16);
			writer.Write((int)ResourceGainedType);
			// flush compeletely to the stream
			writer.Flush();

		}

		/// <summary>
		/// After the first field, each field must be preceded by 42. A missing marker or the end of
		/// data stops the read and leaves the later fields as they were.
		/// </summary>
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
			// When skipFirst is true the caller has already taken the first 42, so the first value
			// is read directly.
			time = reader.ReadInt64();
			if (!reader.DataLeftInGroup())
			{
				return;
			}
			if (reader.ReadInt32() != 42)
			{
				return;
			}
			empireType = (EmpireType)reader.ReadInt32();
			if (!reader.DataLeftInGroup())
			{
				return;
			}
			if (reader.ReadInt32() != 42)
			{
				return;
			}
			businessType = (BusinessType)reader.ReadInt32();
			if (!reader.DataLeftInGroup())
			{
				return;
			}
			if (reader.ReadInt32() != 42)
			{
				return;
			}
			upgradeType = (UpgradeType)reader.ReadInt32();
			if (!reader.DataLeftInGroup())
			{
				return;
			}
			if (reader.ReadInt32() != 42)
			{
				return;
			}
			upgradeValue = reader.ReadDouble();
			if (!reader.DataLeftInGroup())
			{
				return;
			}
			if (reader.ReadInt32() != 42)
			{
				return;
			}
			cost = reader.ReadInt32();
			if (!reader.DataLeftInGroup())
			{
				return;
			}
			if (reader.ReadInt32() != 42)
			{
				return;
			}
			resourceGained = reader.ReadDouble();
			if (!reader.DataLeftInGroup())
			{
				return;
			}
			if (reader.ReadInt32() != 42)
			{
				return;
			}
			resourceGainedType = (BusinessResourceType)reader.ReadInt32();
		}

		public override void WriteDataV1(GruntWriter writer)
		{
			// v1 messages all start with the v1 marker so the external reader
			// will know how and what to read.
			writer.Write(42);
			// The leading 42 doubles as the separator for time; each later field gets its own.
			writer.Write(time);
			writer.Write(42);
			writer.Write((int)empireType);
			writer.Write(42);
			writer.Write((int)businessType);
			writer.Write(42);
			writer.Write((int)upgradeType);
			writer.Write(42);
			writer.Write(upgradeValue);
			writer.Write(42);
			writer.Write(cost);
			writer.Write(42);
			writer.Write(resourceGained);
			writer.Write(42);
			writer.Write((int)resourceGainedType);
			// flush completely to the stream and return
			writer.Flush();
		}

		public long Time
		{
			get
			{
				return time;
			}
			set
			{
				time = value;
			}
		}

		public EmpireType EmpireType
		{
			get
			{
				return empireType;
			}
			set
			{
				empireType = value;
			}
		}

		public BusinessType BusinessType
		{
			get
			{
				return businessType;
			}
			set
			{
				businessType = value;
			}
		}

		public UpgradeType UpgradeType
		{
			get
			{
				return upgradeType;
			}
			set
			{
				upgradeType = value;
			}
		}

		public double UpgradeValue
		{
			get
			{
				return upgradeValue;
			}
			set
			{
				upgradeValue = value;
			}
		}

		public int Cost
		{
			get
			{
				return cost;
			}
			set
			{
				cost = value;
			}
		}

		public double ResourceGained
		{
			get
			{
				return resourceGained;
			}
			set
			{
				resourceGained = value;
			}
		}

		public BusinessResourceType ResourceGainedType
		{
			get
			{
				return resourceGainedType;
			}
			set
			{
				resourceGainedType = value;
			}
		}

		public override bool Equals(object obj)
		{
			DiamondUpgrade item = obj as DiamondUpgrade;
			if(item != null)
			{
				return this.Equals(item);
			}
			else
			{
				return base.Equals(obj);
			}
		}

		public bool Equals(DiamondUpgrade o)
		{
			if(o == null)
			{
				return false;
			}
			if(!o.Time.Equals(this.Time))
			{
				return false;
			}
			if(!o.EmpireType.Equals(this.EmpireType))
			{
				return false;
			}
			if(!o.BusinessType.Equals(this.BusinessType))
			{
				return false;
			}
			if(!o.UpgradeType.Equals(this.UpgradeType))
			{
				return false;
			}
			// double.Equals treats two NaN values as equal, unlike ==, so a NaN value still
			// compares equal to itself.
			if(!o.UpgradeValue.Equals(this.UpgradeValue))
			{
				return false;
			}
			if(!o.Cost.Equals(this.Cost))
			{
				return false;
			}
			if(!o.ResourceGained.Equals(this.ResourceGained))
			{
				return false;
			}
			if(!o.ResourceGainedType.Equals(this.ResourceGainedType))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Hashes the same eight fields Equals compares; both must change together.
		/// </summary>
		public override int GetHashCode()
		{
			return StaticComparer.Hash(this.Time, this.EmpireType, this.BusinessType,
				this.UpgradeType, this.UpgradeValue, this.Cost, this.ResourceGained,
				this.ResourceGainedType);
		}
	}
}

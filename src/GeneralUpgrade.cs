/*
 * Serializes a message of seven values (a time stamp, three values cast to and from Int32, an
 * upgrade amount, a cost and a currency code) in two wire layouts through the Grunt reader and
 * writer. WriteData and InnerRead share one layout, where each value follows a byte 16 marker and
 * reading stops early when the group runs out or ShouldReadNext answers SKIP. WriteDataV1 and
 * InnerReadV1 share another, where each value follows an Int32 42 marker. Both pairs keep the same
 * field order, and Equals and GetHashCode cover the same seven values.
 */
using System;
using GalneZa.Grunt;

#region Grunt Automatic Code Generation
namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public class GeneralUpgrade : GruntMessage
	{
		const string FULL_NAME = "GeneralUpgrade1";
		
		#region Constructors
		
		public GeneralUpgrade(GruntReader reader) : base(FULL_NAME, reader)
		{
		}
		
		#endregion
		
		#region Public Methods

		/// <summary>
		/// Reads the values in the order WriteData emits them. Each block runs only while the group
		/// still has data, and a SKIP ends the method at once. For example, a group holding only
		/// the time and empire values leaves the other five fields as they were before the call.
		/// </summary>
		public override void InnerRead(GruntReader reader)
		{
			if (reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						time = reader.ReadInt64();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						empireType = (EmpireType)reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						businessType = (BusinessType)reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						upgradeType = (UpgradeType)reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						upgradeValue = reader.ReadDouble();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						cost = reader.ReadDouble();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				// The last value uses an inverted test: any answer other than READ ends the
				// method, and so does an empty group.
				if(ShouldReadNext(16, reader) != ReadAction.READ)
				{
					return;
				}
				currencyType = (BusinessResourceType)reader.ReadInt32();
				return;
			}
		}

		/// <summary>
		/// Each value goes behind a byte 16 marker in the order InnerRead expects. Reordering one
		/// side without the other shifts every later value onto the wrong field. Enum values go out
		/// as Int32 and are cast back on read.
		/// </summary>
		public override void WriteData(GruntWriter writer)
		{
			writer.Write((byte)16);
			writer.Write(Time);
			writer.Write((byte)16);
			writer.Write((Int32)EmpireType);
			writer.Write((byte)16);
			writer.Write((Int32)BusinessType);
			writer.Write((byte)16);
			writer.Write((Int32)UpgradeType);
			writer.Write((byte)16);
			writer.Write(UpgradeValue);
			writer.Write((byte)16);
			writer.Write(Cost);
			writer.Write((byte)16);
			writer.Write((Int32)CurrencyType);
			writer.Flush();
		}
		
		/// <summary>
		/// When skipFirst is true, the caller has already consumed the leading marker, so reading
		/// starts at the time value. Each later marker test consumes four bytes even when they are
		/// not 42. It then returns, leaving every later field unchanged.
		/// </summary>
		public override void InnerReadV1(GruntReader reader, bool skipFirst)
		{
			if (!skipFirst) { if (!(reader.DataLeftInGroup() && reader.ReadInt32() == 42)) { return; } }
			time = reader.ReadInt64();
			if (!(reader.DataLeftInGroup() && reader.ReadInt32() == 42)) { return; }
			empireType = (EmpireType)reader.ReadInt32();
			if (!(reader.DataLeftInGroup() && reader.ReadInt32() == 42)) { return; }
			businessType = (BusinessType)reader.ReadInt32();
			if (!(reader.DataLeftInGroup() && reader.ReadInt32() == 42)) { return; }
			upgradeType = (UpgradeType)reader.ReadInt32();
			if (!(reader.DataLeftInGroup() && reader.ReadInt32() == 42)) { return; }
			upgradeValue = reader.ReadDouble();
			if (!(reader.DataLeftInGroup() && reader.ReadInt32() == 42)) { return; }
			cost = reader.ReadDouble();
			if (!(reader.DataLeftInGroup() && reader.ReadInt32() == 42)) { return; }
			currencyType = (BusinessResourceType)reader.ReadInt32();
		}

		/// <summary>
		/// Uses the fields where WriteData uses the properties. The properties are plain
		/// pass-throughs, so the values match, but each marker here is an Int32 42 rather than a
		/// byte.
		/// </summary>
		public override void WriteDataV1(GruntWriter writer)
		{
			writer.Write(42);
			writer.Write(time);
			writer.Write(42);
			writer.Write((Int32)empireType);
			writer.Write(42);
			writer.Write((Int32)businessType);
			writer.Write(42);
			writer.Write((Int32)upgradeType);
			writer.Write(42);
			writer.Write(upgradeValue);
			writer.Write(42);
			writer.Write(cost);
			writer.Write(42);
			writer.Write((Int32)currencyType);
			writer.Flush();
		}

		#endregion
		#region Public Properties
		
		public long Time
		{
			get
			{
				return this.time;
			}
			set
			{
				this.time = value;
			}
		}
		public EmpireType EmpireType
		{
			get
			{
				return this.empireType;
			}
			set
			{
				this.empireType = value;
			}
		}
		public BusinessType BusinessType
		{
			get
			{
				return this.businessType;
			}
			set
			{
				this.businessType = value;
			}
		}
		public UpgradeType UpgradeType
		{
			get
			{
				return this.upgradeType;
			}
			set
			{
				this.upgradeType = value;
			}
		}
		public double UpgradeValue
		{
			get
			{
				return this.upgradeValue;
			}
			set
			{
				this.upgradeValue = value;
			}
		}
		public double Cost
		{
			get
			{
				return this.cost;
			}
			set
			{
				this.cost = value;
			}
		}
		public BusinessResourceType CurrencyType
		{
			get
			{
				return this.currencyType;
			}
			set
			{
				this.currencyType = value;
			}
		}
		
		#endregion
		#region Private Members
		
		long time;
		EmpireType empireType;
		BusinessType businessType;
		UpgradeType upgradeType;
		double upgradeValue;
		double cost;
		BusinessResourceType currencyType;
		#endregion
		
		public GeneralUpgrade() : base(FULL_NAME) {}
		/// <summary>
		/// Falls back to base.Equals for null or for objects that are not GeneralUpgrade instances.
		/// </summary>
		public override bool Equals(object obj)
		{
			GeneralUpgrade o = obj as GeneralUpgrade;
			if(o != null)
			{
				return Equals(o);
			}
			return base.Equals(obj);
		}
		public bool Equals(GeneralUpgrade o)
		{
			if(o == null) { return false; }
			if(!o.Time.Equals(Time)) { return false; }
			if(!o.EmpireType.Equals(EmpireType)) { return false; }
			if(!o.BusinessType.Equals(BusinessType)) { return false; }
			if(!o.UpgradeType.Equals(UpgradeType)) { return false; }
			// Double.Equals treats NaN as equal to NaN, so two upgrades with NaN amounts still
			// compare equal here, unlike with ==.
			if(!o.UpgradeValue.Equals(UpgradeValue)) { return false; }
			if(!o.Cost.Equals(Cost)) { return false; }
			if(!o.CurrencyType.Equals(CurrencyType)) { return false; }
			return true;
		}
		/// <summary>
		/// Hashes the same seven values that Equals compares, so a field added to one must be added
		/// to the other.
		/// </summary>
		public override int GetHashCode()
		{
			return StaticComparer.Hash(Time, EmpireType, BusinessType, UpgradeType, UpgradeValue, Cost,
				CurrencyType);
		}
	}
}
#endregion

/*
 * Holds a special-manager hire event (time, empire type, special manager type, cost and currency
 * type) and serializes it in two layouts. In the layout used by InnerRead and WriteData, each
 * field has a byte 16 marker in front of it that ShouldReadNext inspects. The layout used by
 * InnerReadV1 and WriteDataV1 puts an int 42 tag in front of each field. Both layouts use one
 * fixed field order, so readers and writers must stay aligned. The equality and hashing members
 * use the same five fields.
 */
using System;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	#pragma warning disable
	public class HireUpgradeManager : GruntMessage
	{
		/// <summary>
		/// Name given to both base constructors.
		/// </summary>
		const string FULL_NAME = "HireUpgradeManager1";
		
		long time;
		EmpireType empireType;
		SpecialManagerType specialManagerType;
		double cost;
		BusinessResourceType currencyType;
		
		/// <summary>
		///  Base constructor for this class. Do not use with reading.
		/// </summary>
		public HireUpgradeManager() : base(FULL_NAME) 
		{
		}

		/// <summary>
		/// Hands the reader to the base; the parameterless constructor is for messages built in
		/// code.
		/// </summary>
		public HireUpgradeManager(GruntReader reader) : base(FULL_NAME, reader) 
		{
		}

		/// <summary>
		/// Each field is guarded by DataLeftInGroup, so a stream that ends early leaves the
		/// remaining fields at their defaults. SKIP stops reading altogether, while a result other
		/// than READ or SKIP skips only that field's assignment and continues.
		/// </summary>
		public override void InnerRead(GruntReader reader)
		{
			if (reader.DataLeftInGroup())
			{
				// 16 matches the marker byte WriteData writes before each value.
				switch (ShouldReadNext(16, reader))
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
				switch (ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						empireType = (EmpireType) reader.ReadInt32();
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
						specialManagerType = (SpecialManagerType) reader.ReadInt32();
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
						cost = reader.ReadDouble();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			
			// The final field needs no switch: any result other than READ simply returns.
			if (reader.DataLeftInGroup())
			{
				ReadAction action = ShouldReadNext(16, reader);
				if (action != ReadAction.READ) return;
				currencyType = (BusinessResourceType) reader.ReadInt32();
			}
		}
		
		/// <summary>
		/// Writes all five fields every time, each after a 16 marker; enums go out as int to match
		/// the ReadInt32 casts in InnerRead.
		/// </summary>
		public override void WriteData(GruntWriter writer)
		{
			writer.Write((byte) 16);
			writer.Write(Time);
			writer.Write((byte) 16);
			writer.Write((int) EmpireType);
			writer.Write((byte) 16);
			writer.Write((int) SpecialManagerType);
			writer.Write((byte) 16);
			writer.Write(Cost);
			writer.Write((byte) 16);
			writer.Write((int) CurrencyType);
			writer.Flush();
		}
		
		/// <summary>
		/// skipFirst true means the tag in front of time has already been read by the caller.
		/// Reading stops at the first missing group or non-42 tag, and later fields keep their
		/// prior values.
		/// </summary>
		public override void InnerReadV1(GruntReader reader, bool skipFirst)
		{
			if (!skipFirst)
			{
				if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) return; // 42 is the tag for time
			}
			time = reader.ReadInt64();
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) return; // 42 is the tag for empireType
			empireType = (EmpireType) reader.ReadInt32();
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) return; // 42 is the tag for specialManagerType
			specialManagerType = (SpecialManagerType) reader.ReadInt32();
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) return; // 42 is the tag for cost
			cost = reader.ReadDouble();
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) return; // 42 is the tag for currencyType
			currencyType = (BusinessResourceType) reader.ReadInt32();
		}

		/// <summary>
		/// Produces the sequence InnerReadV1 reads when skipFirst is false: tag 42, then the value,
		/// five times.
		/// </summary>
		public override void WriteDataV1(GruntWriter writer)
		{
			writer.Write(42);
			writer.Write(time);
			writer.Write(42);
			writer.Write((int) empireType);
			writer.Write(42);
			writer.Write((int) specialManagerType);
			writer.Write(42);
			writer.Write(cost);
			writer.Write(42);
			writer.Write((int) currencyType);
			writer.Flush();	
		}
		
		public long Time
		{
			get { return time; }
			set { time = value; }
		}

		public EmpireType EmpireType
		{
			get { return empireType; }
			set { empireType = value; }
		}

		public SpecialManagerType SpecialManagerType
		{
			get { return specialManagerType; }
			set { specialManagerType = value; }
		}

		public double Cost
		{
			get { return cost; }
			set { cost = value; }
		}

		public BusinessResourceType CurrencyType
		{
			get { return currencyType; }
			set { currencyType = value; }
		}

		/// <summary>
		/// A non-HireUpgradeManager argument, null included, falls through to the base
		/// implementation.
		/// </summary>
		public override bool Equals(object obj)
		{
			HireUpgradeManager casted = obj as HireUpgradeManager;
			if (casted != null)
				return Equals(casted);
			return base.Equals(obj);
		}
		
		/// <summary>
		/// Compares the fields one at a time and returns at the first mismatch; Cost uses
		/// double.Equals, so NaN equals NaN.
		/// </summary>
		public bool Equals(HireUpgradeManager o)
		{
			if (o == null) return false;
			if (!o.Time.Equals(Time)) return false;
			if (!o.EmpireType.Equals(EmpireType)) return false;
			if (!o.SpecialManagerType.Equals(SpecialManagerType)) return false;
			if (!o.Cost.Equals(Cost)) return false;
			if (!o.CurrencyType.Equals(CurrencyType)) return false;
			return true;
		}
		
		/// <summary>
		/// Uses the same fields as Equals; add any new field to both.
		/// </summary>
		public override int GetHashCode()
		{
			return StaticComparer.Hash(Time, EmpireType, SpecialManagerType, Cost, CurrencyType);
		}
	}
	#pragma warning restore
}

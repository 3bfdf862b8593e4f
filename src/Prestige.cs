/*
 * Carries five values, an Int64 Time, an EmpireType, an Int32 PrestigeNum, a Boolean UsedDiamonds
 * and a Double SeedsGained, as the GruntMessage named Prestige1. It moves them in that order
 * through a byte-prefixed layout (InnerRead, WriteData) and an Int32-marker layout (InnerReadV1,
 * WriteDataV1). Equals and GetHashCode cover the same five values.
 */
using GalneZa.Grunt;
using System;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public class Prestige : GruntMessage
	{
		private const string FULL_NAME = "Prestige1";

		private Int64 time;
		private EmpireType empireType;
		private Int32 prestigeNum;
		private Boolean usedDiamonds;
		private Double seedsGained;

		public Prestige() : base(FULL_NAME) {}
		public Prestige(GruntReader reader) : base(FULL_NAME, reader) {}

		public override void InnerRead(GruntReader reader)
		{
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
				case ReadAction.READ: Time = reader.ReadInt64(); break;
				case ReadAction.SKIP: return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
				// C# does not check that the cast result is a named member of EmpireType, so an
				// unknown number is kept as is and later written back by WriteData.
				case ReadAction.READ: this.EmpireType = (EmpireType)reader.ReadInt32(); break;
				case ReadAction.SKIP: return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
				case ReadAction.READ: PrestigeNum = reader.ReadInt32(); break;
				case ReadAction.SKIP: return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
				case ReadAction.READ: UsedDiamonds = reader.ReadBoolean(); break;
				case ReadAction.SKIP: return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
				case ReadAction.READ: SeedsGained = reader.ReadDouble(); break;
				case ReadAction.SKIP: return;
				}
			}
		}

		public override void WriteData(GruntWriter writer)
		{
			writer.Write((byte)16);
			writer.Write(Time);

			writer.Write((byte)16);
			// The explicit cast writes the enum as the Int32 that InnerRead reads back and casts
			// again.
			writer.Write((Int32)this.EmpireType);

			writer.Write((byte)16);
			writer.Write(PrestigeNum);

			writer.Write((byte)16);
			writer.Write(UsedDiamonds);

			writer.Write((byte)16);
			writer.Write(SeedsGained);

			writer.Flush();
		}

		public override void InnerReadV1(GruntReader reader, Boolean skipFirst)
		{
			// Each field after the first needs a preceding Int32 equal to 0x2a; otherwise the
			// method returns and the later fields stay unchanged. With skipFirst true, Time is
			// read with no marker check.
			if (!skipFirst) { if (!reader.DataLeftInGroup() || reader.ReadInt32() != 0x2a) return; }
			this.Time = reader.ReadInt64();

			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 0x2a) return;
			this.EmpireType = (EmpireType)reader.ReadInt32();

			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 0x2a) return;
			this.PrestigeNum = reader.ReadInt32();

			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 0x2a) return;
			this.UsedDiamonds = reader.ReadBoolean();

			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 0x2a) return;
			this.SeedsGained = reader.ReadDouble();
		}

		public override void WriteDataV1(GruntWriter writer)
		{
			// 0x2a is an int literal, so each marker is written as an Int32 rather than the single
			// byte that WriteData uses.
			writer.Write(0x2a);
			writer.Write(time);

			writer.Write(0x2a);
			writer.Write((Int32)empireType);

			writer.Write(0x2a);
			writer.Write(prestigeNum);

			writer.Write(0x2a);
			writer.Write(usedDiamonds);

			writer.Write(0x2a);
			writer.Write(seedsGained);

			writer.Flush();
		}

		public Int64 Time
		{
			get { return this.time; }
			set { this.time = value; }
		}

		public EmpireType EmpireType
		{
			get { return this.empireType; }
			set { this.empireType = value; }
		}

		public Int32 PrestigeNum
		{
			get { return this.prestigeNum; }
			set { this.prestigeNum = value; }
		}

		public Boolean UsedDiamonds
		{
			get { return this.usedDiamonds; }
			set { this.usedDiamonds = value; }
		}

		public Double SeedsGained
		{
			get { return this.seedsGained; }
			set { this.seedsGained = value; }
		}

		public override bool Equals(object obj)
		{
			Prestige other = obj as Prestige;
			if (other != null)
			{
				return this.Equals(other);
			}
			return base.Equals(obj);
		}

		/// <summary>
		/// A null o gives false. SeedsGained is compared with Double.Equals, which treats NaN as
		/// equal to NaN and requires an exact match otherwise.
		/// </summary>
		public bool Equals(Prestige o)
		{

			if (o == null) return false;
			if (!o.Time.Equals(this.Time)) return false;

			// Enum Equals compares the underlying numbers, so two matching unnamed values count as
			// equal.
			if (!o.EmpireType.Equals(this.EmpireType)) return false;

			if (!o.PrestigeNum.Equals(this.PrestigeNum)) return false;

			if (!o.UsedDiamonds.Equals(this.UsedDiamonds)) return false;

			if (!o.SeedsGained.Equals(this.SeedsGained)) return false;

			return true;
		}
		/// <summary>
		/// Hashes the five values that Equals compares, with EmpireType included as an enum value.
		/// </summary>
		public override int GetHashCode()
		{
			return StaticComparer.Hash(this.Time, this.EmpireType, this.PrestigeNum,
				this.UsedDiamonds, this.SeedsGained);
		}
	}
}

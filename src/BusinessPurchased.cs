using System;
using System.Linq;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages {
	/*
	 * Message sent when a business is purchased
	 * NOT standalone.
	 * Mandatory:
	 *   time: time the business is purchased (long - for java.util.Date)
	 *   empireType: empire the business belongs to (EmpireType)
	 *   businessType: type of business that was purchased (BusinessType)
	 *   startingLevel: starting level of the business (int)
	 *   endingLevel: ending level of the business (int)
	 *   cost: amount of resource used to buy the new business (double)
	 *   currencyType: type of resource used for purchase (BusinessResourceType)
	 */
	public class BusinessPurchased: GruntMessage {
		/// <summary>
		/// The trailing 1 is part of the message name passed to the base class, so changing this
		/// string changes the identity the message is registered and matched under.
		/// </summary>
		private const string FULL_NAME = "BusinessPurchased1";

		// Time the business is purchased
		private long time;
		/// Time the business is purchased
		public long Time {
			get { return this.time; }
			set { this.time = value; }
		}

		// Empire
		private EmpireType empireType;
		/// Empire
		public EmpireType EmpireType {
			get { return this.empireType; }
			set { this.empireType = value; }
		}

		// Business Type
		private BusinessType businessType;
		/// Business Type
		public BusinessType BusinessType {
			get { return this.businessType; }
			set { this.businessType = value; }
		}

		// Previous level
		private int startingLevel;
		/// Previous level
		public int StartingLevel {
			get { return this.startingLevel; }
			set { this.startingLevel = value; }
		}

		// Level after purchase
		private int endingLevel;
		/// Level after purchase
		public int EndingLevel {
			get { return this.endingLevel; }
			set { this.endingLevel = value; }
		}

		// Cost
		private double cost;
		/// Cost
		public double Cost {
			get { return this.cost; }
			set { this.cost = value; }
		}

		// Currency used for this purchase
		private BusinessResourceType currencyType;
		/// Currency used for this purchase
		public BusinessResourceType CurrencyType {
			get { return this.currencyType; }
			set { this.currencyType = value; }
		}

		/// Constructs a new BusinessPurchased message initialized with the default values.
		public BusinessPurchased(): base(FULL_NAME) {
		}

		/// Constructs a new BusinessPurchased from a GruntReader.
		public BusinessPurchased(GruntReader reader): base(FULL_NAME, reader) {
		}

		/// <summary>
		/// Fields are read in the same fixed order WriteData writes them; each is guarded so a
		/// shorter group leaves the remaining fields at their defaults instead of reading past the
		/// group.
		/// </summary>
		public override void InnerRead(GruntReader reader) {

			// Read Time
			if(reader.DataLeftInGroup()) {
				// 16 is the per-field marker that WriteData emits before each value, so the two
				// must stay in step.
				switch(ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					// Read time
					this.time = reader.ReadInt64();
					break;
				// SKIP stops reading entirely, leaving this and every later field at whatever
				// value it already held.
				case ReadAction.SKIP:
					return;
				// Any other action skips only this field and goes on to the next one.
				default:
					// skip this field
					break;
				}
			}

			// Read EmpireType
			if(reader.DataLeftInGroup()) {
				switch(ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					// Read empireType
					this.empireType = (EmpireType) reader.ReadInt32();
					break;
				case ReadAction.SKIP:
					return;
				default:
					// skip this field
					break;
				}
			}

			// Read BusinessType
			if(reader.DataLeftInGroup()) {
				switch(ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					// Read businessType
					this.businessType = (BusinessType) reader.ReadInt32();
					break;
				case ReadAction.SKIP:
					return;
				default:
					// skip this field
					break;
				}
			}

			// Read StartingLevel
			if(reader.DataLeftInGroup()) {
				switch(ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					// Read startingLevel
					this.startingLevel = reader.ReadInt32();
					break;
				case ReadAction.SKIP:
					return;
				default:
					// skip this field
					break;
				}
			}

			// Read EndingLevel
			if(reader.DataLeftInGroup()) {
				switch(ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					// Read endingLevel
					this.endingLevel = reader.ReadInt32();
					break;
				case ReadAction.SKIP:
					return;
				default:
					// skip this field
					break;
				}
			}

			// Read Cost
			if(reader.DataLeftInGroup()) {
				switch(ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					// Read cost
					this.cost = reader.ReadDouble();
					break;
				case ReadAction.SKIP:
					return;
				default:
					// skip this field
					break;
				}
			}

			// Read CurrencyType
			if(reader.DataLeftInGroup()) {
				switch(ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					// Read currencyType
					this.currencyType = (BusinessResourceType) reader.ReadInt32();
					break;
				case ReadAction.SKIP:
					return;
				default:
					// skip this field
					break;
				}
			}

		}

		/// <summary>
		/// Write order must match InnerRead exactly, because fields carry no name on the wire, only
		/// their position after the 16 marker.
		/// </summary>
		public override void WriteData(GruntWriter writer) {

			// Write Time
			// Mandatory; Not declared deprecated
			writer.Write((byte) 16);
			writer.Write(this.Time);

			// Write EmpireType
			// Mandatory; Not declared deprecated
			writer.Write((byte) 16);
			writer.Write((Int32) this.EmpireType);

			// Write BusinessType
			// Mandatory; Not declared deprecated
			writer.Write((byte) 16);
			writer.Write((Int32) this.BusinessType);

			// Write StartingLevel
			// Mandatory; Not declared deprecated
			writer.Write((byte) 16);
			writer.Write(this.StartingLevel);

			// Write EndingLevel
			// Mandatory; Not declared deprecated
			writer.Write((byte) 16);
			writer.Write(this.EndingLevel);

			// Write Cost
			// Mandatory; Not declared deprecated
			writer.Write((byte) 16);
			writer.Write(this.Cost);

			// Write CurrencyType
			// Mandatory; Not declared deprecated
			writer.Write((byte) 16);
			writer.Write((Int32) this.CurrencyType);
			// Flush runs only after the last field, so a failure partway leaves a partial message
			// unflushed in the writer.
			writer.Flush();
		}

		/// Read from a GruntReader with V1 format, prepending tags.
		public override void InnerReadV1(GruntReader reader, bool skipFirst) {
			// skipFirst means the caller already consumed the first tag, so the first field is
			// read straight away.
			if(!(skipFirst)) {
				// Tag: Time
				// Time the business is purchased
				if(!reader.DataLeftInGroup()) { return; }
				// A missing or wrong 42 tag ends the read quietly, leaving this and the later
				// fields unchanged; no error is raised.
				if (reader.ReadInt32() != 42) { return; }
			}

			// Reading Field: Time
			// Time the business is purchased
			this.time = reader.ReadInt64();

			// Tag: EmpireType
			// Empire
			if(!reader.DataLeftInGroup()) { return; }
			if (reader.ReadInt32() != 42) { return; }

			// Reading Field: EmpireType
			// Empire
			this.empireType = (EmpireType) reader.ReadInt32();

			// Tag: BusinessType
			// Business Type
			if(!reader.DataLeftInGroup()) { return; }
			if (reader.ReadInt32() != 42) { return; }

			// Reading Field: BusinessType
			// Business Type
			this.businessType = (BusinessType) reader.ReadInt32();

			// Tag: StartingLevel
			// Previous level
			if(!reader.DataLeftInGroup()) { return; }
			if (reader.ReadInt32() != 42) { return; }

			// Reading Field: StartingLevel
			// Previous level
			this.startingLevel = reader.ReadInt32();

			// Tag: EndingLevel
			// Level after purchase
			if(!reader.DataLeftInGroup()) { return; }
			if (reader.ReadInt32() != 42) { return; }

			// Reading Field: EndingLevel
			// Level after purchase
			this.endingLevel = reader.ReadInt32();

			// Tag: Cost
			// Cost
			if(!reader.DataLeftInGroup()) { return; }
			if (reader.ReadInt32() != 42) { return; }

			// Reading Field: Cost
			// Cost
			this.cost = reader.ReadDouble();

			// Tag: CurrencyType
			// Currency used for this purchase
			if(!reader.DataLeftInGroup()) { return; }
			if (reader.ReadInt32() != 42) { return; }

			// Reading Field: CurrencyType
			// Currency used for this purchase
			this.currencyType = (BusinessResourceType) reader.ReadInt32();

		}

		/// Write all mandatory fields using a GruntWriter with V1 format, including tags.
		public override void WriteDataV1(GruntWriter writer) {
			// V1 Tag: Time
			// Time the business is purchased
			writer.Write(42);
			// Time is written as a 64-bit value, and InnerReadV1 reads it back with ReadInt64.
			writer.Write(this.time);

			// V1 Tag: EmpireType
			// Empire
			writer.Write(42);
			writer.Write((int) this.empireType);

			// V1 Tag: BusinessType
			// Business Type
			writer.Write(42);
			writer.Write((int) this.businessType);

			// V1 Tag: StartingLevel
			// Previous level
			writer.Write(42);
			writer.Write(this.startingLevel);

			// V1 Tag: EndingLevel
			// Level after purchase
			writer.Write(42);
			writer.Write(this.endingLevel);

			// V1 Tag: Cost
			// Cost
			writer.Write(42);
			// Cost is a double, so Equals compares it exactly; a value that went through
			// arithmetic may not compare equal to one that looks the same.
			writer.Write(this.cost);

			// V1 Tag: CurrencyType
			// Currency used for this purchase
			writer.Write(42);
			writer.Write((int) this.currencyType);
			writer.Flush();
		}

		/// Determines whether the specified System.Object is equal to the current System.Object.
		public override bool Equals(object obj) {
			BusinessPurchased o = obj as BusinessPurchased;
			if(o != null) {
				// Delegates to the typed overload; any other type or null falls through to the
				// base comparison.
				return this.Equals(o);
			} else {
				return base.Equals(obj);
			}
		}

		/// Determines whether the specified GameServerNotifications.Messages.BusinessPurchased is equal to the current GameServerNotifications.Messages.BusinessPurchased.
		public bool Equals(BusinessPurchased o) {

			if(o == null) return false;
			if(!o.Time.Equals(this.Time)) return false;
			if(!o.EmpireType.Equals(this.EmpireType)) return false;
			if(!o.BusinessType.Equals(this.BusinessType)) return false;
			if(!o.StartingLevel.Equals(this.StartingLevel)) return false;
			if(!o.EndingLevel.Equals(this.EndingLevel)) return false;
			if(!o.Cost.Equals(this.Cost)) return false;
			if(!o.CurrencyType.Equals(this.CurrencyType)) return false;
			return true;
		}

		/// Serves as a hash function for a GameServerNotifications.Messages.BusinessPurchased object.
		public override int GetHashCode() {
			return StaticComparer.Hash(this.Time, this.EmpireType, this.BusinessType,
				this.StartingLevel, this.EndingLevel, this.Cost, this.CurrencyType);
		}

	}
}

using System;
using System.Linq;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages {
	/*
	 * Message sent when a purchase unlocked a level-based upgrade
	 * NOT standalone.
	 * Mandatory:
	 *   time: time the purchase and unlock happened (long - for java.util.Date)
	 *   empireType: empire the business belongs to (EmpireType)
	 *   businessTypePurchased: business type that was purchased - will always match businessType on one of the moneyUpdates and bizTypeUpdate (BusinessType)
	 *   tresholdReached: treshold that was reached, triggering the upgrade (int)
	 *   upgradeType: type of upgrade unlocked by the business level (UpgradeType)
	 *   upgradeValue: current value of upgrade (1.0 means no effect) (double)
	 */
	public class BusinessPurchasedUnlock: GruntMessage {
		/// <summary>
		/// The trailing 1 is part of the registered message name and must not change while peers
		/// still expect it.
		/// </summary>
		private const string FULL_NAME = "BusinessPurchasedUnlock1";

		// Time the purchase and unlock happened
		private long time;
		/// Time the purchase and unlock happened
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

		// Business purchased
		private BusinessType businessTypePurchased;
		/// Business purchased
		public BusinessType BusinessTypePurchased {
			get { return this.businessTypePurchased; }
			set { this.businessTypePurchased = value; }
		}

		// Business level treshold reached
		private int tresholdReached;
		/// Business level treshold reached
		public int TresholdReached {
			get { return this.tresholdReached; }
			set { this.tresholdReached = value; }
		}

		// Upgrade type unlocked
		private UpgradeType upgradeType;
		/// Upgrade type unlocked
		public UpgradeType UpgradeType {
			get { return this.upgradeType; }
			set { this.upgradeType = value; }
		}

		// New Upgrade Value
		private double upgradeValue;
		/// New Upgrade Value
		public double UpgradeValue {
			get { return this.upgradeValue; }
			set { this.upgradeValue = value; }
		}

		/// Constructs a new BusinessPurchasedUnlock message initialized with the default values.
		public BusinessPurchasedUnlock(): base(FULL_NAME) {
		}

		/// Constructs a new BusinessPurchasedUnlock from a GruntReader.
		public BusinessPurchasedUnlock(GruntReader reader): base(FULL_NAME, reader) {
		}

		/// <summary>
		/// Reads follow the WriteData order; a group that ends early leaves the remaining fields at
		/// their defaults.
		/// </summary>
		public override void InnerRead(GruntReader reader) {

			// Read Time
			if(reader.DataLeftInGroup()) {
				// 16 is the field marker written by WriteData before each value.
				switch(ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					// Read time
					this.time = reader.ReadInt64();
					break;
				// SKIP abandons the rest of the message, keeping the current values of this and
				// later fields.
				case ReadAction.SKIP:
					return;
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

			// Read BusinessTypePurchased
			if(reader.DataLeftInGroup()) {
				switch(ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					// Read businessTypePurchased
					this.businessTypePurchased = (BusinessType) reader.ReadInt32();
					break;
				case ReadAction.SKIP:
					return;
				default:
					// skip this field
					break;
				}
			}

			// Read TresholdReached
			if(reader.DataLeftInGroup()) {
				switch(ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					// Read tresholdReached
					this.tresholdReached = reader.ReadInt32();
					break;
				case ReadAction.SKIP:
					return;
				default:
					// skip this field
					break;
				}
			}

			// Read UpgradeType
			if(reader.DataLeftInGroup()) {
				switch(ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					// Read upgradeType
					this.upgradeType = (UpgradeType) reader.ReadInt32();
					break;
				case ReadAction.SKIP:
					return;
				default:
					// skip this field
					break;
				}
			}

			// Read UpgradeValue
			if(reader.DataLeftInGroup()) {
				switch(ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					// Read upgradeValue
					this.upgradeValue = reader.ReadDouble();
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
		/// Field order here defines the wire layout and must match InnerRead.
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

			// Write BusinessTypePurchased
			// Mandatory; Not declared deprecated
			writer.Write((byte) 16);
			writer.Write((Int32) this.BusinessTypePurchased);

			// Write TresholdReached
			// Mandatory; Not declared deprecated
			writer.Write((byte) 16);
			writer.Write(this.TresholdReached);

			// Write UpgradeType
			// Mandatory; Not declared deprecated
			writer.Write((byte) 16);
			writer.Write((Int32) this.UpgradeType);

			// Write UpgradeValue
			// Mandatory; Not declared deprecated
			writer.Write((byte) 16);
			writer.Write(this.UpgradeValue);
			writer.Flush();
		}

		/// Read from a GruntReader with V1 format, prepending tags.
		public override void InnerReadV1(GruntReader reader, bool skipFirst) {
			// When skipFirst is true, the caller has already read the first tag.
			if(!(skipFirst)) {
				// Tag: Time
				// Time the purchase and unlock happened
				if(!reader.DataLeftInGroup()) { return; }
				// A missing or mismatched 42 tag stops reading silently, with no exception.
				if (reader.ReadInt32() != 42) { return; }
			}

			// Reading Field: Time
			// Time the purchase and unlock happened
			this.time = reader.ReadInt64();

			// Tag: EmpireType
			// Empire
			if(!reader.DataLeftInGroup()) { return; }
			if (reader.ReadInt32() != 42) { return; }

			// Reading Field: EmpireType
			// Empire
			this.empireType = (EmpireType) reader.ReadInt32();

			// Tag: BusinessTypePurchased
			// Business purchased
			if(!reader.DataLeftInGroup()) { return; }
			if (reader.ReadInt32() != 42) { return; }

			// Reading Field: BusinessTypePurchased
			// Business purchased
			this.businessTypePurchased = (BusinessType) reader.ReadInt32();

			// Tag: TresholdReached
			// Business level treshold reached
			if(!reader.DataLeftInGroup()) { return; }
			if (reader.ReadInt32() != 42) { return; }

			// Reading Field: TresholdReached
			// Business level treshold reached
			this.tresholdReached = reader.ReadInt32();

			// Tag: UpgradeType
			// Upgrade type unlocked
			if(!reader.DataLeftInGroup()) { return; }
			if (reader.ReadInt32() != 42) { return; }

			// Reading Field: UpgradeType
			// Upgrade type unlocked
			this.upgradeType = (UpgradeType) reader.ReadInt32();

			// Tag: UpgradeValue
			// New Upgrade Value
			if(!reader.DataLeftInGroup()) { return; }
			if (reader.ReadInt32() != 42) { return; }

			// Reading Field: UpgradeValue
			// New Upgrade Value
			this.upgradeValue = reader.ReadDouble();

		}

		/// Write all mandatory fields using a GruntWriter with V1 format, including tags.
		public override void WriteDataV1(GruntWriter writer) {
			// V1 Tag: Time
			// Time the purchase and unlock happened
			writer.Write(42);
			writer.Write(this.time);

			// V1 Tag: EmpireType
			// Empire
			writer.Write(42);
			writer.Write((int) this.empireType);

			// V1 Tag: BusinessTypePurchased
			// Business purchased
			writer.Write(42);
			writer.Write((int) this.businessTypePurchased);

			// V1 Tag: TresholdReached
			// Business level treshold reached
			writer.Write(42);
			writer.Write(this.tresholdReached);

			// V1 Tag: UpgradeType
			// Upgrade type unlocked
			writer.Write(42);
			writer.Write((int) this.upgradeType);

			// V1 Tag: UpgradeValue
			// New Upgrade Value
			writer.Write(42);
			// UpgradeValue is a double where 1.0 means no effect, so the zero default from a short
			// read is not the neutral value.
			writer.Write(this.upgradeValue);
			writer.Flush();
		}

		/// Determines whether the specified System.Object is equal to the current System.Object.
		public override bool Equals(object obj) {
			BusinessPurchasedUnlock o = obj as BusinessPurchasedUnlock;
			if(o != null) {
				// Non-matching types and null go to the base comparison.
				return this.Equals(o);
			} else {
				return base.Equals(obj);
			}
		}

		/// Determines whether the specified GameServerNotifications.Messages.BusinessPurchasedUnlock is equal to the current GameServerNotifications.Messages.BusinessPurchasedUnlock.
		public bool Equals(BusinessPurchasedUnlock o) {

			if(o == null) return false;
			if(!o.Time.Equals(this.Time)) return false;
			if(!o.EmpireType.Equals(this.EmpireType)) return false;
			if(!o.BusinessTypePurchased.Equals(this.BusinessTypePurchased)) return false;
			if(!o.TresholdReached.Equals(this.TresholdReached)) return false;
			if(!o.UpgradeType.Equals(this.UpgradeType)) return false;
			if(!o.UpgradeValue.Equals(this.UpgradeValue)) return false;
			return true;
		}

		/// Serves as a hash function for a GameServerNotifications.Messages.BusinessPurchasedUnlock object.
		public override int GetHashCode() {
			return StaticComparer.Hash(this.Time, this.EmpireType, this.BusinessTypePurchased,
				this.TresholdReached, this.UpgradeType, this.UpgradeValue);
		}

	}
}

using System;
using System.Linq;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages {
	/*
	 * Sent from frontend to service to try and buy a diamond upgrade
	 * Mandatory:
	 *   empireType: empire for the upgrade
	 *   upgradeId: upgrade that needs to be purchased
	 */
	public class BuyDiamondUpgrade: GruntMessage {
		/// <summary>
		/// The message name, including its trailing 1, must match what the other side expects for
		/// this request.
		/// </summary>
		private const string FULL_NAME = "BuyDiamondUpgrade1";

		// Empire for the upgrade
		private EmpireType empireType;
		/// Empire for the upgrade
		public EmpireType EmpireType {
			get { return this.empireType; }
			set { this.empireType = value; }
		}

		// Upgrade that needs to be purchased
		private int upgradeId;
		/// Upgrade that needs to be purchased
		public int UpgradeId {
			get { return this.upgradeId; }
			set { this.upgradeId = value; }
		}

		/// Constructs a new BuyDiamondUpgrade message initialized with the default values.
		public BuyDiamondUpgrade(): base(FULL_NAME) {
		}

		/// Constructs a new BuyDiamondUpgrade from a GruntReader.
		public BuyDiamondUpgrade(GruntReader reader): base(FULL_NAME, reader) {
		}

		/// <summary>
		/// Two fields, read in WriteData order; a missing one keeps its default of zero.
		/// </summary>
		public override void InnerRead(GruntReader reader) {

			// Read EmpireType
			if(reader.DataLeftInGroup()) {
				switch(ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					// Read empireType
					this.empireType = (EmpireType) reader.ReadInt32();
					break;
				// SKIP stops before UpgradeId, leaving it unchanged.
				case ReadAction.SKIP:
					return;
				default:
					// skip this field
					break;
				}
			}

			// Read UpgradeId
			if(reader.DataLeftInGroup()) {
				switch(ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					// Read upgradeId
					this.upgradeId = reader.ReadInt32();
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
		/// Keep this order in step with InnerRead.
		/// </summary>
		public override void WriteData(GruntWriter writer) {

			// Write EmpireType
			// Mandatory; Not declared deprecated
			writer.Write((byte) 16);
			writer.Write((Int32) this.EmpireType);

			// Write UpgradeId
			// Mandatory; Not declared deprecated
			writer.Write((byte) 16);
			writer.Write(this.UpgradeId);
			writer.Flush();
		}

		/// Read from a GruntReader with V1 format, prepending tags.
		public override void InnerReadV1(GruntReader reader, bool skipFirst) {
			// When skipFirst is true, the first tag has already been read elsewhere.
			if(!(skipFirst)) {
				// Tag: EmpireType
				// Empire for the upgrade
				if(!reader.DataLeftInGroup()) { return; }
				// A mismatched 42 tag returns quietly, leaving both fields unchanged.
				if (reader.ReadInt32() != 42) { return; }
			}

			// Reading Field: EmpireType
			// Empire for the upgrade
			this.empireType = (EmpireType) reader.ReadInt32();

			// Tag: UpgradeId
			// Upgrade that needs to be purchased
			if(!reader.DataLeftInGroup()) { return; }
			if (reader.ReadInt32() != 42) { return; }

			// Reading Field: UpgradeId
			// Upgrade that needs to be purchased
			this.upgradeId = reader.ReadInt32();

		}

		/// Write all mandatory fields using a GruntWriter with V1 format, including tags.
		public override void WriteDataV1(GruntWriter writer) {
			// V1 Tag: EmpireType
			// Empire for the upgrade
			writer.Write(42);
			writer.Write((int) this.empireType);

			// V1 Tag: UpgradeId
			// Upgrade that needs to be purchased
			writer.Write(42);
			writer.Write(this.upgradeId);
			writer.Flush();
		}

		/// Determines whether the specified System.Object is equal to the current System.Object.
		public override bool Equals(object obj) {
			BuyDiamondUpgrade o = obj as BuyDiamondUpgrade;
			if(o != null) {
				// null and other types go to the base comparison.
				return this.Equals(o);
			} else {
				return base.Equals(obj);
			}
		}

		/// Determines whether the specified GameServerNotifications.Messages.BuyDiamondUpgrade is equal to the current GameServerNotifications.Messages.BuyDiamondUpgrade.
		public bool Equals(BuyDiamondUpgrade o) {

			if(o == null) return false;
			if(!o.EmpireType.Equals(this.EmpireType)) return false;
			if(!o.UpgradeId.Equals(this.UpgradeId)) return false;
			return true;
		}

		/// Serves as a hash function for a GameServerNotifications.Messages.BuyDiamondUpgrade object.
		public override int GetHashCode() {
			return StaticComparer.Hash(this.EmpireType, this.UpgradeId);
		}

	}
}

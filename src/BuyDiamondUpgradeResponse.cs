using System;
using System.Linq;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages {
	/*
	 * Response from service to frontend about the BuyDiamondUpgrade message
	 * Mandatory:
	 *   success: whether the purchase was successful
	 *   empireType: empire for the upgrade
	 *   upgradeId: upgrade that was purchased
	 */
	public class BuyDiamondUpgradeResponse: GruntMessage {
		/// <summary>
		/// The message name, including its trailing 1, pairs this reply with the BuyDiamondUpgrade
		/// request format.
		/// </summary>
		private const string FULL_NAME = "BuyDiamondUpgradeResponse1";

		// Whether the purchase was successful
		private bool success;
		/// Whether the purchase was successful
		public bool Success {
			get { return this.success; }
			set { this.success = value; }
		}

		// Empire for the upgrade
		private EmpireType empireType;
		/// Empire for the upgrade
		public EmpireType EmpireType {
			get { return this.empireType; }
			set { this.empireType = value; }
		}

		// Upgrade that was purchased
		private int upgradeId;
		/// Upgrade that was purchased
		public int UpgradeId {
			get { return this.upgradeId; }
			set { this.upgradeId = value; }
		}

		/// Constructs a new BuyDiamondUpgradeResponse message initialized with the default values.
		public BuyDiamondUpgradeResponse(): base(FULL_NAME) {
		}

		/// Constructs a new BuyDiamondUpgradeResponse from a GruntReader.
		public BuyDiamondUpgradeResponse(GruntReader reader): base(FULL_NAME, reader) {
		}

		/// <summary>
		/// Success is read first; if the group is empty it stays false, which reads the same as a
		/// failed purchase.
		/// </summary>
		public override void InnerRead(GruntReader reader) {

			// Read Success
			if(reader.DataLeftInGroup()) {
				switch(ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					// Read success
					this.success = reader.ReadBoolean();
					break;
				// SKIP leaves EmpireType and UpgradeId unchanged.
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
		/// The boolean goes first, and InnerRead depends on this position.
		/// </summary>
		public override void WriteData(GruntWriter writer) {

			// Write Success
			// Mandatory; Not declared deprecated
			writer.Write((byte) 16);
			writer.Write(this.Success);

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
			// When skipFirst is true, the tag before Success was already consumed.
			if(!(skipFirst)) {
				// Tag: Success
				// Whether the purchase was successful
				if(!reader.DataLeftInGroup()) { return; }
				// A bad or missing tag leaves Success false, the same as a failed purchase, with
				// no error.
				if (reader.ReadInt32() != 42) { return; }
			}

			// Reading Field: Success
			// Whether the purchase was successful
			this.success = reader.ReadBoolean();

			// Tag: EmpireType
			// Empire for the upgrade
			if(!reader.DataLeftInGroup()) { return; }
			if (reader.ReadInt32() != 42) { return; }

			// Reading Field: EmpireType
			// Empire for the upgrade
			this.empireType = (EmpireType) reader.ReadInt32();

			// Tag: UpgradeId
			// Upgrade that was purchased
			if(!reader.DataLeftInGroup()) { return; }
			if (reader.ReadInt32() != 42) { return; }

			// Reading Field: UpgradeId
			// Upgrade that was purchased
			this.upgradeId = reader.ReadInt32();

		}

		/// Write all mandatory fields using a GruntWriter with V1 format, including tags.
		public override void WriteDataV1(GruntWriter writer) {
			// V1 Tag: Success
			// Whether the purchase was successful
			writer.Write(42);
			// Success is written as a bool, and ReadBoolean reads it back, so the two must keep
			// the same width.
			writer.Write(this.success);

			// V1 Tag: EmpireType
			// Empire for the upgrade
			writer.Write(42);
			writer.Write((int) this.empireType);

			// V1 Tag: UpgradeId
			// Upgrade that was purchased
			writer.Write(42);
			writer.Write(this.upgradeId);
			writer.Flush();
		}

		/// Determines whether the specified System.Object is equal to the current System.Object.
		public override bool Equals(object obj) {
			BuyDiamondUpgradeResponse o = obj as BuyDiamondUpgradeResponse;
			if(o != null) {
				// null and other types fall back to the base comparison.
				return this.Equals(o);
			} else {
				return base.Equals(obj);
			}
		}

		/// Determines whether the specified GameServerNotifications.Messages.BuyDiamondUpgradeResponse is equal to the current GameServerNotifications.Messages.BuyDiamondUpgradeResponse.
		public bool Equals(BuyDiamondUpgradeResponse o) {

			if(o == null) return false;
			if(!o.Success.Equals(this.Success)) return false;
			if(!o.EmpireType.Equals(this.EmpireType)) return false;
			if(!o.UpgradeId.Equals(this.UpgradeId)) return false;
			return true;
		}

		/// Serves as a hash function for a GameServerNotifications.Messages.BuyDiamondUpgradeResponse object.
		public override int GetHashCode() {
			return StaticComparer.Hash(this.Success, this.EmpireType, this.UpgradeId);
		}

	}
}

using System;
using System.Linq;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages {
	/*
	 * Message sent when a resource transaction
	 * Mandatory:
	 *   empireType: empire the business belongs to (EmpireType)
	 *   resourceType: type of resource transactioned (BusinessResourceType)
	 *   delta: amount transactioned - positive means earned, negative means spent (double)
	 */
	public class BusinessResourceUpdate: GruntMessage {
		/// <summary>
		/// The message name, including its trailing 1, identifies this type to the base class.
		/// </summary>
		private const string FULL_NAME = "BusinessResourceUpdate1";

		// Empire
		private EmpireType empireType;
		/// Empire
		public EmpireType EmpireType {
			get { return this.empireType; }
			set { this.empireType = value; }
		}

		// Type of resource transactioned
		private BusinessResourceType resourceType;
		/// Type of resource transactioned
		public BusinessResourceType ResourceType {
			get { return this.resourceType; }
			set { this.resourceType = value; }
		}

		// Amount transactioned - positive means earned, negative means spent
		private double delta;
		/// Amount transactioned - positive means earned, negative means spent
		public double Delta {
			get { return this.delta; }
			set { this.delta = value; }
		}

		/// Constructs a new BusinessResourceUpdate message initialized with the default values.
		public BusinessResourceUpdate(): base(FULL_NAME) {
		}

		/// Constructs a new BusinessResourceUpdate from a GruntReader.
		public BusinessResourceUpdate(GruntReader reader): base(FULL_NAME, reader) {
		}

		/// <summary>
		/// Only three fields, read in the order WriteData writes them; an early end leaves the rest
		/// at their defaults.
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
				// SKIP abandons the remaining fields.
				case ReadAction.SKIP:
					return;
				default:
					// skip this field
					break;
				}
			}

			// Read ResourceType
			if(reader.DataLeftInGroup()) {
				switch(ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					// Read resourceType
					this.resourceType = (BusinessResourceType) reader.ReadInt32();
					break;
				case ReadAction.SKIP:
					return;
				default:
					// skip this field
					break;
				}
			}

			// Read Delta
			if(reader.DataLeftInGroup()) {
				switch(ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					// Read delta
					this.delta = reader.ReadDouble();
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
		/// The order must match InnerRead, since the wire carries position, not field names.
		/// </summary>
		public override void WriteData(GruntWriter writer) {

			// Write EmpireType
			// Mandatory; Not declared deprecated
			writer.Write((byte) 16);
			writer.Write((Int32) this.EmpireType);

			// Write ResourceType
			// Mandatory; Not declared deprecated
			writer.Write((byte) 16);
			writer.Write((Int32) this.ResourceType);

			// Write Delta
			// Mandatory; Not declared deprecated
			writer.Write((byte) 16);
			// Delta keeps its sign, positive for earned and negative for spent, and is written as
			// a double without any rounding.
			writer.Write(this.Delta);
			writer.Flush();
		}

		/// Read from a GruntReader with V1 format, prepending tags.
		public override void InnerReadV1(GruntReader reader, bool skipFirst) {
			// skipFirst means the first tag was already consumed by the caller.
			if(!(skipFirst)) {
				// Tag: EmpireType
				// Empire
				if(!reader.DataLeftInGroup()) { return; }
				// A wrong tag value ends the read without an error, leaving the fields unset.
				if (reader.ReadInt32() != 42) { return; }
			}

			// Reading Field: EmpireType
			// Empire
			this.empireType = (EmpireType) reader.ReadInt32();

			// Tag: ResourceType
			// Type of resource transactioned
			if(!reader.DataLeftInGroup()) { return; }
			if (reader.ReadInt32() != 42) { return; }

			// Reading Field: ResourceType
			// Type of resource transactioned
			this.resourceType = (BusinessResourceType) reader.ReadInt32();

			// Tag: Delta
			// Amount transactioned - positive means earned, negative means spent
			if(!reader.DataLeftInGroup()) { return; }
			if (reader.ReadInt32() != 42) { return; }

			// Reading Field: Delta
			// Amount transactioned - positive means earned, negative means spent
			this.delta = reader.ReadDouble();

		}

		/// Write all mandatory fields using a GruntWriter with V1 format, including tags.
		public override void WriteDataV1(GruntWriter writer) {
			// V1 Tag: EmpireType
			// Empire
			writer.Write(42);
			writer.Write((int) this.empireType);

			// V1 Tag: ResourceType
			// Type of resource transactioned
			writer.Write(42);
			writer.Write((int) this.resourceType);

			// V1 Tag: Delta
			// Amount transactioned - positive means earned, negative means spent
			writer.Write(42);
			writer.Write(this.delta);
			writer.Flush();
		}

		/// Determines whether the specified System.Object is equal to the current System.Object.
		public override bool Equals(object obj) {
			BusinessResourceUpdate o = obj as BusinessResourceUpdate;
			if(o != null) {
				// null and other types fall back to the base comparison.
				return this.Equals(o);
			} else {
				return base.Equals(obj);
			}
		}

		/// Determines whether the specified GameServerNotifications.Messages.BusinessResourceUpdate is equal to the current GameServerNotifications.Messages.BusinessResourceUpdate.
		public bool Equals(BusinessResourceUpdate o) {

			if(o == null) return false;
			if(!o.EmpireType.Equals(this.EmpireType)) return false;
			if(!o.ResourceType.Equals(this.ResourceType)) return false;
			// Exact double comparison: 0.1 + 0.2 and 0.3 are not equal here.
			if(!o.Delta.Equals(this.Delta)) return false;
			return true;
		}

		/// Serves as a hash function for a GameServerNotifications.Messages.BusinessResourceUpdate object.
		public override int GetHashCode() {
			return StaticComparer.Hash(this.EmpireType, this.ResourceType, this.Delta);
		}

	}
}

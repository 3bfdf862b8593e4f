/*
 * Holds two counts, an activation time and three flags for a business, and moves them through a
 * GruntReader or GruntWriter in two layouts. WriteData and InnerRead put the byte 16 before each
 * field and let ShouldReadNext decide what happens to each one. WriteDataV1 and InnerReadV1 put
 * the int marker 42 before each field instead. A read that stops early leaves the later fields at
 * their previous values.
 */
using System;

using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public class BusinessData : GruntMessage
	{
		#region Member Variables
		private const string FULL_NAME = "BusinessData1";
		private int count;
		private int freeCount;
		private bool hasManager;
		private bool hasAccountant;
		private bool hasDiscounter;
		/// <summary>
		/// Starts at a fixed time rather than the DateTime default; a new message, or a read that
		/// stops before this field, keeps it.
		/// </summary>
		private System.DateTime lastActivated = new System.DateTime(1970, 1, 1);
		#endregion

		#region Construction
		public BusinessData() : base(FULL_NAME)
		{
		}
		public BusinessData(GruntReader reader) : base(FULL_NAME, reader)
		{
		}
		#endregion

		#region Overrides
		public override void InnerRead(GruntReader reader)
		{
			// A field is read only while the group has data: READ stores it, SKIP ends the whole
			// read, and any other action moves to the next field with this one unchanged.
			if (reader.DataLeftInGroup()) {
				switch (ShouldReadNext(16, reader)) {
					case ReadAction.READ:
						count = reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup()) {
				switch (ShouldReadNext(16, reader)) {
					case ReadAction.READ:
						freeCount = reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup()) {
				switch (ShouldReadNext(16, reader)) {
					case ReadAction.READ:
						// The time is third on the wire, between the counts and the flags, which
						// differs from the order the fields are declared in.
						lastActivated = reader.ReadDateTime();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup()) {
				switch (ShouldReadNext(16, reader)) {
					case ReadAction.READ:
						hasManager = reader.ReadBoolean();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup()) {
				switch (ShouldReadNext(16, reader)) {
					case ReadAction.READ:
						hasAccountant = reader.ReadBoolean();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			// On the last field, any action other than READ ends the read, because nothing
			// follows it.
			if (reader.DataLeftInGroup()) {
				ReadAction action = ShouldReadNext(16, reader);
				if (action != ReadAction.READ) {
					return;
				}
				hasDiscounter = reader.ReadBoolean();
			}
		}
		public override void WriteData(GruntWriter writer)
		{
			// The same tag byte 16 that InnerRead passes to ShouldReadNext goes before each field,
			// in InnerRead's order, so changing the order in one method breaks the other.
			writer.Write((byte)16);
			writer.Write(Count);
			writer.Write((byte)16);
			writer.Write(FreeCount);
			writer.Write((byte)16);
			writer.Write(LastActivated);
			writer.Write((byte)16);
			writer.Write(HasManager);
			writer.Write((byte)16);
			writer.Write(HasAccountant);
			writer.Write((byte)16);
			writer.Write(HasDiscounter);
			writer.Flush();
		}
		public override void InnerReadV1(GruntReader reader, bool skipFirst)
		{
			// When skipFirst is true the caller has already consumed the first 42 marker, so the
			// first field is read at once.
			if (!skipFirst) {
				if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
					return;
				}
			}
			count = reader.ReadInt32();
			// Each later field needs data left and a matching 42; on a mismatch the marker is
			// already consumed and this field and the later ones stay unchanged.
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
				return;
			}
			freeCount = reader.ReadInt32();
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
				return;
			}
			lastActivated = reader.ReadDateTime();
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
				return;
			}
			hasManager = reader.ReadBoolean();
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
				return;
			}
			hasAccountant = reader.ReadBoolean();
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
				return;
			}
			hasDiscounter = reader.ReadBoolean();
		}
		public override void WriteDataV1(GruntWriter writer)
		{
			// Mirrors InnerReadV1: the int 42 goes before each field, in the same order.
			writer.Write(42);
			writer.Write(count);
			writer.Write(42);
			writer.Write(freeCount);
			writer.Write(42);
			writer.Write(lastActivated);
			writer.Write(42);
			writer.Write(hasManager);
			writer.Write(42);
			writer.Write(hasAccountant);
			writer.Write(42);
			writer.Write(hasDiscounter);
			writer.Flush();
		}
		#endregion

		#region Properties
		public int Count {
			get { return count; }
			set { this.count = value; }
		}
		public int FreeCount {
			get { return freeCount; }
			set { this.freeCount = value; }
		}
		public System.DateTime LastActivated {
			get { return lastActivated; }
			set { this.lastActivated = value; }
		}
		public bool HasManager {
			get { return hasManager; }
			set { this.hasManager = value; }
		}
		public bool HasAccountant {
			get { return hasAccountant; }
			set { this.hasAccountant = value; }
		}
		public bool HasDiscounter {
			get { return hasDiscounter; }
			set { this.hasDiscounter = value; }
		}
		#endregion
		#region Equals overrides
		public override bool Equals(object obj)
		{
			// An argument that is not a BusinessData, including null, goes to base.Equals.
			BusinessData o = obj as BusinessData;
			if (o != null) {
				return Equals(o);
			}
			return base.Equals(obj);
		}
		/// <summary>
		/// A null argument gives false.
		/// </summary>
		public bool Equals(BusinessData o)
		{
			if (o == null) {
				return false;
			}
			// Fields are compared in wire order, and the first difference returns false.
			if (!o.Count.Equals(Count)) {
				return false;
			}
			if (!o.FreeCount.Equals(FreeCount)) {
				return false;
			}
			if (!o.LastActivated.Equals(LastActivated)) {
				return false;
			}
			if (!o.HasManager.Equals(HasManager)) {
				return false;
			}
			if (!o.HasAccountant.Equals(HasAccountant)) {
				return false;
			}
			if (!o.HasDiscounter.Equals(HasDiscounter)) {
				return false;
			}
			return true;
		}
		/// <summary>
		/// Built from the fields that Equals compares, so equal messages hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return StaticComparer.Hash(Count, FreeCount, LastActivated, HasManager, HasAccountant,
				HasDiscounter);
		}
		#endregion
	}
}

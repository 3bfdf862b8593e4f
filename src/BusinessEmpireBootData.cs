/*
 * Holds an empire id, its EmpireType and an int-to-int map of diamond upgrades bought, and moves
 * them through a GruntReader or GruntWriter in two layouts. WriteData and InnerRead tag each field
 * with the byte 16 and send the map as a count, then every key, then every value in matching
 * order. WriteDataV1 and InnerReadV1 put the int marker 42 before each field and send the map as a
 * count followed by key and value pairs. A read that stops early keeps the old values of fields it
 * did not reach.
 */
using System;
using System.Collections.Generic;

using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public class BusinessEmpireBootData : GruntMessage
	{
		#region Member Variables
		private const string FULL_NAME = "BusinessEmpireBootData1";
		private long empireId;
		private EmpireType type;
		/// <summary>
		/// Starts empty, so a new message writes a zero count; both readers replace this map rather
		/// than add to it.
		/// </summary>
		private Dictionary<int,int> diamondUpgradesBought = new Dictionary<int,int>();
		#endregion

		#region Construction
		public BusinessEmpireBootData() : base(FULL_NAME)
		{
		}
		public BusinessEmpireBootData(GruntReader reader) : base(FULL_NAME, reader)
		{
		}
		#endregion

		#region Overrides
		public override void InnerRead(GruntReader reader)
		{
			// READ stores the field, SKIP ends the read, and any other action moves on with the
			// field unchanged.
			if (reader.DataLeftInGroup()) {
				switch (ShouldReadNext(16, reader)) {
					case ReadAction.READ:
						empireId = reader.ReadInt64();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup()) {
				switch (ShouldReadNext(16, reader)) {
					case ReadAction.READ:
						// The int is cast without checking that it names an EmpireType member, so
						// unknown values pass through as they are.
						type = (EmpireType)reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup()) {
				ReadAction action = ShouldReadNext(16, reader);
				if (action != ReadAction.READ) {
					return;
				}
				// The map arrives as a count, a block of keys and then a block of values of the
				// same length; the lists indexed by __level hold a single level, 0.
				List<int> __diamondUpgradesBought_countList = new List<int>();
				diamondUpgradesBought = new Dictionary<int,int>();
				__diamondUpgradesBought_countList.Add(reader.ReadInt32());
				int __level = 0;
				List<List<int>> __diamondUpgradesBought_keyList = new List<List<int>>();
				__diamondUpgradesBought_keyList.Add(new List<int>());
				// A count of zero or below runs neither loop and leaves an empty map.
				for (int __size = __diamondUpgradesBought_countList[__level], __i = 0; __i < __size; ++__i) {
					int __newKey = reader.ReadInt32();
					__diamondUpgradesBought_keyList[__level].Add(__newKey);
				}
				List<List<int>> __diamondUpgradesBought_valueList = new List<List<int>>();
				__diamondUpgradesBought_valueList.Add(new List<int>());
				for (int __size = __diamondUpgradesBought_countList[__level], __i = 0; __i < __size; ++__i) {
					int __newValue = reader.ReadInt32();
					__diamondUpgradesBought_valueList[__level].Add(__newValue);
				}
				List<int> __keys = __diamondUpgradesBought_keyList[__level];
				List<int> __values = __diamondUpgradesBought_valueList[__level];
				// Pairs the i-th key with the i-th value; for example count 2, keys 5 and 7 and
				// values 1 and 3 give {5: 1, 7: 3}. The indexer lets a repeated key keep its last
				// value instead of throwing.
				for (int __i = 0; __i < __diamondUpgradesBought_countList[__level]; ++__i) {
					diamondUpgradesBought[__keys[__i]] = __values[__i];
				}
				return;
			}
		}
		public override void WriteData(GruntWriter writer)
		{
			writer.Write((byte)16);
			writer.Write(EmpireId);
			writer.Write((byte)16);
			writer.Write((int)Type);
			writer.Write((byte)16);
			writer.Write(diamondUpgradesBought.Count);
			// Keys are recorded in the order they are written, so the values follow in that same
			// order, which InnerRead needs to pair them by position.
			var __diamondUpgradesBought_keyListDictionary = new Dictionary<object, List<int>>();
			__diamondUpgradesBought_keyListDictionary[diamondUpgradesBought] = new List<int>();
			foreach (int __item_key in diamondUpgradesBought.Keys) {
				writer.Write(__item_key);
				__diamondUpgradesBought_keyListDictionary[diamondUpgradesBought].Add(__item_key);
			}
			foreach (int __item_key in __diamondUpgradesBought_keyListDictionary[diamondUpgradesBought]) {
				int __item_value = diamondUpgradesBought[__item_key];
				writer.Write(__item_value);
			}
			writer.Flush();
		}
		public override void InnerReadV1(GruntReader reader, bool skipFirst)
		{
			if (!skipFirst) {
				if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
					return;
				}
			}
			// The first field follows the marker checked above, or the one the caller consumed
			// when skipFirst is true.
			empireId = reader.ReadInt64();
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
				return;
			}
			type = (EmpireType)reader.ReadInt32();
			// The map is replaced only after its marker matches; a mismatch keeps the previous
			// map.
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
				return;
			}
			diamondUpgradesBought = new Dictionary<int,int>();
			// Unlike InnerRead, each key is followed directly by its value; a size of zero or
			// below leaves the map empty.
			for (int size = reader.ReadInt32(), i = 0; i < size; ++i) {
				int key = reader.ReadInt32();
				int value = reader.ReadInt32();
				// Add throws on a duplicate key in the stream; the map was replaced above.
				diamondUpgradesBought.Add(key, value);
			}
		}
		public override void WriteDataV1(GruntWriter writer)
		{
			// Writes what InnerReadV1 reads: the marker 42 before each field, and the map as its
			// count then key and value pairs in enumeration order.
			writer.Write(42);
			writer.Write(empireId);
			writer.Write(42);
			writer.Write((int)type);
			writer.Write(42);
			writer.Write(diamondUpgradesBought.Count);
			foreach (KeyValuePair<int,int> item in diamondUpgradesBought) {
				writer.Write(item.Key);
				writer.Write(item.Value);
			}
			writer.Flush();
		}
		#endregion

		#region Properties
		public long EmpireId {
			get { return empireId; }
			set { this.empireId = value; }
		}
		public EmpireType Type {
			get { return type; }
			set { this.type = value; }
		}
		/// <summary>
		/// Returns and stores the map itself, so changes made through it show in the message; both
		/// writers read its Count, so it must be non-null before writing.
		/// </summary>
		public Dictionary<int,int> DiamondUpgradesBought {
			get { return diamondUpgradesBought; }
			set { this.diamondUpgradesBought = value; }
		}
		#endregion
		#region Equals overrides
		public override bool Equals(object obj)
		{
			// An argument that is not a BusinessEmpireBootData, including null, goes to
			// base.Equals.
			BusinessEmpireBootData o = obj as BusinessEmpireBootData;
			if (o != null) {
				return Equals(o);
			}
			return base.Equals(obj);
		}
		/// <summary>
		/// Type and id are compared by value, and the map is compared by
		/// StaticComparer.DictionaryEquals. A null argument gives false.
		/// </summary>
		public bool Equals(BusinessEmpireBootData o)
		{
			if (o == null) {
				return false;
			}
			if (!o.EmpireId.Equals(EmpireId)) {
				return false;
			}
			if (!o.Type.Equals(Type)) {
				return false;
			}
			if (!(StaticComparer.DictionaryEquals(o.DiamondUpgradesBought, DiamondUpgradesBought))) {
				return false;
			}
			return true;
		}
		/// <summary>
		/// Built from the fields that Equals compares, so equal messages hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return StaticComparer.Hash(EmpireId, Type, DiamondUpgradesBought);
		}
		#endregion
	}
}

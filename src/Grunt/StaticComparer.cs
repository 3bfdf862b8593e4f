using System.Collections;
using System.Collections.Generic;

namespace GalneZa.Grunt
{
	/// <summary>
	/// Compares and hashes the contents of the lists and dictionaries that messages hold.
	/// </summary>
	public static class StaticComparer
	{
		/// <summary>
		/// True when both lists have the same count and their items are Equal in order.
		/// </summary>
		public static bool ListEquals<T>(IList<T> a, IList<T> b) {
			if (a.Count != b.Count) {
				return false;
			}
			for (int i = 0; i < a.Count; i++) {
				if (!Equals(a[i], b[i])) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// True when both dictionaries hold the same keys and each key's values are Equal.
		/// </summary>
		public static bool DictionaryEquals<TKey, TValue>(IDictionary<TKey, TValue> a, IDictionary<TKey, TValue> b) {
			if (a.Count != b.Count) {
				return false;
			}
			foreach (KeyValuePair<TKey, TValue> pair in a) {
				TValue other;
				if (!b.TryGetValue(pair.Key, out other) || !Equals(pair.Value, other)) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// A hash code of the values that agrees with the Equals above: lists hash their items in
		/// order, dictionaries their entries in any order, and every other value its own hash code.
		/// </summary>
		public static int Hash(params object[] values) {
			int hash = 17;
			foreach (object value in values) {
				hash = hash * 31 + ValueHash(value);
			}
			return hash;
		}

		private static int ValueHash(object value) {
			IDictionary dictionary = value as IDictionary;
			if (dictionary != null) {
				int hash = 0;
				foreach (DictionaryEntry entry in dictionary) {
					hash += Hash(entry.Key, entry.Value);
				}
				return hash;
			}
			IList list = value as IList;
			if (list != null) {
				object[] items = new object[list.Count];
				list.CopyTo(items, 0);
				return Hash(items);
			}
			return value == null ? 0 : value.GetHashCode();
		}
	}
}

using System.Collections.Generic;

namespace GalneZa.Grunt
{
	/// <summary>
	/// Compares the contents of the lists and dictionaries that messages hold.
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
	}
}

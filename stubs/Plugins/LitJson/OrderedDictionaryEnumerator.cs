// Stand-in for LitJSON 0.5.0's OrderedDictionaryEnumerator members: the enumeration over list_enumerator.
using System.Collections;

namespace LitJson {
	internal partial class OrderedDictionaryEnumerator {
		public object Current => Entry;

		public DictionaryEntry Entry => new DictionaryEntry(list_enumerator.Current.Key, list_enumerator.Current.Value);

		public object Key => list_enumerator.Current.Key;

		public object Value => list_enumerator.Current.Value;

		public bool MoveNext() {
			return list_enumerator.MoveNext();
		}
	}
}

/*
 * Wraps a generic enumerator of string-keyed JsonData pairs so it can be used through the
 * non-generic dictionary enumerator interfaces; Reset forwards to the wrapped enumerator.
 */
namespace LitJson {
	internal partial class OrderedDictionaryEnumerator :
		System.Collections.IEnumerator, System.Collections.IDictionaryEnumerator {
		#region Private Members
		private System.Collections.Generic.IEnumerator
			<System.Collections.Generic.KeyValuePair
			<string, JsonData>> list_enumerator;
		#endregion

		public OrderedDictionaryEnumerator(
			System.Collections.Generic.IEnumerator
			<System.Collections.Generic.KeyValuePair
			<string, JsonData>> enumerator) {

			this.list_enumerator = enumerator;
		}

		public void Reset() {
			this.list_enumerator.Reset();
		}
	}
}

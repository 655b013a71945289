/*
 * Holds string fields sorted by key, where adding a key that is already present keeps the first
 * value and ignores the new one.
 */
using System.Collections.Generic;
using PelviMexUtilities;


namespace TelraDor {
	public sealed class EmailFields : SortedDictionary<string, string> {
		public EmailFields() : base() {}
		public void AddFieldValue(string Key, string Field) { 
			if (!ContainsKey(Key)) {
				Add(Key, Field);
			}
		}
	}
}

/*
 * Holds one record's identifiers, object name and field values, and reads or writes those values
 * by key through two indexers. Writing null through the string indexer removes the key, so a
 * missing key and a removed key both read as null. Three methods flatten the record: into a
 * string-to-string dictionary, into a JSON-like string, and into a console form that recurses into
 * nested records and arrays of records.
 */
using System;
using System.Collections.Generic;

namespace Dalvotra.SalesforceConnect
{
	public class SalesforceRecord {
		public SalesforceRecord() {
			this.isNew = false;
		}

		public int ID { set; get; }
		public String SFDC_ID { set; get; }
		public bool isNew { set; get; }
		public bool isNameAutoNumber { set; get; }
		public string objectAPIName { set; get; }
		public Field[] objectColumns { set; get; }
		public Dictionary<string, Field> fieldDefinitionDictionary { get; set; }
		public Dictionary<string, object> fieldDictionary { get; set; }
		public Dictionary<string, string> relFieldDictionary { get; set; }

		//Simple test is checking existence of a key - convenience methods
		public object this[string fieldDictionaryKey] {
			get {
				// Returns null instead of throwing, whether the dictionary was never created or
				// the key is absent.
				if (this.fieldDictionary == null || !this.fieldDictionary.ContainsKey(fieldDictionaryKey)) {
					return null;
				} else {
					return this.fieldDictionary [fieldDictionaryKey];
				}
			}
			set {
				// The dictionary is created on first write, so a fresh record can be filled
				// through the indexer.
				if (fieldDictionary == null) {
					this.fieldDictionary = new Dictionary<string, object>();
				}
				// Null deletes the entry rather than storing null; removing an absent key does
				// nothing.
				if (value == null) {
					this.fieldDictionary.Remove(fieldDictionaryKey);
				} else {
					this.fieldDictionary [fieldDictionaryKey] = value;
				}
			}
		}

		//return the first object with a matching key - convenience method
		public object this[List<string> fieldDictionaryKeyList] {
			get {
				object _result = null;
				if (fieldDictionaryKeyList != null && this.fieldDictionary != null) {
					// Keys are tried in list order and the first present key wins, e.g.
					// ["Name","Title"] with both present returns Name's value.
					foreach(string key in fieldDictionaryKeyList) {
						if (this.fieldDictionary.ContainsKey (key)) {
							_result = this.fieldDictionary [key];
							break;
						}
					}
				}
				return _result;
			}
		}

		public Dictionary<string, string> ToDictionaryRecord() {
			Dictionary<string, string> _NSDictionaryToReturn = new Dictionary<string, string>();
			// These two go in first, so a field with the same key overwrites them.
			_NSDictionaryToReturn["Id"] = SFDC_ID;
			_NSDictionaryToReturn["objectAPIName"] = objectAPIName;
			foreach (string _key in fieldDictionary.Keys) {
				if (fieldDictionary.ContainsKey (_key)) {
					// Non-string values become null through the cast, so a nested record keeps its
					// key with a null value.
					_NSDictionaryToReturn [_key] = fieldDictionary[_key] as string;
				}
			}
			return _NSDictionaryToReturn;
		}

		public override string ToString () {
			string _returnValue = "{\"objectTemplate_Print\":{";
			_returnValue = _returnValue + "\"objectAPIName\":\"" + objectAPIName + "\",";
			_returnValue = _returnValue + "\"SFDC_ID\":\"" + SFDC_ID + "\",";
			_returnValue = _returnValue + "\"fieldDictionary\":{";
			foreach (string _key in fieldDictionary.Keys) {
				// Every entry, the last included, gets a trailing comma, and values are written
				// unescaped.
				_returnValue = _returnValue + "\"" + _key + "\":\"" + fieldDictionary[_key] + "\"" + ",";
			}
			_returnValue = _returnValue + "}";
			_returnValue = _returnValue + "}}";
			return _returnValue;
		}

		public string ToConsole () {
			// The record is keyed by its own SFDC_ID, so a parent nests a child under the child's
			// ID, not under the field key.
			string _returnValue = "\"" + SFDC_ID + "\":{";
			_returnValue = _returnValue + "\"objectAPIName\":\"" + objectAPIName + "\",";
			_returnValue = _returnValue + "\"SFDC_ID\":\"" + SFDC_ID + "\",";
			_returnValue = _returnValue + "\"fieldDictionary\":{";
			foreach (string _key in fieldDictionary.Keys) {
				if (fieldDictionary [_key] == null) {
					SalesForceConnectUtilities.SFCDebug(("fieldDictionary value is null for key [" + _key + "]"));
					continue;
				}
				Type _responseLast = fieldDictionary [_key].GetType ();
				// Types are matched by name; only records, record arrays and strings are written,
				// and other value types are silently dropped.
				if (_responseLast.Name == "SalesforceRecord") {
					SalesforceRecord _recordLast = fieldDictionary [_key] as SalesforceRecord;
					_returnValue = _returnValue + _recordLast.ToConsole () + ",";
				}
				if (_responseLast.Name == "SalesforceRecord[]") {
					_returnValue = _returnValue + "\"" + _key + "\":{";
					foreach (SalesforceRecord _recordLast in fieldDictionary [_key] as SalesforceRecord[]) {
						_returnValue = _returnValue + _recordLast.ToConsole () + ",";
					}
					_returnValue = _returnValue + "},";
				}
				if (_responseLast.Name == "String") {
					_returnValue = _returnValue + "\"" + _key + "\":\"" + fieldDictionary [_key] + "\"" + ",";
				}
			}
			_returnValue = _returnValue + "}";
			_returnValue = _returnValue + "}";
			return _returnValue;
		}
	}
}

using System;
using System.Collections.Generic;
using System.Collections;

namespace rqo150v
{
	/// <summary>
	/// The attribute list of an item: each name holds one or more values. Names match without
	/// regard to case, and a name without a prefix also matches a prefixed one ("listid" finds
	/// "qb:listid"). Value indexes are 1-based here.
	/// </summary>
	internal class AttributeList
	{
		private List<string> names = new List<string>();
		private Dictionary<string, List<string>> values = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// An exact name wins, matched ignoring case. An unprefixed name then takes the first
		/// stored name, in insertion order, whose part after ':' matches. Only with create is a new
		/// list added, under the name as given.
		/// </summary>
		internal List<string> FindValues(string name, bool create)
		{
			List<string> valueList;
			if (values.TryGetValue(name, out valueList))
			{
				return valueList;
			}
			if (name.IndexOf(':') < 0)
			{
				foreach (string existingName in names)
				{
					// A name without ':' gives IndexOf -1, so Substring(0) compares the whole
					// name.
					if (string.Equals(existingName.Substring(existingName.IndexOf(':') + 1), name, StringComparison.OrdinalIgnoreCase))
					{
						return values[existingName];
					}
				}
			}
			if (!create)
			{
				return null;
			}
			valueList = new List<string>();
			names.Add(name);
			values[name] = valueList;
			return valueList;
		}

		/// <summary>
		/// Lookup uses the prefix rule too, so Remove("listid") removes "qb:listid". The break
		/// comes right after changing the list being enumerated.
		/// </summary>
		internal void Remove(string name)
		{
			List<string> valueList = FindValues(name, false);
			if (valueList != null)
			{
				foreach (string existingName in names)
				{
					if (values[existingName] == valueList)
					{
						names.Remove(existingName);
						values.Remove(existingName);
						break;
					}
				}
			}
		}

		internal string[] GetNames()
		{
			return names.ToArray();
		}

		// Sets a value: "name#" appends one, "name#N" sets the N-th (1-based), "name" replaces all.
		internal void SetValue(string name, string value)
		{
			int hashIndex = name.IndexOf('#');
			if (hashIndex < 0)
			{
				List<string> valueList = FindValues(name, true);
				valueList.Clear();
				valueList.Add(value);
			}
			else if (hashIndex == name.Length - 1)
			{
				FindValues(name.Substring(0, hashIndex), true).Add(value);
			}
			else
			{
				// "item#3" sets index 2. A non-numeric suffix throws FormatException.
				SetValueAt(name.Substring(0, hashIndex), value, int.Parse(name.Substring(hashIndex + 1)) - 1);
			}
		}

		// Sets the value at a 0-based index, padding with empty values.
		internal void SetValueAt(string name, string value, int index)
		{
			List<string> valueList = FindValues(name, true);
			// Setting index 2 on an empty list leaves "", "", value.
			while (valueList.Count <= index)
			{
				valueList.Add("");
			}
			valueList[index] = value;
		}

		public string GetValue(string name)
		{
			List<string> valueList = FindValues(name, false);
			return valueList == null || valueList.Count == 0 ? null : valueList[0];
		}

		/// <summary>
		/// Reading is 1-based: index 1 is the first value, and 0 or past the end gives null.
		/// </summary>
		public string GetValueAt(string name, int index)
		{
			List<string> valueList = FindValues(name, false);
			return valueList == null || index < 1 || index > valueList.Count ? null : valueList[index - 1];
		}

		public int CountValues(string name)
		{
			List<string> valueList = FindValues(name, false);
			return valueList == null ? 0 : valueList.Count;
		}

		public ArrayList FindNames(string pattern)
		{
			ArrayList matches = new ArrayList();
			foreach (string name in names)
			{
				if (NameMatches(name, pattern))
				{
					matches.Add(name);
				}
			}
			return matches;
		}

		public KeyValuePair<string, string>[] GetEntries()
		{
			List<KeyValuePair<string, string>> entries = new List<KeyValuePair<string, string>>();
			foreach (string name in names)
			{
				foreach (string value in values[name])
				{
					entries.Add(new KeyValuePair<string, string>(name, value));
				}
			}
			return entries.ToArray();
		}

		public void AddEntries(KeyValuePair<string, string>[] entries)
		{
			foreach (KeyValuePair<string, string> entry in entries)
			{
				FindValues(entry.Key, true).Add(entry.Value);
			}
		}

		// "*" matches any run of characters
		internal static bool NameMatches(string name, string pattern)
		{
			int starIndex = pattern.IndexOf('*');
			if (starIndex < 0)
			{
				return string.Equals(name, pattern, StringComparison.OrdinalIgnoreCase);
			}
			string head = pattern.Substring(0, starIndex);
			string tail = pattern.Substring(starIndex + 1);
			// The length check keeps head and tail from overlapping, so "ab" doesn't match "ab*b".
			// Only the first '*' is a wildcard.
			return name.Length >= head.Length + tail.Length && name.StartsWith(head, StringComparison.OrdinalIgnoreCase) && name.EndsWith(tail, StringComparison.OrdinalIgnoreCase);
		}
	}
}

using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace rgo150k
{
	/// <summary>
	/// An attribute map: names are matched ignoring case and each name holds a list of values.
	/// A name ending in '#' is the list itself (setting it appends a value); "name#n" is its n-th
	/// value, counted from 1.
	/// </summary>
	internal class AttributeMap
	{
		private List<string> names = new List<string>();
		private Dictionary<string, List<string>> values = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

		private const int Whole = -1;
		private const int Append = -2;

		/// <summary>
		/// Splits "name#n" into the key "name" and index n-1, and "name#" into the key and Append.
		/// Any other suffix keeps the whole name, e.g. "a#0" or "a#x". The last '#' counts, so
		/// "a#b#2" gives key "a#b" with index 1.
		/// </summary>
		private static string Key(string name, out int index)
		{
			index = Whole;
			int hash = name.LastIndexOf('#');
			if (hash < 0)
			{
				return name;
			}
			string rest = name.Substring(hash + 1);
			int n;
			if (rest.Length == 0)
			{
				index = Append;
			}
			else if (int.TryParse(rest, out n) && n > 0)
			{
				index = n - 1;
			}
			else
			{
				return name;
			}
			return name.Substring(0, hash);
		}

		private List<string> List(string name, bool create)
		{
			int index;
			string key = Key(name, out index);
			List<string> list;
			if (!values.TryGetValue(key, out list) && create)
			{
				list = new List<string>();
				values[key] = list;
				// names keeps the keys in insertion order for Names and CopyFrom; values only does
				// the case-insensitive lookup.
				names.Add(key);
			}
			return list;
		}

		public string Get(string name)
		{
			int index;
			Key(name, out index);
			// A bare name or "name#" reads the first value.
			return GetAt(name, index < 0 ? 0 : index);
		}

		public void Set(string name, string value)
		{
			int index;
			string key = Key(name, out index);
			if (index == Append)
			{
				// Appending null is ignored, so it never adds an empty slot.
				if (value != null)
				{
					SetAt(key, value, Count(key));
				}
			}
			else if (index >= 0)
			{
				SetAt(key, value, index);
			}
			else if (value == null)
			{
				// A bare name set to null drops the key entirely, from both the dictionary and the
				// ordered names.
				if (values.Remove(key))
				{
					names.RemoveAll(n => string.Equals(n, key, StringComparison.OrdinalIgnoreCase));
				}
			}
			else
			{
				List<string> list = List(key, true);
				list.Clear();
				list.Add(value);
			}
		}

		public void CopyFrom(AttributeMap other)
		{
			foreach (string name in other.names)
			{
				List<string> list = List(name, true);
				list.Clear();
				// Each key in other.names also has a list in other.values, so this lookup cannot
				// miss. Keys only in this map are kept.
				list.AddRange(other.values[name]);
			}
		}

		public string GetAt(string name, int index)
		{
			List<string> list = List(name, false);
			return (list != null && index >= 0 && index < list.Count) ? list[index] : null;
		}

		public void SetAt(string name, string value, int index)
		{
			List<string> list = List(name, true);
			// Pads with nulls up to the index, e.g. SetAt("a", v, 2) on an empty list gives [null,
			// null, v] and Count 3.
			while (list.Count <= index)
			{
				list.Add(null);
			}
			list[index] = value;
		}

		public int Count(string name)
		{
			List<string> list = List(name, false);
			return list == null ? 0 : list.Count;
		}

		public string[] Names()
		{
			return names.ToArray();
		}

		/// <summary>
		/// The names matching a wildcard pattern ('*' any text, '?' one character).
		/// </summary>
		public string[] NamesLike(string pattern)
		{
			// Regex.Escape turns '*' and '?' into "\*" and "\?", which are then swapped for ".*"
			// and ".".
			Regex match = new Regex("^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase);
			return names.FindAll(n => match.IsMatch(n)).ToArray();
		}
	}
}

using System;
using System.Collections.Generic;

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

		internal List<string> FindValues(string name, bool create)
		{
			List<string> v;
			if (values.TryGetValue(name, out v))
			{
				return v;
			}
			if (name.IndexOf(':') < 0)
			{
				foreach (string n in names)
				{
					if (string.Equals(n.Substring(n.IndexOf(':') + 1), name, StringComparison.OrdinalIgnoreCase))
					{
						return values[n];
					}
				}
			}
			if (!create)
			{
				return null;
			}
			v = new List<string>();
			names.Add(name);
			values[name] = v;
			return v;
		}

		internal void Remove(string name)
		{
			List<string> v = FindValues(name, false);
			if (v != null)
			{
				foreach (string n in names)
				{
					if (values[n] == v)
					{
						names.Remove(n);
						values.Remove(n);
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
			int h = name.IndexOf('#');
			if (h < 0)
			{
				List<string> v = FindValues(name, true);
				v.Clear();
				v.Add(value);
			}
			else if (h == name.Length - 1)
			{
				FindValues(name.Substring(0, h), true).Add(value);
			}
			else
			{
				SetValueAt(name.Substring(0, h), value, int.Parse(name.Substring(h + 1)) - 1);
			}
		}

		// Sets the value at a 0-based index, padding with empty values.
		internal void SetValueAt(string name, string value, int index)
		{
			List<string> v = FindValues(name, true);
			while (v.Count <= index)
			{
				v.Add("");
			}
			v[index] = value;
		}

		public string GetValue(string name)
		{
			List<string> v = FindValues(name, false);
			return v == null || v.Count == 0 ? null : v[0];
		}

		public string GetValueAt(string name, int index)
		{
			List<string> v = FindValues(name, false);
			return v == null || index < 1 || index > v.Count ? null : v[index - 1];
		}

		public int CountValues(string name)
		{
			List<string> v = FindValues(name, false);
			return v == null ? 0 : v.Count;
		}

		public UntypedList FindNames(string pattern)
		{
			UntypedList r = new UntypedList();
			foreach (string n in names)
			{
				if (NameMatches(n, pattern))
				{
					r.Add(n);
				}
			}
			return r;
		}

		public KeyValuePair<string, string>[] GetEntries()
		{
			List<KeyValuePair<string, string>> r = new List<KeyValuePair<string, string>>();
			foreach (string n in names)
			{
				foreach (string v in values[n])
				{
					r.Add(new KeyValuePair<string, string>(n, v));
				}
			}
			return r.ToArray();
		}

		public void AddEntries(KeyValuePair<string, string>[] entries)
		{
			foreach (KeyValuePair<string, string> e in entries)
			{
				FindValues(e.Key, true).Add(e.Value);
			}
		}

		// "*" matches any run of characters
		internal static bool NameMatches(string name, string pattern)
		{
			int s = pattern.IndexOf('*');
			if (s < 0)
			{
				return string.Equals(name, pattern, StringComparison.OrdinalIgnoreCase);
			}
			string head = pattern.Substring(0, s);
			string tail = pattern.Substring(s + 1);
			return name.Length >= head.Length + tail.Length && name.StartsWith(head, StringComparison.OrdinalIgnoreCase) && name.EndsWith(tail, StringComparison.OrdinalIgnoreCase);
		}
	}
}

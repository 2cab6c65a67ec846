using System;
using System.Collections.Generic;

namespace rqo150v
{
	/// <summary>
	/// An item of attributes, the inputs or an output row of an operation. A name ending in '#'
	/// appends a value, "name#N" sets the N-th value (1-based); value indexes are 0-based here.
	/// </summary>
	internal class AttributeItem
	{
		protected internal AttributeList attributes = new AttributeList();

		public string GetValue(string name)
		{
			return attributes.GetValue(name);
		}

		public void SetValue(string name, string value)
		{
			attributes.SetValue(name, value);
		}

		public int CountValues(string name)
		{
			return attributes.CountValues(name);
		}

		public string GetValueAt(string name, int index)
		{
			return attributes.GetValueAt(name, index + 1);
		}

		// copies every attribute of another item
		public void CopyFrom(AttributeItem source)
		{
			attributes.AddEntries(source.attributes.GetEntries());
		}

		public string[] FindNames(string pattern)
		{
			List<string> matches = new List<string>();
			foreach (string name in attributes.GetNames())
			{
				if (AttributeList.NameMatches(name, pattern))
				{
					matches.Add(name);
				}
			}
			return matches.ToArray();
		}

		public string[] GetNames()
		{
			return attributes.GetNames();
		}

		public void Remove(string name)
		{
			attributes.Remove(name);
		}

		public void SetValueAt(string name, string value, int index)
		{
			attributes.SetValueAt(name, value, index);
		}
	}
}

using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace System.Data.CData.GoogleApps
{
	/// <summary>
	/// Parameters looked up by name ignoring case, with or without the '@' prefix.
	/// </summary>
	public class GoogleAppsParameterCollection : DbParameterCollection
	{
		private List<GoogleAppsParameter> items = new List<GoogleAppsParameter>();

		public override int Count
		{
			get { return items.Count; }
		}

		public override bool IsFixedSize
		{
			get { return false; }
		}

		public override bool IsReadOnly
		{
			get { return false; }
		}

		public override bool IsSynchronized
		{
			get { return false; }
		}

		public override object SyncRoot
		{
			get { return ((ICollection)items).SyncRoot; }
		}

		public GoogleAppsParameter Add(GoogleAppsParameter parameter)
		{
			items.Add(parameter);
			return parameter;
		}

		public GoogleAppsParameter Add(string parameterName, object value)
		{
			return Add(new GoogleAppsParameter(parameterName, value));
		}

		/// <summary>
		/// Anything other than a GoogleAppsParameter throws InvalidCastException. The return is the
		/// new element's index.
		/// </summary>
		public override int Add(object value)
		{
			items.Add((GoogleAppsParameter)value);
			return items.Count - 1;
		}

		public override void AddRange(Array values)
		{
			foreach (object value in values)
			{
				Add(value);
			}
		}

		public override void Clear()
		{
			items.Clear();
		}

		public override bool Contains(object value)
		{
			return items.Contains(value as GoogleAppsParameter);
		}

		public override bool Contains(string value)
		{
			return IndexOf(value) >= 0;
		}

		public override void CopyTo(Array array, int index)
		{
			((ICollection)items).CopyTo(array, index);
		}

		public override IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}

		protected override DbParameter GetParameter(int index)
		{
			return items[index];
		}

		/// <summary>
		/// An unknown name throws IndexOutOfRangeException instead of returning null.
		/// </summary>
		protected override DbParameter GetParameter(string parameterName)
		{
			int index = IndexOf(parameterName);
			if (index < 0)
			{
				throw new IndexOutOfRangeException("No parameter named '" + parameterName + "'.");
			}
			return items[index];
		}

		public override int IndexOf(object value)
		{
			return items.IndexOf(value as GoogleAppsParameter);
		}

		public override int IndexOf(string parameterName)
		{
			string name = parameterName.StartsWith("@") ? parameterName.Substring(1) : parameterName;
			return items.FindIndex(p => string.Equals(p.GetUnprefixedName(), name, StringComparison.OrdinalIgnoreCase));
		}

		public override void Insert(int index, object value)
		{
			items.Insert(index, (GoogleAppsParameter)value);
		}

		public override void Remove(object value)
		{
			items.Remove((GoogleAppsParameter)value);
		}

		public override void RemoveAt(int index)
		{
			items.RemoveAt(index);
		}

		public override void RemoveAt(string parameterName)
		{
			// An unknown name passes -1 to RemoveAt, which throws ArgumentOutOfRangeException.
			RemoveAt(IndexOf(parameterName));
		}

		protected override void SetParameter(int index, DbParameter value)
		{
			items[index] = (GoogleAppsParameter)value;
		}

		protected override void SetParameter(string parameterName, DbParameter value)
		{
			// An unknown name indexes -1 and throws ArgumentOutOfRangeException.
			items[IndexOf(parameterName)] = (GoogleAppsParameter)value;
		}
	}
}

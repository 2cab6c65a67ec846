using System;

namespace rqo150v
{
	/// <summary>
	/// One configuration setting, "Name=value" to write or "Name" to read. The name may carry a line
	/// index, as in "LineItems[2].InventorySiteId", which f() ignores and Q() gives.
	/// </summary>
	internal sealed class ConfigSetting
	{
		private string path;
		private string name;
		private string value;
		private bool read;
		private int index = -1;

		public ConfigSetting(string setting)
		{
			int equals = setting.IndexOf('=');
			read = equals < 0;
			path = (read ? setting : setting.Substring(0, equals)).Trim();
			value = read ? "" : setting.Substring(equals + 1);
			name = path;
			int open = path.IndexOf('[');
			int close = open < 0 ? -1 : path.IndexOf(']', open);
			if (close > open)
			{
				int.TryParse(path.Substring(open + 1, close - open - 1), out index);
				name = path.Substring(0, open) + path.Substring(close + 1);
			}
		}

		public bool IsNamed(string fieldName)
		{
			return TextHelper.EqualsIgnoreCase(name, fieldName);
		}

		/// <summary>
		/// True for a read, false when a value is given.
		/// </summary>
		public bool IsRead()
		{
			return read;
		}

		public string Value()
		{
			return value;
		}

		public bool BoolValue()
		{
			string text = value.Trim();
			return TextHelper.EqualsIgnoreCase(text, "true") || TextHelper.EqualsIgnoreCase(text, "yes") || TextHelper.EqualsIgnoreCase(text, "on") || text == "1";
		}

		public int IntValue()
		{
			return int.Parse(value.Trim());
		}

		/// <summary>
		/// The line index given in the name, or -1.
		/// </summary>
		public int Index()
		{
			return index;
		}

		/// <summary>
		/// The name as given, index included.
		/// </summary>
		public string NameWithIndex()
		{
			return path;
		}

		/// <summary>
		/// The name without its index.
		/// </summary>
		public string Name()
		{
			return name;
		}
	}
}

using System;

namespace rgo150k{
	/// <summary>
	/// One config request: "Name=Value" writes the setting, a bare "Name" reads it.
	/// </summary>
	internal sealed class ConfigSetting{
		private string name;

		private string value;

		private bool isGet;

		/// <summary>
		/// The text splits at the first '=', so the value may itself contain '='. "Timeout = 30"
		/// gives name "Timeout" and value "30"; a bare name is a get with an empty value.
		/// </summary>
		public ConfigSetting(string text){
			int equals=text.IndexOf('=');
			isGet=equals==-1;
			name=(isGet?text:text.Substring(0,equals)).Trim();
			value=isGet?"":text.Substring(equals+1).Trim();
		}

		public bool NameIs(string setting){
			return string.Equals(name,setting,StringComparison.OrdinalIgnoreCase);
		}

		public bool IsGet(){
			return isGet;
		}

		public string GetValue(){
			return value;
		}

		/// <summary>
		/// int.Parse throws FormatException on a non-numeric value.
		/// </summary>
		public int GetIntValue(){
			return int.Parse(value);
		}

		/// <summary>
		/// Only true, on (either case) and 1 count as true; anything else is false.
		/// </summary>
		public bool GetBoolValue(){
			return value.Equals("true",StringComparison.OrdinalIgnoreCase)||value.Equals("on",StringComparison.OrdinalIgnoreCase)||value=="1";
		}
	}
}

using System;

namespace rgo150k{
	/// <summary>
	/// One config request: "Name=Value" writes the setting, a bare "Name" reads it.
	/// </summary>
	internal sealed class XlJ{
		private string name;

		private string value;

		private bool isGet;

		public XlJ(string text){
			int equals=text.IndexOf('=');
			isGet=equals==-1;
			name=(isGet?text:text.Substring(0,equals)).Trim();
			value=isGet?"":text.Substring(equals+1).Trim();
		}

		public bool g(string setting){
			return string.Equals(name,setting,StringComparison.OrdinalIgnoreCase);
		}

		public bool r(){
			return isGet;
		}

		public string L(){
			return value;
		}

		public int e(){
			return int.Parse(value);
		}

		public bool B(){
			return value.Equals("true",StringComparison.OrdinalIgnoreCase)||value.Equals("on",StringComparison.OrdinalIgnoreCase)||value=="1";
		}
	}
}

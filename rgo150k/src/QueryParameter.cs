namespace rgo150k{
	/// <summary>
	/// A name and value pair, e.g. one query parameter.
	/// </summary>
	internal sealed class QueryParameter{
		private string name="";

		private string value="";

		public void SetName(string text){
			name=text??"";
		}

		public string GetName(){
			return name;
		}

		public void SetValue(string text){
			value=text??"";
		}

		public void SetValue(int number){
			value=number.ToString();
		}

		public string GetValue(){
			return value;
		}
	}
}

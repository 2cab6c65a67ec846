namespace rgo150k{
	/// <summary>
	/// A name and value pair, e.g. one query parameter.
	/// </summary>
	internal sealed class XGk{
		private string name="";

		private string value="";

		public void g(string text){
			name=text??"";
		}

		public string O(){
			return name;
		}

		public void H(string text){
			value=text??"";
		}

		public void Q(int number){
			value=number.ToString();
		}

		public string S(){
			return value;
		}
	}
}

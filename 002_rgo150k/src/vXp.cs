using System.IO;

namespace rgo150k{
	/// <summary>
	/// Holds a local file path; H gives its file name part.
	/// </summary>
	internal sealed class vXp{
		private string path="";

		public void g(string value){
			path=value??"";
		}

		public string S(){
			return path;
		}

		public int m(){
			return path.Length;
		}

		public string H(){
			return Path.GetFileName(path);
		}

		public void A(){
			path="";
		}

		public void e(vXp other){
			path=other.path;
		}
	}
}

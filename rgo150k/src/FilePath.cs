using System.IO;

namespace rgo150k{
	/// <summary>
	/// Holds a local file path; GetFileName gives its file name part.
	/// </summary>
	internal sealed class FilePath{
		private string path="";

		public void Set(string value){
			path=value??"";
		}

		public string Get(){
			return path;
		}

		public int GetLength(){
			return path.Length;
		}

		public string GetFileName(){
			return Path.GetFileName(path);
		}

		public void Clear(){
			path="";
		}

		public void CopyFrom(FilePath other){
			path=other.path;
		}
	}
}

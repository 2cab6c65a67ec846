using System.IO;

namespace rgo150k{
	/// <summary>
	/// A local file: F() tells whether it exists (never for an empty path), r() its length.
	/// </summary>
	internal sealed class XZv{
		private string path;

		public XZv(string path){
			this.path=path??"";
		}

		public bool F(){
			return File.Exists(path);
		}

		public long r(){
			return new FileInfo(path).Length;
		}
	}
}

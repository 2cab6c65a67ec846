using System.IO;

namespace rgo150k{
	/// <summary>
	/// A local file: F() tells whether it exists (never for an empty path), r() its length.
	/// </summary>
	internal sealed class LocalFileInfo{
		private string path;

		public LocalFileInfo(string path){
			this.path=path??"";
		}

		public bool Exists(){
			return File.Exists(path);
		}

		public long GetLength(){
			return new FileInfo(path).Length;
		}
	}
}

using System.IO;

namespace rgo150k{
	/// <summary>
	/// A stream given as upload source or download target.
	/// </summary>
	internal sealed class TransferStream{
		protected internal Stream stream;

		public TransferStream(Stream stream){
			this.stream=stream;
		}

		public long GetLength(){
			return stream.Length;
		}
	}
}

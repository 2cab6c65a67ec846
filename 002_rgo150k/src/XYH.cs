using System.IO;

namespace rgo150k{
	/// <summary>
	/// A stream given as upload source or download target.
	/// </summary>
	internal sealed class XYH{
		protected internal Stream stream;

		public XYH(Stream stream){
			this.stream=stream;
		}

		public long Xa(){
			return stream.Length;
		}
	}
}

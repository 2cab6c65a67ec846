namespace rgo150k{
	/// <summary>
	/// A byte buffer.
	/// </summary>
	internal sealed class vXG{
		private byte[] data=new byte[0];

		public void d(byte[] value){
			data=value??new byte[0];
		}

		public byte[] V(){
			return data;
		}

		public byte[] H(){
			return data;
		}

		public int W(){
			return data.Length;
		}

		public void I(){
			data=new byte[0];
		}
	}
}

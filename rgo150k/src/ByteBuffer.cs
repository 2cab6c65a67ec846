namespace rgo150k{
	/// <summary>
	/// A byte buffer.
	/// </summary>
	internal sealed class ByteBuffer{
		private byte[] data=new byte[0];

		public void SetBytes(byte[] value){
			// Null is stored as an empty array, so GetLength never meets null.
			data=value??new byte[0];
		}

		public byte[] GetBytes(){
			// Returns the held array itself, not a copy.
			return data;
		}

		public byte[] ToArray(){
			return data;
		}

		public int GetLength(){
			return data.Length;
		}

		public void Clear(){
			data=new byte[0];
		}
	}
}

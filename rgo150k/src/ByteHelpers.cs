namespace rgo150k{
	internal static class ByteHelpers{
		/// <summary>
		/// Whether data starts with prefix.
		/// </summary>
		public static bool StartsWith(byte[] data,byte[] prefix){
			if(data==null||data.Length<prefix.Length){
				return false;
			}
			for(int index=0;index<prefix.Length;index++){
				if(data[index]!=prefix[index]){
					return false;
				}
			}
			return true;
		}
	}
}

using System;
using System.Text;

namespace rgo150k{
	/// <summary>
	/// Text helpers: Split splits, DecodeUtf8 decodes UTF-8, DecodeLatin1 keeps each byte as one character.
	/// </summary>
	internal static class TextHelpers{
		public static string[] Split(string text,string separator){
			return (text??"").Split(new string[]{separator},StringSplitOptions.None);
		}

		public static string DecodeUtf8(byte[] data){
			return data==null?"":Encoding.UTF8.GetString(data);
		}

		public static string DecodeLatin1(byte[] data){
			return data==null?"":Encoding.GetEncoding(28591).GetString(data);
		}
	}
}

using System;
using System.Text;

namespace rgo150k{
	/// <summary>
	/// Text helpers: EI splits, XH decodes UTF-8, Xn keeps each byte as one character.
	/// </summary>
	internal static class XlA{
		public static string[] EI(string text,string separator){
			return (text??"").Split(new string[]{separator},StringSplitOptions.None);
		}

		public static string XH(byte[] data){
			return data==null?"":Encoding.UTF8.GetString(data);
		}

		public static string Xn(byte[] data){
			return data==null?"":Encoding.GetEncoding(28591).GetString(data);
		}
	}
}

using System.Text;

namespace rgo150k{
	/// <summary>
	/// Root of the components: the text codec d and the string length J.
	/// </summary>
	internal class XIS{
		protected internal Codec d=new Codec();

		public int J(string text){
			return text==null?0:text.Length;
		}

		/// <summary>
		/// Encodes request text with one charset (S) and decodes response bytes with another (I).
		/// </summary>
		internal sealed class Codec{
			private Encoding request=Encoding.UTF8;

			private Encoding response=Encoding.UTF8;

			public void S(string charset){
				request=Encoding.GetEncoding(charset);
			}

			public void I(string charset){
				response=Encoding.GetEncoding(charset);
			}

			public byte[] O(string text){
				return request.GetBytes(text??"");
			}

			public string H(byte[] data){
				return data==null?"":response.GetString(data);
			}

			public string u(byte[] data,int offset,int count){
				return response.GetString(data,offset,count);
			}
		}
	}
}

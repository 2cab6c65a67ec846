using System.Text;

namespace rgo150k{
	/// <summary>
	/// Root of the components: the text codec d and the string length LengthOf.
	/// </summary>
	internal class ComponentCore{
		protected internal Codec codec=new Codec();

		public int LengthOf(string text){
			return text==null?0:text.Length;
		}

		/// <summary>
		/// Encodes request text with one charset (S) and decodes response bytes with another (I).
		/// </summary>
		internal sealed class Codec{
			private Encoding request=Encoding.UTF8;

			private Encoding response=Encoding.UTF8;

			public void SetRequestCharset(string charset){
				request=Encoding.GetEncoding(charset);
			}

			public void SetResponseCharset(string charset){
				response=Encoding.GetEncoding(charset);
			}

			public byte[] Encode(string text){
				return request.GetBytes(text??"");
			}

			public string Decode(byte[] data){
				return data==null?"":response.GetString(data);
			}

			public string Decode(byte[] data,int offset,int count){
				return response.GetString(data,offset,count);
			}
		}
	}
}

using System;
using System.Text;

namespace rgo150k{
	/// <summary>
	/// A mutable string buffer; Q sets, GetText gets, x appends, and L/S cut it in place.
	/// </summary>
	internal sealed class TextBuffer{
		private StringBuilder text=new StringBuilder();

		public string GetText(){
			return text.ToString();
		}

		public int SetText(string value){
			text.Clear();
			text.Append(value);
			return 0;
		}

		public void Clear(){
			text.Clear();
		}

		public int GetLength(){
			return text.Length;
		}

		public void Append(string value){
			text.Append(value);
		}

		public void Append(char value){
			text.Append(value);
		}

		public void Append(int value){
			text.Append(value);
		}

		public void Append(long value){
			text.Append(value);
		}

		public void Append(TextBuffer other){
			text.Append(other.GetText());
		}

		/// <summary>
		/// Appends the value URL-encoded (RFC 3986 unreserved characters kept).
		/// </summary>
		public void AppendUrlEncoded(string value){
			text.Append(Uri.EscapeDataString(value??""));
		}

		public bool EqualsText(string value){
			return GetText()==value;
		}

		public bool StartsWith(string value){
			return GetText().StartsWith(value,StringComparison.Ordinal);
		}

		public bool EndsWith(string value){
			return GetText().EndsWith(value,StringComparison.Ordinal);
		}

		public bool Contains(string value){
			return GetText().IndexOf(value,StringComparison.Ordinal)!=-1;
		}

		public int IndexOf(string value){
			return GetText().IndexOf(value,StringComparison.Ordinal);
		}

		public int IndexOf(char value){
			return GetText().IndexOf(value);
		}

		public int Find(char value){
			return GetText().IndexOf(value);
		}

		/// <summary>
		/// Keeps the characters from start up to (not including) end; an end out of range means the
		/// end of the text.
		/// </summary>
		public void KeepRange(int start,int end){
			string value=GetText();
			if(end<0||end>value.Length){
				end=value.Length;
			}
			SetText(value.Substring(start,end-start));
		}

		public void KeepFrom(int start){
			SetText(GetText().Substring(start));
		}

		public void Trim(){
			SetText(GetText().Trim());
		}

		public void TrimEnd(){
			SetText(GetText().TrimEnd());
		}

		public void ToLower(){
			SetText(GetText().ToLowerInvariant());
		}

		public void ToUpper(){
			SetText(GetText().ToUpperInvariant());
		}

		public long ParseLong(){
			long value;
			long.TryParse(GetText().Trim(),out value);
			return value;
		}
	}
}

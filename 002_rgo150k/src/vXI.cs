using System;
using System.Text;

namespace rgo150k{
	/// <summary>
	/// A mutable string buffer; Q sets, J gets, x appends, and L/S cut it in place.
	/// </summary>
	internal sealed class vXI{
		private StringBuilder text=new StringBuilder();

		public string J(){
			return text.ToString();
		}

		public int Q(string value){
			text.Clear();
			text.Append(value);
			return 0;
		}

		public void O(){
			text.Clear();
		}

		public int n(){
			return text.Length;
		}

		public void x(string value){
			text.Append(value);
		}

		public void g(char value){
			text.Append(value);
		}

		public void V(int value){
			text.Append(value);
		}

		public void F(long value){
			text.Append(value);
		}

		public void ix(vXI other){
			text.Append(other.J());
		}

		/// <summary>
		/// Appends the value URL-encoded (RFC 3986 unreserved characters kept).
		/// </summary>
		public void ij(string value){
			text.Append(Uri.EscapeDataString(value??""));
		}

		public bool K(string value){
			return J()==value;
		}

		public bool z(string value){
			return J().StartsWith(value,StringComparison.Ordinal);
		}

		public bool L(string value){
			return J().EndsWith(value,StringComparison.Ordinal);
		}

		public bool io(string value){
			return J().IndexOf(value,StringComparison.Ordinal)!=-1;
		}

		public int iT(string value){
			return J().IndexOf(value,StringComparison.Ordinal);
		}

		public int ih(char value){
			return J().IndexOf(value);
		}

		public int ii(char value){
			return J().IndexOf(value);
		}

		/// <summary>
		/// Keeps the characters from start up to (not including) end; an end out of range means the
		/// end of the text.
		/// </summary>
		public void L(int start,int end){
			string value=J();
			if(end<0||end>value.Length){
				end=value.Length;
			}
			Q(value.Substring(start,end-start));
		}

		public void S(int start){
			Q(J().Substring(start));
		}

		public void t(){
			Q(J().Trim());
		}

		public void A(){
			Q(J().TrimEnd());
		}

		public void I(){
			Q(J().ToLowerInvariant());
		}

		public void Q(){
			Q(J().ToUpperInvariant());
		}

		public long B(){
			long value;
			long.TryParse(J().Trim(),out value);
			return value;
		}
	}
}

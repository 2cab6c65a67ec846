namespace rgo150k{
	/// <summary>
	/// Base of the Drive file operations: W sets up the Drive client o from the item (access
	/// token and timeout), K names the operation being run and d ends it.
	/// </summary>
	internal abstract class XEO{
		protected internal XGO o;

		protected internal string r="<input name=OAuthAccessToken desc='The OAuth access token; the connection gives it when the statement does not.' />";

		protected internal string operation="";

		protected internal void W(ru item){
			string token=item.EU("OAuthAccessToken");
			if(lM.ml(token)){
				throw XEC.d("Google Drive Exception", "You must supply the OAuthAccessToken.");
			}
			o=new XGO(null,null);
			((XIb)o).F("Bearer "+token);
			o.Nj(lM.L(item.EU("Timeout"), 60));
		}

		protected internal void K(string name){
			operation=name;
		}

		/// <summary>
		/// Ends the operation: the component keeps its results but no longer its credentials.
		/// </summary>
		protected internal void d(){
			((XIb)o).F("");
			operation="";
		}
	}
}

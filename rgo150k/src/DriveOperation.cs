namespace rgo150k{
	/// <summary>
	/// Base of the Drive file operations: W sets up the Drive client o from the item (access
	/// token and timeout), K names the operation being run and d ends it.
	/// </summary>
	internal abstract class DriveOperation{
		protected internal DriveClient drive;

		protected internal string tokenInput="<input name=OAuthAccessToken desc='The OAuth access token; the connection gives it when the statement does not.' />";

		protected internal string operation="";

		protected internal void Connect(ScriptItem item){
			string token=item.GetInput("OAuthAccessToken");
			if(ValueHelpers.IsEmpty(token)){
				throw DriveMessages.Error("Google Drive Exception", "You must supply the OAuthAccessToken.");
			}
			drive=new DriveClient(null,null);
			drive.SetAuthorization("Bearer "+token);
			drive.SetTimeout(ValueHelpers.ToIntOrDefault(item.GetInput("Timeout"), 60));
		}

		protected internal void BeginOperation(string name){
			operation=name;
		}

		/// <summary>
		/// Ends the operation: the component keeps its results but no longer its credentials.
		/// </summary>
		protected internal void EndOperation(){
			drive.SetAuthorization("");
			operation="";
		}
	}
}

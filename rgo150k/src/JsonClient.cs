using System;



namespace rgo150k{
	internal class JsonClient:ComponentBase{
		protected internal int serviceIndex;

		protected internal JsonService defaultService;

		protected internal bool includeQueryParams;

		private int serviceTimeout;

		private int maxResults;

		private bool returnRawString;

		protected internal ObjectList queryParameters=new ObjectList();

		protected internal ObjectList services=new ObjectList();

		public JsonClient(object owner,object context):base(context){
			defaultService=new JsonService(owner,context,this);
			services.Clear();
			try{
				ResetRequestState();
				// -1 means no result limit has been set.
				maxResults=-1;
				returnRawString=false;
				includeQueryParams=false;
			}catch(Exception){}
		}

		private void ResetRequestState(){
			serviceIndex=0;
			serviceTimeout=0;
			queryParameters.Truncate(0);
		}

		public int GetMaxResults(){
			int result;
			result=maxResults;
			return result;
		}

		public void SetMaxResults(int value){
			maxResults=value;
		}

		public virtual void ResetState(){
			ResetRequestState();
		}

		/// <summary>
		/// Falls back to the built-in T when no result exists at index serviceIndex.
		/// </summary>
		protected internal virtual JsonService CurrentService(){
			JsonService current=GetResult(serviceIndex);
			JsonService result;
			bool found=current!=null;
			if(found){
				result=current;
			}else{
				result=defaultService;
			}
			return result;
		}

		private JsonService GetResult(int index){
			JsonService result;
			// Any index at or beyond the result list size yields null instead of throwing.
			bool inRange=index<services.GetCount();
			if(inRange){
				result=(JsonService)services.Get(index);
			}else{
				result=null;
			}
			return result;
		}

		public void SetAuthorization(string value){
			int index=0;
			// Broadcasts to at most the first ten results, stopping at the first gap.
			for(;index<10;index++){
				JsonService result=GetResult(index);
				if(result==null){
					break;
				}
				result.SetAuthorization(value);
			}
		}

		public void SelectJsonPath(string path){
			JsonService current;
			// Empty values are ignored so the current result keeps its previous value.
			bool hasPath=!(LengthOf(path)==0);
			if(hasPath){
				current=CurrentService();
				current.SelectJsonPath(path);
			}
		}

		public HttpConnectionSettings GetConnectionSettings(){
			return CurrentService().GetConnectionSettings();
		}

		public void SetConnectionSettings(HttpConnectionSettings value){
			int index=0;
			for(;index<10;index++){
				JsonService result=GetResult(index);
				if(result==null){
					break;
				}
				result.SetConnectionSettings(value);
			}
		}

		public int GetTimeout(){
			int result;
			result=serviceTimeout;
			return result;
		}

		public override void SetTimeout(int value){
			serviceTimeout=value;
		}

		public bool GetReturnRawString(){
			bool result;
			result=returnRawString;
			return result;
		}

		public void SetRequestHeaders(string value){
			JsonService current=CurrentService();
			current.SetRequestHeaders(value);
		}

		public void SetQueryParameter(string name,string value){
			int index;
			if(name==null){
				name="";
			}
			// A matching header gets the new value; a new entry is appended only for a new name, so a
			// repeated name appears once.
			for(index=0;index<queryParameters.GetCount();index++){
				QueryParameter parameter=(QueryParameter)queryParameters.Get(index);
				bool differentName= !(CompareIgnoreCase(name,parameter.GetName())==0);
				if(!differentName){
					parameter.SetValue(value);
					return;
				}
			}
			QueryParameter added=new QueryParameter();
			added.SetName(name);
			added.SetValue(value);
			queryParameters.Add(added);
		}

		protected internal override string Config(ConfigSetting property){
			int index;
			JsonService current;
			string result;
			if(property.NameIs("MaxResults")){
				if(property.IsGet()){
					result=GetMaxResults()+"";
					return result;
				}
				SetMaxResults(property.GetIntValue());
			}else if(property.NameIs("IncludeQueryParams")){
				if(property.IsGet()){
					result=includeQueryParams+"";
					return result;
				}
				// MaxResults, IncludeQueryParams and ReturnRawString are kept here and never
				// forwarded to results.
				includeQueryParams = property.GetBoolValue();
			}else if(property.NameIs("ReturnRawString")){
				if(property.IsGet()){
					result=returnRawString+"";
					return result;
				}
				returnRawString = property.GetBoolValue();
			}else{
				// Unknown properties are read from the current result but written to up to ten
				// results and then the base, whose failures are ignored.
				if(property.IsGet()){
					result=CurrentService().Config(property);
					return result;
				}
				for(index=0;index<10;index++){
					current=GetResult(index);
					if(current==null){
						break;
					}
					current.Config(property);
				}
				try{
					base.Config(property);
				}catch(Exception){}
			}
			result="";
			return result;
		}

		public virtual void OnEntry(int index){
		}

		public virtual void OnConnected(int code,string text){
		}

		public virtual void OnDisconnected(int code,string text){
		}

		public virtual void OnEndTransfer(int direction){
		}

		public override void OnError(int code,string text){
		}

		public virtual void OnHeader(string name,string value){
		}

		public virtual void OnSetCookie(string name,string value,string expires,string domain,string path,bool secure){
		}

		public virtual void OnStartTransfer(int direction){
		}

		public virtual void OnStatus(string version,int code,string text){
		}

		public virtual void OnTransfer(int direction,long transferred,int percent,byte[] data){
		}

		public virtual void OnRedirect(string location){
		}

		public virtual void OnServerCertificate(byte[] certificate,string subject,string issuer,string status,bool[] accept){
		}
	}
}

using System;



namespace rgo150k{
	internal class FeedClient:HttpComponent{
		protected internal int entryIndex;

		private bool useEntryIdAsUrl;

		protected internal TextBuffer etag=new TextBuffer();

		protected internal StringList entryPaths=new StringList();

		protected internal TextBuffer requestHeaders=new TextBuffer();

		protected internal TextBuffer requestContentType=new TextBuffer();

		private TextBuffer requestAuthorization=new TextBuffer();

		private FilePath attachedDownloadFile=new FilePath();

		private TransferStream attachedUploadStream;

		private TransferStream attachedDownloadStream;

		public FeedClient(object owner,object context):base(owner,context){
			// Construction errors from the reset are swallowed, leaving fields at their
			// initialisers.
			try{
				ResetState();
				useEntryIdAsUrl=false;
			}catch(Exception){
			}
		}

		private void ResetState(){
			attachedUploadStream=null;
			attachedDownloadStream=null;
			entryIndex=-1;
			entryPaths.Truncate(0);
			etag.Clear();
			attachedDownloadFile.Clear();
			requestAuthorization.Clear();
			requestHeaders.Clear();
			SetRedirectMode(0);
			this.codec.SetRequestCharset("utf-8");
			this.codec.SetResponseCharset("utf-8");
			base.ResetRequest();
			ResetResponse();
			SetHttpMinorVersion(1);
			// Every request resets these defaults, including the UTF-8 request and response
			// charsets.
			SetContentLength(-2147483648);
		}

		public string GetETag(){
			string result;
			result=etag.GetText();
			return result;
		}

		public virtual void SetETag(string value){
			etag.SetText(value);
		}

		public void SelectEntry(int index){
			SelectEntry(index, false);
		}

		public virtual void SelectEntry(int index,bool allowInvalid){
			entryIndex=index;
		}

		public int GetEntryCount(){
			int result;
			result=entryPaths.GetCount();
			return result;
		}

		public void GetRawRequest(TextBuffer target){
			bool transferred;
			transferred=IsTransferredRequest();
			if (!transferred) {
				// Raw request text is available only while TransferredRequest is on.
				throw new ComponentException(631, "You must set TransferredRequest to On first.");
			}	
			target.Append(TextHelpers.DecodeLatin1(sentRequestHeaders)+TextHelpers.DecodeLatin1(base.bodyBuffer.ToArray()));
		}

		public void GetRawResponse(TextBuffer target){
			bool transferred;
			transferred=IsTransferredRequest();
			if (!transferred) {
				throw new ComponentException(631, "You must set TransferredRequest to On first.");
			}	
			target.Append(GetStatusLine()+"\r\n"+ GetResponseHeaders()+"\r\n" + TextHelpers.DecodeUtf8(GetResponseBody()));
		}

		///<summary>
		///Clears the request and response buffers for a new request.
		///</summary>
		public virtual void Reset(){
			ResetState();
		}

		public string GetRequestHeaders(){
			string result;
			result=requestHeaders.GetText();
			return result;
		}

		public void SetRequestHeaders(string value){
			requestHeaders.SetText(value);
			SetOtherHeaders(value);
		}

		public void SetAuthorization(string value){
			requestAuthorization.SetText(value);
			SetAuthorizationHeader(value);
		}

		public void AttachDownloadFile(string value){
			attachedDownloadFile.Set(value);
		}

		public void AttachDownloadFile(FilePath file){
			attachedDownloadFile.CopyFrom(file);
		}

		protected internal override string Config(ConfigSetting property){
			string result;
			bool isTransferredHeaders;
			isTransferredHeaders= property.NameIs("TransferredHeaders");
			if(isTransferredHeaders){
				// TransferredHeaders is read-only here; setting it returns an empty string and
				// changes nothing.
				if(property.IsGet()){
					result=GetResponseHeaders();
				}else{
					result="";
				}
			}else{
				result=base.Config(property);
			}
			return result;
		}

		public virtual void DeleteEntry(){
		}

		protected internal void BuildUrl(string baseUrl,TextBuffer target,ObjectList parameters){
			int index;
			TextBuffer query;
			target.SetText(baseUrl);
			target.TrimEnd();
			query=new TextBuffer();
			// A parameter whose "name=" already appears in the target URL is skipped, so values in
			// the base URL win over duplicates.
			for(index=0;index<parameters.GetCount();index++){
				QueryParameter parameter=(QueryParameter)parameters.Get(index);
				string name=parameter.GetName();
				string value=parameter.GetValue();
				TextBuffer search=new TextBuffer();
				search.Append(name);
				search.Append("=");
				bool check;
				check=target.IndexOf(search.GetText())==-1;
				if(!check){
					continue;
				}
				// An entryID parameter replaces the whole built URL only when useEntryIdAsUrl is
				// set, and stops processing the remaining parameters.
				check=Compare(name,"entryID")==0 && useEntryIdAsUrl;
				if(check){
					target.SetText(value);
					return;
				}
				check=CompareIgnoreCase(name,"category")==0;
				if(check){
					check=target.EndsWith("/");
					if(!check){
						target.Append("/");
					}
					// Category values go into the path after "-/" rather than into the query
					// string.
					target.Append("-/");
					int depth;
					TextBuffer segment;
					depth=0;
					segment=new TextBuffer();
					int position;
					// Slashes inside braces stay part of the current segment; only a slash at
					// depth zero or below starts a new path segment.
					for(position=0;position<base.LengthOf(value);position++){
						char current=value[position];
						check=current=='/'&&depth<=0;
						if(check){
							target.AppendUrlEncoded(segment.GetText());
							target.Append("/");
							segment.Clear();
							continue;
						}
						if(current == '{'){
							depth+=1;
						}else if(current == '}') {
							depth-=1;
						}
						segment.Append(current);
					}
					// Appends the trailing segment after the last slash; an empty value adds
					// nothing beyond "-/".
					check=segment.GetLength()>0;
					if(check){
						target.AppendUrlEncoded(segment.GetText());
					}
					continue;
				}
				check=query.GetLength()>0;
				if(check){
					query.Append("&");
				}
				query.AppendUrlEncoded(name);
				query.Append("=");
				query.AppendUrlEncoded(value);
			}
			if(query.GetLength()>0){
				// Uses "&" when the base URL already has a query, so the parameters join it
				// instead of opening a second one.
				if(target.IndexOf("?")==-1){
					target.Append("?");
				}else{
					target.Append("&");
				}
				target.Append(query.GetText());
			}
		}

		protected internal void Submit(string requestText,int kind,int mode,string body){
			PrepareRequest(requestText,kind);
			WriteBody(body);
			ExecuteRequest(kind,mode,true);
		}

		protected internal void Submit(string requestText,int kind,int mode,byte[] body){
			PrepareRequest(requestText,kind);
			SetRequestBody(body);
			SendRequest(kind,mode);
		}

		private void SendRequest(int kind,int mode){
			ExecuteRequest(kind,mode,true);
		}

		private void ExecuteRequest(int kind,int mode,bool notify){
			ComponentException error=null;
			bool check;
			try{
				// Kind 5 with mode 5 sends as PATCH; the verb is cleared again after the request
				// so later calls use their normal method.
				check=kind!=5||mode!=5;
				if(!check){
					SetVerb("PATCH");
				}
				check=attachedDownloadFile.GetLength()>0;
				if(check){
					SetDownloadFile(attachedDownloadFile.Get());
				}else{
					SetDownloadFile("");
				}
				SetDownloadStream(attachedDownloadStream);
				SetUploadStream(attachedUploadStream);
				Send(mode);
			}catch(ComponentException caught){
				error=caught;
			}
			requestHeaders.Clear();
			HandleResponse(error,notify);
			check=kind!=5||mode!=5;
			if(!check){
				SetVerb("");
			}
		}

		protected internal virtual void PrepareConnection(int kind){
			SetAuthorizationHeader(requestAuthorization.GetText());
		}

		protected internal virtual void HandleResponse(ComponentException error,bool notify){
		}

		protected internal virtual void OnEntry(int index){
		}

		protected internal void ReadResponseText(TextBuffer target){
			byte[] raw=GetResponseBody();
			// Strips a leading UTF-8 byte order mark (the three bytes in btu) before decoding the
			// response.
			if(ByteHelpers.StartsWith(raw,byteOrderMark)){
				target.SetText(this.codec.Decode(raw,byteOrderMark.Length,raw.Length-byteOrderMark.Length));
			}else{
				target.SetText(this.codec.Decode(raw));
			}
		}

		private void PrepareRequest(string requestText,int kind){
			PrepareConnection(kind);
			SetContentType(requestContentType.GetText());
			SetUrl(requestText);
		}

		private void WriteBody(string body){
			byte[] data= this.codec.Encode(body);
			SetRequestBody(data);
		}

		public void AttachUploadStream(TransferStream stream){
			attachedUploadStream=stream;
		}

		public void AttachDownloadStream(TransferStream stream){
			attachedDownloadStream=stream;
		}

		protected internal static byte[] byteOrderMark=new byte[]{ 0xEF, 0xBB, 0xBF }; 
	}
}

using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace rgo150k{
	/// <summary>
	/// The HTTP engine, on System.Net. The request is set piece by piece (SetUrl URL, SetContentType content type,
	/// SetAuthorizationHeader authorization, SetOtherHeaders other headers, oz body, SetVerb verb, u/F body from a file or stream, x/V
	/// response to a file or stream) and sent by or(mode); the response status line, headers and
	/// body are read with GetStatusLine, GetResponseHeaders and GetResponseBody. A status of 300 or more raises ComponentException with the body kept.
	/// </summary>
	internal class HttpEngine:ComponentBase,IUploadFile{
		protected internal byte[] sentRequestHeaders=new byte[0];

		protected internal ByteBuffer bodyBuffer=new ByteBuffer();

		private string url="";
		private string contentType="";
		private string authorization="";
		private string otherHeaders="";
		private string verb="";
		private string uploadFile="";
		private string localFile="";
		private TransferStream uploadStream;
		private TransferStream downloadStream;
		private bool sendFromSource;
		private bool transferredRequest;
		private int redirectMode;
		private int httpMinorVersion=1;
		private int contentLength=int.MinValue;
		private HttpConnectionSettings settings;

		private string statusLine="";
		private string responseHeaders="";
		private byte[] responseBody=new byte[0];

		public HttpEngine(object owner,object context):base(context){
		}

		/// <summary>
		/// Clears the request: URL, headers, body, verb and sources.
		/// </summary>
		public void ResetRequest(){
			url="";
			contentType="";
			authorization="";
			otherHeaders="";
			verb="";
			uploadFile="";
			localFile="";
			uploadStream=null;
			downloadStream=null;
			sendFromSource=false;
			bodyBuffer.Clear();
			sentRequestHeaders=new byte[0];
		}

		/// <summary>
		/// Clears the response.
		/// </summary>
		public void ResetResponse(){
			statusLine="";
			responseHeaders="";
			responseBody=new byte[0];
		}

		/// <summary>
		/// Redirects: 0 are not followed (a 3xx is then an error), any other value follows them.
		/// </summary>
		public void SetRedirectMode(int mode){
			redirectMode=mode;
		}

		/// <summary>
		/// HTTP/1.x minor version: 1 for HTTP/1.1, 0 for HTTP/1.0.
		/// </summary>
		public void SetHttpMinorVersion(int version){
			httpMinorVersion=version;
		}

		/// <summary>
		/// Content-Length to send; int.MinValue sends the body's own length.
		/// </summary>
		public void SetContentLength(int length){
			contentLength=length;
		}

		public bool IsTransferredRequest(){
			return transferredRequest;
		}

		public void SetUrl(string value){
			url=value??"";
		}

		public void SetContentType(string value){
			contentType=value??"";
		}

		public string GetContentType(){
			return contentType;
		}

		public void SetAuthorizationHeader(string value){
			authorization=value??"";
		}

		public void SetOtherHeaders(string value){
			otherHeaders=value??"";
		}

		public void SetRequestBody(byte[] value){
			bodyBuffer.SetBytes(value);
		}

		public void SetVerb(string value){
			verb=value??"";
		}

		public void SetDownloadFile(string file){
			localFile=file??"";
		}

		public void SetDownloadStream(TransferStream stream){
			downloadStream=stream;
		}

		public void SetUploadStream(TransferStream stream){
			uploadStream=stream;
		}

		public void SetUploadFile(string file){
			uploadFile=file??"";
		}

		/// <summary>
		/// When on, the body is read from the upload stream or upload file instead of the bytes
		/// given to oz.
		/// </summary>
		public void SetSendFromSource(bool value){
			sendFromSource=value;
		}

		public byte[] GetResponseBody(){
			return responseBody;
		}

		public string GetResponseHeaders(){
			return responseHeaders;
		}

		public string GetStatusLine(){
			return statusLine;
		}

		public HttpConnectionSettings GetConnectionSettings(){
			return settings;
		}

		public void SetConnectionSettings(HttpConnectionSettings value){
			settings=value;
		}

		protected internal override string Config(ConfigSetting property){
			if(property.NameIs("TransferredRequest")){
				if(property.IsGet()){
					return transferredRequest?"On":"Off";
				}
				transferredRequest=property.GetBoolValue();
				return "";
			}
			return base.Config(property);
		}

		/// <summary>
		/// Sends the request: mode 1 GET, 2 POST, 5 PUT, 6 DELETE, unless SetVerb set another verb.
		/// </summary>
		public void Send(int mode){
			string method=verb;
			if(method.Length==0){
				switch(mode){
					case 1: method="GET"; break;
					case 2: method="POST"; break;
					case 5: method="PUT"; break;
					case 6: method="DELETE"; break;
					default: throw new ComponentException(0, "Unknown request method "+mode+".");
				}
			}
			ResetResponse();
			HttpWebRequest request=(HttpWebRequest)WebRequest.Create(url);
			request.Method=method;
			request.AllowAutoRedirect=redirectMode!=0;
			request.ProtocolVersion=httpMinorVersion==0?HttpVersion.Version10:HttpVersion.Version11;
			request.ServicePoint.Expect100Continue=false;
			if(timeoutSeconds>0){
				request.Timeout=timeoutSeconds*1000;
				request.ReadWriteTimeout=timeoutSeconds*1000;
			}
			request.ServerCertificateValidationCallback=CheckServerCertificate;
			if(contentType.Length>0){
				request.ContentType=contentType;
			}
			if(authorization.Length>0){
				request.Headers["Authorization"]=authorization;
			}
			long length=-1;
			foreach(string line in otherHeaders.Split(new string[]{"\r\n","\n"},StringSplitOptions.RemoveEmptyEntries)){
				int colon=line.IndexOf(':');
				if(colon<=0){
					continue;
				}
				string name=line.Substring(0,colon).Trim();
				string value=line.Substring(colon+1).Trim();
				if(CompareIgnoreCase(name,"Content-Length")==0){
					length=long.Parse(value);
				}else if(CompareIgnoreCase(name,"Content-Type")==0){
					request.ContentType=value;
				}else{
					request.Headers[name]=value;
				}
			}
			byte[] body=RequestBody();
			HttpWebResponse response=null;
			try{
				OnConnected(0, "Connecting to "+request.RequestUri.Host);
				if(body.Length>0||method=="POST"||method=="PUT"||method=="PATCH"){
					request.ContentLength=contentLength!=int.MinValue?contentLength:(length>=0?length:body.Length);
					OnStartTransfer(0);
					using(Stream output=request.GetRequestStream()){
						output.Write(body,0,body.Length);
					}
					OnTransfer(0,body.Length,100,body);
					OnEndTransfer(0);
				}
				sentRequestHeaders=Encoding.GetEncoding(28591).GetBytes(method+" "+url+" HTTP/1."+httpMinorVersion+"\r\n"+request.Headers.ToString());
				try{
					response=(HttpWebResponse)request.GetResponse();
				}catch(WebException error){
					response=error.Response as HttpWebResponse;
					if(response==null){
						OnError(0, error.Message);
						throw new ComponentException(0, error.Message);
					}
				}
				ReadResponse(request,response);
			}finally{
				if(response!=null){
					response.Close();
				}
			}
			OnDisconnected(0, "Disconnected");
			int status=(int)response.StatusCode;
			if(status>=300){
				OnError(status, statusLine);
				throw new ComponentException(status, statusLine);
			}
		}

		private byte[] RequestBody(){
			if(sendFromSource&&uploadStream!=null){
				MemoryStream copy=new MemoryStream();
				uploadStream.stream.CopyTo(copy);
				return copy.ToArray();
			}
			if(sendFromSource&&uploadFile.Length>0){
				return File.ReadAllBytes(uploadFile);
			}
			return bodyBuffer.ToArray();
		}

		/// <summary>
		/// Keeps the status line and headers, then the body: in memory, or, for a success, in the
		/// local file or download stream when one is set.
		/// </summary>
		private void ReadResponse(HttpWebRequest request,HttpWebResponse response){
			int status=(int)response.StatusCode;
			string version="HTTP/"+response.ProtocolVersion;
			statusLine=version+" "+status+" "+response.StatusDescription;
			OnStatus(version,status,response.StatusDescription);
			if(!response.ResponseUri.Equals(request.RequestUri)){
				OnRedirect(response.ResponseUri.ToString());
			}
			StringBuilder headers=new StringBuilder();
			for(int index=0;index<response.Headers.Count;index++){
				string name=response.Headers.GetKey(index);
				foreach(string value in response.Headers.GetValues(index)){
					if(headers.Length>0){
						headers.Append("\r\n");
					}
					headers.Append(name+": "+value);
					OnHeader(name,value);
					if(CompareIgnoreCase(name,"Set-Cookie")==0){
						RaiseCookie(value);
					}
				}
			}
			responseHeaders=headers.ToString();
			Stream target;
			MemoryStream memory=new MemoryStream();
			if(status<300&&downloadStream!=null){
				target=downloadStream.stream;
			}else if(status<300&&localFile.Length>0){
				target=new FileStream(localFile,FileMode.Create,FileAccess.Write);
			}else{
				target=memory;
			}
			try{
				OnStartTransfer(1);
				long total=response.ContentLength;
				long received=0;
				byte[] buffer=new byte[8192];
				using(Stream input=response.GetResponseStream()){
					int count;
					while((count=input.Read(buffer,0,buffer.Length))>0){
						target.Write(buffer,0,count);
						received+=count;
						byte[] chunk=new byte[count];
						Array.Copy(buffer,chunk,count);
						OnTransfer(1,received,total>0?(int)(received*100/total):0,chunk);
					}
				}
				OnEndTransfer(1);
			}finally{
				if(target is FileStream){
					target.Close();
				}
			}
			responseBody=memory.ToArray();
		}

		private void RaiseCookie(string header){
			string[] parts=header.Split(';');
			int equals=parts[0].IndexOf('=');
			string expires="",domain="",path="";
			bool secure=false;
			for(int index=1;index<parts.Length;index++){
				string part=parts[index].Trim();
				int sign=part.IndexOf('=');
				string key=sign==-1?part:part.Substring(0,sign);
				string value=sign==-1?"":part.Substring(sign+1);
				if(CompareIgnoreCase(key,"expires")==0){
					expires=value;
				}else if(CompareIgnoreCase(key,"domain")==0){
					domain=value;
				}else if(CompareIgnoreCase(key,"path")==0){
					path=value;
				}else if(CompareIgnoreCase(key,"secure")==0){
					secure=true;
				}
			}
			OnSetCookie(equals==-1?parts[0]:parts[0].Substring(0,equals),equals==-1?"":parts[0].Substring(equals+1),expires,domain,path,secure);
		}

		/// <summary>
		/// Hands the server certificate to j; the certificate is accepted when j leaves accept[0]
		/// true, which it starts as when the chain has no errors.
		/// </summary>
		private bool CheckServerCertificate(object sender,X509Certificate certificate,X509Chain chain,SslPolicyErrors errors){
			bool[] accept=new bool[]{errors==SslPolicyErrors.None};
			OnServerCertificate(certificate.GetRawCertData(),certificate.Subject,certificate.Issuer,errors.ToString(),accept);
			return accept[0];
		}

		public virtual void OnConnected(int code,string text){
		}

		public virtual void OnDisconnected(int code,string text){
		}

		public virtual void OnEndTransfer(int direction){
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

using System;



namespace rgo150k{
	internal class XIM:XIf{
		protected internal int I;

		private bool useEntryIdAsUrl;

		protected internal vXI U=new vXI();

		protected internal vXY entryPaths=new vXY();

		protected internal vXI w=new vXI();

		protected internal vXI T=new vXI();

		private vXI url=new vXI();

		private vXp extraHeaders=new vXp();

		private XYH headerBegin;

		private XYH rfcBegin;

		public XIM(object first,object second):base(first,second){
			// Construction errors from the reset are swallowed, leaving fields at their
			// initialisers.
			try{
				ResetState();
				useEntryIdAsUrl=false;
			}catch(Exception){
			}
		}

		private void ResetState(){
			headerBegin=null;
			rfcBegin=null;
			I=-1;
			entryPaths.V(0);
			U.O();
			extraHeaders.A();
			url.O();
			w.O();
			dN(0);
			((XIS)this).d.S("utf-8");
			((XIS)this).d.I("utf-8");
			base.t();
			LN();
			@do(1);
			// Every request resets these defaults, including the UTF-8 request and response
			// charsets.
			NU(-2147483648);
		}

		public string g(){
			string result;
			result=U.J();
			return result;
		}

		public virtual void Xl(string value){
			U.Q(value);
		}

		public void g(int value){
			lf(value, false);
		}

		public virtual void lf(int value,bool flag){
			I=value;
		}

		public int C(){
			int result;
			result=entryPaths.K();
			return result;
		}

		public void e(vXI target){
			bool transferred;
			transferred=Lk();
			if (!transferred) {
				// Raw request text is available only while TransferredRequest is on.
				throw new Xln(631, "You must set TransferredRequest to On first.");
			}	
			target.x(XlA.Xn(bta)+XlA.Xn(base.X.H()));
		}

		public void W(vXI target){
			bool transferred;
			transferred=Lk();
			if (!transferred) {
				throw new Xln(631, "You must set TransferredRequest to On first.");
			}	
			target.x(LY()+"\r\n"+ Lu()+"\r\n" + XlA.XH(LD()));
		}

		///<summary>
		///Clears the request and response buffers for a new request.
		///</summary>
		public virtual void Xo(){
			ResetState();
		}

		public string K(){
			string result;
			result=w.J();
			return result;
		}

		public void J(string value){
			w.Q(value);
			Ne(value);
		}

		public void H(string value){
			url.Q(value);
			NK(value);
		}

		public void d(string value){
			extraHeaders.g(value);
		}

		public void t(vXp headers){
			extraHeaders.e(headers);
		}

		protected internal override string Nb(XlJ property){
			string result;
			bool isTransferredHeaders;
			isTransferredHeaders= property.g("TransferredHeaders");
			if(isTransferredHeaders){
				// TransferredHeaders is read-only here; setting it returns an empty string and
				// changes nothing.
				if(property.r()){
					result=Lu();
				}else{
					result="";
				}
			}else{
				result=base.Nb(property);
			}
			return result;
		}

		public virtual void XN(){
		}

		protected internal void t(string baseUrl,vXI target,XYn parameters){
			int index;
			vXI query;
			target.Q(baseUrl);
			target.A();
			query=new vXI();
			// A parameter whose "name=" already appears in the target URL is skipped, so values in
			// the base URL win over duplicates.
			for(index=0;index<parameters.r();index++){
				XGk parameter=(XGk)parameters.r(index);
				string name=parameter.O();
				string value=parameter.S();
				vXI search=new vXI();
				search.x(name);
				search.x("=");
				bool check;
				check=target.iT(search.J())==-1;
				if(!check){
					continue;
				}
				// An entryID parameter replaces the whole built URL only when useEntryIdAsUrl is
				// set, and stops processing the remaining parameters.
				check=u(name,"entryID")==0 && useEntryIdAsUrl;
				if(check){
					target.Q(value);
					return;
				}
				check=B(name,"category")==0;
				if(check){
					check=target.L("/");
					if(!check){
						target.x("/");
					}
					// Category values go into the path after "-/" rather than into the query
					// string.
					target.x("-/");
					int depth;
					vXI segment;
					depth=0;
					segment=new vXI();
					int position;
					// Slashes inside braces stay part of the current segment; only a slash at
					// depth zero or below starts a new path segment.
					for(position=0;position<base.J(value);position++){
						char current=value[position];
						check=current=='/'&&depth<=0;
						if(check){
							target.ij(segment.J());
							target.x("/");
							segment.O();
							continue;
						}
						if(current == '{'){
							depth+=1;
						}else if(current == '}') {
							depth-=1;
						}
						segment.g(current);
					}
					// Appends the trailing segment after the last slash; an empty value adds
					// nothing beyond "-/".
					check=segment.n()>0;
					if(check){
						target.ij(segment.J());
					}
					continue;
				}
				check=query.n()>0;
				if(check){
					query.x("&");
				}
				query.ij(name);
				query.x("=");
				query.ij(value);
			}
			if(query.n()>0){
				// Uses "&" when the base URL already has a query, so the parameters join it
				// instead of opening a second one.
				if(target.iT("?")==-1){
					target.x("?");
				}else{
					target.x("&");
				}
				target.x(query.J());
			}
		}

		protected internal void p(string requestText,int kind,int mode,string body){
			PrepareRequest(requestText,kind);
			WriteBody(body);
			ExecuteRequest(kind,mode,true);
		}

		protected internal void g(string requestText,int kind,int mode,byte[] body){
			PrepareRequest(requestText,kind);
			oz(body);
			SendRequest(kind,mode);
		}

		private void SendRequest(int kind,int mode){
			ExecuteRequest(kind,mode,true);
		}

		private void ExecuteRequest(int kind,int mode,bool notify){
			Xln error=null;
			bool check;
			try{
				// Kind 5 with mode 5 sends as PATCH; the verb is cleared again after the request
				// so later calls use their normal method.
				check=kind!=5||mode!=5;
				if(!check){
					dw("PATCH");
				}
				check=extraHeaders.m()>0;
				if(check){
					x(extraHeaders.S());
				}else{
					x("");
				}
				V(rfcBegin);
				F(headerBegin);
				@or(mode);
			}catch(Xln caught){
				error=caught;
			}
			w.O();
			lc(error,notify);
			check=kind!=5||mode!=5;
			if(!check){
				dw("");
			}
		}

		protected internal virtual void Xo(int kind){
			NK(url.J());
		}

		protected internal virtual void lc(Xln error,bool notify){
		}

		protected internal virtual void XN(int code){
		}

		protected internal void m(vXI target){
			byte[] raw=LD();
			// Strips a leading UTF-8 byte order mark (the three bytes in btu) before decoding the
			// response.
			if(Xfq.O(raw,btu)){
				target.Q(((XIS)this).d.u(raw,btu.Length,raw.Length-btu.Length));
			}else{
				target.Q(((XIS)this).d.H(raw));
			}
		}

		private void PrepareRequest(string requestText,int kind){
			Xo(kind);
			Nd(T.J());
			oS(requestText);
		}

		private void WriteBody(string body){
			byte[] data= ((XIS)this).d.O(body);
			oz(data);
		}

		public void K(XYH link){
			headerBegin=link;
		}

		public void Q(XYH link){
			rfcBegin=link;
		}

		protected internal static byte[] btu=new byte[]{ 0xEF, 0xBB, 0xBF }; 
	}
}

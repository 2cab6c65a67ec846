using System;



namespace rgo150k{
	internal class XIb:XII{
		protected internal int D;

		protected internal XGA T;

		protected internal bool i;

		private int statusValue;

		private int maxResults;

		private bool returnRawString;

		protected internal XYn V=new XYn();

		protected internal XYn m=new XYn();

		public XIb(object first,object second):base(second){
			T=new XGA(first,second,this);
			m.Clear();
			try{
				ResetRequestState();
				// -1 means no result limit has been set.
				maxResults=-1;
				returnRawString=false;
				i=false;
			}catch(Exception){}
		}

		private void ResetRequestState(){
			D=0;
			statusValue=0;
			V.C(0);
		}

		public int P(){
			int result;
			result=maxResults;
			return result;
		}

		public void n(int value){
			maxResults=value;
		}

		public virtual void XX(){
			ResetRequestState();
		}

		/// <summary>
		/// Falls back to the built-in T when no result exists at index D.
		/// </summary>
		protected internal virtual XGA Xw(){
			XGA current=GetResult(D);
			XGA result;
			bool found=current!=null;
			if(found){
				result=current;
			}else{
				result=T;
			}
			return result;
		}

		private XGA GetResult(int index){
			XGA result;
			// Any index at or beyond the result list size yields null instead of throwing.
			bool inRange=index<m.r();
			if(inRange){
				result=(XGA)m.r(index);
			}else{
				result=null;
			}
			return result;
		}

		public void F(string value){
			int index=0;
			// Broadcasts to at most the first ten results, stopping at the first gap.
			for(;index<10;index++){
				XGA result=GetResult(index);
				if(result==null){
					break;
				}
				result.H(value);
			}
		}

		public void B(string value){
			XGA current;
			// Empty values are ignored so the current result keeps its previous value.
			bool check=!(J(value)==0);
			if(check){
				current=Xw();
				current.t(value);
			}
		}

		public XpY n(){
			return Xw().eI();
		}

		public void t(XpY value){
			int index=0;
			for(;index<10;index++){
				XGA result=GetResult(index);
				if(result==null){
					break;
				}
				result.dG(value);
			}
		}

		public int e(){
			int result;
			result=statusValue;
			return result;
		}

		public override void Nj(int value){
			statusValue=value;
		}

		public bool C(){
			bool result;
			result=returnRawString;
			return result;
		}

		public void e(string value){
			XGA current=Xw();
			((XIM)current).J(value);
		}

		public void d(string name,string value){
			int index;
			if(name==null){
				name="";
			}
			// A matching header gets the new value; a new entry is appended only for a new name, so a
			// repeated name appears once.
			for(index=0;index<V.r();index++){
				XGk header=(XGk)V.r(index);
				bool check= !(B(name,header.O())==0);
				if(!check){
					header.H(value);
					return;
				}
			}
			XGk added=new XGk();
			added.g(name);
			added.H(value);
			V.Add(added);
		}

		protected internal override string Nb(XlJ property){
			int index;
			XGA current;
			string result;
			if(property.g("MaxResults")){
				if(property.r()){
					result=P()+"";
					return result;
				}
				n(property.e());
			}else if(property.g("IncludeQueryParams")){
				if(property.r()){
					result=i+"";
					return result;
				}
				// MaxResults, IncludeQueryParams and ReturnRawString are kept here and never
				// forwarded to results.
				i = property.B();
			}else if(property.g("ReturnRawString")){
				if(property.r()){
					result=returnRawString+"";
					return result;
				}
				returnRawString = property.B();
			}else{
				// Unknown properties are read from the current result but written to up to ten
				// results and then the base, whose failures are ignored.
				if(property.r()){
					result=Xw().Nb(property);
					return result;
				}
				for(index=0;index<10;index++){
					current=GetResult(index);
					if(current==null){
						break;
					}
					current.Nb(property);
				}
				try{
					base.Nb(property);
				}catch(Exception){}
			}
			result="";
			return result;
		}

		public virtual void XX(int value){
		}

		public virtual void ls(int code,string value){
		}

		public virtual void lT(int code,string value){
		}

		public virtual void Xw(int length){
		}

		public override void lb(int code,string value){
		}

		public virtual void lR(string first,string second){
		}

		public virtual void X(string first,string second,string third,string fourth,string fifth,bool flag){
		}

		public virtual void Xh(int code){
		}

		public virtual void Ei(string name,int code,string value){
		}

		public virtual void M(int sent,long total,int last,byte[] data){
		}

		public virtual void Nc(string location){
		}

		public virtual void j(byte[] data,string first,string second,string third,bool[] flags){
		}
	}
}

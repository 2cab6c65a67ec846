using System;
using System.Data.SqlTypes;


using rqo150v;

namespace rqo150v{
  /// <summary>
  /// 
	/// Adds a Credit card credit in QuickBooks.
	/// 
  /// </summary>	
	internal class FDq:FDv, Dk {
		public FDq() {
		}
		
		protected internal override int dM() {
		  int P = 0;
			
		return P;
		}
		
		public void K(lF c) {		
		  
			yWq d = new yWq();
			Et(c, d);
			
			k(c, d);
			t(c, d);
			
			// When writetofile is set, the request is built and sent, and results are written;
			// otherwise only the full request text is returned.
			if(Hu.Fo(c.sw("writetofile"))){
			  d.uf();
			  
			  W(c, d);
			  
			  n(c, d);
			}else{
			  // FullRequest=True is set before d.O() so the returned text covers the whole
			  // request.
			  d.BN("FullRequest=True");
			  Oj(c, d.O());
			}
		}
		
		
		
		/// <summary>
		/// Describes the inputs; outputitem picks whether each row is a transaction, line item or
		/// expense item.
		/// </summary>
		public String o() {
		  RD bs = new RD();
			bs.du("<rsb:info "
			        + "             desc='Adds a Credit card credit in QuickBooks.'>");
			
			bs.du(Fyi.i);
			bs.du(Fyi.bho);
			
			// opción: "outputitem" (default="transaction")
			bs.du("<input name='outputitem'"
			        + "         desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.'"
			        + " default='transaction'"
			        + " values='transaction,lineitem,expenseitem'/>");
			
			bs.du(Fyi.h);
			bs.du(U());
			
			bs.du(FDv.e);
			bs.du("</rsb:info>");
			
			String X = bs.ToString();
			
			return X;
		}
	}
}

using System;
namespace rqo150v{
	internal class Fuq: Fuv, Dk{
		
		public string o(){
			RD info = new RD();
			info.du("<rsb:info                   desc='Adds a ReceivePayment in QuickBooks.'>");
			info.du(Fyi.i);
			info.du(Fyi.bho);
			info.du(Fyi.h);
			info.du("<input name='amount'        desc='The amount of the payment received from the Customer. This property is required.' />");
			info.du("<input name='outputitem'         desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,applyto'/>");
			info.du(V());
			info.du(Fyi.K);
			info.du(Fuv.bic);
			info.du("</rsb:info>");
			return info.ToString();
		}
		
		/// <summary>
		/// Adds a receive payment. Fields are set and the request is logged before the
		/// send-or-write decision, so the log also covers writetofile requests.
		/// </summary>
		public void K(lF request){
			ynj payment = new ynj();
			try{
				Es(request, payment);
				S(request, payment);
				l(request, payment);
				if(Hu.Fo(request.sw("writetofile"))){
					// Custom fields are applied only after the send, because c() reads the id that
					// the send assigns.
					payment.rc();
					c(request, payment);
					this.X(request, payment, "Add ReceivePayment Success.");
				}else{
					payment.wd("FullRequest=True");
					Oj(request, payment.e());
				}
			}catch(System.Exception ex){
				throw new Hk(ex);
			}
		}
		
		/// <summary>
		/// Mode 0 makes f() clear and append AppliedTo entries and excludes the appliedto_behavior
		/// input.
		/// </summary>
		protected internal override int dM(){
			return 0;
		}
	}
}

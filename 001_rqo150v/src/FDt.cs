using System;
using System.Web;
using System.Windows.Forms;

namespace rqo150v {
	/// <summary>
	/// Add-deposit operation: mode 0 means every line in the request is added fresh.
	/// </summary>
	internal class FDt : FDC, Dk {

		//This method is responsible for handling an individual request.
		public void K(lF request) {
			yWB deposit = new yWB();
			this.EU(request, deposit);
			this.Q(request, deposit);
			this.i(request, deposit);
			// Without writetofile the deposit is sent, custom fields are applied, and results are
			// written as rows; with it only the request text goes to Oj.
			if (Hu.Fo(request.sw("writetofile"))) {
				deposit.rK();
				this.X(request, deposit);
				this.J(request, deposit);
			} else {
				deposit.lW("FullRequest=True");
				this.Oj(request, deposit.rr());
			}
		}

		public string o() {
			RD info = new RD();
			info.du("<rsb:info                   desc='Adds a Deposit in QuickBooks.'>");
			info.du(Fyi.i);
			info.du(Fyi.bho);
			info.du(Fyi.h);
			info.du("<input name='outputitem'         desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem'/>");
			info.du(this.V());
			info.du(this.t());
			info.du(FDC.s);
			info.du(Fyi.K);
			info.du(FDC.bhy);
			info.du("</rsb:info>");
			return info.ToString();
		}

		protected internal override int dM() {
			return 0;
		}
	}
}

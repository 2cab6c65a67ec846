using System;
using System.Web;
using System.Windows.Forms;

namespace rqo150v {
	/// <summary>
	/// Handles the add-customer operation: validates the name, fills the customer from the request,
	/// then either sends it or saves the raw request.
	/// </summary>
	internal class FDl : FDn, Dk {

		private static string f = "addcustomer";

		public void K(lF request) {
			yWj customer = new yWj();
			try {
				EY(request, customer);
				ProcessCustomer(request, customer);
			} catch (Exception ex) {
				throw new Hk(ex);
			}
		}

		public string o() {
			RD info = new RD();
			info.du("<rsb:info                   desc='Adds a Customer in QuickBooks.'>");
			info.du(Fyi.i);
			info.du(Fyi.bho);
			info.du(Fyi.h);
			info.du("<input name=name            desc='The name of the customer.' required=true/>");
			info.du("<input name='outputitem'    desc='The type of item to output. Unless otherwise specified, each output item will be an entity.' default='entity' values='entity,shipto,note'/>");
			info.du(this.n());
			info.du(Fyi.K);
			info.du(FDn.S);
			info.du("</rsb:info>");
			return info.ToString();
		}

		private void ProcessCustomer(lF request, yWj customer) {
			try {
				// The name is the only required input; an empty or missing one stops the add
				// before anything else is set.
				if (Hu.Fo(request.sw("name"))) {
					throw new Hk("Customer name is missing.");
				}
				customer.Ud(request.sw("name"));
				this.Y(request, customer);
				this.g(request, customer);
				this.n(request, customer);
				customer.c(R(request, "billing", ""));
				customer.Uf(R(request, "shipping", ""));
				this.rr(request, customer);
				// Without a writetofile input the customer is sent and the response written as
				// rows; with it, only the full request text is handed to Oj and nothing is sent.
				if (Hu.Fo(request.sw("writetofile"))) {
					customer.VA();
					base.O(request, customer);
					this.J(request, customer);
				} else {
					customer.Ul("FullRequest=True");
					this.Oj(request, customer.VQ());
				}
			} catch (Exception ex) {
				throw new Hk(ex);
			}
		}
		/// <summary>
		/// Mode 0 marks this as an add operation.
		/// </summary>
		protected internal override int dM() {
			return 0;
		}
	}
}

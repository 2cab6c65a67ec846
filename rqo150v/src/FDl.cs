/*
 * Adds a customer using a QBCustomerComponent. Run creates the component and connects it.
 * ProcessCustomer then fills it from the request inputs: the required name, other fields,
 * ship-tos, notes, and billing and shipping addresses. It logs the request, and then either sends
 * the customer or writes the request text to a file. GetDescription builds the info markup that
 * lists the inputs and outputs, mixing fixed entries with shared snippets from the builder base
 * classes.
 */
using System;
using System.Web;
using System.Windows.Forms;

namespace rqo150v {
	internal class FDl : QBCustomerBuilder, IQBOperation {

		private static string f = "addcustomer";

		public void Run(IScriptContext request) {
			QBCustomerComponent customer = new QBCustomerComponent();
			try {
				// Connecting happens first because ProcessCustomer may call Add on the same
				// component.
				ConnectCustomer(request, customer);
				ProcessCustomer(request, customer);
			} catch (Exception ex) {
				// Exceptions from ProcessCustomer are already QBOperationException wrappers, so
				// they get wrapped a second time here.
				throw new QBOperationException(ex);
			}
		}

		public string GetDescription() {
			StringBuffer info = new StringBuffer();
			info.Append("<rsb:info                   desc='Adds a Customer in QuickBooks.'>");
			info.Append(QBBuilderBase.WriteToFileInputInfo);
			info.Append(QBBuilderBase.LogFileInputInfo);
			info.Append(QBBuilderBase.QbxmlVersionInputInfo);
			info.Append("<input name=name            desc='The name of the customer.' required=true/>");
			info.Append("<input name='outputitem'    desc='The type of item to output. Unless otherwise specified, each output item will be an entity.' default='entity' values='entity,shipto,note'/>");
			info.Append(this.InputInfo());
			info.Append(QBBuilderBase.CustomFieldInputInfo);
			info.Append(QBCustomerBuilder.OutputInfo);
			info.Append("</rsb:info>");
			return info.ToString();
		}

		private void ProcessCustomer(IScriptContext request, QBCustomerComponent customer) {
			try {
				// The name check runs before any field is set, so a missing name leaves the
				// customer untouched.
				if (InputHelper.IsEmpty(request.GetInput("name"))) {
					throw new QBOperationException("Customer name is missing.");
				}
				customer.SetName(request.GetInput("name"));
				this.SetFields(request, customer);
				this.SetShipTos(request, customer);
				this.SetNotes(request, customer);
				customer.SetBillingAddress(MergeAddress(request, "billing", ""));
				customer.SetShippingAddress(MergeAddress(request, "shipping", ""));
				this.LogRequest(request, customer);
				// Without a writetofile input the customer is sent and the response written as
				// rows; with it, only the full request text is handed to WriteToFile and nothing is sent.
				if (InputHelper.IsEmpty(request.GetInput("writetofile"))) {
					customer.Add();
					// Custom fields are applied only after Add, in the sending branch, so a
					// written request file never carries them.
					base.SetCustomFields(request, customer);
					this.ReturnResult(request, customer);
				} else {
					customer.Option("FullRequest=True");
					this.WriteToFile(request, customer.GetRequestText());
				}
			} catch (Exception ex) {
				throw new QBOperationException(ex);
			}
		}
		protected internal override int Mode() {
			return 0;
		}
	}
}

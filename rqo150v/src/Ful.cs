//{{AFX_GENERATED_IMPORTS_BEGIN
using System;
using System.Threading;//AFX_GENERATED_IMPORTS
using System.Windows;
using System.Transactions;
using System.Management;
using System.Resources;
using System.Web.Mail;
//}}AFX_GENERATED_IMPORTS_END

namespace rqo150v
{
   	/// <summary>
   	/// Adds a sales receipt to QuickBooks as a script operation. Run connects a receipt component
   	/// and hands it to AddSalesReceipt, which looks up the customer by name or id, sets addresses,
   	/// header and lines through the inherited builder, and logs the request. It then either adds
   	/// the receipt and returns its fields, or writes the full request text to a file.
   	/// GetDescription returns the XML that documents the operation's inputs and outputs, and every
   	/// failure surfaces as a QBOperationException.
   	/// </summary>
   	internal class Ful : rqo150v.QBSalesReceiptBuilder, rqo150v.IQBOperation
	{
        // Operations
        public void Run(rqo150v.IScriptContext request)
		{
			rqo150v.QBSalesReceiptComponent receipt = new rqo150v.QBSalesReceiptComponent();


			try
			{
				ConnectSalesReceipt(request, receipt);
				AddSalesReceipt(request, receipt);
			}
			catch(Exception e)
			{
				throw new QBOperationException(e);
			}
		}
		//
		public string GetDescription()
		{
            // Information used to describe the inputs and outputs
            // of this operation.

			rqo150v.StringBuffer info = new rqo150v.StringBuffer();
	
			// Fragments are appended in this order: the opening info tag, then the shared
			// write-to-file, log-file and qbXML-version inputs, this operation's customer and
			// output-item inputs, the builder's inputs, custom-field inputs and receipt outputs,
			// then the closing tag.
			info.Append("<rsb:info                   desc='Adds a Sales Receipt in QuickBooks.'>");
			info.Append(QBBuilderBase.WriteToFileInputInfo);
			info.Append(QBBuilderBase.LogFileInputInfo);
			info.Append(QBBuilderBase.QbxmlVersionInputInfo);

            info.Append("<input name=customername    desc='Customer name the Sales Receipt is to be recorded under. Customer must exist in QuickBooks (in Customer list)'/>");
            info.Append("<input name=customerid      desc='Customer id the Sales Receipt is to be recorded under. Customer must exist in QuickBooks (in Customer list)'/>");
            info.Append("<input name=referencenumber       desc='Reference number.'/>");
            info.Append("<input name='outputitem'         desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem'/>");
			info.Append(InputInfo());
			info.Append(QBBuilderBase.CustomFieldInputInfo);
			info.Append(QBSalesReceiptBuilder.OutputInfo);
			info.Append("</rsb:info>");

			return info.ToString();
		}
        //
        /// <summary>
        /// Use this function to add Sales Receipts to QuickBooks.
        /// </summary>
		private void AddSalesReceipt(rqo150v.IScriptContext request, rqo150v.QBSalesReceiptComponent receipt)
		{
			rqo150v.QBCustomerComponent customer = new rqo150v.QBCustomerComponent();
			
			try
			{
				ConnectCustomer(request, customer);
                string customername = request.GetInput("customername");
                string customerid = request.GetInput("customerid");

                // A non-empty customername wins, and customerid is used only when the name is
                // empty. When both are empty, no customer is read and none is set on the receipt.
                if (InputHelper.IsEmpty(customername) == false)
                {
                    customer.ReadByName(customername);
                    receipt.SetCustomerName(customername);
                }
                else if (InputHelper.IsEmpty(customerid) == false)
                {
                    customer.Read(customerid);
                    receipt.SetCustomerId(customerid);
                }

                // The customer's stored billing and shipping addresses are passed to MergeAddress
                // together with the 'billing' or 'shipping' prefix.
                receipt.SetBillingAddress(MergeAddress(request, "billing", customer.GetBillingAddress()));
                receipt.SetShippingAddress(MergeAddress(request, "shipping", customer.GetShippingAddress()));

				SetHeader(request, receipt);
                SetLines(request, receipt);
                // Logging comes after the header and lines are set, so the logged request text
                // includes them.
                LogRequest(request, receipt);

				// With writetofile empty, the receipt is added first and custom fields follow,
				// because they need the id that the add produces. Otherwise Add is never called
				// and only the full request text is written.
				if (InputHelper.IsEmpty(request.GetInput("writetofile")))
				{
					receipt.Add();
					SetCustomFields(request, receipt);
					ReturnResult(request, receipt);				
				}
				else
                {					
                    receipt.Option("FullRequest=True");
                    WriteToFile(request, receipt.GetRequestText());
				}
			}
			catch(Exception e)
			{
				throw new QBOperationException(e);
			}
		}
		/// <summary>
		/// Mode returns 0, which the inherited logging compares with BuilderMode values to pick the
		/// request heading.
		/// </summary>
		protected internal override int Mode()
		{
			return 0;
		}
	}
}

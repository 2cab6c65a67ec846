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
   	internal class Ful : rqo150v.QBSalesReceiptBuilder, rqo150v.IQBOperation
	{
        // Operations
        public void Run(rqo150v.IScriptContext item)
		{
			rqo150v.QBSalesReceiptComponent yn = new rqo150v.QBSalesReceiptComponent();


			try
			{
				ConnectSalesReceipt(item, yn);
				l(item, yn);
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

			rqo150v.StringBuffer rd = new rqo150v.StringBuffer();
	
			// The descriptor is assembled in order: info header, shared common inputs, operation
			// inputs, then outputs, closing tag last so the element stays well formed.
			rd.Append("<rsb:info                   desc='Adds a Sales Receipt in QuickBooks.'>");
			rd.Append(QBBuilderBase.WriteToFileInputInfo);
			rd.Append(QBBuilderBase.LogFileInputInfo);
			rd.Append(QBBuilderBase.QbxmlVersionInputInfo);

            rd.Append("<input name=customername    desc='Customer name the Sales Receipt is to be recorded under. Customer must exist in QuickBooks (in Customer list)'/>");
            rd.Append("<input name=customerid      desc='Customer id the Sales Receipt is to be recorded under. Customer must exist in QuickBooks (in Customer list)'/>");
            rd.Append("<input name=referencenumber       desc='Reference number.'/>");
            rd.Append("<input name='outputitem'         desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem'/>");
			rd.Append(InputInfo());
			rd.Append(QBBuilderBase.CustomFieldInputInfo);
			rd.Append(QBSalesReceiptBuilder.OutputInfo);
			rd.Append("</rsb:info>");

			return rd.ToString();
		}
        //
        /// <summary>
        /// Use this function to add Sales Receipts to QuickBooks.
        /// </summary>
		private void l(rqo150v.IScriptContext item, rqo150v.QBSalesReceiptComponent yn)
		{
			rqo150v.QBCustomerComponent yw = new rqo150v.QBCustomerComponent();
			
			try
			{
				ConnectCustomer(item, yw);
                string customername = item.GetInput("customername");
                string customerid = item.GetInput("customerid");

                // A customer name wins over an id; when both are given the id is ignored, and when
                // neither is given no customer is set at all.
                if (InputHelper.IsEmpty(customername) == false)
                {
                    yw.ReadByName(customername);
                    yn.SetCustomerName(customername);
                }
                else if (InputHelper.IsEmpty(customerid) == false)
                {
                    yw.Read(customerid);
                    yn.SetCustomerId(customerid);
                }

                yn.SetBillingAddress(MergeAddress(item, "billing", yw.GetBillingAddress()));
                yn.SetShippingAddress(MergeAddress(item, "shipping", yw.GetShippingAddress()));

				SetHeader(item, yn);
                SetLines(item, yn);
                LogRequest(item, yn);

				// An empty or absent writetofile submits the request and reads back the stored
				// record; any other value writes the request to a file instead.
				if (InputHelper.IsEmpty(item.GetInput("writetofile")))
				{
					yn.Add();
					SetCustomFields(item, yn);
					ReturnResult(item, yn);				
				}
				else
                {					
                    yn.Option("FullRequest=True");
                    WriteToFile(item, yn.GetRequestText());
				}
			}
			catch(Exception e)
			{
				throw new QBOperationException(e);
			}
		}
		/// <summary>
		/// Zero selects the "Add request" heading when the request is logged.
		/// </summary>
		protected internal override int Mode()
		{
			return 0;
		}
	}
}

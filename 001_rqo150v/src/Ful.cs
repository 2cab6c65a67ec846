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
   	internal class Ful : rqo150v.Fun, rqo150v.Dk
	{
        // Operations
        public void K(rqo150v.lF item)
		{
			rqo150v.ynH yn = new rqo150v.ynH();


			try
			{
				El(item, yn);
				l(item, yn);
			}
			catch(Exception e)
			{
				throw new Hk(e);
			}
		}
		//
		public string o()
		{
            // Information used to describe the inputs and outputs
            // of this operation.

			rqo150v.RD rd = new rqo150v.RD();
	
			// The descriptor is assembled in order: info header, shared common inputs, operation
			// inputs, then outputs, closing tag last so the element stays well formed.
			rd.du("<rsb:info                   desc='Adds a Sales Receipt in QuickBooks.'>");
			rd.du(Fyi.i);
			rd.du(Fyi.bho);
			rd.du(Fyi.h);

            rd.du("<input name=customername    desc='Customer name the Sales Receipt is to be recorded under. Customer must exist in QuickBooks (in Customer list)'/>");
            rd.du("<input name=customerid      desc='Customer id the Sales Receipt is to be recorded under. Customer must exist in QuickBooks (in Customer list)'/>");
            rd.du("<input name=referencenumber       desc='Reference number.'/>");
            rd.du("<input name='outputitem'         desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem'/>");
			rd.du(J());
			rd.du(Fyi.K);
			rd.du(Fun.bid);
			rd.du("</rsb:info>");

			return rd.ToString();
		}
        //
        /// <summary>
        /// Use this function to add Sales Receipts to QuickBooks.
        /// </summary>
		private void l(rqo150v.lF item, rqo150v.ynH yn)
		{
			rqo150v.yWj yw = new rqo150v.yWj();
			
			try
			{
				EY(item, yw);
                string customername = item.sw("customername");
                string customerid = item.sw("customerid");

                // A customer name wins over an id; when both are given the id is ignored, and when
                // neither is given no customer is set at all.
                if (Hu.Fo(customername) == false)
                {
                    yw.Uz(customername);
                    yn.e(customername);
                }
                else if (Hu.Fo(customerid) == false)
                {
                    yw.US(customerid);
                    yn.J(customerid);
                }

                yn.p(R(item, "billing", yw.X()));
                yn.Jk(R(item, "shipping", yw.VP()));

				U(item, yn);
                h(item, yn);
                c(item, yn);

				// An empty or absent writetofile submits the request and reads back the stored
				// record; any other value writes the request to a file instead.
				if (Hu.Fo(item.sw("writetofile")))
				{
					yn.nq();
					D(item, yn);
					Y(item, yn);				
				}
				else
                {					
                    yn.Jq("FullRequest=True");
                    Oj(item, yn.nX());
				}
			}
			catch(Exception e)
			{
				throw new Hk(e);
			}
		}
		/// <summary>
		/// Zero selects the "Add request" heading when the request is logged.
		/// </summary>
		protected internal override int dM()
		{
			return 0;
		}
	}
}

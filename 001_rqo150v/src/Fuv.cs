using System;
using System.Runtime.InteropServices;
namespace rqo150v{
	internal class Fuv: Fyi{
		
		protected internal virtual string V(){
			string inputs = 
			      "<input name='customername'               desc='The name of the customer. Either id or name must be provided.' />"
			    + "<input name='customerid'                      desc='The id of the customer. Either id or name must be provided.' />"
			    + "<input name='autoapply'                       desc='How the payment should be applied.' value='ExistingTransactions,FutureTransactions,Custom' />"
			    + "<input name='appliedtorefid#'                 desc='The ref id to be applied. In a ReceivePayment message, each AppliedTo aggregate represents the transaction that this part of the payment is being applied to.' />"
			    + "<input name='appliedtocreditappliedamount#'   desc='The credit applied amount to be applied.' />"
			    + "<input name='appliedtocreditmemoid#'          desc='The credit memo id to be applied.' />"
			    + "<input name='appliedtodiscountaccountid#'     desc='The discount account id to be applied.' />"
			    + "<input name='appliedtodiscountaccountname#'   desc='The discount account name to be applied.' />"
			    + "<input name='appliedtodiscountamount#'        desc='The discount amount to be applied.' />"
			    + "<input name='appliedtopaymentamount#'         desc='The payment amount to be applied.' />"
				+ (dM() == 1 ? "<input name=appliedto_behavior#  desc='The behavior for the appliedto. This is required for updating appliedto. There are three behaviors: Add, Delete and Update.' values='ADD,DELETE,UPDATE'/>" : "")
			    + "<input name='accountsreceivableid'            desc='A reference to the Accounts Receivable account where the money received from this transaction will go. This may be done with its Id or its full Name.' />"
			    + "<input name='accountsreceivablename'          desc='A reference to the Accounts Receivable account where the money received from this transaction will go. This may be done with its Id or its full Name.' />"
			    + "<input name='deposittoaccountid'              desc='The account id that the payment should be deposited to.' />"
			    + "<input name='deposittoaccountname'            desc='The account name that the payment should be deposited to.' />"
				+ "<input name='memo'                            desc='A memo to appear on internal reports.' />"
			    + "<input name='referencenumber'                 desc='The number of the ReceivePayment' />"
			    + "<input name='paymentmethodid'                 desc='The id of the paymentmethod to update.' />"
			    + "<input name='paymentmethodname'               desc='A reference to the method of payment used. e.g. Cash.' />"
			    + "<input name='date'                            desc='The date of the transaction. The standard formatting for dates is YYYY-MM-DD; i.e., September 2, 2002 is formatted as 2002-09-02.' />";
			return inputs;
		}
		
		/// <summary>
		/// Applies the indexed appliedto* request values to the payment's AppliedTo entries. When
		/// dM() is 0 the existing entries are cleared and one is appended per request row. When
		/// dM() is 1, existing entries are matched by ref id and each row needs an
		/// appliedto_behavior of ADD, DELETE or UPDATE.
		/// </summary>
		protected internal void f(lF request, ynj payment){
			string[] existingIds = null;
			int count = request.sC("appliedtorefid");
			int i;
			if(dM() == 1){
				// The ref ids are captured before any entries are added or removed, so the
				// absent-line pass below sees the payment as it was loaded.
				existingIds = new string[payment.c()];
				for(i = 0; i < payment.c(); i ++){
					existingIds[i] = payment.a(i);
				}
			}else if(dM() == 0){
				payment.l();
			}
			string updatedIds = "";
			for(i = 0; i < count; i ++){
                string refId = request.sq("appliedtorefid", i);
			    string creditAppliedAmount = request.sq("appliedtocreditappliedamount", i);
			    string creditMemoId = request.sq("appliedtocreditmemoid", i);
			    string discountAccountId = request.sq("appliedtodiscountaccountid", i);
			    string discountAccountName = request.sq("appliedtodiscountaccountname", i);
			    string discountAmount = request.sq("appliedtodiscountamount", i);
			    string paymentAmount = request.sq("appliedtopaymentamount", i);
				string behavior = request.sq("appliedto_behavior", i);
				// The target entry defaults to the request row's position. For DELETE or UPDATE it
				// is redirected to the existing entry with the same ref id.
				int index = i;
				if(dM() == 1){
					if(Hu.Fo(behavior)){
						throw new Hk("The appliedto_behavior must be specified for Update items.");
					}
					if(behavior.ToUpper().Equals("ADD")){
						index = payment.c();
						payment.i();
					}else{
						// The ids are joined with a trailing comma and later looked up whole, with
						// the commas around them, so an id inside a longer one does not count.
						updatedIds += refId + ",";
						index = Find(payment.c(), payment.a, refId);
						// If no entry has this ref id, a new entry is appended and the index
						// points at it. For example, with 3 entries the new one is at index 3.
						if(index < 0){
							index = payment.c();
							payment.i();
						}
					}
					// DELETE removes the entry and skips the field assignments. A DELETE with an
					// unknown ref id first appends an entry and then removes it.
					if(behavior.ToUpper().Equals("DELETE")){
						payment.V(index);
						continue;
					}
				}else if(dM() == 0){
					// In add mode, explicit AppliedTo rows conflict with auto-applying to existing
					// transactions, so that combination is rejected before any entry is appended.
					if(!Hu.Fo(request.sw("autoapply")) 
					   && request.sw("autoapply").Equals("ExistingTransactions")){
						throw new Hk("AutoApply must be set to either Custom or FutureTransactions if ApplyTo level details are specified when inserting a ReceivePayment!");
					}
					payment.i();
				}
				// Only values that pass p() are copied, so blank inputs leave the entry's current
				// values untouched.
				if(p(refId)){
					payment.R(index, refId);
				}
				if(p(creditAppliedAmount)){
					payment.l(index, creditAppliedAmount);
				}
				if(p(creditMemoId)){
					payment.B(index, creditMemoId);
				}
				if(p(discountAccountId)){
					payment.a(index, discountAccountId);
				}
				if(p(discountAccountName)){
					payment.i(index, discountAccountName);
				}
				if(p(discountAmount)){
					payment.p(index, discountAmount);
				}
				if(p(paymentAmount)){
					payment.W(index, paymentAmount);
				}
			}
			// The deleteabsentlines check is case-insensitive and substring-based, so any value
			// that contains "receivepaymentlineitems" removes every originally loaded entry whose
			// id was not named by a DELETE or UPDATE row.
			if(dM() == 1 && !Hu.Fo(request.sw("deleteabsentlines"))){
				string deleteAbsent = request.sw("deleteabsentlines").ToLower();
				if(deleteAbsent.Contains("receivepaymentlineitems")){
					for(i = 0; i < existingIds.Length; i ++){
						string existingId = existingIds[i];
						if(("," + updatedIds).IndexOf("," + existingId + ",") == -1){
							int j;
							// Entries are searched by id rather than by the original index,
							// because earlier removals may have shifted positions.
							for(j = 0; j < payment.c(); j ++){
								if(existingId.Equals(payment.a(j))){
									payment.V(j);
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Copies the header fields from the request onto the payment, then the AppliedTo rows. An
		/// autoapply value outside the three known names is ignored.
		/// </summary>
		protected internal void S(lF request, ynj payment){
			string customerName = request.sw("customername");
			if(p(customerName)){
				payment.Te(customerName);
			}
			string customerId = request.sw("customerid");
			if(p(customerId)){
				payment.TY(customerId);
			}
			string amount = request.sw("amount");
			if(p(amount)){
				payment.k(amount);
			}
			string autoApply = request.sw("autoapply");
			if(!Hu.Fo(autoApply)){
				if(autoApply.Equals("ExistingTransactions")){
					// The numeric codes must stay in step with the reverse mapping in
					// WriteTransaction: 2 is ExistingTransactions, 1 is FutureTransactions, 3 is
					// Custom.
					payment.Tn(2);
				}else if(autoApply.Equals("FutureTransactions")){
					payment.Tn(1);
				}else if(autoApply.Equals("Custom")){
					payment.Tn(3);
				}
			}
			string receivableId = request.sw("accountsreceivableid");
			if(p(receivableId)){
				payment.Th(receivableId);
			}
			string receivableName = request.sw("accountsreceivablename");
			if(p(receivableName)){
				payment.TX(receivableName);
			}
			string depositAccountId = request.sw("deposittoaccountid");
			if(p(depositAccountId)){
				payment.Tc(depositAccountId);
			}
			string depositAccountName = request.sw("deposittoaccountname");
			if(p(depositAccountName)){
				payment.Tp(depositAccountName);
			}
			string memo = request.sw("memo");
			if(p(memo)){
				payment.Tm(memo);
			}
			string referenceNumber = request.sw("referencenumber");
			if(p(referenceNumber)){
				payment.wb(referenceNumber);
			}
			string paymentMethodName = request.sw("paymentmethodname");
			if(p(paymentMethodName)){
				payment.TZ(paymentMethodName);
			}
			string paymentMethodId = request.sw("paymentmethodid");
			if(p(paymentMethodId)){
				payment.Ta(paymentMethodId);
			}
			string date = request.sw("date");
			if(p(date)){
				payment.wj(n(date));
			}
			f(request, payment);
		}

		/// <summary>
		/// Sets custom fields after the payment has been sent. Names that fail Hu.Fo are skipped,
		/// and a missing value becomes an empty string.
		/// </summary>
		protected internal void c(lF request, ynj payment){
			int count = request.sC("customfield_name");
			bool hasFields = false;
			if(count > 0){
				// The payment's own id is handed to wu both before and after the fields are set.
				// The second call happens only if at least one named field was actually set.
				payment.wu(payment.rS());
			}
			for(int i = 0; i < count; i ++){
				string name = request.sq("customfield_name", i);
				if(!Hu.Fo(name)){
					string value = request.sq("customfield_value", i);
					value = (value != null ? value : "");
					payment.Q(name, value);
					hasFields = true;
				}
			}
			if(hasFields){
				payment.wu(payment.rS());
			}
		}

		/// <summary>
		/// The message argument is dropped here, so F always receives empty message and next
		/// values.
		/// </summary>
		protected internal void X(lF request, ynj payment, string message){
			F(request, payment, "", "");
		}

		/// <summary>
		/// Logs the response, then writes output. With outputitem other than "applyto", one
		/// transaction row is written with all AppliedTo entries as indexed columns. With
		/// "applyto", one row is written per AppliedTo entry.
		/// </summary>
		protected internal void F(lF request, ynj payment, string message, string next){
			h(request, payment);
			bhn = true;
			string outputItem = request.sw("outputitem");
			if(Hu.Fo(outputItem) || !outputItem.Equals("applyto")){
				WriteTransaction(request, payment);
				WriteAppliedTo(request, payment, false, next);
				request.su("rows@next", next);
				request.sP(message, null);
			}else{
				// In per-entry mode, rows are emitted inside WriteAppliedTo, so no separate row or
				// message is posted here.
				WriteAppliedTo(request, payment, true, next);
			}
		}

		private void WriteTransaction(lF request, ynj payment){
			request.su("id", payment.rS());
			request.su("referencenumber", payment.rr());
			request.su("unusedpayment", payment.ri());
			request.su("amount", payment.S());
			// The reverse of the autoapply codes set in S. Any other code leaves the autoapply
			// output unset.
			if(payment.g() == 2){
				request.su("autoapply", "ExistingTransactions");
			}else if(payment.g() == 1){
				request.su("autoapply", "FutureTransactions");
			}else if(payment.g() == 3){
				request.su("autoapply", "Custom");
			}
			request.su("accountsreceivableid", payment.D());
			request.su("accountsreceivablename", payment.f());
			request.su("customerid", payment.h());
			request.su("customername", payment.a());
			request.su("txnnumber", payment.wd("TransactionNumber"));
			if(!Hu.Fo(payment.wd("TimeCreated"))){
				request.su("timecreated", payment.wd("TimeCreated"));
			}
			if(!Hu.Fo(payment.wd("TimeModified"))){
				request.su("timemodified", payment.wd("TimeModified"));
			}
			request.su("deposittoaccountid", payment.Q());
			request.su("deposittoaccountname", payment.B());
			request.su("paymentmethodid", payment.k());
			request.su("paymentmethodname", payment.J());
			request.su("memo", payment.t());
			if(!Hu.Fo(payment.rl())){
				request.su("date", payment.rl());
			}
			f(request, payment.m());
		}

		private void WriteAppliedTo(lF request, ynj payment, bool rowPerItem, string next){
			int count = payment.c();
			for(int i = 0; i < count; i ++){
				request.su("appliedtoamount#", payment.h(i));
				request.su("appliedtobalanceremaining#", payment.X(i));
				request.su("appliedtocreditappliedamount#", payment.n(i));
				request.su("appliedtocreditmemoid#", payment.Y(i));
				request.su("appliedtodiscountaccountid#", payment.e(i));
				request.su("appliedtodiscountaccountname#", payment.c(i));
				request.su("appliedtodiscountamount#", payment.p(i));
				request.su("appliedtopaymentamount#", payment.m(i));
				request.su("appliedtorefid#", payment.a(i));
				request.su("appliedtoreferencenumber#", payment.Z(i));
				if(!Hu.Fo(payment.Tk(i))){
					request.su("appliedtotxndate#", payment.Tk(i));
				}
				request.su("appliedtotxntype#", payment.TV(i));
				// In per-entry mode the transaction fields are repeated on each row, so every row
				// stands alone. An entry list with zero items produces no rows at all.
				if(rowPerItem){
					WriteTransaction(request, payment);
					request.su("rows@next", next);
					request.dx();
				}
			}
		}

		/// <summary>
		/// Appends the outgoing request to the log file only when logfile is given. The label
		/// follows dM(): 1 is an update, 0 is an add, and anything else gets a generic line.
		/// </summary>
		protected internal void l(lF request, ynj payment){
			string logFile = request.sw("logfile");
			if(!Hu.Fo(logFile)){
				string entry = "";
				if(dM() == 1){
					entry += "Update request:\r\n" + payment.e() + "\r\n";
				}else if(dM() == 0){
					entry += "Add request:\r\n" + payment.e() + "\r\n";
				}else{
					entry += Hu.Qn(this) + " request sent\r\n";
				}
				iA.p(logFile).c(2, "\r\n" + entry);
			}
		}
		
		protected internal void h(lF request, ynj payment){
			string logFile = request.sw("logfile");
			if(!Hu.Fo(logFile)){
				iA.p(logFile).c(2, "\r\nResponse:\r\n" + payment.m());
			}
		}
		
		public static string bic = 
		"<output name='unusedpayment'                     desc='This property will contain the amount of the payment that was not applied to existing invoices.' />"
		+ "<output name='amount'                          desc='The amount of the payment received from the Customer.' />"
		+ "<output name='autoapply'                       desc='How the payment should be applied.' />"
		+ "<output name='appliedtoamount#'                desc='The amount to be applied.'/>"
		+ "<output name='appliedtobalanceremaining#'      desc='The balance remaining to be applied.'/>"
		+ "<output name='appliedtocreditappliedamount#'   desc='The credit applied amount to be applied.'/>"
		+ "<output name='appliedtocreditmemoid#'          desc='The credit memo id to be applied.'/>"
		+ "<output name='appliedtodiscountaccountid#'     desc='The discount account id to be applied.'/>"
		+ "<output name='appliedtodiscountaccountname#'   desc='The discount account name to be applied.'/>"
		+ "<output name='appliedtodiscountamount#'        desc='The discount amount to be applied.'/>"
		+ "<output name='appliedtopaymentamount#'         desc='The credit memo id to be applied.'/>"
		+ "<output name='appliedtorefid#'                 desc='The ref id to be applied.'/>"
		+ "<output name='appliedtoreferencenumber#'       desc='The ref number to be applied.'/>"
		+ "<output name='appliedtotxndate#'               desc='The txn date to be applied.'/>"
		+ "<output name='appliedtotxntype#'               desc='The txn type to be applied.'/>"
		+ "<output name='accountsreceivableid'            desc='A reference to the Accounts Receivable account where the money received from this transaction will go.'/>"
	    + "<output name='accountsreceivablename'          desc='A reference to the Accounts Receivable account where the money received from this transaction will go.'/>"
		+ "<output name='customerid'                      desc='The Customer id property indicates the Customer who has purchased goods or services from the company.'/>"
		+ "<output name='customername'                    desc='The Customer name property indicates the Customer who has purchased goods or services from the company.'/>"
		+ "<output name='deposittoaccountid'              desc='The account that the payment should be deposited to.'/>"
		+ "<output name='deposittoaccountname'            desc='The account that the payment should be deposited to.'/>"
		+ "<output name='paymentmethodid'                 desc='This property is used to reference an object that is already done within QuickBooks. '/>"
		+ "<output name='paymentmethodname'               desc='This property is used to reference an object that is already done within QuickBooks. '/>"
		+ "<output name='memo'                            desc='A memo to appear on internal reports.'/>"
		+ "<output name='id'                              desc='An Id is an alphanumerical identifier assigned by the server whenever an object is added to QuickBooks. '/>"
		+ "<output name='txnnumber'                       desc='The transaction number.' />"
		+ "<output name='referencenumber'                 desc='This is the reference number assigned to a transaction. '/>"
		+ "<output name='timecreated'                     desc='The time the payment was created.'/>"
		+ "<output name='timemodified'                    desc='The time the payment was modified.'/>"
		+ "<output name='date'                            desc='The date of the transaction.'/>"
		+ Fyi.bhr;

	}
}

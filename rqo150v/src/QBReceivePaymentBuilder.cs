using System;
using System.Runtime.InteropServices;
namespace rqo150v{
	internal class QBReceivePaymentBuilder: QBBuilderBase{
		
		protected internal virtual string InputInfo(){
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
				+ (Mode() == BuilderMode.Update ? "<input name=appliedto_behavior#  desc='The behavior for the appliedto. This is required for updating appliedto. There are three behaviors: Add, Delete and Update.' values='ADD,DELETE,UPDATE'/>" : "")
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
		/// Mode() is 0 the existing entries are cleared and one is appended per request row. When
		/// Mode() is 1, existing entries are matched by ref id and each row needs an
		/// appliedto_behavior of ADD, DELETE or UPDATE.
		/// </summary>
		protected internal void SetAppliedTo(IScriptContext request, QBReceivePaymentComponent payment){
			string[] existingIds = null;
			int count = request.GetInputCount("appliedtorefid");
			int i;
			if(Mode() == BuilderMode.Update){
				// The ref ids are captured before any entries are added or removed, so the
				// absent-line pass below sees the payment as it was loaded.
				existingIds = new string[payment.GetLineCount()];
				for(i = 0; i < payment.GetLineCount(); i ++){
					existingIds[i] = payment.GetLineTxnId(i);
				}
			}else if(Mode() == BuilderMode.Add){
				payment.ClearLines();
			}
			string updatedIds = "";
			for(i = 0; i < count; i ++){
                string refId = request.GetInputAt("appliedtorefid", i);
			    string creditAppliedAmount = request.GetInputAt("appliedtocreditappliedamount", i);
			    string creditMemoId = request.GetInputAt("appliedtocreditmemoid", i);
			    string discountAccountId = request.GetInputAt("appliedtodiscountaccountid", i);
			    string discountAccountName = request.GetInputAt("appliedtodiscountaccountname", i);
			    string discountAmount = request.GetInputAt("appliedtodiscountamount", i);
			    string paymentAmount = request.GetInputAt("appliedtopaymentamount", i);
				string behavior = request.GetInputAt("appliedto_behavior", i);
				// The target entry defaults to the request row's position. For DELETE or UPDATE it
				// is redirected to the existing entry with the same ref id.
				int index = i;
				if(Mode() == BuilderMode.Update){
					if(InputHelper.IsEmpty(behavior)){
						throw new QBOperationException("The appliedto_behavior must be specified for Update items.");
					}
					if(behavior.ToUpper().Equals("ADD")){
						index = payment.GetLineCount();
						payment.AppendLine();
					}else{
						// The ids are joined with a trailing comma and later looked up whole, with
						// the commas around them, so an id inside a longer one does not count.
						updatedIds += refId + ",";
						index = Find(payment.GetLineCount(), payment.GetLineTxnId, refId);
						// If no entry has this ref id, a new entry is appended and the index
						// points at it. For example, with 3 entries the new one is at index 3.
						if(index < 0){
							index = payment.GetLineCount();
							payment.AppendLine();
						}
					}
					// DELETE removes the entry and skips the field assignments. A DELETE with an
					// unknown ref id first appends an entry and then removes it.
					if(behavior.ToUpper().Equals("DELETE")){
						payment.RemoveLine(index);
						continue;
					}
				}else if(Mode() == BuilderMode.Add){
					// In add mode, explicit AppliedTo rows conflict with auto-applying to existing
					// transactions, so that combination is rejected before any entry is appended.
					if(!InputHelper.IsEmpty(request.GetInput("autoapply")) 
					   && request.GetInput("autoapply").Equals("ExistingTransactions")){
						throw new QBOperationException("AutoApply must be set to either Custom or FutureTransactions if ApplyTo level details are specified when inserting a ReceivePayment!");
					}
					payment.AppendLine();
				}
				// Only values that pass p() are copied, so blank inputs leave the entry's current
				// values untouched.
				if(IsGiven(refId)){
					payment.SetLineTxnId(index, refId);
				}
				if(IsGiven(creditAppliedAmount)){
					payment.SetLineAppliedAmount(index, creditAppliedAmount);
				}
				if(IsGiven(creditMemoId)){
					payment.SetLineCreditTxnId(index, creditMemoId);
				}
				if(IsGiven(discountAccountId)){
					payment.SetLineDiscountAccountId(index, discountAccountId);
				}
				if(IsGiven(discountAccountName)){
					payment.SetLineDiscountAccountName(index, discountAccountName);
				}
				if(IsGiven(discountAmount)){
					payment.SetLineDiscountAmount(index, discountAmount);
				}
				if(IsGiven(paymentAmount)){
					payment.SetLinePaymentAmount(index, paymentAmount);
				}
			}
			// The deleteabsentlines check is case-insensitive and substring-based, so any value
			// that contains "receivepaymentlineitems" removes every originally loaded entry whose
			// id was not named by a DELETE or UPDATE row.
			if(Mode() == BuilderMode.Update && !InputHelper.IsEmpty(request.GetInput("deleteabsentlines"))){
				string deleteAbsent = request.GetInput("deleteabsentlines").ToLower();
				if(deleteAbsent.Contains("receivepaymentlineitems")){
					for(i = 0; i < existingIds.Length; i ++){
						string existingId = existingIds[i];
						if(("," + updatedIds).IndexOf("," + existingId + ",") == -1){
							int j;
							// Entries are searched by id rather than by the original index,
							// because earlier removals may have shifted positions.
							for(j = 0; j < payment.GetLineCount(); j ++){
								if(existingId.Equals(payment.GetLineTxnId(j))){
									payment.RemoveLine(j);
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
		protected internal void SetHeader(IScriptContext request, QBReceivePaymentComponent payment){
			string customerName = request.GetInput("customername");
			if(IsGiven(customerName)){
				payment.SetCustomerName(customerName);
			}
			string customerId = request.GetInput("customerid");
			if(IsGiven(customerId)){
				payment.SetCustomerId(customerId);
			}
			string amount = request.GetInput("amount");
			if(IsGiven(amount)){
				payment.SetAmount(amount);
			}
			string autoApply = request.GetInput("autoapply");
			if(!InputHelper.IsEmpty(autoApply)){
				if(autoApply.Equals("ExistingTransactions")){
					// The numeric codes must stay in step with the reverse mapping in
					// WriteTransaction: 2 is ExistingTransactions, 1 is FutureTransactions, 3 is
					// Custom.
					payment.SetApplyMode(2);
				}else if(autoApply.Equals("FutureTransactions")){
					payment.SetApplyMode(1);
				}else if(autoApply.Equals("Custom")){
					payment.SetApplyMode(3);
				}
			}
			string receivableId = request.GetInput("accountsreceivableid");
			if(IsGiven(receivableId)){
				payment.SetARAccountId(receivableId);
			}
			string receivableName = request.GetInput("accountsreceivablename");
			if(IsGiven(receivableName)){
				payment.SetARAccountName(receivableName);
			}
			string depositAccountId = request.GetInput("deposittoaccountid");
			if(IsGiven(depositAccountId)){
				payment.SetDepositToAccountId(depositAccountId);
			}
			string depositAccountName = request.GetInput("deposittoaccountname");
			if(IsGiven(depositAccountName)){
				payment.SetDepositToAccountName(depositAccountName);
			}
			string memo = request.GetInput("memo");
			if(IsGiven(memo)){
				payment.SetMemo(memo);
			}
			string referenceNumber = request.GetInput("referencenumber");
			if(IsGiven(referenceNumber)){
				payment.SetRefNumber(referenceNumber);
			}
			string paymentMethodName = request.GetInput("paymentmethodname");
			if(IsGiven(paymentMethodName)){
				payment.SetPaymentMethodName(paymentMethodName);
			}
			string paymentMethodId = request.GetInput("paymentmethodid");
			if(IsGiven(paymentMethodId)){
				payment.SetPaymentMethodId(paymentMethodId);
			}
			string date = request.GetInput("date");
			if(IsGiven(date)){
				payment.SetTransactionDate(FormatDate(date));
			}
			SetAppliedTo(request, payment);
		}

		/// <summary>
		/// Sets custom fields after the payment has been sent. Names that fail InputHelper.IsEmpty are skipped,
		/// and a missing value becomes an empty string.
		/// </summary>
		protected internal void SetCustomFields(IScriptContext request, QBReceivePaymentComponent payment){
			int count = request.GetInputCount("customfield_name");
			bool hasFields = false;
			if(count > 0){
				// The payment's own id is handed to wu both before and after the fields are set.
				// The second call happens only if at least one named field was actually set.
				payment.Read(payment.GetId());
			}
			for(int i = 0; i < count; i ++){
				string name = request.GetInputAt("customfield_name", i);
				if(!InputHelper.IsEmpty(name)){
					string value = request.GetInputAt("customfield_value", i);
					value = (value != null ? value : "");
					payment.SetCustomField(name, value);
					hasFields = true;
				}
			}
			if(hasFields){
				payment.Read(payment.GetId());
			}
		}

		/// <summary>
		/// The message argument is dropped here, so F always receives empty message and next
		/// values.
		/// </summary>
		protected internal void ReturnResult(IScriptContext request, QBReceivePaymentComponent payment, string message){
			ReturnResultWithNext(request, payment, "", "");
		}

		/// <summary>
		/// Logs the response, then writes output. With outputitem other than "applyto", one
		/// transaction row is written with all AppliedTo entries as indexed columns. With
		/// "applyto", one row is written per AppliedTo entry.
		/// </summary>
		protected internal void ReturnResultWithNext(IScriptContext request, QBReceivePaymentComponent payment, string message, string next){
			LogResponse(request, payment);
			resultWritten = true;
			string outputItem = request.GetInput("outputitem");
			if(InputHelper.IsEmpty(outputItem) || !outputItem.Equals("applyto")){
				WriteTransaction(request, payment);
				WriteAppliedTo(request, payment, false, next);
				request.SetOutput("rows@next", next);
				request.EmitRowWithMessage(message, null);
			}else{
				// In per-entry mode, rows are emitted inside WriteAppliedTo, so no separate row or
				// message is posted here.
				WriteAppliedTo(request, payment, true, next);
			}
		}

		private void WriteTransaction(IScriptContext request, QBReceivePaymentComponent payment){
			request.SetOutput("id", payment.GetId());
			request.SetOutput("referencenumber", payment.GetRefNumber());
			request.SetOutput("unusedpayment", payment.GetUnusedPayment());
			request.SetOutput("amount", payment.GetAmount());
			// The reverse of the autoapply codes set in S. Any other code leaves the autoapply
			// output unset.
			if(payment.GetApplyMode() == 2){
				request.SetOutput("autoapply", "ExistingTransactions");
			}else if(payment.GetApplyMode() == 1){
				request.SetOutput("autoapply", "FutureTransactions");
			}else if(payment.GetApplyMode() == 3){
				request.SetOutput("autoapply", "Custom");
			}
			request.SetOutput("accountsreceivableid", payment.GetARAccountId());
			request.SetOutput("accountsreceivablename", payment.GetARAccountName());
			request.SetOutput("customerid", payment.GetCustomerId());
			request.SetOutput("customername", payment.GetCustomerName());
			request.SetOutput("txnnumber", payment.Option("TransactionNumber"));
			if(!InputHelper.IsEmpty(payment.Option("TimeCreated"))){
				request.SetOutput("timecreated", payment.Option("TimeCreated"));
			}
			if(!InputHelper.IsEmpty(payment.Option("TimeModified"))){
				request.SetOutput("timemodified", payment.Option("TimeModified"));
			}
			request.SetOutput("deposittoaccountid", payment.GetDepositToAccountId());
			request.SetOutput("deposittoaccountname", payment.GetDepositToAccountName());
			request.SetOutput("paymentmethodid", payment.GetPaymentMethodId());
			request.SetOutput("paymentmethodname", payment.GetPaymentMethodName());
			request.SetOutput("memo", payment.GetMemo());
			if(!InputHelper.IsEmpty(payment.GetTransactionDate())){
				request.SetOutput("date", payment.GetTransactionDate());
			}
			WriteCustomFields(request, payment.GetResponse());
		}

		private void WriteAppliedTo(IScriptContext request, QBReceivePaymentComponent payment, bool rowPerItem, string next){
			int count = payment.GetLineCount();
			for(int i = 0; i < count; i ++){
				request.SetOutput("appliedtoamount#", payment.GetLineAmount(i));
				request.SetOutput("appliedtobalanceremaining#", payment.GetLineBalanceRemaining(i));
				request.SetOutput("appliedtocreditappliedamount#", payment.GetLineAppliedAmount(i));
				request.SetOutput("appliedtocreditmemoid#", payment.GetLineCreditTxnId(i));
				request.SetOutput("appliedtodiscountaccountid#", payment.GetLineDiscountAccountId(i));
				request.SetOutput("appliedtodiscountaccountname#", payment.GetLineDiscountAccountName(i));
				request.SetOutput("appliedtodiscountamount#", payment.GetLineDiscountAmount(i));
				request.SetOutput("appliedtopaymentamount#", payment.GetLinePaymentAmount(i));
				request.SetOutput("appliedtorefid#", payment.GetLineTxnId(i));
				request.SetOutput("appliedtoreferencenumber#", payment.GetLineRefNumber(i));
				if(!InputHelper.IsEmpty(payment.GetLineTxnDate(i))){
					request.SetOutput("appliedtotxndate#", payment.GetLineTxnDate(i));
				}
				request.SetOutput("appliedtotxntype#", payment.GetLineTxnType(i));
				// In per-entry mode the transaction fields are repeated on each row, so every row
				// stands alone. An entry list with zero items produces no rows at all.
				if(rowPerItem){
					WriteTransaction(request, payment);
					request.SetOutput("rows@next", next);
					request.EmitRow();
				}
			}
		}

		/// <summary>
		/// Appends the outgoing request to the log file only when logfile is given. The label
		/// follows Mode(): 1 is an update, 0 is an add, and anything else gets a generic line.
		/// </summary>
		protected internal void LogRequest(IScriptContext request, QBReceivePaymentComponent payment){
			string logFile = request.GetInput("logfile");
			if(!InputHelper.IsEmpty(logFile)){
				string entry = "";
				if(Mode() == BuilderMode.Update){
					entry += "Update request:\r\n" + payment.GetRequestText() + "\r\n";
				}else if(Mode() == BuilderMode.Add){
					entry += "Add request:\r\n" + payment.GetRequestText() + "\r\n";
				}else{
					entry += InputHelper.TypeName(this) + " request sent\r\n";
				}
				FileLog.Open(logFile).Write(IOLevels.QBXML, "\r\n" + entry);
			}
		}
		
		protected internal void LogResponse(IScriptContext request, QBReceivePaymentComponent payment){
			string logFile = request.GetInput("logfile");
			if(!InputHelper.IsEmpty(logFile)){
				FileLog.Open(logFile).Write(IOLevels.QBXML, "\r\nResponse:\r\n" + payment.GetResponse());
			}
		}
		
		public static string OutputInfo = 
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
		+ QBBuilderBase.CustomFieldOutputInfo;

	}
}

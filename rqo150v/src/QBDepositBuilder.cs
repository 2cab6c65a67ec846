using System;

namespace rqo150v {
	/// <summary>
	/// Shared deposit logic for the add and update operations; Mode picks the mode, 0 for add and 1
	/// for update.
	/// </summary>
	internal class QBDepositBuilder : QBBuilderBase {

		/// <summary>
		/// Output descriptions for the deposit header fields; the '#' entries in bhy repeat once
		/// per line item.
		/// </summary>
		public static readonly String OutputInfo = "<output name=id           \t                 desc='ID of the Deposit.'/>" +
				"<output name=cashbackaccount           \t   desc='Account reference to the bank or credit card company.'/>" +
				"<output name=cashbackaccountid          \t   desc='Account reference to the bank or credit card company.'/>" +
				"<output name=cashbackamount           \t     desc='Cash Back Amount.'/>" +
				"<output name=cashbackid           \t         desc='Id of the cash back transaction.'/>" +
				"<output name=cashbackmemo           \t       desc='Additional info for the cash back transaction'/>" +
				"<output name=deposittoaccount           \t   desc='Account to deposit funds to'/>" +
				"<output name=deposittoaccountid          \t desc='Account to deposit funds to'/>" +
				"<output name=memo           \t               desc='Memo to appear on internal reports only.'/>" +
				"<output name=totaldeposit           \t       desc='The total of the deposit.'/>" +
				"<output name=date           \t               desc='Date of transaction.'/>" +
				"<output name=txnnumber                      desc='The transaction number.'/>" +
				"<output name=currencyname                   desc='The name of the type of currency being used.'/>" +
				"<output name=currencyid                     desc='The unique id of the type of currency being used.'/>" +
				"<output name=exchangerate                   desc='Indicates the exchange rate for the transaction.' />" +
				"<output name=timecreated                    desc='The time the vendor was created.'/>" +
				"<output name=timemodified                   desc='The time the vendor was modified.'/>" + QBBuilderBase.CustomFieldOutputInfo;
		public static readonly String LineOutputInfo = "<output name=itemcount                     desc='The count of line items.'/>" +
				"<output name=itemaccount#                  desc='A reference to the account funds are being deposited to.'/>" +
				"<output name=itemaccountid#                desc='A reference to the account funds are being deposited to.'/>" +
				"<output name=itemamount#                   desc='The total amount of this deposit line item. This should be a positive number.'/>" +
				"<output name=itemchecknumber#              desc='The check number for this deposit line item.'/>" +
				"<output name=itemclass#                    desc='Specifies the class of the deposit line item.'/>" +
				"<output name=itemclassid#                  desc='Specifies the class of the deposit line item.'/>" +
				"<output name=itementityname#               desc='An entity name for this deposit line item.'/>" +
				"<output name=itementityid#                 desc='An entity name for this deposit line item.'/>" +
				"<output name=itemmemo#                     desc='A memo for this deposit line.'/>" +
				"<output name=itempaymentid#                desc='The PaymentTxnId for this deposit line item.'/>" +
				"<output name=itempaymentlineid#            desc='The PaymentTxnLineId for this deposit line item.'/>" +
				"<output name=itempaymentmethod#            desc='The payment method (funding source) for this deposit line item. For example: \"cash\", \"check\", or \"Master Card\".'/>" +
				"<output name=itempaymentmethodid#          desc='The payment method (funding source) for this deposit line item.'/>" +
				"<output name=itemlineid#                   desc='The line id of the item. This lineId can be used to update this item.'/>" +
				"<output name=itemrefid#                    desc='Identification number of the transaction associated with this deposit line.'/>" +
				"<output name=itemtxntype#                  desc='Type of a linked transaction.'/>";

		protected internal virtual String InputInfo() {
			String inputs = "<input name=cashbackaccount           \t  desc='Account reference to the bank or credit card company.'/>" +
				"<input name=cashbackaccountid           \t   desc='Account reference to the bank or credit card company.'/>" +
				"<input name=cashbackamount           \t     desc='Cash Back Amount.'/>" +
				"<input name=cashbackmemo           \t       desc='Additional info for the cash back transaction'/>" +
				"<input name=deposittoaccount           \t   desc='Account to deposit funds to'/>" +
				"<input name=deposittoaccountid          \t   desc='Account to deposit funds to'/>" +
				"<input name=memo           \t               desc='Memo to appear on internal reports only.'/>" +
				"<input name=date                  \t         desc='Date of transaction.'/>" +
				"<input name=currencyname                    desc='The name of the type of currency being used.'/>" +
				"<input name=currencyid                      desc='The unique id of the type of currency being used.'/>" +
				"<input name=exchangerate                    desc='Indicates the exchange rate for the transaction.' />";
			return inputs;
		}
		protected internal virtual String LineInputInfo() {
			String inputs = "<input name=itemaccount#     \t\t\t desc='A reference to the account funds are being deposited to.' />" +
				"<input name=itemaccountid#     \t\t\t\t  desc='A reference to the account funds are being deposited to.' />" +
				"<input name=itemamount#     \t\t\t\t      desc='The total amount of this deposit line item. This should be a positive number.' />" +
				"<input name=itemchecknumber#     \t\t\t\tdesc='The check number for this deposit line item.' />" +
				"<input name=itemclass#     \t\t\t\t      desc='Specifies the class of the deposit line item.' />" +
				"<input name=itemclassid#     \t\t\t\t    desc='Specifies the class of the deposit line item.' />" +
				"<input name=itementityname#     \t\t\t  \tdesc='An entity name for this deposit line item.' />" +
				"<input name=itementityid#     \t\t\t\t    desc='An entity name for this deposit line item.' />" +
				"<input name=itemmemo#     \t\t\t\t        desc='A memo for this deposit line.' />" +
				"<input name=itempaymentid#     \t\t\t\t  desc='The PaymentTxnId for this deposit line item.' />" +
				"<input name=itempaymentlineid#     \t\t\tdesc='The PaymentTxnLineId for this deposit line item.' />" +
				"<input name=itempaymentmethod#         \tdesc='The payment method (funding source) for this deposit line item. For example: \"cash\", \"check\", or \"Master Card\".' />" +
				"<input name=itempaymentmethodid#     \t\tdesc='The payment method (funding source) for this deposit line item.' />" +
				(Mode() == BuilderMode.Update ? "<input name=item_behavior#    desc='The behavior for the item. This is required for updating items. There are three behaviors: Add, Delete and Update.' values='ADD,DELETE,UPDATE'/>" : "") +
				(Mode() == BuilderMode.Update ? "<input name=itemlineid#      desc='The line id of the item. This lineId used to update this item.' />" : "");
			return inputs;
		}

		/// <summary>
		/// Copies each header field only when p accepts its value, so absent inputs leave the
		/// deposit's current values alone on update.
		/// </summary>
		protected internal void SetHeader(IScriptContext request, QBDepositComponent deposit) {
			String cashBackAccount = request.GetInput("cashbackaccount");
			if (IsGiven(cashBackAccount)) {
				deposit.SetCashBackAccountName(cashBackAccount);
			}
			String cashBackAccountId = request.GetInput("cashbackaccountid");
			if (IsGiven(cashBackAccountId)) {
				deposit.SetCashBackAccountId(cashBackAccountId);
			}
			String cashBackAmount = request.GetInput("cashbackamount");
			if (IsGiven(cashBackAmount)) {
				deposit.SetCashBackAmount(cashBackAmount);
			}
			String cashBackMemo = request.GetInput("cashbackmemo");
			if (IsGiven(cashBackMemo)) {
				deposit.SetCashBackMemo(cashBackMemo);
			}
			String depositToAccount = request.GetInput("deposittoaccount");
			if (IsGiven(depositToAccount)) {
				deposit.SetDepositToAccountName(depositToAccount);
			}
			String depositToAccountId = request.GetInput("deposittoaccountid");
			if (IsGiven(depositToAccountId)) {
				deposit.SetDepositToAccountId(depositToAccountId);
			}
			String memo = request.GetInput("memo");
			if (IsGiven(memo)) {
				deposit.SetMemo(memo);
			}
			String date = request.GetInput("date");
			if (IsGiven(date)) {
				deposit.SetTransactionDate(this.FormatDate(date));
			}
			String currencyName = request.GetInput("currencyname");
			if (IsGiven(currencyName)) {
				// Currency and exchange rate go in as Name=Value settings through Option rather than
				// dedicated setters.
				deposit.Option("CurrencyName=" + currencyName);
			}
			String currencyId = request.GetInput("currencyid");
			if (IsGiven(currencyId)) {
				deposit.Option("CurrencyId=" + currencyId);
			}
			String exchangeRate = request.GetInput("exchangerate");
			if (IsGiven(exchangeRate)) {
				deposit.Option("ExchangeRate=" + exchangeRate);
			}
			this.ApplyLineItems(request, deposit);
		}
		private void ApplyLineItems(IScriptContext request, QBDepositComponent deposit) {
			String[] existingLineIds = null;
			Int32 lineCount = 0;
			// In update mode the existing line ids are captured before any change, so the
			// absent-line sweep sees the original lines even after adds and deletes.
			if (Mode() == BuilderMode.Update) {
				existingLineIds = new String[deposit.GetLineCount()];
				for (int idx = 0; idx < deposit.GetLineCount(); idx++) {
					existingLineIds[idx] = deposit.GetLineLineId(idx);
				}
				// Update processes one line per item_behavior value, so an item without a behavior
				// is not counted.
				lineCount = request.GetInputCount("item_behavior");
			} else if (Mode() == BuilderMode.Add) {
				// Add mode takes the highest index among all item* inputs as the line count; e.g.
				// itemamount#1 and itemmemo#3 give 3 lines, with line 2 left empty apart from what
				// defaults fill in.
				AttributeItem inputs = request.GetInputs();
				String[] itemNames = inputs.FindNames("item*");
				lineCount = 0;
				for (int idx = 0; idx < itemNames.Length; idx++) {
					if ((inputs.CountValues(itemNames[idx])) > lineCount) {
						lineCount = inputs.CountValues(itemNames[idx]);
					}
				}
				// Add mode clears any lines first so only the request's lines remain.
				deposit.ClearLines();
			}
			String processedLineIds = "";
			for (int idx = 0; idx < lineCount; idx++) {
				String account = request.GetInputAt("itemaccount", idx);
				String accountId = request.GetInputAt("itemaccountid", idx);
				String amount = request.GetInputAt("itemamount", idx);
				String checkNumber = request.GetInputAt("itemchecknumber", idx);
				String itemClass = request.GetInputAt("itemclass", idx);
				String itemClassId = request.GetInputAt("itemclassid", idx);
				String entityName = request.GetInputAt("itementityname", idx);
				String entityId = request.GetInputAt("itementityid", idx);
				String itemMemo = request.GetInputAt("itemmemo", idx);
				String paymentId = request.GetInputAt("itempaymentid", idx);
				String paymentLineId = request.GetInputAt("itempaymentlineid", idx);
				String paymentMethod = request.GetInputAt("itempaymentmethod", idx);
				String paymentMethodId = request.GetInputAt("itempaymentmethodid", idx);
				String lineId = request.GetInputAt("itemlineid", idx);
				String behavior = request.GetInputAt("item_behavior", idx);
				// By default the request index is the deposit line index; update mode redirects it
				// below.
				int target = idx;
				if (Mode() == BuilderMode.Update) {
					if (InputHelper.IsEmpty(behavior)) {
						throw new QBOperationException("The item_behavior must be specified for Update items.");
					} else if (behavior.ToUpper().Equals("ADD")) {
						// An added line gets lineid -1 and is appended at the current end of the
						// deposit.
						lineId = "-1";
						target = deposit.GetLineCount();
						deposit.AppendLine();
					} else {
						if (!InputHelper.IsEmpty(lineId)) {
							// Every named line is recorded with a trailing comma, giving a list
							// like "12,15," for the absent-line check.
							processedLineIds = processedLineIds + lineId + ",";
							target = Find(deposit.GetLineCount(), deposit.GetLineLineId, lineId);
							if (target < 0) {
								// A lineid missing from the current lines is an error, not an
								// implicit add.
								throw new QBOperationException("The line item of lineid " + lineId + " can not be found.");
							}
						} else {
							throw new QBOperationException("The itemlineid must be specified for update or delete line items.");
						}
					}
					if (behavior.ToUpper().Equals("DELETE")) {
						deposit.RemoveLine(target);
						// A deleted line takes no field values, so the rest of the loop is
						// skipped.
						continue;
					} else {
						deposit.SetLineLineId(target, lineId);
					}
				} else if (Mode() == BuilderMode.Add) {
					deposit.AppendLine();
				}
				// Account, account id, amount and entity fields are set only when non-empty per
				// InputHelper.IsEmpty; the other fields use p instead.
				if (!InputHelper.IsEmpty(account)) {
					deposit.SetLineAccountName(target, account);
				}
				if (!InputHelper.IsEmpty(accountId)) {
					deposit.SetLineAccountId(target, accountId);
				}
				if (!InputHelper.IsEmpty(amount)) {
					deposit.SetLineAmount(target, amount);
				}
				if (!InputHelper.IsEmpty(entityName)) {
					deposit.SetLineEntityName(target, entityName);
				}
				if (!InputHelper.IsEmpty(entityId)) {
					deposit.SetLineEntityId(target, entityId);
				}
				if (IsGiven(checkNumber)) {
					deposit.SetLineCheckNumber(target, checkNumber);
				}
				if (IsGiven(itemClass)) {
					deposit.SetLineClassName(target, itemClass);
				}
				if (IsGiven(itemClassId)) {
					deposit.SetLineClassId(target, itemClassId);
				}
				if (IsGiven(itemMemo)) {
					deposit.SetLineMemo(target, itemMemo);
				}
				if (IsGiven(paymentId)) {
					deposit.SetLinePaymentId(target, paymentId);
				}
				if (IsGiven(paymentLineId)) {
					deposit.SetLinePaymentLineId(target, paymentLineId);
				}
				if (IsGiven(paymentMethod)) {
					deposit.SetLinePaymentMethodName(target, paymentMethod);
				}
				if (IsGiven(paymentMethodId)) {
					deposit.SetLinePaymentMethodId(target, paymentMethodId);
				}
			}
			// With deleteabsentlines naming depositlineitems, every original line not named in the
			// request is removed.
			if (Mode() == BuilderMode.Update && !InputHelper.IsEmpty(request.GetInput("deleteabsentlines"))) {
				//Delete the lines that is absent from the request.
				String deleteAbsent = request.GetInput("deleteabsentlines").ToLower();
				if (deleteAbsent.Contains("depositlineitems")) {
					for (int pos = 0; pos < existingLineIds.Length; pos++) {
						String existingId = existingLineIds[pos];
						// Both sides are wrapped in commas so id 1 does not match inside "11,".
						if (("," + processedLineIds).IndexOf("," + existingId + ",") == -1) {
							for (int line = 0; line < deposit.GetLineCount(); line++) {
								// Lines are matched by current position, since earlier deletes
								// shift indexes.
								if (existingId.Equals(deposit.GetLineLineId(line))) {
									deposit.RemoveLine(line);
									break;
								}
							}
						}
					}
				}
			}
			// An update that leaves no lines is rejected; deleting the whole transaction is a
			// separate operation.
			if (Mode() == BuilderMode.Update && deposit.GetLineCount() == 0) {
				throw new QBOperationException("You may not delete the last Line Item in a Transaction. If you need to delete the transaction, perform a delete using the Transaction Id.");
			}
		}
		protected internal void ReturnResult(IScriptContext request, QBDepositComponent deposit) {
			this.ReturnResultWithNext(request, deposit, "");
		}

		protected internal void ReturnResultWithNext(IScriptContext request, QBDepositComponent deposit, String next) {
			this.LogResponse(request, deposit);
			String outputItem = request.GetInput("outputitem");
			// Any outputitem other than lineitem writes one row for the deposit with all its
			// lines; lineitem writes one row per line, each carrying the header fields.
			if (InputHelper.IsEmpty(outputItem) || !outputItem.Equals("lineitem")) {
				this.WriteDeposit(request, deposit);
				this.WriteLineItems(request, deposit, false, next);
				request.SetOutput("rows@next", next);
				request.EmitRow();
			} else {
				this.WriteLineItems(request, deposit, true, next);
			}
		}
		private void WriteDeposit(IScriptContext request, QBDepositComponent deposit) {
			request.SetOutput("id", deposit.GetId());
			request.SetOutput("cashbackaccount", deposit.GetCashBackAccountName());
			request.SetOutput("cashbackaccountid", deposit.GetCashBackAccountId());
			request.SetOutput("cashbackamount", deposit.GetCashBackAmount());
			request.SetOutput("cashbackid", deposit.GetCashBackLineId());
			request.SetOutput("cashbackmemo", deposit.GetCashBackMemo());
			request.SetOutput("deposittoaccount", deposit.GetDepositToAccountName());
			request.SetOutput("deposittoaccountid", deposit.GetDepositToAccountId());
			request.SetOutput("memo", deposit.GetMemo());
			request.SetOutput("totaldeposit", deposit.GetTotal());
			if (!InputHelper.IsEmpty(deposit.GetTransactionDate())) {
				request.SetOutput("date", deposit.GetTransactionDate());
			}
			request.SetOutput("txnnumber", deposit.Option("TransactionNumber"));
			if (!InputHelper.IsEmpty(deposit.Option("TimeCreated"))) {
				request.SetOutput("timecreated", deposit.Option("TimeCreated"));
			}
			if (!InputHelper.IsEmpty(deposit.Option("TimeModified"))) {
				request.SetOutput("timemodified", deposit.Option("TimeModified"));
			}
			// itemcount reflects the lines as they stand after the response, not the request.
			request.SetOutput("itemcount", "" + deposit.GetLineCount());
			request.SetOutput("currencyname", deposit.Option("CurrencyName"));
			request.SetOutput("currencyid", deposit.Option("CurrencyId"));
			// A missing exchange rate is written as an empty string.
			request.SetOutput("exchangerate", deposit.Option("ExchangeRate") ?? "");
			this.WriteCustomFields(request, deposit.GetResponse());
		}
		private void WriteLineItems(IScriptContext request, QBDepositComponent deposit, Boolean perLine, String next) {
			for (int idx = 0; idx < deposit.GetLineCount(); idx++) {
				request.SetOutput("itemaccount#", deposit.GetLineAccountName(idx));
				request.SetOutput("itemaccountid#", deposit.GetLineAccountId(idx));
				request.SetOutput("itemlineid#", deposit.GetLineLineId(idx));
				request.SetOutput("itemamount#", deposit.GetLineAmount(idx));
				request.SetOutput("itemchecknumber#", deposit.GetLineCheckNumber(idx));
				request.SetOutput("itemclass#", deposit.GetLineClassName(idx));
				request.SetOutput("itemclassid#", deposit.GetLineClassId(idx));
				request.SetOutput("itementityname#", deposit.GetLineEntityName(idx));
				request.SetOutput("itementityid#", deposit.GetLineEntityId(idx));
				request.SetOutput("itemmemo#", deposit.GetLineMemo(idx));
				request.SetOutput("itempaymentid#", deposit.GetLinePaymentId(idx));
				request.SetOutput("itempaymentlineid#", deposit.GetLinePaymentLineId(idx));
				request.SetOutput("itempaymentmethod#", deposit.GetLinePaymentMethodName(idx));
				request.SetOutput("itempaymentmethodid#", deposit.GetLinePaymentMethodId(idx));
				request.SetOutput("itemrefid#", deposit.GetLineRefId(idx));
				request.SetOutput("itemtxntype#", deposit.Option("TxnType[" + idx + "]"));
				if (perLine) {
					this.WriteDeposit(request, deposit);
					request.SetOutput("rows@next", next);
					request.EmitRow();
				}
			}
		}

		/// <summary>
		/// Copies custom field name/value pairs onto the deposit; entries with an empty name are
		/// skipped and a missing value becomes an empty string.
		/// </summary>
		protected internal void SetCustomFields(IScriptContext request, QBDepositComponent deposit) {
			Int32 count = request.GetInputCount("customfield_name");
			Boolean hasFields = false;
			// Read is called with the deposit id before and again after the fields when any name is
			// present.
			if (count > 0) {
				deposit.Read(deposit.GetId());
			}
			for (int idx = 0; idx < count; idx++) {
				String name = request.GetInputAt("customfield_name", idx);
				if (!InputHelper.IsEmpty(name)) {
					String value = request.GetInputAt("customfield_value", idx);
					value = value != null ? value : "";
					deposit.SetCustomField(name, value);
					hasFields = true;
				}
			}
			if (hasFields) {
				deposit.Read(deposit.GetId());
			}
		}

		/// <summary>
		/// Logs the outgoing request text when logfile is set, labelled by mode.
		/// </summary>
		protected internal void LogRequest(IScriptContext request, QBDepositComponent deposit) {
			String logFile = request.GetInput("logfile");
			if (!InputHelper.IsEmpty(logFile)) {
				String message = "";
				if (Mode() == BuilderMode.Update) {
					message = message + "Update request:\r\n" + deposit.GetRequestText() + "\r\n";
				} else if (Mode() == BuilderMode.Add) {
					message = message + "Add request:\r\n" + deposit.GetRequestText() + "\r\n";
				} else {
					message = message + InputHelper.TypeName(this) + " request sent\r\n";
				}
				FileLog.Open(logFile).Write(IOLevels.QBXML, "\r\n" + message);
			}
		}

		/// <summary>
		/// Logs the raw response when logfile is set; the verbosity read here does not change the
		/// level passed, which stays 2.
		/// </summary>
		protected internal void LogResponse(IScriptContext request, QBDepositComponent deposit) {
			String logFile = request.GetInput("logfile");
			if (!InputHelper.IsEmpty(logFile)) {
				String verbosity = request.GetInput("verbosity");
				if (InputHelper.IsEmpty(verbosity)) {
					verbosity = "2";
				}
				FileLog.Open(logFile).Write(IOLevels.QBXML, "\r\nResponse:\r\n" + deposit.GetResponse());
			}
		}
	}
}

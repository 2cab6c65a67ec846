using System;

namespace rqo150v {
	/// <summary>
	/// Shared deposit logic for the add and update operations; dM picks the mode, 0 for add and 1
	/// for update.
	/// </summary>
	internal class FDC : Fyi {

		/// <summary>
		/// Output descriptions for the deposit header fields; the '#' entries in bhy repeat once
		/// per line item.
		/// </summary>
		public static readonly String s = "<output name=id           \t                 desc='ID of the Deposit.'/>" +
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
				"<output name=timemodified                   desc='The time the vendor was modified.'/>" + Fyi.bhr;
		public static readonly String bhy = "<output name=itemcount                     desc='The count of line items.'/>" +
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

		protected internal virtual String V() {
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
		protected internal virtual String t() {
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
				(dM() == 1 ? "<input name=item_behavior#    desc='The behavior for the item. This is required for updating items. There are three behaviors: Add, Delete and Update.' values='ADD,DELETE,UPDATE'/>" : "") +
				(dM() == 1 ? "<input name=itemlineid#      desc='The line id of the item. This lineId used to update this item.' />" : "");
			return inputs;
		}

		/// <summary>
		/// Copies each header field only when p accepts its value, so absent inputs leave the
		/// deposit's current values alone on update.
		/// </summary>
		protected internal void Q(lF request, yWB deposit) {
			String cashBackAccount = request.sw("cashbackaccount");
			if (p(cashBackAccount)) {
				deposit.k(cashBackAccount);
			}
			String cashBackAccountId = request.sw("cashbackaccountid");
			if (p(cashBackAccountId)) {
				deposit.l(cashBackAccountId);
			}
			String cashBackAmount = request.sw("cashbackamount");
			if (p(cashBackAmount)) {
				deposit.V(cashBackAmount);
			}
			String cashBackMemo = request.sw("cashbackmemo");
			if (p(cashBackMemo)) {
				deposit.p(cashBackMemo);
			}
			String depositToAccount = request.sw("deposittoaccount");
			if (p(depositToAccount)) {
				deposit.ld(depositToAccount);
			}
			String depositToAccountId = request.sw("deposittoaccountid");
			if (p(depositToAccountId)) {
				deposit.lA(depositToAccountId);
			}
			String memo = request.sw("memo");
			if (p(memo)) {
				deposit.lV(memo);
			}
			String date = request.sw("date");
			if (p(date)) {
				deposit.lB(this.n(date));
			}
			String currencyName = request.sw("currencyname");
			if (p(currencyName)) {
				// Currency and exchange rate go in as Name=Value settings through lW rather than
				// dedicated setters.
				deposit.lW("CurrencyName=" + currencyName);
			}
			String currencyId = request.sw("currencyid");
			if (p(currencyId)) {
				deposit.lW("CurrencyId=" + currencyId);
			}
			String exchangeRate = request.sw("exchangerate");
			if (p(exchangeRate)) {
				deposit.lW("ExchangeRate=" + exchangeRate);
			}
			this.ApplyLineItems(request, deposit);
		}
		private void ApplyLineItems(lF request, yWB deposit) {
			String[] existingLineIds = null;
			Int32 lineCount = 0;
			// In update mode the existing line ids are captured before any change, so the
			// absent-line sweep sees the original lines even after adds and deletes.
			if (dM() == 1) {
				existingLineIds = new String[deposit.t()];
				for (int idx = 0; idx < deposit.t(); idx++) {
					existingLineIds[idx] = deposit.S(idx);
				}
				// Update processes one line per item_behavior value, so an item without a behavior
				// is not counted.
				lineCount = request.sC("item_behavior");
			} else if (dM() == 0) {
				// Add mode takes the highest index among all item* inputs as the line count; e.g.
				// itemamount#1 and itemmemo#3 give 3 lines, with line 2 left empty apart from what
				// defaults fill in.
				tu inputs = request.dd();
				String[] itemNames = inputs.dd("item*");
				lineCount = 0;
				for (int idx = 0; idx < itemNames.Length; idx++) {
					if ((inputs.ds(itemNames[idx])) > lineCount) {
						lineCount = inputs.ds(itemNames[idx]);
					}
				}
				// Add mode clears any lines first so only the request's lines remain.
				deposit.i();
			}
			String processedLineIds = "";
			for (int idx = 0; idx < lineCount; idx++) {
				String account = request.sq("itemaccount", idx);
				String accountId = request.sq("itemaccountid", idx);
				String amount = request.sq("itemamount", idx);
				String checkNumber = request.sq("itemchecknumber", idx);
				String itemClass = request.sq("itemclass", idx);
				String itemClassId = request.sq("itemclassid", idx);
				String entityName = request.sq("itementityname", idx);
				String entityId = request.sq("itementityid", idx);
				String itemMemo = request.sq("itemmemo", idx);
				String paymentId = request.sq("itempaymentid", idx);
				String paymentLineId = request.sq("itempaymentlineid", idx);
				String paymentMethod = request.sq("itempaymentmethod", idx);
				String paymentMethodId = request.sq("itempaymentmethodid", idx);
				String lineId = request.sq("itemlineid", idx);
				String behavior = request.sq("item_behavior", idx);
				// By default the request index is the deposit line index; update mode redirects it
				// below.
				int target = idx;
				if (dM() == 1) {
					if (Hu.Fo(behavior)) {
						throw new Hk("The item_behavior must be specified for Update items.");
					} else if (behavior.ToUpper().Equals("ADD")) {
						// An added line gets lineid -1 and is appended at the current end of the
						// deposit.
						lineId = "-1";
						target = deposit.t();
						deposit.S();
					} else {
						if (!Hu.Fo(lineId)) {
							// Every named line is recorded with a trailing comma, giving a list
							// like "12,15," for the absent-line check.
							processedLineIds = processedLineIds + lineId + ",";
							target = Find(deposit.t(), deposit.S, lineId);
							if (target < 0) {
								// A lineid missing from the current lines is an error, not an
								// implicit add.
								throw new Hk("The line item of lineid " + lineId + " can not be found.");
							}
						} else {
							throw new Hk("The itemlineid must be specified for update or delete line items.");
						}
					}
					if (behavior.ToUpper().Equals("DELETE")) {
						deposit.Y(target);
						// A deleted line takes no field values, so the rest of the loop is
						// skipped.
						continue;
					} else {
						deposit.D(target, lineId);
					}
				} else if (dM() == 0) {
					deposit.S();
				}
				// Account, account id, amount and entity fields are set only when non-empty per
				// Hu.Fo; the other fields use p instead.
				if (!Hu.Fo(account)) {
					deposit.a(target, account);
				}
				if (!Hu.Fo(accountId)) {
					deposit.S(target, accountId);
				}
				if (!Hu.Fo(amount)) {
					deposit.h(target, amount);
				}
				if (!Hu.Fo(entityName)) {
					deposit.f(target, entityName);
				}
				if (!Hu.Fo(entityId)) {
					deposit.X(target, entityId);
				}
				if (p(checkNumber)) {
					deposit.i(target, checkNumber);
				}
				if (p(itemClass)) {
					deposit.Y(target, itemClass);
				}
				if (p(itemClassId)) {
					deposit.n(target, itemClassId);
				}
				if (p(itemMemo)) {
					deposit.c(target, itemMemo);
				}
				if (p(paymentId)) {
					deposit.Q(target, paymentId);
				}
				if (p(paymentLineId)) {
					deposit.m(target, paymentLineId);
				}
				if (p(paymentMethod)) {
					deposit.g(target, paymentMethod);
				}
				if (p(paymentMethodId)) {
					deposit.B(target, paymentMethodId);
				}
			}
			// With deleteabsentlines naming depositlineitems, every original line not named in the
			// request is removed.
			if (dM() == 1 && !Hu.Fo(request.sw("deleteabsentlines"))) {
				//Delete the lines that is absent from the request.
				String deleteAbsent = request.sw("deleteabsentlines").ToLower();
				if (deleteAbsent.Contains("depositlineitems")) {
					for (int pos = 0; pos < existingLineIds.Length; pos++) {
						String existingId = existingLineIds[pos];
						// Both sides are wrapped in commas so id 1 does not match inside "11,".
						if (("," + processedLineIds).IndexOf("," + existingId + ",") == -1) {
							for (int line = 0; line < deposit.t(); line++) {
								// Lines are matched by current position, since earlier deletes
								// shift indexes.
								if (existingId.Equals(deposit.S(line))) {
									deposit.Y(line);
									break;
								}
							}
						}
					}
				}
			}
			// An update that leaves no lines is rejected; deleting the whole transaction is a
			// separate operation.
			if (dM() == 1 && deposit.t() == 0) {
				throw new Hk("You may not delete the last Line Item in a Transaction. If you need to delete the transaction, perform a delete using the Transaction Id.");
			}
		}
		protected internal void J(lF request, yWB deposit) {
			this.g(request, deposit, "");
		}

		protected internal void g(lF request, yWB deposit, String next) {
			this.Y(request, deposit);
			String outputItem = request.sw("outputitem");
			// Any outputitem other than lineitem writes one row for the deposit with all its
			// lines; lineitem writes one row per line, each carrying the header fields.
			if (Hu.Fo(outputItem) || !outputItem.Equals("lineitem")) {
				this.WriteDeposit(request, deposit);
				this.WriteLineItems(request, deposit, false, next);
				request.su("rows@next", next);
				request.dx();
			} else {
				this.WriteLineItems(request, deposit, true, next);
			}
		}
		private void WriteDeposit(lF request, yWB deposit) {
			request.su("id", deposit.rN());
			request.su("cashbackaccount", deposit.D());
			request.su("cashbackaccountid", deposit.Q());
			request.su("cashbackamount", deposit.W());
			request.su("cashbackid", deposit.m());
			request.su("cashbackmemo", deposit.a());
			request.su("deposittoaccount", deposit.Z());
			request.su("deposittoaccountid", deposit.V());
			request.su("memo", deposit.rH());
			request.su("totaldeposit", deposit.rD());
			if (!Hu.Fo(deposit.rL())) {
				request.su("date", deposit.rL());
			}
			request.su("txnnumber", deposit.lW("TransactionNumber"));
			if (!Hu.Fo(deposit.lW("TimeCreated"))) {
				request.su("timecreated", deposit.lW("TimeCreated"));
			}
			if (!Hu.Fo(deposit.lW("TimeModified"))) {
				request.su("timemodified", deposit.lW("TimeModified"));
			}
			// itemcount reflects the lines as they stand after the response, not the request.
			request.su("itemcount", "" + deposit.t());
			request.su("currencyname", deposit.lW("CurrencyName"));
			request.su("currencyid", deposit.lW("CurrencyId"));
			// A missing exchange rate is written as an empty string.
			request.su("exchangerate", deposit.lW("ExchangeRate") ?? "");
			this.f(request, deposit.rQ());
		}
		private void WriteLineItems(lF request, yWB deposit, Boolean perLine, String next) {
			for (int idx = 0; idx < deposit.t(); idx++) {
				request.su("itemaccount#", deposit.W(idx));
				request.su("itemaccountid#", deposit.B(idx));
				request.su("itemlineid#", deposit.S(idx));
				request.su("itemamount#", deposit.J(idx));
				request.su("itemchecknumber#", deposit.O(idx));
				request.su("itemclass#", deposit.n(idx));
				request.su("itemclassid#", deposit.U(idx));
				request.su("itementityname#", deposit.f(idx));
				request.su("itementityid#", deposit.h(idx));
				request.su("itemmemo#", deposit.c(idx));
				request.su("itempaymentid#", deposit.i(idx));
				request.su("itempaymentlineid#", deposit.lq(idx));
				request.su("itempaymentmethod#", deposit.lr(idx));
				request.su("itempaymentmethodid#", deposit.ll(idx));
				request.su("itemrefid#", deposit.lk(idx));
				request.su("itemtxntype#", deposit.lW("TxnType[" + idx + "]"));
				if (perLine) {
					this.WriteDeposit(request, deposit);
					request.su("rows@next", next);
					request.dx();
				}
			}
		}

		/// <summary>
		/// Copies custom field name/value pairs onto the deposit; entries with an empty name are
		/// skipped and a missing value becomes an empty string.
		/// </summary>
		protected internal void X(lF request, yWB deposit) {
			Int32 count = request.sC("customfield_name");
			Boolean hasFields = false;
			// lJ is called with the deposit id before and again after the fields when any name is
			// present.
			if (count > 0) {
				deposit.lJ(deposit.rN());
			}
			for (int idx = 0; idx < count; idx++) {
				String name = request.sq("customfield_name", idx);
				if (!Hu.Fo(name)) {
					String value = request.sq("customfield_value", idx);
					value = value != null ? value : "";
					deposit.Z(name, value);
					hasFields = true;
				}
			}
			if (hasFields) {
				deposit.lJ(deposit.rN());
			}
		}

		/// <summary>
		/// Logs the outgoing request text when logfile is set, labelled by mode.
		/// </summary>
		protected internal void i(lF request, yWB deposit) {
			String logFile = request.sw("logfile");
			if (!Hu.Fo(logFile)) {
				String message = "";
				if (dM() == 1) {
					message = message + "Update request:\r\n" + deposit.rr() + "\r\n";
				} else if (dM() == 0) {
					message = message + "Add request:\r\n" + deposit.rr() + "\r\n";
				} else {
					message = message + Hu.Qn(this) + " request sent\r\n";
				}
				iA.p(logFile).c(2, "\r\n" + message);
			}
		}

		/// <summary>
		/// Logs the raw response when logfile is set; the verbosity read here does not change the
		/// level passed, which stays 2.
		/// </summary>
		protected internal void Y(lF request, yWB deposit) {
			String logFile = request.sw("logfile");
			if (!Hu.Fo(logFile)) {
				String verbosity = request.sw("verbosity");
				if (Hu.Fo(verbosity)) {
					verbosity = "2";
				}
				iA.p(logFile).c(2, "\r\nResponse:\r\n" + deposit.rQ());
			}
		}
	}
}

using System;

namespace rqo150v
{
	internal class JournalEntryBase : Fyi
	{
		public static string OutputInfo = "<output name=id                         desc='The journal entry ID.'/><output name=referencenumber          desc='The reference number of the journal entry.'/><output name=date                     desc='The transaction date.'/><output name=adjustment               desc='Indicates whether this Journal Entry is an adjustment or not.'/><output name=debitlinecount           desc='Number of debit lines.'/><output name=creditlinecount          desc='Number of credit lines.'/><output name=lineid#                  desc='Line Id of a credit line or debit line.'/><output name=linetype#                desc='Type of line. Credit or Debit.'/><output name=lineaccount#             desc='Account name of a credit line or debit line.'/><output name=lineaccountid#           desc='Account id of a credit line or debit line.'/><output name=lineamount#              desc='Amount of a credit line or debit line.'/><output name=lineentityname#          desc='Entity name of a credit line or debit line.'/><output name=lineentityid#            desc='Entity id of a credit line or debit line.'/><output name=linememo#                desc='Memo for a credit line or debit line.'/><output name=lineclass#               desc='Class name of a credit line or debit line.'/><output name=lineclassid#             desc='Class id of a credit line or debit line.'/><output name=linetaxitem#             desc='A sales-tax item is used to calculate a single sales tax that is collected at a specified rate and paid to a single agency.'/><output name=linetaxitemid#           desc='A sales-tax item is used to calculate a single sales tax that is collected at a specified rate and paid to a single agency.'/><output name=linestatus#              desc='Billing status of a credit line or debit line.'/><output name=firstcreditaccount       desc='The first credit account in the JournalEntry lines.'/><output name=firstcreditamount        desc='The first credit amount in the JournalEntry lines.'/><output name=firstdebitaccount        desc='The first debit account in the JournalEntry lines.'/><output name=firstdebitamount         desc='The first debit account in the JournalEntry lines.'/><output name=timecreated              desc='The time the JournalEntry was created.'/><output name=timemodified             desc='The time the JournalEntry was modified.'/><output name=currencyname             desc='The name of the type of currency being used.'/><output name=currencyid               desc='The unique id of the type of currency being used.'/><output name=exchangerate             desc='Indicates the exchange rate for the transaction.' /><output name=ishomecurrencyadjustment desc='Whether this Journal Entry is a home currency adjustment.' /><output name=txnnumber                desc='The transaction number.'/><output name=editsequence             desc='An identifier for this copy of the object, used for versioning.'/>" + Fyi.bhr;

		protected internal virtual string InputInfo()
		{
			string result = "<input name=date                desc='The transaction date.'/><input name=adjustment               desc='Indicates whether this Journal Entry is an adjustment or not.' values='NotSet,IsAdjustment,IsNotAdjustment'/><input name=referencenumber          desc='Reference number.'/><input name=currencyname             desc='The name of the type of currency being used.'/><input name=currencyid               desc='The unique id of the type of currency being used.'/><input name=exchangerate             desc='Indicates the exchange rate for the transaction.' /><input name=ishomecurrencyadjustment desc='Whether this Journal Entry is a home currency adjustment.' />" + (dM() == 1 ? "<input name=lineid#            desc='Line Id of a credit line. This lineId can be used to update this item.'/>" : "") + "<input name=linetype#                desc='Type of line. Credit or Debit.' values='Credit,Debit' /><input name=lineaccount#             desc='Account name of a credit line or debit line. This must exist in QuickBooks (in Chart of Accounts).'/><input name=lineaccountid#           desc='Account id of a credit line or debit line. This must exist in QuickBooks (in Chart of Accounts).'/><input name=lineamount#              desc='Amount of a credit line or debit line. Total amount of the Debit lines should be equal to the total amount of the Credit lines. Enter in the form of dollars and cents (i.e. 1.00).' /><input name=lineentityname#          desc='Entity name of a credit line or debit line. This must exist in QuickBooks.'/><input name=lineentityid#            desc='Entity id of a credit line or debit line. This must exist in QuickBooks.'/><input name=linememo#                desc='Memo for a credit line or debit line.'/><input name=lineclass#               desc='Class name of a credit line or debit line.'/><input name=lineclassid#             desc='Class id of a credit line or debit line.'/><input name=linetaxitem#             desc='A sales-tax item is used to calculate a single sales tax that is collected at a specified rate and paid to a single agency.'/><input name=linetaxitemid#           desc='A sales-tax item is used to calculate a single sales tax that is collected at a specified rate and paid to a single agency.'/>" + (dM() == 1 ? "<input name=linebehavior#          desc='The behavior for the item. This is required for updating items. There are three behaviors: Add, Delete and Update.' values='ADD,DELETE,UPDATE'/>" : "") + "<input name=linestatus#              desc='Billing status of a credit line or debit line.' values='EMPTY,BILLABLE,NOTBILLABLE,HASBEENBILLED' /><input name=firstcreditaccount       desc='The first credit account in the JournalEntry lines.'/><input name=firstcreditamount        desc='The first credit amount in the JournalEntry lines.'/><input name=firstdebitaccount        desc='The first debit account in the JournalEntry lines.'/><input name=firstdebitamount         desc='The first debit account in the JournalEntry lines.'/>";

			return result;
		}

		protected internal void SetHeader(lF context, ynu entry)
		{
			try
			{
				if (context.sw("referencenumber") != null)
				{
					entry.VA(context.sw("referencenumber"));
				}
				if (context.sw("date") != null)
				{
					entry.VJ(n(context.sw("date")));
				}
				if (context.sw("adjustment") != null)
				{
					if (context.sw("adjustment").Equals("NotSet"))
					{
						entry.V(0);
					}
					else if (context.sw("adjustment").Equals("IsAdjustment"))
					{
						entry.V(1);
					}
					else if (context.sw("adjustment").Equals("IsNotAdjustment"))
					{
						entry.V(2);
					}
				}
				if (context.sw("ishomecurrencyadjustment") != null)
				{
					entry.Vw("IsHomeCurrencyAdjustment=" + context.sw("ishomecurrencyadjustment"));
				}
				else
				{
					if (context.sw("currencyid") != null)
					{
						entry.Vw("CurrencyId=" + context.sw("currencyid"));
					}
					if (context.sw("currencyname") != null)
					{
						entry.Vw("CurrencyName=" + context.sw("currencyname"));
					}
					if (context.sw("exchangerate") != null)
					{
						entry.Vw("ExchangeRate=" + context.sw("exchangerate"));
					}
				}
			}
			catch (Exception ex)
			{
				throw new Hk(ex);
			}
		}

		protected internal void SetLines(lF context, ynu entry)
		{
			string[] existingIds = null;
			int selectedCount = 0;
			int lineCount = 0;
			int[] selected = null;
			int i;

			if (context.sC("linebehavior") > 0 && (!Hu.Fo(context.sw("firstcreditaccount")) || !Hu.Fo(context.sw("firstcreditamount")) || !Hu.Fo(context.sw("firstdebitaccount")) || !Hu.Fo(context.sw("firstdebitamount"))))
			{
				throw new Hk("Unable to process the request. Please specify either the LineAggregate or the FirstCredit and FirstDebit inputs, but not both.");
			}

			if (dM() == 1)
			{
				lineCount = context.sC("linebehavior");
				if (lineCount == 0)
				{
					int creditIndex = -1;
					int debitIndex = -1;

					for (i = 0; i < entry.J(); i++)
					{
						if (debitIndex > -1 && creditIndex > -1)
						{
							break;
						}
						if (entry.Vr(i) == 0 && debitIndex == -1)
						{
							debitIndex = i;
						}
						else if (entry.Vr(i) == 1 && creditIndex == -1)
						{
							creditIndex = i;
						}
					}
					if (!Hu.Fo(context.sw("firstcreditaccount")) && creditIndex > -1)
					{
						entry.i(creditIndex, context.sw("firstcreditaccount"));
					}
					if (!Hu.Fo(context.sw("firstcreditamount")) && creditIndex > -1)
					{
						string amount = context.sw("firstcreditamount");

						if (!Hu.Fo(amount))
						{
							int dot = amount.IndexOf(".");

							if (dot < 0)
							{
								amount = amount + ".00";
							}
							else
							{
								for (int decimals = amount.Length - 1 - dot; decimals < 2; decimals++)
								{
									amount = amount + "0";
								}
							}
							entry.O(creditIndex, amount);
						}
					}
					if (!Hu.Fo(context.sw("firstdebitaccount")) && debitIndex > -1)
					{
						entry.i(debitIndex, context.sw("firstdebitaccount"));
					}
					if (!Hu.Fo(context.sw("firstdebitamount")) && debitIndex > -1)
					{
						string amount = context.sw("firstdebitamount");

						if (!Hu.Fo(amount))
						{
							int dot = amount.IndexOf(".");

							if (dot < 0)
							{
								amount = amount + ".00";
							}
							else
							{
								for (int decimals = amount.Length - 1 - dot; decimals < 2; decimals++)
								{
									amount = amount + "0";
								}
							}
							entry.O(debitIndex, amount);
						}
					}
				}
				else
				{
					selected = new int[lineCount];
					existingIds = new string[entry.J()];
					for (i = 0; i < entry.J(); i++)
					{
						existingIds[i] = entry.m(i);
					}
					for (i = 0; i < lineCount; i++)
					{
						string behavior = context.sq("linebehavior", i);

						if (behavior.ToUpper().Equals("ADD"))
						{
							string lineType = context.sq("linetype", i);

							if (Hu.Fo(lineType))
							{
								throw new Hk("The linetype must be specified to Add line items.");
							}
							selected[selectedCount++] = i;
						}
						else
						{
							string lineId = context.sq("lineid", i);

							if (Hu.Fo(lineId))
							{
								throw new Hk("The lineid must be specified to Update/Delete line items.");
							}
							for (int existing = 0; existing < existingIds.Length; existing++)
							{
								if (existingIds[existing].Equals(lineId))
								{
									selected[selectedCount++] = i;
									lineId = "";
									break;
								}
							}
							if (!lineId.Equals(""))
							{
								throw new Hk("The lineid of line item " + lineId + " can not be found.");
							}
						}
					}
				}
			}
			else if (dM() == 0)
			{
				lineCount = context.sC("linetype");
				if (lineCount == 0 && (!Hu.Fo(context.sw("firstcreditaccount")) || !Hu.Fo(context.sw("firstcreditamount")) || !Hu.Fo(context.sw("firstdebitaccount")) || !Hu.Fo(context.sw("firstdebitamount"))))
				{
					entry.l();
					entry.l();
					entry.a(0, 1);
					entry.a(1, 0);
					if (!Hu.Fo(context.sw("firstcreditaccount")))
					{
						entry.i(0, context.sw("firstcreditaccount"));
					}
					if (!Hu.Fo(context.sw("firstcreditamount")))
					{
						string amount = context.sw("firstcreditamount");

						if (!Hu.Fo(amount))
						{
							int dot = amount.IndexOf(".");

							if (dot < 0)
							{
								amount = amount + ".00";
							}
							else
							{
								for (int decimals = amount.Length - 1 - dot; decimals < 2; decimals++)
								{
									amount = amount + "0";
								}
							}
							entry.O(0, amount);
						}
					}
					if (!Hu.Fo(context.sw("firstdebitaccount")))
					{
						entry.i(1, context.sw("firstdebitaccount"));
					}
					if (!Hu.Fo(context.sw("firstdebitamount")))
					{
						string amount = context.sw("firstdebitamount");

						if (!Hu.Fo(amount))
						{
							int dot = amount.IndexOf(".");

							if (dot < 0)
							{
								amount = amount + ".00";
							}
							else
							{
								for (int decimals = amount.Length - 1 - dot; decimals < 2; decimals++)
								{
									amount = amount + "0";
								}
							}
							entry.O(1, amount);
						}
					}
				}
				else
				{
					if (!Hu.Fo(context.sw("firstcreditaccount")) || !Hu.Fo(context.sw("firstcreditamount")) || !Hu.Fo(context.sw("firstdebitaccount")) || !Hu.Fo(context.sw("firstdebitamount")))
					{
						throw new Hk("Unable to support the insert. Please specify either the ItemAggregate column or the First* columns, but not both.");
					}

					if (lineCount == 0)
					{
						throw new Hk("The line items must be specified.");
					}

					selected = new int[lineCount];
					for (i = 0; i < lineCount; i++)
					{
						string lineType = context.sq("linetype", i);

						if (Hu.Fo(lineType))
						{
							throw new Hk("The linetype must be specified to Add line items.");
						}

						selected[selectedCount++] = i;
						if (Hu.Fo(context.sq("lineaccount", i)) && Hu.Fo(context.sq("lineaccountid", i)))
						{
							throw new Hk("Either the lineaccount or the lineaccountid must be provided.");
						}
					}
					entry.D();
				}
			}
			for (i = 0; i < selectedCount; i++)
			{
				string account = context.sq("lineaccount", selected[i]);
				int lineType = 0;

				if (!Hu.Fo(context.sq("linetype", selected[i])))
				{
					string typeName = context.sq("linetype", selected[i]);

					if (typeName.ToLower().Equals("debit"))
					{
						lineType = 0;
					}
					else if (typeName.ToLower().Equals("credit"))
					{
						lineType = 1;
					}
				}
				else if (dM() == 1)
				{
					lineType = -1;
				}
				string accountId = context.sq("lineaccountid", selected[i]);
				string amount = context.sq("lineamount", selected[i]);
				string memo = context.sq("linememo", selected[i]);
				string className = context.sq("lineclass", selected[i]);
				string classId = context.sq("lineclassid", selected[i]);
				string entityName = context.sq("lineentityname", selected[i]);
				string entityId = context.sq("lineentityid", selected[i]);
				string taxItem = context.sq("linetaxitem", selected[i]);
				string taxItemId = context.sq("linetaxitemid", selected[i]);
				string lineId = context.sq("lineid", selected[i]);
				string status = context.sq("linestatus", selected[i]);
				string behavior = context.sq("linebehavior", selected[i]);
				int lineIndex = i;

				if (dM() == 1)
				{
					if (behavior.ToUpper().Equals("ADD"))
					{
						lineId = "-1";
						lineIndex = entry.J();
						entry.l();
					}
					else if (!Hu.Fo(lineId))
					{
						lineIndex = Find(entry.J(), entry.m, lineId);
					}

					if (behavior.ToUpper().Equals("DELETE"))
					{
						entry.t(lineIndex);
						continue;
					}
					entry.e(lineIndex, lineId);
				}
				else if (dM() == 0)
				{
					entry.l();
				}

				if (!Hu.Fo(account))
				{
					entry.i(lineIndex, account);
				}
				if (!Hu.Fo(accountId))
				{
					entry.l(lineIndex, accountId);
				}
				if (p(memo))
				{
					entry.W(lineIndex, memo);
				}
				if (!Hu.Fo(amount))
				{
					int dot = amount.IndexOf(".");

					if (dot < 0)
					{
						amount = amount + ".00";
					}
					else
					{
						for (int decimals = amount.Length - 1 - dot; decimals < 2; decimals++)
						{
							amount = amount + "0";
						}
					}
					entry.O(lineIndex, amount);
				}
				if (!Hu.Fo(status))
				{
					entry.R(lineIndex, Fvy.U(status));
				}
				if (p(entityName))
				{
					entry.g(lineIndex, entityName);
				}
				if (p(entityId))
				{
					entry.t(lineIndex, entityId);
				}
				if (p(className))
				{
					entry.S(lineIndex, className);
				}
				if (p(classId))
				{
					entry.D(lineIndex, classId);
				}
				if (p(taxItem))
				{
					entry.il(lineIndex, taxItem);
				}
				if (p(taxItemId))
				{
					entry.Z(lineIndex, taxItemId);
				}
				if (lineType != -1)
				{
					entry.a(lineIndex, lineType);
				}
			}
			if (dM() == 1 && entry.J() == 0)
			{
				throw new Hk("You may not delete the last Line Item in a Transaction. If you need to delete the transaction, perform a delete using the Transaction Id.");
			}
		}

		protected internal void SetCustomFields(lF context, ynu entry)
		{
			int count = context.sC("customfield_name");
			bool changed = false;

			if (count > 0)
			{
				entry.VG(entry.S());
			}
			for (int i = 0; i < count; i++)
			{
				string name = context.sq("customfield_name", i);

				if (!Hu.Fo(name))
				{
					string value = context.sq("customfield_value", i);

					value = value != null ? value : "";
					entry.ii(name, value);
					changed = true;
				}
			}
			if (changed)
			{
				entry.VG(entry.S());
			}
		}

		protected internal void ReturnResult(lF context, ynu entry)
		{
			ReturnResult(context, entry, "");
		}

		protected internal void ReturnResult(lF context, ynu entry, string next)
		{
			try
			{
				string outputItem = context.sw("outputitem");

				if (!Hu.Fo(outputItem) && outputItem.Equals("lineitem"))
				{
					WriteLines(context, entry, true, next);
				}
				else
				{
					WriteHeader(context, entry);
					WriteLines(context, entry, false, next);
					LogResponse(context, entry);
					context.su("rows@next", next);
					context.dx();
				}
			}
			catch (Exception ex)
			{
				throw new Hk(ex);
			}
		}

		private void WriteHeader(lF context, ynu entry)
		{
			context.su("id", entry.S());
			if (!Hu.Fo(entry.k()))
			{
				context.su("date", entry.k());
			}
			context.su("referencenumber", entry.p());
			context.su("currencyname", entry.Vw("CurrencyName"));
			context.su("currencyid", entry.Vw("CurrencyId"));
			context.su("exchangerate", entry.Vw("ExchangeRate"));
			context.su("ishomecurrencyadjustment", entry.Vw("IsHomeCurrencyAdjustment"));
			if (entry.V() == 0)
			{
				context.su("adjustment", "NotSet");
			}
			else if (entry.V() == 1)
			{
				context.su("adjustment", "IsAdjustment");
			}
			else if (entry.V() == 2)
			{
				context.su("adjustment", "IsNotAdjustment");
			}

			int creditCount = 0;
			int debitCount = 0;

			for (int i = 0; i < entry.J(); i++)
			{
				if (entry.Vr(i) == 0)
				{
					debitCount++;
				}
				else
				{
					creditCount++;
				}
			}
			context.su("creditlinecount", creditCount.ToString());
			context.su("debitlinecount", debitCount.ToString());
			context.su("editsequence", entry.Vw("EditSequence"));
			if (!Hu.Fo(entry.Vw("TimeCreated")))
			{
				context.su("timecreated", entry.Vw("TimeCreated"));
			}
			if (!Hu.Fo(entry.Vw("TimeModified")))
			{
				context.su("timemodified", entry.Vw("TimeModified"));
			}
			context.su("txnnumber", entry.Vw("TransactionNumber"));
			f(context, entry.a());
		}

		private void WriteLines(lF context, ynu entry, bool rowPerLine, string next)
		{
			bool firstDebit = true;
			bool firstCredit = true;

			for (int i = 0; i < entry.J(); i++)
			{
				if (entry.Vr(i) == 0 && firstDebit)
				{
					context.su("firstdebitaccount", entry.U(i));
					context.su("firstdebitamount", entry.l(i));
					firstDebit = false;
				}
				else if (entry.Vr(i) == 1 && firstCredit)
				{
					context.su("firstcreditaccount", entry.U(i));
					context.su("firstcreditamount", entry.l(i));
					firstCredit = false;
				}
				context.su("linetype#", LineTypeName(entry.Vr(i)));
				context.su("lineid#", entry.m(i));
				context.su("lineentityname#", entry.p(i));
				context.su("lineentityid#", entry.e(i));
				context.su("linememo#", entry.VV(i));
				context.su("lineamount#", entry.l(i));
				context.su("lineaccount#", entry.U(i));
				context.su("lineaccountid#", entry.n(i));
				context.su("lineclass#", entry.h(i));
				context.su("lineclassid#", entry.Y(i));
				context.su("linetaxitem#", entry.Vn(i));
				context.su("linetaxitemid#", entry.Vt(i));
				context.su("linestatus#", Fvy.X(entry.J(i)));
				if (rowPerLine)
				{
					WriteHeader(context, entry);
					context.su("rows@next", next);
					context.dx();
				}
			}
		}

		protected internal string LineTypeName(int lineType)
		{
			string name;

			if (lineType == 0)
			{
				name = "Debit";
			}
			else
			{
				name = "Credit";
			}

			return name;
		}

		protected internal void LogRequest(lF context, ynu entry)
		{
			string logFile = context.sw("logfile");

			if (!Hu.Fo(logFile))
			{
				string message;

				message = "";
				if (dM() == 1)
				{
					message = message + "Update request:\r\n" + entry.n() + "\r\n";
				}
				else if (dM() == 0)
				{
					message = message + "Add request\r\n" + entry.n() + "\r\n";
				}
				else
				{
					message = message + Hu.Qn(this) + " request sent\r\n";
				}
				iA.p(logFile).c(2, "\r\n" + message);
			}
		}

		protected internal void LogResponse(lF context, ynu entry)
		{
			string logFile = context.sw("logfile");

			if (!Hu.Fo(logFile))
			{
				iA.p(logFile).c(2, "\r\nResponse:\r\n" + entry.a());
			}
		}
	}
}

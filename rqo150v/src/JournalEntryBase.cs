/*
 * Shared journal-entry logic that maps script inputs onto a QBJournalEntryComponent and maps the
 * component back to output rows. Subclasses choose the path through Mode(), which controls both
 * the listed inputs and how SetLines treats lines. A run sets the header and lines, sends the
 * request, applies custom fields, and then ReturnResult emits rows built by WriteHeader and
 * WriteLines. Line types are integers, with 0 for debit and 1 for credit. Amounts are padded to at
 * least two decimals before they are stored.
 */
using System;

namespace rqo150v
{
	internal class JournalEntryBase : QBBuilderBase
	{
		/// <summary>
		/// Output description markup. Names ending in # carry one value per journal line, and the
		/// custom-field outputs are appended at the end.
		/// </summary>
		public static string OutputInfo = "<output name=id                         desc='The journal entry ID.'/><output name=referencenumber          desc='The reference number of the journal entry.'/><output name=date                     desc='The transaction date.'/><output name=adjustment               desc='Indicates whether this Journal Entry is an adjustment or not.'/><output name=debitlinecount           desc='Number of debit lines.'/><output name=creditlinecount          desc='Number of credit lines.'/><output name=lineid#                  desc='Line Id of a credit line or debit line.'/><output name=linetype#                desc='Type of line. Credit or Debit.'/><output name=lineaccount#             desc='Account name of a credit line or debit line.'/><output name=lineaccountid#           desc='Account id of a credit line or debit line.'/><output name=lineamount#              desc='Amount of a credit line or debit line.'/><output name=lineentityname#          desc='Entity name of a credit line or debit line.'/><output name=lineentityid#            desc='Entity id of a credit line or debit line.'/><output name=linememo#                desc='Memo for a credit line or debit line.'/><output name=lineclass#               desc='Class name of a credit line or debit line.'/><output name=lineclassid#             desc='Class id of a credit line or debit line.'/><output name=linetaxitem#             desc='A sales-tax item is used to calculate a single sales tax that is collected at a specified rate and paid to a single agency.'/><output name=linetaxitemid#           desc='A sales-tax item is used to calculate a single sales tax that is collected at a specified rate and paid to a single agency.'/><output name=linestatus#              desc='Billing status of a credit line or debit line.'/><output name=firstcreditaccount       desc='The first credit account in the JournalEntry lines.'/><output name=firstcreditamount        desc='The first credit amount in the JournalEntry lines.'/><output name=firstdebitaccount        desc='The first debit account in the JournalEntry lines.'/><output name=firstdebitamount         desc='The first debit account in the JournalEntry lines.'/><output name=timecreated              desc='The time the JournalEntry was created.'/><output name=timemodified             desc='The time the JournalEntry was modified.'/><output name=currencyname             desc='The name of the type of currency being used.'/><output name=currencyid               desc='The unique id of the type of currency being used.'/><output name=exchangerate             desc='Indicates the exchange rate for the transaction.' /><output name=ishomecurrencyadjustment desc='Whether this Journal Entry is a home currency adjustment.' /><output name=txnnumber                desc='The transaction number.'/><output name=editsequence             desc='An identifier for this copy of the object, used for versioning.'/>" + QBBuilderBase.CustomFieldOutputInfo;

		/// <summary>
		/// Input description markup. The lineid# and linebehavior# inputs appear only when Mode()
		/// is Update, the only mode in which SetLines addresses existing lines. The method is
		/// virtual, so a subclass can supply its own list.
		/// </summary>
		protected internal virtual string InputInfo()
		{
			string result = "<input name=date                desc='The transaction date.'/><input name=adjustment               desc='Indicates whether this Journal Entry is an adjustment or not.' values='NotSet,IsAdjustment,IsNotAdjustment'/><input name=referencenumber          desc='Reference number.'/><input name=currencyname             desc='The name of the type of currency being used.'/><input name=currencyid               desc='The unique id of the type of currency being used.'/><input name=exchangerate             desc='Indicates the exchange rate for the transaction.' /><input name=ishomecurrencyadjustment desc='Whether this Journal Entry is a home currency adjustment.' />" + (Mode() == BuilderMode.Update ? "<input name=lineid#            desc='Line Id of a credit line. This lineId can be used to update this item.'/>" : "") + "<input name=linetype#                desc='Type of line. Credit or Debit.' values='Credit,Debit' /><input name=lineaccount#             desc='Account name of a credit line or debit line. This must exist in QuickBooks (in Chart of Accounts).'/><input name=lineaccountid#           desc='Account id of a credit line or debit line. This must exist in QuickBooks (in Chart of Accounts).'/><input name=lineamount#              desc='Amount of a credit line or debit line. Total amount of the Debit lines should be equal to the total amount of the Credit lines. Enter in the form of dollars and cents (i.e. 1.00).' /><input name=lineentityname#          desc='Entity name of a credit line or debit line. This must exist in QuickBooks.'/><input name=lineentityid#            desc='Entity id of a credit line or debit line. This must exist in QuickBooks.'/><input name=linememo#                desc='Memo for a credit line or debit line.'/><input name=lineclass#               desc='Class name of a credit line or debit line.'/><input name=lineclassid#             desc='Class id of a credit line or debit line.'/><input name=linetaxitem#             desc='A sales-tax item is used to calculate a single sales tax that is collected at a specified rate and paid to a single agency.'/><input name=linetaxitemid#           desc='A sales-tax item is used to calculate a single sales tax that is collected at a specified rate and paid to a single agency.'/>" + (Mode() == BuilderMode.Update ? "<input name=linebehavior#          desc='The behavior for the item. This is required for updating items. There are three behaviors: Add, Delete and Update.' values='ADD,DELETE,UPDATE'/>" : "") + "<input name=linestatus#              desc='Billing status of a credit line or debit line.' values='EMPTY,BILLABLE,NOTBILLABLE,HASBEENBILLED' /><input name=firstcreditaccount       desc='The first credit account in the JournalEntry lines.'/><input name=firstcreditamount        desc='The first credit amount in the JournalEntry lines.'/><input name=firstdebitaccount        desc='The first debit account in the JournalEntry lines.'/><input name=firstdebitamount         desc='The first debit account in the JournalEntry lines.'/>";

			return result;
		}

		/// <summary>
		/// Copies header inputs onto the entry. Each input is applied only when it is not null, so
		/// an empty string still counts as given here. NotSet, IsAdjustment and IsNotAdjustment
		/// become codes 0, 1 and 2, which WriteHeader maps back. Any other adjustment text,
		/// including a different letter case, is ignored without error.
		/// </summary>
		protected internal void SetHeader(IScriptContext context, QBJournalEntryComponent entry)
		{
			try
			{
				if (context.GetInput("referencenumber") != null)
				{
					entry.SetRefNumber(context.GetInput("referencenumber"));
				}
				if (context.GetInput("date") != null)
				{
					entry.SetTransactionDate(FormatDate(context.GetInput("date")));
				}
				if (context.GetInput("adjustment") != null)
				{
					if (context.GetInput("adjustment").Equals("NotSet"))
					{
						entry.SetIsAdjustment(0);
					}
					else if (context.GetInput("adjustment").Equals("IsAdjustment"))
					{
						entry.SetIsAdjustment(1);
					}
					else if (context.GetInput("adjustment").Equals("IsNotAdjustment"))
					{
						entry.SetIsAdjustment(2);
					}
				}
				// When ishomecurrencyadjustment is given, the currency id, name and exchange rate
				// inputs are not applied at all.
				if (context.GetInput("ishomecurrencyadjustment") != null)
				{
					entry.Option("IsHomeCurrencyAdjustment=" + context.GetInput("ishomecurrencyadjustment"));
				}
				else
				{
					if (context.GetInput("currencyid") != null)
					{
						entry.Option("CurrencyId=" + context.GetInput("currencyid"));
					}
					if (context.GetInput("currencyname") != null)
					{
						entry.Option("CurrencyName=" + context.GetInput("currencyname"));
					}
					if (context.GetInput("exchangerate") != null)
					{
						entry.Option("ExchangeRate=" + context.GetInput("exchangerate"));
					}
				}
			}
			catch (Exception ex)
			{
				// Every failure in the header step is rethrown wrapped in a QBOperationException.
				throw new QBOperationException(ex);
			}
		}

		/// <summary>
		/// Builds the entry's lines from indexed inputs in two stages. It first chooses which input
		/// indexes to apply, validating as it goes, and stores them in selected with selectedCount
		/// as their number. A single loop then applies each selected index. Update mode either
		/// edits the first debit and credit lines through the First* inputs or follows one
		/// linebehavior per input. Add mode either creates one credit and one debit line from the
		/// First* inputs or appends one line per linetype input.
		/// </summary>
		protected internal void SetLines(IScriptContext context, QBJournalEntryComponent entry)
		{
			string[] existingIds = null;
			int selectedCount = 0;
			int lineCount = 0;
			int[] selected = null;
			int i;

			// The linebehavior list and the First* shortcut inputs are two ways to describe lines,
			// and giving both is rejected before anything changes.
			if (context.GetInputCount("linebehavior") > 0 && (!InputHelper.IsEmpty(context.GetInput("firstcreditaccount")) || !InputHelper.IsEmpty(context.GetInput("firstcreditamount")) || !InputHelper.IsEmpty(context.GetInput("firstdebitaccount")) || !InputHelper.IsEmpty(context.GetInput("firstdebitamount"))))
			{
				throw new QBOperationException("Unable to process the request. Please specify either the LineAggregate or the FirstCredit and FirstDebit inputs, but not both.");
			}

			if (Mode() == BuilderMode.Update)
			{
				// In update mode the number of linebehavior inputs, not linetype inputs, decides
				// how many input lines there are.
				lineCount = context.GetInputCount("linebehavior");
				if (lineCount == 0)
				{
					// With no linebehavior inputs only the First* inputs act. These hold the index
					// of the first existing debit line (type 0) and credit line (type 1). A value
					// of -1 means no such line exists, and the matching First* inputs are then
					// skipped.
					int creditIndex = -1;
					int debitIndex = -1;

					for (i = 0; i < entry.GetLineCount(); i++)
					{
						// Scanning stops once both indexes are found.
						if (debitIndex > -1 && creditIndex > -1)
						{
							break;
						}
						if (entry.GetLineType(i) == 0 && debitIndex == -1)
						{
							debitIndex = i;
						}
						else if (entry.GetLineType(i) == 1 && creditIndex == -1)
						{
							creditIndex = i;
						}
					}
					if (!InputHelper.IsEmpty(context.GetInput("firstcreditaccount")) && creditIndex > -1)
					{
						entry.SetLineAccountName(creditIndex, context.GetInput("firstcreditaccount"));
					}
					if (!InputHelper.IsEmpty(context.GetInput("firstcreditamount")) && creditIndex > -1)
					{
						string amount = context.GetInput("firstcreditamount");

						if (!InputHelper.IsEmpty(amount))
						{
							// Pads the amount to at least two decimals. "5" becomes "5.00"; "5.1"
							// has one digit after the dot and becomes "5.10"; "5.125" is left as
							// is.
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
							entry.SetLineAmount(creditIndex, amount);
						}
					}
					if (!InputHelper.IsEmpty(context.GetInput("firstdebitaccount")) && debitIndex > -1)
					{
						entry.SetLineAccountName(debitIndex, context.GetInput("firstdebitaccount"));
					}
					if (!InputHelper.IsEmpty(context.GetInput("firstdebitamount")) && debitIndex > -1)
					{
						string amount = context.GetInput("firstdebitamount");

						if (!InputHelper.IsEmpty(amount))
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
							entry.SetLineAmount(debitIndex, amount);
						}
					}
				}
				else
				{
					// selected can hold every input index, and selectedCount records how many of
					// them were accepted.
					selected = new int[lineCount];
					// Snapshot of the line ids taken before any change, used only to validate the
					// update and delete inputs.
					existingIds = new string[entry.GetLineCount()];
					for (i = 0; i < entry.GetLineCount(); i++)
					{
						existingIds[i] = entry.GetLineLineId(i);
					}
					for (i = 0; i < lineCount; i++)
					{
						string behavior = context.GetInputAt("linebehavior", i);

						// The behavior comparison ignores case. Any value other than ADD needs an
						// existing lineid, so both UPDATE and DELETE take the else path.
						if (behavior.ToUpper().Equals("ADD"))
						{
							string lineType = context.GetInputAt("linetype", i);

							if (InputHelper.IsEmpty(lineType))
							{
								throw new QBOperationException("The linetype must be specified to Add line items.");
							}
							selected[selectedCount++] = i;
						}
						else
						{
							string lineId = context.GetInputAt("lineid", i);

							if (InputHelper.IsEmpty(lineId))
							{
								throw new QBOperationException("The lineid must be specified to Update/Delete line items.");
							}
							// lineId is cleared on a match so the check below can tell found from
							// not found. An id absent from the snapshot aborts the whole request,
							// with that id in the message.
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
								throw new QBOperationException("The lineid of line item " + lineId + " can not be found.");
							}
						}
					}
				}
			}
			else if (Mode() == BuilderMode.Add)
			{
				// In add mode the number of linetype inputs is the number of lines.
				lineCount = context.GetInputCount("linetype");
				// No linetype inputs but at least one First* input, so a two-line entry is built
				// from the shortcut.
				if (lineCount == 0 && (!InputHelper.IsEmpty(context.GetInput("firstcreditaccount")) || !InputHelper.IsEmpty(context.GetInput("firstcreditamount")) || !InputHelper.IsEmpty(context.GetInput("firstdebitaccount")) || !InputHelper.IsEmpty(context.GetInput("firstdebitamount"))))
				{
					entry.AppendLine();
					entry.AppendLine();
					// Index 0 becomes the credit line (type 1) and index 1 the debit line (type
					// 0), so firstcredit* values go to index 0 and firstdebit* values go to index
					// 1.
					entry.SetLineType(0, 1);
					entry.SetLineType(1, 0);
					if (!InputHelper.IsEmpty(context.GetInput("firstcreditaccount")))
					{
						entry.SetLineAccountName(0, context.GetInput("firstcreditaccount"));
					}
					if (!InputHelper.IsEmpty(context.GetInput("firstcreditamount")))
					{
						string amount = context.GetInput("firstcreditamount");

						if (!InputHelper.IsEmpty(amount))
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
							entry.SetLineAmount(0, amount);
						}
					}
					if (!InputHelper.IsEmpty(context.GetInput("firstdebitaccount")))
					{
						entry.SetLineAccountName(1, context.GetInput("firstdebitaccount"));
					}
					if (!InputHelper.IsEmpty(context.GetInput("firstdebitamount")))
					{
						string amount = context.GetInput("firstdebitamount");

						if (!InputHelper.IsEmpty(amount))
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
							entry.SetLineAmount(1, amount);
						}
					}
				}
				else
				{
					// This branch is reached when linetype inputs exist or no line inputs were
					// given at all. Mixing linetype inputs with First* inputs is rejected.
					if (!InputHelper.IsEmpty(context.GetInput("firstcreditaccount")) || !InputHelper.IsEmpty(context.GetInput("firstcreditamount")) || !InputHelper.IsEmpty(context.GetInput("firstdebitaccount")) || !InputHelper.IsEmpty(context.GetInput("firstdebitamount")))
					{
						throw new QBOperationException("Unable to support the insert. Please specify either the ItemAggregate column or the First* columns, but not both.");
					}

					if (lineCount == 0)
					{
						throw new QBOperationException("The line items must be specified.");
					}

					selected = new int[lineCount];
					for (i = 0; i < lineCount; i++)
					{
						string lineType = context.GetInputAt("linetype", i);

						// Each line needs a linetype and at least one of lineaccount or
						// lineaccountid. The first index that fails aborts the whole add.
						if (InputHelper.IsEmpty(lineType))
						{
							throw new QBOperationException("The linetype must be specified to Add line items.");
						}

						selected[selectedCount++] = i;
						if (InputHelper.IsEmpty(context.GetInputAt("lineaccount", i)) && InputHelper.IsEmpty(context.GetInputAt("lineaccountid", i)))
						{
							throw new QBOperationException("Either the lineaccount or the lineaccountid must be provided.");
						}
					}
					// Existing lines are discarded so that the i-th appended line lands at index
					// i, which the apply loop relies on.
					entry.ClearLines();
				}
			}
			// i counts accepted inputs, while selected[i] is the input index to read.
			for (i = 0; i < selectedCount; i++)
			{
				string account = context.GetInputAt("lineaccount", selected[i]);
				int lineType = 0;

				// linetype is matched ignoring case. Text other than debit or credit leaves the
				// default 0, which is a debit line.
				if (!InputHelper.IsEmpty(context.GetInputAt("linetype", selected[i])))
				{
					string typeName = context.GetInputAt("linetype", selected[i]);

					if (typeName.ToLower().Equals("debit"))
					{
						lineType = 0;
					}
					else if (typeName.ToLower().Equals("credit"))
					{
						lineType = 1;
					}
				}
				else if (Mode() == BuilderMode.Update)
				{
					// On update a missing linetype becomes -1, which leaves the existing line's
					// type unchanged at the end.
					lineType = -1;
				}
				string accountId = context.GetInputAt("lineaccountid", selected[i]);
				string amount = context.GetInputAt("lineamount", selected[i]);
				string memo = context.GetInputAt("linememo", selected[i]);
				string className = context.GetInputAt("lineclass", selected[i]);
				string classId = context.GetInputAt("lineclassid", selected[i]);
				string entityName = context.GetInputAt("lineentityname", selected[i]);
				string entityId = context.GetInputAt("lineentityid", selected[i]);
				string taxItem = context.GetInputAt("linetaxitem", selected[i]);
				string taxItemId = context.GetInputAt("linetaxitemid", selected[i]);
				string lineId = context.GetInputAt("lineid", selected[i]);
				string status = context.GetInputAt("linestatus", selected[i]);
				string behavior = context.GetInputAt("linebehavior", selected[i]);
				// lineIndex starts as i, which in add mode is the index of the line appended
				// below.
				int lineIndex = i;

				if (Mode() == BuilderMode.Update)
				{
					// ADD appends a new line at the end and marks it with line id -1. Otherwise
					// the line is found by id against the current lines, so indexes shifted by
					// earlier deletes in this loop do not matter.
					if (behavior.ToUpper().Equals("ADD"))
					{
						lineId = "-1";
						lineIndex = entry.GetLineCount();
						entry.AppendLine();
					}
					else if (!InputHelper.IsEmpty(lineId))
					{
						lineIndex = Find(entry.GetLineCount(), entry.GetLineLineId, lineId);
					}

					if (behavior.ToUpper().Equals("DELETE"))
					{
						// A deleted line takes no further fields, so continue skips them.
						entry.RemoveLine(lineIndex);
						continue;
					}
					entry.SetLineLineId(lineIndex, lineId);
				}
				else if (Mode() == BuilderMode.Add)
				{
					entry.AppendLine();
				}

				// Only non-empty values are written. On update, any omitted input leaves the
				// line's current value in place.
				if (!InputHelper.IsEmpty(account))
				{
					entry.SetLineAccountName(lineIndex, account);
				}
				if (!InputHelper.IsEmpty(accountId))
				{
					entry.SetLineAccountId(lineIndex, accountId);
				}
				if (IsGiven(memo))
				{
					entry.SetLineMemo(lineIndex, memo);
				}
				if (!InputHelper.IsEmpty(amount))
				{
					// The same two-decimal padding applies here: ".5" has its dot at 0 and one
					// decimal, so it becomes ".50". The text is not otherwise checked as a number.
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
					entry.SetLineAmount(lineIndex, amount);
				}
				if (!InputHelper.IsEmpty(status))
				{
					// The status text is converted with BillableStatuses.Parse, and WriteLines
					// converts it back with GetName.
					entry.SetLineBillableStatus(lineIndex, BillableStatuses.Parse(status));
				}
				if (IsGiven(entityName))
				{
					entry.SetLineEntityName(lineIndex, entityName);
				}
				if (IsGiven(entityId))
				{
					entry.SetLineEntityId(lineIndex, entityId);
				}
				if (IsGiven(className))
				{
					entry.SetLineClassName(lineIndex, className);
				}
				if (IsGiven(classId))
				{
					entry.SetLineClassId(lineIndex, classId);
				}
				if (IsGiven(taxItem))
				{
					entry.SetLineTaxItemName(lineIndex, taxItem);
				}
				if (IsGiven(taxItemId))
				{
					entry.SetLineTaxItemId(lineIndex, taxItemId);
				}
				// The type is set last, and it is skipped when it is -1 on update.
				if (lineType != -1)
				{
					entry.SetLineType(lineIndex, lineType);
				}
			}
			// This is checked after all deletes: an update may not leave the entry with zero
			// lines.
			if (Mode() == BuilderMode.Update && entry.GetLineCount() == 0)
			{
				throw new QBOperationException("You may not delete the last Line Item in a Transaction. If you need to delete the transaction, perform a delete using the Transaction Id.");
			}
		}

		/// <summary>
		/// Sets custom fields once the entry exists. With one or more customfield_name inputs, the
		/// entry is first read by its id. Empty names are skipped, and a missing value is sent as
		/// an empty string. The second Read runs only when at least one field was set, so the
		/// outputs written afterwards come from the entry as read back. With no names, neither Read
		/// is made.
		/// </summary>
		protected internal void SetCustomFields(IScriptContext context, QBJournalEntryComponent entry)
		{
			int count = context.GetInputCount("customfield_name");
			bool changed = false;

			if (count > 0)
			{
				entry.Read(entry.GetId());
			}
			for (int i = 0; i < count; i++)
			{
				string name = context.GetInputAt("customfield_name", i);

				if (!InputHelper.IsEmpty(name))
				{
					string value = context.GetInputAt("customfield_value", i);

					value = value != null ? value : "";
					entry.SetCustomField(name, value);
					changed = true;
				}
			}
			if (changed)
			{
				entry.Read(entry.GetId());
			}
		}

		protected internal void ReturnResult(IScriptContext context, QBJournalEntryComponent entry)
		{
			ReturnResult(context, entry, "");
		}

		/// <summary>
		/// Emits the result rows. When outputitem is exactly lineitem, WriteLines emits one row per
		/// line, each also carrying the header outputs, and an entry with zero lines emits no row.
		/// Otherwise one row carries the header, the per-line # outputs and a logged response. next
		/// is written to rows@next on every emitted row.
		/// </summary>
		protected internal void ReturnResult(IScriptContext context, QBJournalEntryComponent entry, string next)
		{
			try
			{
				string outputItem = context.GetInput("outputitem");

				if (!InputHelper.IsEmpty(outputItem) && outputItem.Equals("lineitem"))
				{
					WriteLines(context, entry, true, next);
				}
				else
				{
					WriteHeader(context, entry);
					WriteLines(context, entry, false, next);
					LogResponse(context, entry);
					context.SetOutput("rows@next", next);
					context.EmitRow();
				}
			}
			catch (Exception ex)
			{
				throw new QBOperationException(ex);
			}
		}

		/// <summary>
		/// Writes the transaction-level outputs. date, timecreated and timemodified are set only
		/// when non-empty, and adjustment is set only for codes 0, 1 and 2. Line counts treat type
		/// 0 as debit and every other type as credit, so types 0, 1, 1 give debitlinecount 1 and
		/// creditlinecount 2.
		/// </summary>
		private void WriteHeader(IScriptContext context, QBJournalEntryComponent entry)
		{
			context.SetOutput("id", entry.GetId());
			if (!InputHelper.IsEmpty(entry.GetTransactionDate()))
			{
				context.SetOutput("date", entry.GetTransactionDate());
			}
			context.SetOutput("referencenumber", entry.GetRefNumber());
			// Currency values are read back through the same option names that SetHeader sets.
			context.SetOutput("currencyname", entry.Option("CurrencyName"));
			context.SetOutput("currencyid", entry.Option("CurrencyId"));
			context.SetOutput("exchangerate", entry.Option("ExchangeRate"));
			context.SetOutput("ishomecurrencyadjustment", entry.Option("IsHomeCurrencyAdjustment"));
			if (entry.GetIsAdjustment() == 0)
			{
				context.SetOutput("adjustment", "NotSet");
			}
			else if (entry.GetIsAdjustment() == 1)
			{
				context.SetOutput("adjustment", "IsAdjustment");
			}
			else if (entry.GetIsAdjustment() == 2)
			{
				context.SetOutput("adjustment", "IsNotAdjustment");
			}

			int creditCount = 0;
			int debitCount = 0;

			for (int i = 0; i < entry.GetLineCount(); i++)
			{
				if (entry.GetLineType(i) == 0)
				{
					debitCount++;
				}
				else
				{
					creditCount++;
				}
			}
			context.SetOutput("creditlinecount", creditCount.ToString());
			context.SetOutput("debitlinecount", debitCount.ToString());
			context.SetOutput("editsequence", entry.Option("EditSequence"));
			if (!InputHelper.IsEmpty(entry.Option("TimeCreated")))
			{
				context.SetOutput("timecreated", entry.Option("TimeCreated"));
			}
			if (!InputHelper.IsEmpty(entry.Option("TimeModified")))
			{
				context.SetOutput("timemodified", entry.Option("TimeModified"));
			}
			context.SetOutput("txnnumber", entry.Option("TransactionNumber"));
			WriteCustomFields(context, entry.GetResponse());
		}

		/// <summary>
		/// Writes the per-line outputs in line order. The first line of each type also fills the
		/// firstdebit* or firstcredit* outputs. With rowPerLine, each iteration adds the header and
		/// emits its own row; otherwise emitting is left to the caller.
		/// </summary>
		private void WriteLines(IScriptContext context, QBJournalEntryComponent entry, bool rowPerLine, string next)
		{
			bool firstDebit = true;
			bool firstCredit = true;

			for (int i = 0; i < entry.GetLineCount(); i++)
			{
				if (entry.GetLineType(i) == 0 && firstDebit)
				{
					context.SetOutput("firstdebitaccount", entry.GetLineAccountName(i));
					context.SetOutput("firstdebitamount", entry.GetLineAmount(i));
					firstDebit = false;
				}
				else if (entry.GetLineType(i) == 1 && firstCredit)
				{
					context.SetOutput("firstcreditaccount", entry.GetLineAccountName(i));
					context.SetOutput("firstcreditamount", entry.GetLineAmount(i));
					firstCredit = false;
				}
				context.SetOutput("linetype#", LineTypeName(entry.GetLineType(i)));
				context.SetOutput("lineid#", entry.GetLineLineId(i));
				context.SetOutput("lineentityname#", entry.GetLineEntityName(i));
				context.SetOutput("lineentityid#", entry.GetLineEntityId(i));
				context.SetOutput("linememo#", entry.GetLineMemo(i));
				context.SetOutput("lineamount#", entry.GetLineAmount(i));
				context.SetOutput("lineaccount#", entry.GetLineAccountName(i));
				context.SetOutput("lineaccountid#", entry.GetLineAccountId(i));
				context.SetOutput("lineclass#", entry.GetLineClassName(i));
				context.SetOutput("lineclassid#", entry.GetLineClassId(i));
				context.SetOutput("linetaxitem#", entry.GetLineTaxItemName(i));
				context.SetOutput("linetaxitemid#", entry.GetLineTaxItemId(i));
				context.SetOutput("linestatus#", BillableStatuses.GetName(entry.GetLineBillableStatus(i)));
				if (rowPerLine)
				{
					WriteHeader(context, entry);
					context.SetOutput("rows@next", next);
					context.EmitRow();
				}
			}
		}

		/// <summary>
		/// Maps a line type code to its name. Any code other than 0 is reported as Credit.
		/// </summary>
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

		/// <summary>
		/// Writes the request to the file named by logfile, only when that input is non-empty.
		/// Update and Add messages include GetRequestText(), while any other mode logs only the
		/// type name followed by request sent.
		/// </summary>
		protected internal void LogRequest(IScriptContext context, QBJournalEntryComponent entry)
		{
			string logFile = context.GetInput("logfile");

			if (!InputHelper.IsEmpty(logFile))
			{
				string message;

				message = "";
				if (Mode() == BuilderMode.Update)
				{
					message = message + "Update request:\r\n" + entry.GetRequestText() + "\r\n";
				}
				else if (Mode() == BuilderMode.Add)
				{
					message = message + "Add request\r\n" + entry.GetRequestText() + "\r\n";
				}
				else
				{
					message = message + InputHelper.TypeName(this) + " request sent\r\n";
				}
				FileLog.Open(logFile).Write(IOLevels.QBXML, "\r\n" + message);
			}
		}

		/// <summary>
		/// Logs the raw response text to the same logfile. ReturnResult calls this only on the
		/// single-row path.
		/// </summary>
		protected internal void LogResponse(IScriptContext context, QBJournalEntryComponent entry)
		{
			string logFile = context.GetInput("logfile");

			if (!InputHelper.IsEmpty(logFile))
			{
				FileLog.Open(logFile).Write(IOLevels.QBXML, "\r\nResponse:\r\n" + entry.GetResponse());
			}
		}
	}
}

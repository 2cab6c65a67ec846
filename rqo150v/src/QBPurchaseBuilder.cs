using System;

namespace rqo150v
{
	/// <summary>
	/// What the builders of the purchase transactions (check, card charge and credit, item receipt)
	/// share. The header inputs and outputs are given as "input=Field" pairs (the field of the
	/// component by name; a reference by its name as FieldName and its id as FieldId; "date" inputs in
	/// any date form; "address" the prefixed address inputs). The item lines (item*# inputs) and
	/// expense lines (expense*# inputs) are added, or in update mode changed by their
	/// item_behavior# and expensebehavior# (ADD, UPDATE, DELETE) and line ids.
	/// </summary>
	internal abstract class QBPurchaseBuilder : QBBuilderBase
	{
		protected static readonly string[] items = { "itemlineid=LineId", "itemname=Item", "itemid=ItemId", "itemgroup=ItemGroup", "itemgroupid=ItemGroupId", "itemdescription=Description", "itemquantity=Quantity", "itemunitofmeasure=UnitOfMeasure", "itemcost=Cost", "itemamount=Amount", "itemcustomer=Customer", "itemcustomerid=CustomerId", "itemclass=Class", "itemclassid=ClassId", "itembillablestatus=BillableStatus", "itemoverrideaccount=OverrideItemAccount", "itemoverrideaccountid=OverrideItemAccountId" };
		protected static readonly string[] expenses = { "expenselineid=LineId", "expenseaccount=Account", "expenseaccountid=AccountId", "expenseamount=Amount", "expensememo=Memo", "expensecustomer=Customer", "expensecustomerid=CustomerId", "expenseclass=Class", "expenseclassid=ClassId", "expensebillablestatus=BillableStatus" };
		protected static readonly string[] returned = { "id=Id", "txnnumber=TransactionNumber", "amount=Amount", "editsequence=EditSequence", "timecreated=TimeCreated", "timemodified=TimeModified" };
		private static readonly string[] groupFields = { "LineId", "ItemGroup", "ItemGroupId", "Quantity", "UnitOfMeasure" };

		/// <summary>
		/// The header inputs of the transaction.
		/// </summary>
		protected abstract string[] Header();

		private static string Input(string pair)
		{
			return pair.Substring(0, pair.IndexOf('='));
		}

		private static string Field(string pair)
		{
			return pair.Substring(pair.IndexOf('=') + 1);
		}

		/// <summary>
		/// Input or output descriptions of pairs, for a transaction; lines ("#") or header.
		/// </summary>
		protected static string Describe(string kind, string[] pairs, string entity, string multiple)
		{
			string text = "";
			foreach (string pair in pairs)
			{
				if ((kind == "output" || Input(pair) != "id") && Field(pair) != "Address")
				{
					text += "<" + kind + " name=" + Input(pair) + multiple + " desc='The " + Field(pair) + (multiple.Length > 0 ? " of a line" : "") + " of the " + entity + ".'/>";
				}
			}
			return text;
		}

		/// <summary>
		/// The line inputs of a kind (item or expense), with their behaviors in update mode.
		/// </summary>
		protected string Lines(string prefix, string[] pairs, string entity)
		{
			return Describe("input", pairs, entity, "#") + (Mode() == BuilderMode.Update ? "<input name=" + Behavior(prefix) + "# desc='The behavior for the line: ADD, UPDATE or DELETE.' values='ADD,UPDATE,DELETE'/>" : "");
		}

		/// <summary>
		/// The outputs of the transaction: its own fields, its lines and the custom fields.
		/// </summary>
		protected static string Outputs(string[] header, string entity)
		{
			return Describe("output", returned, entity, "") + Describe("output", header, entity, "")
				+ "<output name=itemcount desc='The count of item lines.'/><output name=expensecount desc='The count of expense lines.'/>";
		}

		protected static string LineOutputs(string[] pairs, string prefix, string entity)
		{
			return Describe("output", pairs, entity, "#") + "<output name=" + prefix + "customfields# desc='The custom fields of a line.'/>";
		}

		/// <summary>
		/// Sets the header fields and the lines the inputs give.
		/// </summary>
		protected void Fill(IScriptContext request, QBPurchaseComponent transaction)
		{
			foreach (string pair in Header())
			{
				string value = request.GetInput(Input(pair));
				if (Field(pair) == "Address")
				{
					transaction.Field("Address", MergeAddress(request, "address", transaction.Field("Address")));
				}
				else if (value != null)
				{
					transaction.Field(Field(pair), Input(pair).EndsWith("date") ? FormatDate(value) : value);
				}
			}
			Lines(request, transaction, 0, "item", items);
			Lines(request, transaction, 1, "expense", expenses);
		}

		/// <summary>
		/// The behavior input of a kind of line, as the generic operations name it.
		/// </summary>
		private static string Behavior(string prefix)
		{
			return prefix == "item" ? "item_behavior" : prefix + "behavior";
		}

		private void Lines(IScriptContext request, QBPurchaseComponent transaction, int kind, string prefix, string[] inputs)
		{
			int count = 0;
			if (Mode() == BuilderMode.Update)
			{
				count = request.GetInputCount(Behavior(prefix));
			}
			else
			{
				foreach (string pair in inputs)
				{
					count = Math.Max(count, request.GetInputCount(Input(pair)));
				}
			}
			for (int i = 0; i < count; i++)
			{
				int index = transaction.Count(kind);
				if (Mode() == BuilderMode.Update)
				{
					string behavior = (request.GetInputAt(Behavior(prefix), i) ?? "").ToUpper();
					string lineId = request.GetInputAt(prefix + "lineid", i);
					if (behavior.Length == 0)
					{
						throw new QBOperationException("The " + Behavior(prefix) + " must be specified for Update " + prefix + "s.");
					}
					if (behavior != "ADD")
					{
						if (InputHelper.IsEmpty(lineId))
						{
							throw new QBOperationException("The " + prefix + "lineid must be specified for update or delete " + prefix + " lines.");
						}
						index = Find(transaction.Count(kind), n => transaction.Line(kind, n, "LineId"), lineId);
						if (index < 0)
						{
							throw new QBOperationException("The line item of lineid " + lineId + " can not be found.");
						}
						if (behavior == "DELETE")
						{
							transaction.Remove(kind, index);
							continue;
						}
					}
					else
					{
						transaction.Append(kind);
						transaction.Line(kind, index, "LineId", "-1");
					}
				}
				else
				{
					transaction.Append(kind);
				}
				foreach (string pair in inputs)
				{
					string value = request.GetInputAt(Input(pair), i);
					if (!InputHelper.IsEmpty(value) && Field(pair) != "LineId" && (!transaction.Group(kind == 0 ? index : -1) || Array.IndexOf(groupFields, Field(pair)) >= 0))
					{
						transaction.Line(kind, index, Field(pair), value);
					}
				}
				if (kind == 0 && !transaction.Group(index) && InputHelper.IsEmpty(transaction.Line(0, index, "Item")) && InputHelper.IsEmpty(transaction.Line(0, index, "ItemId")))
				{
					throw new QBOperationException("The item name, item id or item group of item line " + (i + 1) + " is missing.");
				}
				if (kind == 1 && InputHelper.IsEmpty(transaction.Line(1, index, "Account")) && InputHelper.IsEmpty(transaction.Line(1, index, "AccountId")))
				{
					throw new QBOperationException("The account of expense line " + (i + 1) + " is missing.");
				}
			}
			if (Mode() == BuilderMode.Update && transaction.Count(0) + transaction.Count(1) == 0)
			{
				throw new QBOperationException("You may not delete the last Line Item in a Transaction. If you need to delete the transaction, perform a delete using the Transaction Id.");
			}
		}

		/// <summary>
		/// Logs the request, when a logfile is given.
		/// </summary>
		protected void Log(IScriptContext request, string text)
		{
			if (!InputHelper.IsEmpty(request.GetInput("logfile")))
			{
				FileLog.Open(request.GetInput("logfile")).Write(IOLevels.QBXML, "\r\n" + (Mode() == BuilderMode.Update ? "Update" : "Add") + " request:\r\n" + text + "\r\n");
			}
		}

		/// <summary>
		/// Sets the custom fields given (customfield_name#, customfield_value#) on the transaction
		/// added, then reads it again.
		/// </summary>
		protected void Custom(IScriptContext request, QBPurchaseComponent transaction)
		{
			bool set = false;
			for (int i = 0; i < request.GetInputCount("customfield_name"); i++)
			{
				string name = request.GetInputAt("customfield_name", i);
				if (!InputHelper.IsEmpty(name))
				{
					transaction.Custom(name, request.GetInputAt("customfield_value", i) ?? "");
					set = true;
				}
			}
			if (set)
			{
				transaction.Read(transaction.Id());
			}
		}

		/// <summary>
		/// Writes the result: one row of the transaction with all its lines, or (outputitem lineitem or
		/// expenseitem) one row per item or expense line with the transaction's fields.
		/// </summary>
		protected void Output(IScriptContext row, QBPurchaseComponent transaction)
		{
			if (!InputHelper.IsEmpty(row.GetInput("logfile")))
			{
				FileLog.Open(row.GetInput("logfile")).Write(IOLevels.QBXML, "\r\nResponse:\r\n" + transaction.Response());
			}
			string item = row.GetInput("outputitem") ?? "";
			if (item == "lineitem" || item == "expenseitem")
			{
				int kind = item == "lineitem" ? 0 : 1;
				for (int index = 0; index < transaction.Count(kind); index++)
				{
					Transaction(row, transaction);
					Line(row, transaction, kind, index);
					row.EmitRow();
				}
				return;
			}
			Transaction(row, transaction);
			for (int kind = 0; kind < 2; kind++)
			{
				for (int index = 0; index < transaction.Count(kind); index++)
				{
					Line(row, transaction, kind, index);
				}
			}
			row.EmitRow();
		}

		private void Transaction(IScriptContext row, QBPurchaseComponent transaction)
		{
			foreach (string pair in returned)
			{
				row.SetOutput(Input(pair), transaction.Field(Field(pair)));
			}
			foreach (string pair in Header())
			{
				if (Field(pair) == "Address")
				{
					WriteAddress(row, "address", transaction.Field("Address"));
				}
				else
				{
					row.SetOutput(Input(pair), transaction.Field(Field(pair)));
				}
			}
			row.SetOutput("itemcount", transaction.Count(0).ToString());
			row.SetOutput("expensecount", transaction.Count(1).ToString());
			WriteCustomFields(row, transaction.Response());
		}

		private void Line(IScriptContext row, QBPurchaseComponent transaction, int kind, string[] pairs, int index)
		{
			foreach (string pair in pairs)
			{
				string field = Field(pair) == "Amount" && transaction.Group(kind == 0 ? index : -1) ? "TotalAmount" : Field(pair);
				row.SetOutput(Input(pair) + "#", transaction.Line(kind, index, field));
			}
			row.SetOutput((kind == 0 ? "item" : "expense") + "customfields#", CustomFieldsXml(row, transaction.Xml(kind, index), kind == 0 && transaction.Group(index)));
		}

		private void Line(IScriptContext row, QBPurchaseComponent transaction, int kind, int index)
		{
			Line(row, transaction, kind, kind == 0 ? items : expenses, index);
		}
	}
}

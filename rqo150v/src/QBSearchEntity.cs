using System;
using System.Collections.Generic;
using System.Xml;

namespace rqo150v
{
	/// <summary>
	/// Searches for the records of one kind through QBQuery and emits one row per record (for the
	/// objecttype LineItem with a linekey, one per line of a record), each element under its name with the prefix "qb:",
	/// and qb:id. It is qbSearch&lt;Entity&gt; and qbGet&lt;Entity&gt;; without an entity of its own
	/// (qbSearchEntities, qbGet) the kind is the querytype input, and ListDeleted/TxnDeleted are
	/// the deleted-rows searches. With an id it gets that record; with a pagesize it pages, and a
	/// last row with rows@next names the next page, which a run given that rows@next returns.
	/// </summary>
	internal class QBSearchEntity : IQBOperation
	{
		/// <summary>
		/// Each kind's position in this array is the code passed to SetQueryType, so inserting or
		/// reordering entries shifts codes used below: Item is 18, ListDeleted is 34 and TxnDeleted
		/// is 38.
		/// </summary>
		private static readonly string[] kinds = { "", "Vendor", "Employee", "Bill", "Invoice", "CreditMemo", "VendorCredit", "SalesReceipt", "PurchaseOrder", "Check", "CreditCardCredit", "CreditCardCharge", "Customer", "Estimate", "SalesOrder", "TimeTracking", "ReceivePayment", "JournalEntry", "Item", "Account", "Deposit", "InventoryAdjustment", "PriceLevel", "Class", "CustomerType", "JobType", "PaymentMethod", "PayrollItemWage", "SalesTaxCode", "ShipMethod", "SalesRep", "VendorType", "BillToPay", "ItemAssembliesCanBuild", "ListDeleted", "Preferences", "ReceivePaymentToDeposit", "SalesTaxPaymentCheck", "TxnDeleted", "ItemReceipt", "BillPaymentCheck", "BillPaymentCreditCard", "Charge", "VehicleMileage" };
		/// <summary>
		/// The position is the item type passed to SetItemType, so ItemService gives 1. A plain
		/// "Item" is found in kinds first and keeps code 18 with no item type.
		/// </summary>
		private static readonly string[] items = { "Item", "ItemService", "ItemInventory", "ItemNonInventory", "ItemPayment", "ItemDiscount", "ItemSalesTax", "ItemSubtotal", "ItemOtherCharge", "ItemInventoryAssembly", "ItemGroup", "ItemSalesTaxGroup" };
		// the searches that have more pages, by the rows@next that names their next page
		private static readonly Dictionary<string, QBQuery> pages = new Dictionary<string, QBQuery>();

		private string entity;

		public QBSearchEntity(string entity)
		{
			this.entity = entity;
		}

		public void Run(IScriptContext context)
		{
			// When rows@next is given, the stored query continues and every other input is
			// ignored, because no criteria are set on this path.
			string next = context.GetInput("rows@next");
			QBQuery query;
			if (!InputHelper.IsEmpty(next))
			{
				if (!pages.TryGetValue(next, out query))
				{
					throw new QBOperationException("The page " + next + " is not available.");
				}
				// The page is removed before continuing, so the same rows@next cannot be replayed.
				// If more records remain, the query is stored again under its new IteratorId.
				pages.Remove(next);
				query.ContinueSearch();
			}
			else
			{
				// With rawxml, the whole run goes to FmP with the same inputs and nothing below it
				// runs.
				if (!InputHelper.IsEmpty(context.GetInput("rawxml")))
				{
					(context as ScriptRunner).RunOperationInline(new FmP(), context.GetInputs());
					return;
				}
				query = new QBQuery(null, null);
				query.ApplyConnectionSettings(context.GetInputs());
				SetCriteria(context, query);
				// The connection is opened here only when paging, so it stays open across pages.
				// It is closed only after the last page.
				if (query.MaxReturned() > 0)
				{
					query.OpenConnection();
				}
				query.Search();
			}
			// Line rows are never produced for the deleted-rows searches, even when objecttype is
			// LineItem and a linekey is given.
			bool lines = "LineItem".Equals(context.GetInput("objecttype")) && !InputHelper.IsEmpty(context.GetInput("linekey")) && query.queryType != 34 && query.queryType != 38;
			foreach (SearchRecord record in query.Results())
			{
				XmlDocument document = new XmlDocument();
				document.LoadXml(record.xml);
				EmitRecord(context, document.DocumentElement, record.id, lines);
			}
			// With records remaining, the query is kept and one extra last row carries rows@next.
			if (query.IteratorRemainingCount() > 0)
			{
				pages[query.IteratorId()] = query;
				context.SetOutput("rows@next", query.IteratorId());
				context.EmitRow();
			}
			else if (query.MaxReturned() > 0)
			{
				query.CloseConnection();
			}
		}

		// the query: its kind and the filters the inputs give
		private void SetCriteria(IScriptContext context, QBQuery query)
		{
			string kind = entity ?? context.GetInput("querytype");
			if (InputHelper.IsEmpty(kind))
			{
				throw new QBOperationException("A query type must be specified.");
			}
			// A StatementCharge is searched as a Charge.
			int code = Array.IndexOf(kinds, kind == "StatementCharge" ? "Charge" : kind);
			// An item subtype is searched with the Item code 18, narrowed by its position in
			// items.
			if (code < 0 && Array.IndexOf(items, kind) >= 0)
			{
				code = 18;
				query.Criteria().SetItemType(Array.IndexOf(items, kind));
			}
			// A kind found in neither array is passed on by name. It gets code 101 when objecttype
			// ends with "List" and 100 otherwise, so querytype "Foo" with objecttype "ItemList"
			// gives 101.
			if (code < 0)
			{
				string type = context.GetInput("objecttype") ?? "";
				code = type.EndsWith("List") ? 101 : 100;
				query.SetQueryTypeName(kind);
			}
			query.SetQueryType(code);
			QBSearchCriteria criteria = query.Criteria();
			string id = context.GetInput("id");
			// For the deleted-rows searches, the querytype input names the deletion type and the
			// modified dates bound the transaction dates as given. No other filter and no pagesize
			// applies.
			if (code == 34 || code == 38)
			{
				query.HandleSetting(new ConfigSetting("DeletionType=" + context.GetInput("querytype")));
				if (!InputHelper.IsEmpty(context.GetInput("startmodifieddate")))
				{
					criteria.SetFromTxnDateAsGiven(context.GetInput("startmodifieddate"));
				}
				if (!InputHelper.IsEmpty(context.GetInput("endmodifieddate")))
				{
					criteria.SetToTxnDateAsGiven(context.GetInput("endmodifieddate"));
				}
				return;
			}
			// An id replaces all filters and pagesize with a raw ListID or TxnID criterion. For
			// transactions it also asks for line items.
			if (!InputHelper.IsEmpty(id))
			{
				string idName = query.IsListQuery() ? "ListID" : "TxnID";
				query.HandleSetting(new ConfigSetting("RawSearchCriteriaXML=<" + idName + ">" + XmlPathDocument.Escape(id) + "</" + idName + ">" + (query.IsTransactionQuery() ? "<IncludeLineItems>true</IncludeLineItems>" : "")));
				return;
			}
			// A pagesize of 0 leaves paging off: Run opens no connection and stores no page.
			query.SetMaxReturned(InputHelper.ParseInt(context.GetInput("pagesize"), 0));
			string name = context.GetInput("name");
			// A name only filters list queries. For a transaction query it is ignored.
			if (!InputHelper.IsEmpty(name) && query.IsListQuery())
			{
				switch ((context.GetInput("namematchtype") ?? "").ToLower())
				{
					case "contains": criteria.SetNameContains(name); break;
					case "startswith": criteria.SetNameStartsWith(name); break;
					case "endswith": criteria.SetNameEndsWith(name); break;
					// Without a match type, the name is matched exactly as a raw FullName and the
					// method returns, so none of the filters below apply.
					default: query.HandleSetting(new ConfigSetting("RawSearchCriteriaXML=<FullName>" + XmlPathDocument.Escape(name) + "</FullName>")); return;
				}
			}
			string reference = context.GetInput("referencenumber");
			if (!InputHelper.IsEmpty(reference))
			{
				switch ((context.GetInput("referencenumbermatchtype") ?? "").ToLower())
				{
					case "contains": criteria.SetRefNumberContains(reference); break;
					case "startswith": criteria.SetRefNumberStartsWith(reference); break;
					case "endswith": criteria.SetRefNumberEndsWith(reference); break;
					default: criteria.SetRefNumber(reference); break;
				}
			}
			if (!InputHelper.IsEmpty(context.GetInput("entity")))
			{
				if (NamesId(context.GetInput("entitytype"))) criteria.SetEntityListId(context.GetInput("entity"));
				else criteria.SetEntityFullName(context.GetInput("entity"));
			}
			if (!InputHelper.IsEmpty(context.GetInput("account")))
			{
				if (NamesId(context.GetInput("accounttype"))) criteria.SetAccountListId(context.GetInput("account"));
				else criteria.SetAccountFullName(context.GetInput("account"));
			}
			if (!InputHelper.IsEmpty(context.GetInput("startmodifieddate"))) criteria.SetFromModifiedDate(context.GetInput("startmodifieddate"));
			if (!InputHelper.IsEmpty(context.GetInput("endmodifieddate"))) criteria.SetToModifiedDate(context.GetInput("endmodifieddate"));
			if (!InputHelper.IsEmpty(context.GetInput("starttxndate"))) criteria.SetFromTxnDate(context.GetInput("starttxndate"));
			if (!InputHelper.IsEmpty(context.GetInput("endtxndate"))) criteria.SetToTxnDate(context.GetInput("endtxndate"));
			if (!InputHelper.IsEmpty(context.GetInput("totalbalance"))) criteria.SetTotalBalance(context.GetInput("totalbalance"));
			if (!InputHelper.IsEmpty(context.GetInput("maxbalance"))) criteria.SetMaxTotalBalance(context.GetInput("maxbalance"));
			if (!InputHelper.IsEmpty(context.GetInput("minbalance"))) criteria.SetMinTotalBalance(context.GetInput("minbalance"));
			// These input keys are mixed case, unlike the others. Any value other than those
			// listed leaves the status unset.
			switch ((context.GetInput("PaidStatus") ?? "").ToUpper())
			{
				case "PAID": criteria.SetPaidStatus(2); break;
				case "UNPAID": criteria.SetPaidStatus(3); break;
			}
			switch ((context.GetInput("ActiveStatus") ?? "").ToUpper())
			{
				case "ACTIVE": criteria.SetActiveStatus(1); break;
				case "INACTIVE": criteria.SetActiveStatus(2); break;
				case "ALL": criteria.SetActiveStatus(3); break;
			}
			if (!InputHelper.IsEmpty(context.GetInput("includeretelements")))
			{
				query.HandleSetting(new ConfigSetting("IncludeRetElements=" + context.GetInput("includeretelements")));
			}
		}

		// a match type that names the id rather than the full name
		private static bool NamesId(string matchType)
		{
			// The check is case-insensitive, and a null or any other text means a full name.
			return matchType != null && (matchType.Equals("id", StringComparison.OrdinalIgnoreCase) || matchType.Equals("listid", StringComparison.OrdinalIgnoreCase));
		}

		// the rows of one record: one, or one per line
		private static void EmitRecord(IScriptContext context, XmlElement record, string id, bool lines)
		{
			// Without lines, each record gives exactly one row.
			if (!lines)
			{
				SetRecordOutputs(context, record, false);
				context.SetOutput("qb:id", id);
				context.EmitRow();
				return;
			}
			// In line mode, a record with no element ending in LineRet emits no row at all.
			foreach (XmlNode line in record.ChildNodes)
			{
				if (line is XmlElement && line.Name.EndsWith("LineRet"))
				{
					// The record's own elements, without its lines, are repeated in every line's
					// row.
					SetRecordOutputs(context, record, true);
					foreach (XmlNode child in line.ChildNodes)
					{
						if (child is XmlElement)
						{
							// A line's elements use keys without "#", while the record's elements
							// use keys ending in "#".
							context.SetOutput("qb:" + child.Name.ToLower(), ElementValue((XmlElement)child));
						}
					}
					context.SetOutput("qb:id", id);
					context.EmitRow();
				}
			}
		}

		// the elements of a record, a repeated one as several values; without its lines
		private static void SetRecordOutputs(IScriptContext context, XmlElement record, bool noLines)
		{
			foreach (XmlNode child in record.ChildNodes)
			{
				if (child is XmlElement && !(noLines && child.Name.EndsWith("LineRet")))
				{
					context.SetOutput("qb:" + child.Name.ToLower() + "#", ElementValue((XmlElement)child));
				}
			}
		}

		// a leaf's text, an aggregate's XML
		private static string ElementValue(XmlElement element)
		{
			// Any element child makes this an aggregate, even when there is also text. For
			// example, <Ref><ListID>1</ListID></Ref> gives "<ListID>1</ListID>".
			foreach (XmlNode child in element.ChildNodes)
			{
				if (child is XmlElement)
				{
					return element.InnerXml;
				}
			}
			return element.InnerText;
		}

		public string GetDescription()
		{
			StringBuffer info = new StringBuffer();
			info.Append("<rsb:info desc='Searches for the records of a kind, or gets one by its id.'>");
			info.Append("<input name='querytype' desc='The kind of record, when the operation names none.' />");
			info.Append("<input name='objecttype' desc='List or Txn, for a kind the operation does not know.' />");
			info.Append("<input name='id' desc='The ListID or TxnID of the record to get.' />");
			info.Append("<input name='linekey' desc='With the objecttype LineItem, one row per line of each record.' />");
			info.Append("<input name='name' desc='The name to search for.' />");
			info.Append("<input name='namematchtype' desc='How the name matches.' values='Contains,StartsWith,EndsWith' />");
			info.Append("<input name='referencenumber' desc='The reference number to search for.' />");
			info.Append("<input name='referencenumbermatchtype' desc='How the reference number matches.' values='Contains,StartsWith,EndsWith' />");
			info.Append("<input name='entity' desc='The entity the records refer to.' />");
			info.Append("<input name='account' desc='The account the records refer to.' />");
			info.Append("<input name='startmodifieddate' desc='The earliest modified (or deleted) date.' />");
			info.Append("<input name='endmodifieddate' desc='The latest modified (or deleted) date.' />");
			info.Append("<input name='starttxndate' desc='The earliest transaction date.' />");
			info.Append("<input name='endtxndate' desc='The latest transaction date.' />");
			info.Append("<input name='pagesize' desc='The most records of a page.' />");
			info.Append("<input name='rows@next' desc='The page to return.' />");
			info.Append("<output name='qb:id' desc='The ListID or TxnID of the record.' />");
			info.Append("<output name='qb:*' desc='The elements of the record.' />");
			info.Append("<output name='rows@next' desc='The next page.' />");
			info.Append("</rsb:info>");
			return info.ToString();
		}
	}
}

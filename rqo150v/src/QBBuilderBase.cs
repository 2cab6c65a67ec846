using System.IO;
using System.Xml;
using System.Collections;

namespace rqo150v
{
	/// <summary>
	/// The base of the builders that fill a request component from an operation's inputs and write its
	/// result back as rows: the shared input and output descriptions, the connection setup, addresses,
	/// dates, custom fields and the writetofile sink. Mode() is the mode: 0 add, 1 update.
	/// </summary>
	internal abstract class QBBuilderBase
	{
		public static string WriteToFileInputInfo = "<input name=writetofile               desc='A file to write the request to. When it is set the request is written there and not sent.'/>";
		public static string LogFileInputInfo = "<input name=logfile                   desc='A file the requests and responses are logged to.'/>";
		public static string QbxmlVersionInputInfo = "<input name=qbxmlversion              desc='The qbXML version of the request.'/>";
		public static string CustomFieldInputInfo = "<input name=customfield_name#         desc='The name of a custom field to set after the add.'/>"
			+ "<input name=customfield_value#        desc='The value of the custom field of the same index.'/>";
		public static string CreditCardInputInfo = "<input name=creditcardnumber          desc='The credit card number.'/>"
			+ "<input name=creditcardexpmonth        desc='The expiration month of the credit card.'/>"
			+ "<input name=creditcardexpyear         desc='The expiration year of the credit card.'/>"
			+ "<input name=creditcardnameoncard      desc='The name on the credit card.'/>"
			+ "<input name=creditcardaddress         desc='The address of the credit card holder.'/>"
			+ "<input name=creditcardpostalcode      desc='The postal code of the credit card holder.'/>";
		public static string JobInputInfo = "<input name=jobstatus                 desc='The status of the job.' values='Awarded,Closed,InProgress,None,NotAwarded,Pending'/>"
			+ "<input name=jobstartdate              desc='The start date of the job.'/>"
			+ "<input name=jobprojectedenddate       desc='The projected end date of the job.'/>"
			+ "<input name=jobenddate                desc='The end date of the job.'/>"
			+ "<input name=jobdescription            desc='The description of the job.'/>"
			+ "<input name=jobtype                   desc='The type of the job.'/>"
			+ "<input name=jobtypeid                 desc='The id of the type of the job.'/>"
			+ "<input name=note#                     desc='An additional note.'/>"
			+ "<input name=noteid#                   desc='The id of the additional note to update.'/>"
			+ "<input name=notebehavior#             desc='The behavior for the note: ADD or UPDATE.' values='ADD,UPDATE'/>";
		public static string CreditCardOutputInfo = "<output name=creditcardnumber         desc='The credit card number.'/>"
			+ "<output name=creditcardexpmonth       desc='The expiration month of the credit card.'/>"
			+ "<output name=creditcardexpyear        desc='The expiration year of the credit card.'/>"
			+ "<output name=creditcardnameoncard     desc='The name on the credit card.'/>"
			+ "<output name=creditcardaddress        desc='The address of the credit card holder.'/>"
			+ "<output name=creditcardpostalcode     desc='The postal code of the credit card holder.'/>";
		public static string JobOutputInfo = "<output name=jobstatus                desc='The status of the job.'/>"
			+ "<output name=jobstartdate             desc='The start date of the job.'/>"
			+ "<output name=jobprojectedenddate      desc='The projected end date of the job.'/>"
			+ "<output name=jobenddate               desc='The end date of the job.'/>"
			+ "<output name=jobdescription           desc='The description of the job.'/>"
			+ "<output name=jobtype                  desc='The type of the job.'/>"
			+ "<output name=jobtypeid                desc='The id of the type of the job.'/>"
			+ "<output name=noteid#                  desc='The id of an additional note.'/>"
			+ "<output name=date#                    desc='The date of an additional note.'/>"
			+ "<output name=note#                    desc='An additional note.'/>";
		public static string LinkedTxnOutputInfo = "<output name=transactioncount         desc='The count of the transactions linked to this one.'/>"
			+ "<output name=transactionid#           desc='The id of a linked transaction.'/>"
			+ "<output name=transactiondate#         desc='The date of a linked transaction.'/>"
			+ "<output name=transactionlinktype#     desc='The link type of a linked transaction.'/>"
			+ "<output name=transactionreferencenumber# desc='The reference number of a linked transaction.'/>"
			+ "<output name=transactiontype#         desc='The type of a linked transaction.'/>"
			+ "<output name=transactionamount#       desc='The amount of a linked transaction.'/>";
		public static string ItemCustomFieldsOutputInfo = "<output name=itemcustomfields#        desc='The custom fields of a line item.'/>";
		public static string CustomFieldOutputInfo = "<output name=customfield_name#        desc='The name of a custom field.'/>"
			+ "<output name=customfield_value#       desc='The value of the custom field of the same index.'/>";

		/// <summary>
		/// Set once the result has been written.
		/// </summary>
		protected internal bool resultWritten;

		private static readonly string[] addressInputs = { "line1", "line2", "line3", "line4", "line5", "city", "state", "postalcode", "country", "note" };
		private static readonly string[] addressParts = { "Addr1", "Addr2", "Addr3", "Addr4", "Addr5", "City", "State", "PostalCode", "Country", "Note" };

		/// <summary>
		/// The input descriptions of an address (prefixline1 .. prefixnote).
		/// </summary>
		public static string AddressInputInfo(string prefix, string entity, string descPrefix)
		{
			return Describe("input", prefix, entity, descPrefix);
		}

		/// <summary>
		/// The output descriptions of an address.
		/// </summary>
		public static string AddressOutputInfo(string prefix, string entity, string descPrefix)
		{
			return Describe("output", prefix, entity, descPrefix);
		}

		private static string Describe(string kind, string prefix, string entity, string descPrefix)
		{
			string text = "";
			for (int index = 0; index < addressInputs.Length; index++)
			{
				text += "<" + kind + " name=" + prefix + addressInputs[index] + " desc='" + addressParts[index] + " of the " + descPrefix + "address of the " + entity + ".'/>";
			}
			return text;
		}

		/// <summary>
		/// The input descriptions of an address, older wording.
		/// </summary>
		public static string PrefixedAddressInputInfo(string prefix, string entity)
		{
			return Describe("input", prefix, entity, prefix.Length == 0 ? "" : prefix.ToLower() + " ");
		}

		/// <summary>
		/// The output descriptions of an address, older wording.
		/// </summary>
		public static string PrefixedAddressOutputInfo(string prefix, string entity)
		{
			return Describe("output", prefix, entity, prefix.Length == 0 ? "" : prefix.ToLower() + " ");
		}

		/// <summary>
		/// The entity's own input descriptions, where a builder gives them.
		/// </summary>
		protected internal virtual string EntityInputInfo()
		{
			return "";
		}

		/// <summary>
		/// 0 add, 1 update.
		/// </summary>
		protected internal virtual int Mode()
		{
			return BuilderMode.Add;
		}

		/// <summary>
		/// A date input in qbXML form (yyyy-MM-dd).
		/// </summary>
		protected internal string FormatDate(string date)
		{
			QBDateField field = new QBDateField();
			field.SetValue(date);
			return field.Value();
		}

		/// <summary>
		/// The address aggregate given, with the parts the prefixed inputs set replaced.
		/// </summary>
		protected internal string MergeAddress(IScriptContext request, string prefix, string aggregate)
		{
			AddressAggregate address = new AddressAggregate();
			address.Load(aggregate);
			for (int index = 0; index < addressInputs.Length; index++)
			{
				string value = request.GetInput(prefix + addressInputs[index]);
				if (value != null)
				{
					address.Part(addressParts[index] + "=" + value);
				}
			}
			return address.ToXml();
		}

		/// <summary>
		/// Writes the parts of an address aggregate as the prefixed outputs.
		/// </summary>
		protected internal void WriteAddress(IScriptContext row, string prefix, string aggregate)
		{
			AddressAggregate address = new AddressAggregate();
			address.Load(aggregate);
			for (int index = 0; index < addressInputs.Length; index++)
			{
				row.SetOutput(prefix + addressInputs[index], address.Part(addressParts[index]));
			}
		}

		/// <summary>
		/// Writes the custom fields (DataExtRet) of a response as customfield_name# and
		/// customfield_value#.
		/// </summary>
		protected internal void WriteCustomFields(IScriptContext row, string response)
		{
			if (InputHelper.IsEmpty(response))
			{
				return;
			}
			XmlDocument document = new XmlDocument();
			document.LoadXml(response);
			foreach (XmlElement field in document.GetElementsByTagName("DataExtRet"))
			{
				XmlNode name = field.SelectSingleNode("DataExtName");
				XmlNode value = field.SelectSingleNode("DataExtValue");
				row.SetOutput("customfield_name#", name == null ? "" : name.InnerText);
				row.SetOutput("customfield_value#", value == null ? "" : value.InnerText);
			}
		}

		/// <summary>
		/// The custom fields (DataExtRet) of a line as the XML that itemcustomfields# carries; of a
		/// group line (group true) only its own, not its member lines'.
		/// </summary>
		protected internal string CustomFieldsXml(IScriptContext row, string lineXml, bool group)
		{
			if (InputHelper.IsEmpty(lineXml))
			{
				return "";
			}
			XmlDocument document = new XmlDocument();
			document.LoadXml("<r>" + lineXml + "</r>");
			string fields = "";
			foreach (XmlElement field in group ? document.DocumentElement.SelectNodes("DataExtRet") : document.GetElementsByTagName("DataExtRet"))
			{
				fields += field.OuterXml;
			}
			return fields;
		}

		protected internal string LineCustomFieldsXml(IScriptContext row, string lineXml)
		{
			return CustomFieldsXml(row, lineXml, false);
		}

		/// <summary>
		/// A number given as text, or -1 when there is none.
		/// </summary>
		protected internal double ParseNumber(string number)
		{
			double value;
			return double.TryParse(number, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : -1;
		}

		/// <summary>
		/// The index of the line of an id among the current lines (their count and the id of each), or
		/// -1 when none has it.
		/// </summary>
		protected internal static int Find(int count, System.Func<int, string> id, string lineId)
		{
			for (int index = 0; index < count; index++)
			{
				if (id(index) == lineId)
				{
					return index;
				}
			}
			return -1;
		}

		/// <summary>
		/// An amount as qbXML writes it.
		/// </summary>
		protected internal string FormatAmount(double amount)
		{
			return amount.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// In update mode, applies input line i to the member line of an item group (of the kind given)
		/// that it names by itemlineid, or to the group line itself when it is updated. True when the
		/// line was handled here and is not to be taken as a line of the transaction.
		/// </summary>
		protected internal bool ApplyGroupLine(ArrayList groups, int kind, IScriptContext request, int i)
		{
			string lineId = request.GetInputAt("itemlineid", i);
			string behavior = (request.GetInputAt("item_behavior", i) ?? "").ToUpper();
			if (InputHelper.IsEmpty(lineId))
			{
				return false;
			}
			for (int index = 0; index < groups.Count; index++)
			{
				ItemGroupLineEditor group = (ItemGroupLineEditor) groups[index];
				if (group.LineId() == lineId)
				{
					if (!behavior.Equals("UPDATE"))
					{
						return false;
					}
					Set(group, -1, "Quantity", request.GetInputAt("itemquantity", i));
					Set(group, -1, "UnitOfMeasure", request.GetInputAt("itemunitofmeasure", i));
					return true;
				}
				int member = group.Member(lineId);
				if (member < 0)
				{
					continue;
				}
				if (behavior.Equals("DELETE"))
				{
					group.Remove(member);
					return true;
				}
				string[] inputs = { "itemname", "itemid", "itemdescription", "itemquantity", "itemunitofmeasure", "itemrate", "itemratepercent", "itemclass", "itemclassid", "itemamount", "itemservicedate", "itemtaxcode", "itemtaxcodeid", "itemoverrideaccount", "itemoverrideaccountid", "itemother1", "itemother2", "itemcustomer", "itemcustomerid" };
				string[] elements = { "ItemRef/FullName", "ItemRef/ListID", "Desc", "Quantity", "UnitOfMeasure", "Rate", "RatePercent", "ClassRef/FullName", "ClassRef/ListID", "Amount", "ServiceDate", "SalesTaxCodeRef/FullName", "SalesTaxCodeRef/ListID", "OverrideItemAccountRef/FullName", "OverrideItemAccountRef/ListID", "Other1", "Other2", "CustomerRef/FullName", "CustomerRef/ListID" };
				for (int input = 0; input < inputs.Length; input++)
				{
					string value = request.GetInputAt(inputs[input], i);
					Set(group, member, elements[input], input == 10 && IsGiven(value) ? FormatDate(value) : value);
				}
				return true;
			}
			return false;
		}

		private static void Set(ItemGroupLineEditor group, int member, string element, string value)
		{
			if (value != null)
			{
				group.Set(member, element, value);
			}
		}

		/// <summary>
		/// Writes the request text to the writetofile file instead of sending it.
		/// </summary>
		protected internal void WriteToFile(IScriptContext request, string text)
		{
			File.WriteAllText(request.GetInput("writetofile"), text);
		}

		/// <summary>
		/// True when the input was given (an empty value counts).
		/// </summary>
		protected internal bool IsGiven(string value)
		{
			return value != null;
		}

		/// <summary>
		/// Gives the time-tracking component the connection settings and the qbXML version of the run.
		/// </summary>
		protected internal void ConnectTimeTracking(IScriptContext request, QBTimeTrackingComponent timeTracking)
		{
			Connect(request, timeTracking.entity);
		}

		/// <summary>
		/// Gives the statement-charge component the connection settings and the qbXML version of the run.
		/// </summary>
		protected internal void ConnectStatementCharge(IScriptContext request, QBStatementChargeComponent charge)
		{
			Connect(request, charge.entity);
		}

		/// <summary>
		/// Gives the vendor component the connection settings and the qbXML version of the run.
		/// </summary>
		protected internal void ConnectVendor(IScriptContext request, QBVendorComponent vendor)
		{
			Connect(request, vendor.entity);
		}

		/// <summary>
		/// Gives the receive-payment component the connection settings and the qbXML version of the run.
		/// </summary>
		protected internal void ConnectReceivePayment(IScriptContext request, QBReceivePaymentComponent payment)
		{
			Connect(request, payment.entity);
		}

		/// <summary>
		/// Gives the deposit component the connection settings and the qbXML version of the run.
		/// </summary>
		protected internal void ConnectDeposit(IScriptContext request, QBDepositComponent deposit)
		{
			Connect(request, deposit.entity);
		}

		/// <summary>
		/// Gives the journal-entry component the connection settings and the qbXML version of the run.
		/// </summary>
		protected internal void ConnectJournalEntry(IScriptContext request, QBJournalEntryComponent entry)
		{
			Connect(request, entry.entity);
		}

		/// <summary>
		/// Gives the component of an invoice, credit memo, estimate, sales order or employee the connection settings
		/// and the qbXML version of the run.
		/// </summary>
		protected internal void ConnectComponent(IScriptContext request, QBComponent sale)
		{
			Connect(request, sale.entity);
		}

		private static void Connect(IScriptContext request, QBEntityModel entity)
		{
			entity.ApplyConnectionSettings(request.GetInputs());
			if (!InputHelper.IsEmpty(request.GetInput("qbxmlversion")))
			{
				entity.SetVersion(request.GetInput("qbxmlversion"));
			}
		}

		/// <summary>
		/// Gives the sales-receipt component the connection settings and the qbXML version of the run.
		/// </summary>
		protected internal void ConnectSalesReceipt(IScriptContext request, QBSalesReceiptComponent receipt)
		{
			Connect(request, receipt.entity);
		}

		/// <summary>
		/// Gives the purchase-order component the connection settings and the qbXML version of the run.
		/// </summary>
		protected internal void ConnectPurchaseOrder(IScriptContext request, QBPurchaseOrderComponent order)
		{
			Connect(request, order.entity);
		}

		/// <summary>
		/// Gives the search component the connection settings and the qbXML version of the run.
		/// </summary>
		protected internal void ConnectSearch(IScriptContext request, SearchComponent query)
		{
			query.entity.ApplyConnectionSettings(request.GetInputs());
			if (!InputHelper.IsEmpty(request.GetInput("qbxmlversion")))
			{
				query.entity.HandleSetting(new ConfigSetting("QBXMLVersion=" + request.GetInput("qbxmlversion")));
			}
		}

		/// <summary>
		/// Gives the check component the connection settings and the qbXML version of the run.
		/// </summary>
		protected internal void ConnectCheck(IScriptContext request, QBCheckComponent transaction)
		{
			Connect(request, transaction.entity);
		}

		/// <summary>
		/// Gives the credit card charge component the connection settings and the qbXML version of the run.
		/// </summary>
		protected internal void ConnectCreditCardCharge(IScriptContext request, QBCreditCardChargeComponent transaction)
		{
			Connect(request, transaction.entity);
		}

		/// <summary>
		/// Gives the credit card credit component the connection settings and the qbXML version of the run.
		/// </summary>
		protected internal void ConnectCreditCardCredit(IScriptContext request, QBCreditCardCreditComponent transaction)
		{
			Connect(request, transaction.entity);
		}

		/// <summary>
		/// Gives the item receipt component the connection settings and the qbXML version of the run.
		/// </summary>
		protected internal void ConnectItemReceipt(IScriptContext request, QBItemReceiptComponent transaction)
		{
			Connect(request, transaction.entity);
		}

		/// <summary>
		/// Gives the customer component the connection settings and the qbXML version of the run.
		/// </summary>
		protected internal void ConnectCustomer(IScriptContext request, QBCustomerComponent customer)
		{
			Connect(request, customer.entity);
		}
	}
}

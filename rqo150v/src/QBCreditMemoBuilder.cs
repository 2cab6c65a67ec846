using System;
using System.Collections.Generic;
using System.Transactions;
using rqo150v;
using System.Collections;

namespace rqo150v
{
	/// <summary>
	/// Builds credit memo add and update requests from script inputs, and writes the memo back out
	/// as rows.
	/// </summary>
	internal class QBCreditMemoBuilder : QBBuilderBase {
		public static string HeaderOutputInfo;
		public static string OutputInfo;

		/// <summary>
		/// OutputInfo is built from HeaderOutputInfo, so HeaderOutputInfo must be assigned first.
		/// </summary>
		static QBCreditMemoBuilder() {
			HeaderOutputInfo = "<output name=referencenumber            desc='Transaction reference number.'/><output name=id                       desc='The transaction ID.'/><output name=customername             desc='Customer name this transaction is recorded under.'/><output name=date                     desc='The transaction date.'/><output name=shipmethod               desc='The shipping method.'/><output name=shipdate                 desc='The shipping date.'/><output name=memo                     desc='A memo regarding this transaction.'/><output name=amount                   desc='Total amount for this transaction.'/><output name=fob                      desc='Freight on board.'/><output name=template                 desc='The name of an existing template to apply to the transaction.'/><output name=templateid               desc='The ID of an existing template to apply to the transaction.'/><output name=customersalestax         desc='Reference to sales tax information for the customer.'/><output name=customersalestaxid       desc='Reference to sales tax information for the customer.'/><output name=class                    desc='A reference to the class of transaction.'/><output name=classid                  desc='A reference to the class of transaction.'/><output name=exchangerate             desc='Indicates the exchange rate for the transaction.'/><output name=message                  desc='A message to the customer.'/><output name=salesrep                 desc='Reference to (initials of) sales rep.'/>"
				+ QBBuilderBase.AddressOutputInfo("billing", "CreditMemo", "billing ")
				+ QBBuilderBase.AddressOutputInfo("shipping", "CreditMemo", "shipping ")
				+ "<output name=subtotal                 desc='The gross subtotal. This does not include tax/amount already paid.'/><output name=tax                      desc='Total sales tax applied to this transaction.'/><output name=taxitem                 desc='The agency or group sales tax is paid to.'/><output name=taxitemid               desc='The agency or group sales tax is paid to.'/><output name=taxpercent               desc='Percentage charged for sales tax.'/><output name=itemcount                desc='The count of line items.'/><output name=itemid#                  desc='The item ID.'/><output name=itemlineid#              desc='Identification number of the transaction line, used for Updates.'/><output name=itemname#                desc='The name of the item.'/><output name=itemgroup#               desc='The item group name. Reference to a group of line items this item is a part of.'/><output name=itemdescription#         desc='A description of the item.'/><output name=itemunitofmeasure#       desc='Unit of measure describing the Quantity.'/><output name=itemratepercent#         desc='A markup or discount percentage.'/><output name=itemclass#               desc='Reference to the class of the item.'/><output name=itemservicedate#         desc='For Items that represent a service, ServiceDate refers to the date of service.'/><output name=itemoverrideaccount#     desc='An account which will override the default account for the line item.'/><output name=itemquantity#            desc='The quantity of the Item or ItemGroup specified in this line.'/><output name=itemrate#                desc='The unit rate charged for this item. Enter in the form of dollars and cents (i.e. 1.00).'/><output name=itemtaxcode#             desc='Sales tax information for this item (taxable or non-taxable).'/><output name=itempricelevel#          desc='Item price level name. This must exist in QuickBooks (Price Level list).'/><output name=itemother1#              desc='Standard QuickBooks Custom Field available for transaction line items.'/><output name=itemother2#              desc='Standard QuickBooks Custom Field available for transaction line items.'/><output name=itemamount#              desc='Total amount for this item.'/><output name=iteminventorysiteid#     desc='The inventory site id of this item. This needs QBXML version at least 10.0.'/><output name=iteminventorysitename#   desc='The inventory site name of this item. This needs QBXML version at least 10.0.'/><output name=itemserialnumber#        desc='The serial number of this item. This needs QBXML version at least 11.0.'/><output name=itemlotnumber#           desc='The lot number of this item. This needs QBXML version at least 11.0.'/>"
				+ QBBuilderBase.LinkedTxnOutputInfo;
			OutputInfo = HeaderOutputInfo + QBBuilderBase.ItemCustomFieldsOutputInfo + "<output name=ispending                desc='Transaction status (whether this transaction has been completed or it is still pending).'/><output name=ponumber                 desc='The purchase order number.'/><output name=terms                    desc='The payment terms.'/><output name=termsid                  desc='The payment terms.'/><output name=accountsreceivable       desc='A reference to the Accounts Receivable account where the money received from this transaction will go.'/><output name=accountsreceivableid     desc='A reference to the Accounts Receivable account where the money received from this transaction will go.'/><output name=includelinkedtxns        desc='Indicates whether to include linked transactions in the response.'/><output name=istobeprinted            desc='Indicates whether or not the transaction is to be printed.'/><output name=istobeemailed            desc='Indicates whether or not the transaction is to be emailed.'/><output name=istaxincluded            desc='Determines if tax is included in the transaction amount. Only available in international editions of QuickBooks.'/><output name=creditremaining          desc='Remaining credit.'/><output name=duedate                  desc='Date when credit is due.'/><output name='txnnumber'              desc='The transaction number.' /><output name=timecreated              desc='The time the creditmemo was created.'/><output name=timemodified             desc='The time the creditmemo was modified.'/><output name=editsequence             desc='An identifier for this copy of the object, used for versioning.'/>" + QBBuilderBase.CustomFieldOutputInfo;
		}

		/// <summary>
		/// itemlineid and item_behavior are described only in Update mode, because only SetLines'
		/// update path reads them.
		/// </summary>
		protected internal virtual string SharedInputInfo() {
			return "<input name=date                 desc='Transaction date (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format). Required when adding a transaction (Credit Memo, Invoice, etc.) using QuickBooks Online.'/>" + "<input name=shipmethod                   desc='Shipping method. This must exist in QuickBooks (in Ship Via List).'/>" + "<input name=shipdate                  desc='Shipping date (in in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/>" + QBBuilderBase.AddressInputInfo("billing", "CreditMemo", "billing ") + QBBuilderBase.AddressInputInfo("shipping", "CreditMemo", "shipping ") + "<input name=memo                      desc='Memo regarding this transaction.'/>" + "<input name=fob                       desc='Freight on board.'/>" + "<input name=template                  desc='The name of an existing template to apply to the transaction.'/>" + "<input name=templateid                desc='The ID of an existing template to apply to the transaction.'/>" + "<input name=customersalestax          desc='Reference to sales tax information for the customer.'/>" + "<input name=customersalestaxid        desc='Reference to sales tax information for the customer.'/>" + "<input name=class                     desc='A reference to the class of transaction.'/>" + "<input name=classid                   desc='A reference to the class of transaction.'/>" + "<input name=exchangerate              desc='Indicates the exchange rate for the transaction.'/>" + "<input name=taxitem                   desc='The agency or group sales tax is paid to.'/>" + "<input name=taxitemid                 desc='The agency or group sales tax is paid to.'/>" + "<input name=message                   desc='Message to vendor/customer to appear in the invoice/salesreceipt/creditmemo. This must exist in QuickBooks (in Customer Message list).'/>" + "<input name=messageid                 desc='Message to vendor/customer to appear in the invoice/salesreceipt/creditmemo. This must exist in QuickBooks (in Customer Message list).'/>" + "<input name=salesrep                  desc='Reference to (initials of) sales rep. This must exist in QuickBooks (in Sales Rep List).'/>" + "<input name=salesrepid                desc='Reference to (initials of) sales rep. This must exist in QuickBooks (in Sales Rep List).'/>" + "<input name=itemname#                 desc='Item name. Item must exist in QuickBooks (in Item list). For item group, leave empty.'/>" + "<input name=itemid#                   desc='Item id. Item must exist in QuickBooks (in Item list). For item group, leave empty.'/>" + "<input name=itemgroup#                desc='Item group name. Reference to a group of line items.'/>" + "<input name=itemgroupid#              desc='Item group id. Reference to a group of line items.'/>" + "<input name=itemdescription#          desc='A description of the item.'/>" + "<input name=itemunitofmeasure#        desc='Unit of measure describing the Quantity.'/>" + "<input name=itemratepercent#          desc='A markup or discount percentage.'/>" + "<input name=itemclass#                desc='Reference to the class of the item.'/>" + "<input name=itemclassid#              desc='Reference to the class of the item.'/>" + "<input name=itemservicedate#          desc='For Items that represent a service, ServiceDate refers to the date of service.'/>" + "<input name=itemoverrideaccount#      desc='An account which will override the default account for the line item.'/>" + "<input name=itemrate#                 desc='The unit rate charged for this item. Enter in the form of dollars and cents (i.e. 1.00).'/>" + "<input name=itemamount#               desc='This property represents the total amount of a transaction line. Enter in the form of dollars and cents (i.e. 1.00).'/>" + "<input name=iteminventorysiteid#      desc='The inventory site id of this item. This needs QBXML version at least 10.0.'/>" + "<input name=iteminventorysitename#    desc='The inventory site name of this item. This needs QBXML version at least 10.0.'/>" + "<input name=itemserialnumber#         desc='The serial number of this item. This needs QBXML version at least 11.0. You can specify either itemserialnumber or itemlotnumber.'/>" + "<input name=itemlotnumber#            desc='The lot number of this item. This needs QBXML version at least 11.0. You can specify either itemserialnumber or itemlotnumber.'/>" + "<input name=itemtaxcode#              desc='Item tax code name (TAX or NON or any other custom tax code the user has defined in QuickBooks).'/>" + "<input name=itemtaxcodeid#            desc='Item tax code id.'/>" + "<input name=itempricelevel#           desc='Item price level name. This must exist in QuickBooks (Price Level list).'/>" + "<input name=itempricelevelid#         desc='Item price level name. This must exist in QuickBooks (Price Level list).'/>" + "<input name=itemother1#               desc='Standard QuickBooks Custom Field available for transaction line items.'/>" + "<input name=itemother2#               desc='Standard QuickBooks Custom Field available for transaction line items.'/>" + ((Mode() == BuilderMode.Update) ? "<input name=itemlineid#      desc='Identification number of the transaction line, used for Updates.' />" : "") + ((Mode() == BuilderMode.Update) ? "<input name=item_behavior#    desc='The behavior for the item. This is required for updating items. There are three behaviors: Add, Delete and Update.' values='ADD,DELETE,UPDATE'/>" : "") + "<input name=itemquantity#             desc='The quantity of the Item or ItemGroup specified in this line.'/>";
		}


		/// <summary>
		/// Memo-specific inputs come first, followed by the inputs shared through SharedInputInfo.
		/// </summary>
		protected internal virtual string InputInfo() {
			return "<input name=ponumber             desc='The purchase order number.'/>" + "<input name=terms                     desc='Terms of payment, predefined within QuickBooks (in Terms List).'/>" + "<input name=termsid                   desc='Terms of payment, predefined within QuickBooks (in Terms List).'/>" + "<input name=accountsreceivable        desc='A reference to the Accounts Receivable account where the money received from this transaction will go.'/>" + "<input name=accountsreceivableid      desc='A reference to the Accounts Receivable account where the money received from this transaction will go.'/>" + "<input name=includelinkedtxns         desc='Indicates whether to include linked transactions in the response.'/>" + "<input name=istobeprinted             desc='Indicates whether or not the transaction is to be printed.'/>" + "<input name=istobeemailed             desc='Indicates whether or not the transaction is to be emailed.'/>" + "<input name=istaxincluded             desc='Determines if tax is included in the transaction amount. Only available in international editions of QuickBooks.'/>" + "<input name=duedate                   desc='Date when credit is due (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/>" + "<input name=ispending                 desc='Boolean indicating the transaction status (whether this transaction has been completed or it is still pending).'/>" + SharedInputInfo();
		}


		/// <summary>
		/// Order matters here. Customer addresses are copied onto the memo first, and the explicit
		/// address inputs are merged over them afterwards, so the inputs win.
		/// </summary>
		protected internal void SetHeader(IScriptContext context, QBCreditMemoComponent memo) {
			string customerName = "";
			string customerId = "";
			if (!InputHelper.IsEmpty(context.GetInput("customername"))) {
				customerName = context.GetInput("customername");
				memo.SetCustomerName(customerName);
			}

			if (!InputHelper.IsEmpty(context.GetInput("customerid"))) {
				customerId = context.GetInput("customerid");
				memo.SetCustomerId(customerId);
			}

			// True when either a customer name or a customer id was given.
			if (!(InputHelper.IsEmpty(customerName) && InputHelper.IsEmpty(customerId))) {
				QBCustomerComponent customer = new QBCustomerComponent();
				string connectionSettings = context.GetInput("");
				customer.ApplySettings(connectionSettings);
				customer.Option("IgnoreQBOEWarnings=True");
				customer.Option("EnforceMaxLength=False");
				// A non-empty conn input is applied after the general settings.
				string conn = context.GetInput("conn");
				if (!InputHelper.IsEmpty(conn)) {
					customer.ApplyConnectionString(conn);
				}

				this.ConnectCustomer(context, customer);
				// When both are given, the name is used for the lookup and the id is ignored.
				if (!InputHelper.IsEmpty(customerName)) {
					customer.ReadByName(customerName);
				}
				else {
					customer.Read(customerId);
				}

				memo.SetBillingAddress(customer.GetBillingAddress());
				memo.SetShippingAddress(customer.GetShippingAddress());
			}

			memo.SetBillingAddress(MergeAddress(context, "billing", memo.GetBillingAddress()));
			memo.SetShippingAddress(MergeAddress(context, "shipping", memo.GetShippingAddress()));
			// Inputs checked against null pass an empty string through to the memo. Those checked
			// with IsEmpty skip empty values and leave the field unset.
			if (context.GetInput("accountsreceivable") != null) {
				memo.SetARAccountName(context.GetInput("accountsreceivable"));
			}

			if (context.GetInput("accountsreceivableid") != null) {
				memo.SetARAccountId(context.GetInput("accountsreceivableid"));
			}

			if (!InputHelper.IsEmpty(context.GetInput("istobeprinted"))) {
				memo.SetIsToBePrinted(TextConverter.IsTrue(context.GetInput("istobeprinted")));
			}

			if (!InputHelper.IsEmpty(context.GetInput("istobeemailed"))) {
				// ParseBool falls back to false, so an unparseable value sends
				// IsToBeEmailed=False.
				memo.Option("IsToBeEmailed=" + InputHelper.ParseBool(context.GetInput("istobeemailed"), false));
			}

			if (!InputHelper.IsEmpty(context.GetInput("includelinkedtxns"))) {
				memo.SetIncludeLinkedTxns(TextConverter.IsTrue(context.GetInput("includelinkedtxns")));
			}

			// Unlike istobeemailed, an empty value still reaches ParseBool here.
			if (context.GetInput("istaxincluded") != null) {
				memo.Option("IsTaxIncluded=" + InputHelper.ParseBool(context.GetInput("istaxincluded"), false));
			}

			if (context.GetInput("taxitem") != null) {
				memo.SetItemSalesTaxName(context.GetInput("taxitem"));
			}

			if (context.GetInput("taxitemid") != null) {
				memo.SetItemSalesTaxId(context.GetInput("taxitemid"));
			}

			if (context.GetInput("referencenumber") != null) {
				memo.SetRefNumber(context.GetInput("referencenumber"));
			}

			if (!InputHelper.IsEmpty(context.GetInput("ispending"))) {
				memo.SetIsPending(TextConverter.IsTrue(context.GetInput("ispending")));
			}

			if (context.GetInput("date") != null) {
				// Dates are normalized by FormatDate before they are set.
				memo.SetTransactionDate(FormatDate(context.GetInput("date")));
			}

			if (context.GetInput("shipdate") != null) {
				memo.SetShipDate(FormatDate(context.GetInput("shipdate")));
			}

			if (context.GetInput("duedate") != null) {
				memo.SetDueDate(FormatDate(context.GetInput("duedate")));
			}

			if (context.GetInput("shipmethod") != null) {
				memo.SetShipMethodName(context.GetInput("shipmethod"));
			}

			if (context.GetInput("shipmethodid") != null) {
				memo.SetShipMethodId(context.GetInput("shipmethodid"));
			}

			if (context.GetInput("terms") != null) {
				memo.SetTermsName(context.GetInput("terms"));
			}

			if (context.GetInput("termsid") != null) {
				memo.SetTermsId(context.GetInput("termsid"));
			}

			if (context.GetInput("memo") != null) {
				memo.SetMemo(context.GetInput("memo"));
			}

			if (context.GetInput("template") != null) {
				// Option takes "Name=value", and the input is appended as given.
				memo.Option("TemplateName=" + context.GetInput("template"));
			}

			if (context.GetInput("templateid") != null) {
				memo.Option("TemplateId=" + context.GetInput("templateid"));
			}

			if (context.GetInput("customersalestax") != null) {
				memo.Option("CustomerSalesTaxName=" + context.GetInput("customersalestax"));
			}

			if (context.GetInput("customersalestaxid") != null) {
				memo.Option("CustomerSalesTaxId=" + context.GetInput("customersalestaxid"));
			}

			if (context.GetInput("class") != null) {
				memo.Option("ClassName=" + context.GetInput("class"));
			}

			if (context.GetInput("classid") != null) {
				memo.Option("ClassId=" + context.GetInput("classid"));
			}

			if (context.GetInput("exchangerate") != null) {
				memo.Option("ExchangeRate=" + context.GetInput("exchangerate"));
			}

			if (context.GetInput("fob") != null) {
				memo.Option("FOB=" + context.GetInput("fob"));
			}

			if (context.GetInput("ponumber") != null) {
				memo.SetPONumber(context.GetInput("ponumber"));
			}

			if (context.GetInput("message") != null) {
				memo.SetCustomerMessageName(context.GetInput("message"));
			}

			if (context.GetInput("messageid") != null) {
				memo.SetCustomerMessageId(context.GetInput("messageid"));
			}

			if (context.GetInput("salesrep") != null) {
				memo.SetSalesRepName(context.GetInput("salesrep"));
			}

			if (context.GetInput("salesrepid") != null) {
				memo.SetSalesRepId(context.GetInput("salesrepid"));
			}

		}

		/// <summary>
		/// Add mode replaces every line with the requested ones. Update mode edits existing lines
		/// by id according to item_behavior, writes back edited item groups, and can optionally
		/// drop lines that were not mentioned.
		/// </summary>
		protected internal void SetLines(IScriptContext context, QBCreditMemoComponent memo) {
			string[] lineIds = null;
			ArrayList groups = new ArrayList();
			int count = 0;
			// lineIds snapshots the ids present before any edit; deleteabsentlines uses them
			// later. Existing group lines are loaded into editors so their members can be changed.
			if (Mode() == BuilderMode.Update) {
				lineIds = new string[memo.GetLineCount()];
				for (int i = 0; i < memo.GetLineCount(); i++) {
					lineIds[i] = memo.GetLineLineId(i);
					if (!InputHelper.IsEmpty(memo.GetLineItemGroupId(i))) {
						ItemGroupLineEditor group = new ItemGroupLineEditor();
						group.SetKind(1);
						group.SetVersion(memo.GetVersion());
						group.Load(memo.GetLineXml(i));
						groups.Add(group);
					}
				}

				// In Update mode, the number of item_behavior values sets how many input rows are
				// processed. Rows past that count are ignored.
				count = context.GetInputCount("item_behavior");
			}
			else if (Mode() == BuilderMode.Add) {
				// The line count is the largest value count of any input named item*. For example,
				// three itemname values and two itemquantity values give three lines.
				AttributeItem items = context.GetInputs();
				string[] itemNames = items.FindNames("item*");
				count = 0;
				for (int i = 0; i < itemNames.Length; i++) {
					if (items.CountValues(itemNames[i]) > count) {
						count = items.CountValues(itemNames[i]);
					}
				}

				// Cleared first, so each AppendLine below lands at index i.
				memo.ClearLines();
			}

			// requestedLineIds holds every itemlineid seen, null included; group write-back checks
			// against it. handledLineIds is a comma-terminated list, for example "5,9,".
			List<string> requestedLineIds = new List<string>();
			string handledLineIds = "";
			for (int i = 0; i < count; i++) {
				string lineId = context.GetInputAt("itemlineid", i);
				string itemName = context.GetInputAt("itemname", i);
				string itemId = context.GetInputAt("itemid", i);
				string itemGroup = context.GetInputAt("itemgroup", i);
				string itemGroupId = context.GetInputAt("itemgroupid", i);
				string description = context.GetInputAt("itemdescription", i);
				string unitOfMeasure = context.GetInputAt("itemunitofmeasure", i);
				string ratePercent = context.GetInputAt("itemratepercent", i);
				string itemClass = context.GetInputAt("itemclass", i);
				string itemClassId = context.GetInputAt("itemclassid", i);
				string serviceDate = context.GetInputAt("itemservicedate", i);
				string overrideAccount = context.GetInputAt("itemoverrideaccount", i);
				string overrideAccountId = context.GetInputAt("itemoverrideaccountid", i);
				string rate = context.GetInputAt("itemrate", i);
				// A trailing percent sign is dropped: "10%" becomes "10".
				if (!InputHelper.IsEmpty(rate) && rate.EndsWith("%")) {
					rate = SubstringHelper.Between(rate, 0, rate.Length - 1);
				}

				string amount = context.GetInputAt("itemamount", i);
				string taxCode = context.GetInputAt("itemtaxcode", i);
				string taxCodeId = context.GetInputAt("itemtaxcodeid", i);
				string priceLevel = context.GetInputAt("itempricelevel", i);
				string priceLevelId = context.GetInputAt("itempricelevelid", i);
				string other1 = context.GetInputAt("itemother1", i);
				string other2 = context.GetInputAt("itemother2", i);
				string quantity = context.GetInputAt("itemquantity", i);
				string siteId = context.GetInputAt("iteminventorysiteid", i);
				string siteName = context.GetInputAt("iteminventorysitename", i);
				string serialNumber = context.GetInputAt("itemserialnumber", i);
				string lotNumber = context.GetInputAt("itemlotnumber", i);
				string behavior = context.GetInputAt("item_behavior", i);
				bool seen = requestedLineIds.Contains(lineId);
				if (!seen) {
					requestedLineIds.Add(lineId);
				}

				int index = i;
				if (Mode() == BuilderMode.Update) {
					if (InputHelper.IsEmpty(behavior)) {
						throw new QBOperationException("The item_behavior must be specified for Update items.");
					}

					// A row naming a group or a line id is offered to the group editors first.
					// When ApplyGroupLine returns true, the row is taken as applied and nothing
					// else is done with it.
					bool plainLine = InputHelper.IsEmpty(itemGroup) && InputHelper.IsEmpty(itemGroupId) && InputHelper.IsEmpty(lineId);
					if (!plainLine && this.ApplyGroupLine(groups, 1, context, i)) {
						continue;
					}

					// A new line gets id "-1". index is the count before appending, so it points
					// at the new line.
					if (behavior.ToUpper().Equals("ADD")) {
						lineId = "-1";
						index = memo.GetLineCount();
						memo.AppendLine();
					}
					else if (!InputHelper.IsEmpty(lineId)) {
						// Recorded before the lookup. Lines are found by id rather than by
						// position, so deletions in earlier rows do not misdirect later ones.
						handledLineIds += lineId + ",";
						index = Find(memo.GetLineCount(), memo.GetLineLineId, lineId);
						if (index < 0) {
							throw new QBOperationException("The line item of lineid " + lineId + " can not be found.");
						}
					}
					else {
						throw new QBOperationException("The itemlineid must be specified for update or delete line items.");
					}

					// A deleted line takes no field values. Its id is already in handledLineIds,
					// so deleteabsentlines does not touch it again.
					if (behavior.ToUpper().Equals("DELETE")) {
						memo.RemoveLine(index);
						continue;
					}

					// Group and item references that were not supplied at all (null) take the
					// existing line's values, so isGroup below matches that line. An empty string
					// is kept as given.
					if (behavior.ToUpper().Equals("UPDATE")) {
						if (itemGroup == null) {
							itemGroup = memo.GetLineItemGroupName(index);
						}

						if (itemGroupId == null) {
							itemGroupId = memo.GetLineItemGroupId(index);
						}

						if (itemName == null) {
							itemName = memo.GetLineItemName(index);
						}

						if (itemId == null) {
							itemId = memo.GetLineItemId(index);
						}
					}

					// Written back so ADD lines carry "-1" and updated lines keep their id.
					memo.SetLineLineId(index, lineId);
				}
				else if (Mode() == BuilderMode.Add) {
					// Because the lines were cleared, this appended line is at index i.
					memo.AppendLine();
				}

				bool isGroup = false;
				// If both group and item inputs are given, the line is treated as a group and the
				// item inputs are ignored.
				if (!InputHelper.IsEmpty(itemGroup) || !InputHelper.IsEmpty(itemGroupId)) {
					isGroup = true;
				}
				else if (!InputHelper.IsEmpty(itemName) || !InputHelper.IsEmpty(itemId)) {
					isGroup = false;
				}

				// Quantity and unit of measure apply to group lines and item lines alike.
				if (!InputHelper.IsEmpty(quantity)) {
					memo.SetLineQuantity(index, quantity);
				}

				if (this.IsGiven(unitOfMeasure)) {
					memo.SetLineUnitOfMeasure(index, unitOfMeasure);
				}

				if (isGroup) {
					if (!InputHelper.IsEmpty(itemGroup)) {
						memo.SetLineItemGroupName(index, itemGroup);
					}

					if (!InputHelper.IsEmpty(itemGroupId)) {
						memo.SetLineItemGroupId(index, itemGroupId);
					}
				}
				else {
					if (!InputHelper.IsEmpty(itemName)) {
						memo.SetLineItemName(index, itemName);
					}

					if (!InputHelper.IsEmpty(itemId)) {
						memo.SetLineItemId(index, itemId);
					}

					if (this.IsGiven(description)) {
						memo.SetLineDescription(index, description);
					}

					if (this.IsGiven(itemClass)) {
						memo.SetLineClassName(index, itemClass);
					}

					if (this.IsGiven(itemClassId)) {
						memo.SetLineClassId(index, itemClassId);
					}

					if (this.IsGiven(serviceDate)) {
						memo.SetLineServiceDate(index, FormatDate(serviceDate));
					}

					if (this.IsGiven(overrideAccount)) {
						memo.SetLineOverrideItemAccountName(index, overrideAccount);
					}

					if (this.IsGiven(overrideAccountId)) {
						memo.SetLineOverrideItemAccountId(index, overrideAccountId);
					}

					if (!InputHelper.IsEmpty(amount)) {
						memo.SetLineAmount(index, amount);
					}

					if (this.IsGiven(taxCode)) {
						memo.SetLineSalesTaxCodeName(index, taxCode);
					}

					if (this.IsGiven(taxCodeId)) {
						memo.SetLineSalesTaxCodeId(index, taxCodeId);
					}

					if (this.IsGiven(other1)) {
						memo.SetLineOther1(index, other1);
					}

					if (this.IsGiven(other2)) {
						memo.SetLineOther2(index, other2);
					}

					// These values go through indexed option strings, for example
					// "LineItems[2].SerialNumber=SN1".
					if (this.IsGiven(siteId)) {
						memo.Option("LineItems[" + index + "].InventorySiteId=" + siteId);
					}

					if (this.IsGiven(siteName)) {
						memo.Option("LineItems[" + index + "].InventorySiteName=" + siteName);
					}

					if (this.IsGiven(serialNumber)) {
						memo.Option("LineItems[" + index + "].SerialNumber=" + serialNumber);
					}

					if (this.IsGiven(lotNumber)) {
						memo.Option("LineItems[" + index + "].LotNumber=" + lotNumber);
					}

					// Only one pricing input is applied, in this priority: rate, rate percent,
					// price level name, price level id.
					if (!InputHelper.IsEmpty(rate)) {
						memo.SetLineRate(index, rate);
					}
					else if (!InputHelper.IsEmpty(ratePercent)) {
						memo.SetLineRatePercent(index, ratePercent);
					}
					else if (!InputHelper.IsEmpty(priceLevel)) {
						memo.SetLinePriceLevelName(index, priceLevel);
					}
					else if (!InputHelper.IsEmpty(priceLevelId)) {
						memo.SetLinePriceLevelId(index, priceLevelId);
					}
				}

				// An UPDATE with no amount recomputes the amount from the line's current rate and
				// quantity; rate 2.5 and quantity 4 give FormatAmount(10.0). Nothing is set if
				// either value parses negative.
				if (Mode() == BuilderMode.Update && behavior.ToUpper().Equals("UPDATE") && InputHelper.IsEmpty(amount)) {
					double rateValue = 0.0;
					double quantityValue = 0.0;
					rateValue = ParseNumber(memo.GetLineRate(index));
					quantityValue = ParseNumber(memo.GetLineQuantity(index));
					if (rateValue >= 0.0 && quantityValue >= 0.0) {
						memo.SetLineAmount(index, FormatAmount(rateValue * quantityValue));
					}
				}
			}

			// Group editors are written back. Editors with id "-1" become new lines. Editors whose
			// id was requested replace the matching line's XML and count as handled. All others
			// are left unchanged.
			if (Mode() == BuilderMode.Update) {
				int groupIndex = 0;
				while (groupIndex < groups.Count) {
					int lineCount = memo.GetLineCount();
					ItemGroupLineEditor group = (ItemGroupLineEditor)groups[groupIndex];
					string groupLineId = group.LineId();
					if (groupLineId.Equals("-1")) {
						memo.AppendLine();
						memo.SetLineXml(lineCount, group.ToXml());
					}
					else if (requestedLineIds.Contains(groupLineId)) {
						handledLineIds += groupLineId + ",";
						for (int j = 0; j < lineCount; j++) {
							if (groupLineId.Equals(memo.GetLineLineId(j))) {
								memo.SetLineXml(j, group.ToXml());
								break;
							}
						}
					}

					groupIndex++;
				}

				// Matching is case-insensitive on "creditmemolineitems". Only lines that existed
				// before this request are candidates, so lines added here are never removed.
				if (Mode() == BuilderMode.Update && !InputHelper.IsEmpty(context.GetInput("deleteabsentlines"))) {
					string deleteAbsent = context.GetInput("deleteabsentlines").ToLower();
					if (deleteAbsent.Contains("creditmemolineitems")) {
						for (int k = 0; k < lineIds.Length; k++) {
							string lineId = lineIds[k];
							// Wrapping both sides in commas prevents partial matches: ",12," is
							// not found in ",112,".
							if (("," + handledLineIds).IndexOf("," + lineId + ",") == -1) {
								for (int j = 0; j < memo.GetLineCount(); j++) {
									if (lineId.Equals(memo.GetLineLineId(j))) {
										memo.RemoveLine(j);
										break;
									}
								}
							}
						}
					}
				}

				// At least one line must remain after an update.
				if (memo.GetLineCount() == 0) {
					throw new QBOperationException("You may not delete the last Line Item in a Transaction. If you need to delete the transaction, perform a delete using the Transaction Id.");
				}
			}

		}

		/// <summary>
		/// The memo is read before custom fields are set and read again after, so the result
		/// reflects the stored values. Blank names are skipped, and a missing value is sent as an
		/// empty string.
		/// </summary>
		protected internal void SetCustomFields(IScriptContext context, QBCreditMemoComponent memo) {
			int count = context.GetInputCount("customfield_name");
			bool added = false;
			if (count > 0) {
				memo.Read(memo.GetId());
			}

			for (int i = 0; i < count; i++) {
				string name = context.GetInputAt("customfield_name", i);
				if (!InputHelper.IsEmpty(name)) {
					string value = context.GetInputAt("customfield_value", i);
					value = ((value != null) ? value : "");
					memo.SetCustomField(name, value);
					added = true;
				}
			}

			if (added) {
				memo.Read(memo.GetId());
			}

		}

		protected internal void ReturnResult(IScriptContext context, QBCreditMemoComponent memo) {
			ReturnResultWithNext(context, memo, "");
		}

		/// <summary>
		/// outputitem "lineitem" emits one row per line and per group member. "linkedtxn" emits one
		/// row per linked transaction. Any other value, including different casing, emits a single
		/// row. Every exception is rethrown as QBOperationException.
		/// </summary>
		protected internal void ReturnResultWithNext(IScriptContext context, QBCreditMemoComponent memo, string nextRow) {
			try {
				LogResponse(context, memo);
				string outputItem = context.GetInput("outputitem");
				if (!InputHelper.IsEmpty(outputItem) && outputItem.Equals("lineitem")) {
					WriteLines(context, memo, true, nextRow);
				}
				else if (!InputHelper.IsEmpty(outputItem) && outputItem.Equals("linkedtxn")) {
					WriteLinkedTxns(context, memo, true, nextRow);
				}
				else {
					WriteHeader(context, memo);
					WriteLines(context, memo, false, nextRow);
					context.SetOutput("rows@next", nextRow);
					context.EmitRow();
				}
			}
			catch (Exception ex) {
				throw new QBOperationException(ex);
			}
		}

		/// <summary>
		/// Dates and timestamps are output only when non-empty. amount and subtotal output an empty
		/// string instead of null.
		/// </summary>
		private void WriteHeader(IScriptContext context, QBCreditMemoComponent memo) {
			context.SetOutput("id", memo.GetId());
			context.SetOutput("referencenumber", memo.GetRefNumber());
			context.SetOutput("accountsreceivable", memo.GetARAccountName());
			context.SetOutput("accountsreceivableid", memo.GetARAccountId());
			context.SetOutput("includelinkedtxns", "" + memo.GetIncludeLinkedTxns());
			context.SetOutput("istobeprinted", "" + memo.GetIsToBePrinted());
			context.SetOutput("istobeemailed", memo.Option("IsToBeEmailed"));
			context.SetOutput("istaxincluded", memo.Option("IsTaxIncluded"));
			context.SetOutput("customername", memo.GetCustomerName());
			context.SetOutput("customerid", memo.GetCustomerId());
			if (!InputHelper.IsEmpty(memo.GetTransactionDate())) {
				context.SetOutput("date", memo.GetTransactionDate());
			}

			if (!InputHelper.IsEmpty(memo.GetShipDate())) {
				context.SetOutput("shipdate", memo.GetShipDate());
			}

			if (!InputHelper.IsEmpty(memo.GetDueDate())) {
				context.SetOutput("duedate", memo.GetDueDate());
			}

			context.SetOutput("shipmethod", memo.GetShipMethodName());
			context.SetOutput("shipmethodid", memo.GetShipMethodId());
			context.SetOutput("terms", memo.GetTermsName());
			context.SetOutput("termsid", memo.GetTermsId());
			context.SetOutput("memo", memo.GetMemo());
			context.SetOutput("ponumber", memo.GetPONumber());
			context.SetOutput("ispending", "" + memo.GetIsPending());
			context.SetOutput("message", memo.GetCustomerMessageName());
			context.SetOutput("messageid", memo.GetCustomerMessageId());
			context.SetOutput("itemcount", "" + memo.GetLineCount());
			context.SetOutput("tax", memo.GetSalesTaxTotal());
			context.SetOutput("taxitem", memo.GetItemSalesTaxName());
			context.SetOutput("taxitemid", memo.GetItemSalesTaxId());
			context.SetOutput("taxpercent", memo.Option("SalesTaxPercentage"));
			context.SetOutput("amount", memo.GetTotalAmount() ?? "");
			context.SetOutput("subtotal", memo.GetSubtotal() ?? "");
			context.SetOutput("fob", memo.Option("FOB"));
			context.SetOutput("template", memo.Option("TemplateName"));
			context.SetOutput("templateid", memo.Option("TemplateId"));
			context.SetOutput("customersalestax", memo.Option("CustomerSalesTaxName"));
			context.SetOutput("customersalestaxid", memo.Option("CustomerSalesTaxId"));
			context.SetOutput("class", memo.Option("ClassName"));
			context.SetOutput("classid", memo.Option("ClassId"));
			context.SetOutput("exchangerate", memo.Option("ExchangeRate"));
			context.SetOutput("salesrep", memo.GetSalesRepName());
			context.SetOutput("salesrepid", memo.GetSalesRepId());
			context.SetOutput("creditremaining", memo.Option("CreditRemaining"));
			context.SetOutput("editsequence", memo.Option("EditSequence"));
			context.SetOutput("txnnumber", memo.Option("TransactionNumber"));
			if (!InputHelper.IsEmpty(memo.Option("TimeCreated"))) {
				context.SetOutput("timecreated", memo.Option("TimeCreated"));
			}

			if (!InputHelper.IsEmpty(memo.Option("TimeModified"))) {
				context.SetOutput("timemodified", memo.Option("TimeModified"));
			}

			WriteAddress(context, "billing", memo.GetBillingAddress());
			WriteAddress(context, "shipping", memo.GetShippingAddress());
			int transactionCount = memo.GetLinkedTxnCount();
			context.SetOutput("transactioncount", "" + transactionCount);
			int itemCount = memo.GetLineCount();
			context.SetOutput("itemcount", "" + itemCount);
			WriteCustomFields(context, memo.GetResponse());
		}

		/// <summary>
		/// With perRow true, each linked transaction repeats the header and emits its own row.
		/// </summary>
		private void WriteLinkedTxns(IScriptContext context, QBCreditMemoComponent memo, bool perRow, string nextRow) {
			for (int i = 0; i < memo.GetLinkedTxnCount(); i++) {
				context.SetOutput("transactionid#", memo.GetLinkedTxnID(i) ?? "");
				if (!InputHelper.IsEmpty(memo.GetLinkedTxnDate(i))) {
					context.SetOutput("transactiondate#", memo.GetLinkedTxnDate(i));
				}

				context.SetOutput("transactionlinktype#", memo.GetLinkedLinkType(i) ?? "");
				context.SetOutput("transactionreferencenumber#", memo.GetLinkedRefNumber(i) ?? "");
				context.SetOutput("transactiontype#", memo.GetLinkedTxnType(i) ?? "");
				context.SetOutput("transactionamount#", memo.GetLinkedAmount(i) ?? "");
				if (!perRow) {
					continue;
				}

				WriteHeader(context, memo);
				context.SetOutput("rows@next", nextRow);
				context.EmitRow();
			}

		}

		/// <summary>
		/// A group line yields one row for the group with its total amount, then one row per
		/// member, each repeating the group name and id. Rates lose a trailing percent sign, as in
		/// SetLines.
		/// </summary>
		private void WriteLines(IScriptContext context, QBCreditMemoComponent memo, bool perRow, string nextRow) {
			for (int i = 0; i < memo.GetLineCount(); i++) {
				context.SetOutput("itemid#", memo.GetLineItemId(i));
				context.SetOutput("itemlineid#", memo.GetLineLineId(i));
				context.SetOutput("itemunitofmeasure#", memo.GetLineUnitOfMeasure(i));
				context.SetOutput("itemratepercent#", memo.GetLineRatePercent(i));
				context.SetOutput("itemclass#", memo.GetLineClassName(i));
				context.SetOutput("itemclassid#", memo.GetLineClassId(i));
				context.SetOutput("itemservicedate#", memo.GetLineServiceDate(i));
				context.SetOutput("itemoverrideaccount#", memo.GetLineOverrideItemAccountName(i));
				context.SetOutput("itemoverrideaccountid#", memo.GetLineOverrideItemAccountId(i));
				context.SetOutput("itemname#", memo.GetLineItemName(i));
				context.SetOutput("itemgroup#", memo.GetLineItemGroupName(i));
				context.SetOutput("itemgroupid#", memo.GetLineItemGroupId(i));
				context.SetOutput("itemquantity#", memo.GetLineQuantity(i));
				string rate = memo.GetLineRate(i);
				if (!InputHelper.IsEmpty(rate) && rate.EndsWith("%")) {
					rate = SubstringHelper.Between(rate, 0, rate.Length - 1);
				}

				context.SetOutput("itemrate#", rate);
				context.SetOutput("itemdescription#", memo.GetLineDescription(i));
				context.SetOutput("itemtaxcode#", memo.GetLineSalesTaxCodeName(i));
				context.SetOutput("itemtaxcodeid#", memo.GetLineSalesTaxCodeId(i));
				context.SetOutput("itemother1#", memo.GetLineOther1(i));
				context.SetOutput("itemother2#", memo.GetLineOther2(i));
				context.SetOutput("iteminventorysiteid#", memo.Option("LineItems[" + i + "].InventorySiteId"));
				context.SetOutput("iteminventorysitename#", memo.Option("LineItems[" + i + "].InventorySiteName"));
				context.SetOutput("itemserialnumber#", memo.Option("LineItems[" + i + "].SerialNumber"));
				context.SetOutput("itemlotnumber#", memo.Option("LineItems[" + i + "].LotNumber"));
				if (!InputHelper.IsEmpty(memo.GetLineItemGroupName(i))) {
					ItemGroupLineEditor group = new ItemGroupLineEditor();
					group.SetKind(1);
					group.SetVersion(memo.GetVersion());
					group.Load(memo.GetLineXml(i));
					context.SetOutput("itemamount#", group.TotalAmount());
					context.SetOutput("itemcustomfields#", CustomFieldsXml(context, memo.GetLineXml(i), true));
					if (perRow) {
						WriteHeader(context, memo);
						context.SetOutput("rows@next", nextRow);
						context.EmitRow();
					}

					for (int j = 0; j < group.MemberCount(); j++) {
						context.SetOutput("itemamount#", group.Amount(j));
						context.SetOutput("itemid#", group.ItemId(j));
						context.SetOutput("itemlineid#", group.MemberLineId(j));
						context.SetOutput("itemunitofmeasure#", group.UnitOfMeasure(j));
						context.SetOutput("itemratepercent#", group.RatePercent(j));
						context.SetOutput("itemclass#", group.ClassName(j));
						context.SetOutput("itemclassid#", group.ClassId(j));
						context.SetOutput("itemservicedate#", group.ServiceDate(j));
						context.SetOutput("itemoverrideaccount#", group.OverrideItemAccountName(j));
						context.SetOutput("itemoverrideaccountid#", group.OverrideItemAccountId(j));
						context.SetOutput("itemname#", group.ItemName(j));
						context.SetOutput("itemgroup#", group.ItemGroupName());
						context.SetOutput("itemgroupid#", group.ItemGroupId());
						context.SetOutput("itemquantity#", group.Quantity(j));
						rate = group.Rate(j);
						if (!InputHelper.IsEmpty(rate) && rate.EndsWith("%")) {
							rate = SubstringHelper.Between(rate, 0, rate.Length - 1);
						}

						context.SetOutput("itemrate#", rate);
						context.SetOutput("itemdescription#", group.Description(j));
						context.SetOutput("itemtaxcode#", group.SalesTaxCodeName(j));
						context.SetOutput("itemtaxcodeid#", group.SalesTaxCodeId(j));
						context.SetOutput("itemother1#", group.Other1(j));
						context.SetOutput("itemother2#", group.Other2(j));
						context.SetOutput("itemcustomfields#", LineCustomFieldsXml(context, group.MemberXml(j)));
						if (perRow) {
							WriteHeader(context, memo);
							context.SetOutput("rows@next", nextRow);
							context.EmitRow();
						}
					}
				}
				else {
					context.SetOutput("itemcustomfields#", LineCustomFieldsXml(context, memo.GetLineXml(i)));
					context.SetOutput("itemamount#", memo.GetLineAmount(i));
					if (perRow) {
						WriteHeader(context, memo);
						context.SetOutput("rows@next", nextRow);
						context.EmitRow();
					}
				}
			}

		}

		/// <summary>
		/// Writes only when a logfile input is given, and labels the request by builder mode.
		/// </summary>
		protected internal void LogRequest(IScriptContext context, QBCreditMemoComponent memo) {
			string logFile = context.GetInput("logfile");
			if (!InputHelper.IsEmpty(logFile)) {
				string message = "";
				if (Mode() == BuilderMode.Update) {
					message = message + "Update request:\r\n" + memo.GetRequestText() + "\r\n";
				}
				else if (Mode() == BuilderMode.Add) {
					message = message + "Add request:\r\n" + memo.GetRequestText() + "\r\n";
				}
				else {
					message = message + InputHelper.TypeName(this) + " request sent]\r\n";
				}

				FileLog.Open(logFile).Write(IOLevels.QBXML, "\r\n" + message);
			}

		}

		/// <summary>
		/// Writes only when a logfile input is given.
		/// </summary>
		protected internal void LogResponse(IScriptContext context, QBCreditMemoComponent memo) {
			string logFile = context.GetInput("logfile");
			if (!InputHelper.IsEmpty(logFile)) {
				FileLog.Open(logFile).Write(IOLevels.QBXML, "\r\nResponse:\r\n" + memo.GetResponse());
			}

		}
	}
}

using System ;
using System.Collections.Generic;
using System.Collections;

namespace rqo150v
{
	internal class QBSalesReceiptBuilder : QBBuilderBase
	{
		public static string OutputInfo;
		
		protected internal virtual string InputInfo()
		{
			string info;
			
			// The itemlineid# and item_behavior# inputs are only advertised when Mode() returns 1,
			// which is the same case in which h() requires them.
			info = "<input name=paymentmethod                   desc='Payment method, predefined within QuickBooks (Payment Method List).'/><input name=paymentmethodid                 desc='Payment method, predefined within QuickBooks (Payment Method List).'/><input name=checknumber               desc='Check number if payment is made by a check.'/><input name=depositaccount                 desc='Account name where money will be deposited to. This account must exist in QuickBooks (in Chart of Accounts).'/><input name=depositaccountid               desc='Account id where money will be deposited to. This account must exist in QuickBooks (in Chart of Accounts).'/><input name=duedate                   desc='Appears in a variety of transactions. The date when payment is due.'/><input name=istobeprinted             desc='Indicates whether or not the transaction is to be printed. If set to true, the \"To Be Printed\" box in the QuickBooks user interface will be checked.'/><input name=istobeemailed             desc='Whether this invoice is to be emailed.'/><input name=ispending                 desc='Transaction status (whether this transaction has been completed or it is still pending). True or False.'/><input name=istaxincluded             desc='Determines if tax is included in the transaction amount. Only available in international editions of QuickBooks.'/><input name=date                      desc='Transaction date (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/><input name=shipmethod                   desc='Shipping method. This must exist in QuickBooks (in Ship Via List).'/><input name=shipmethodid                 desc='Shipping method. This must exist in QuickBooks (in Ship Via List).'/><input name=shipdate                  desc='Shipping date (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/>" + QBBuilderBase.AddressInputInfo("billing", "SalesReceipt", "billing ") + QBBuilderBase.AddressInputInfo("shipping", "SalesReceipt", "shipping ") + "<input name=memo                      desc='Memo regarding this transaction.'/><input name=taxitem                   desc='The agency or group sales tax is paid to.'/><input name=taxitemid                 desc='The agency or group sales tax is paid to.'/><input name=fob                       desc='Freight on board.'/><input name=message                   desc='Message to vendor/customer to appear in the invoice/salesreceipt/creditmemo. This must exist in QuickBooks (in Customer Message list).'/><input name=salesrep              desc='Reference to (initials of) sales rep. This must exist in QuickBooks (in Sales Rep List).'/><input name=salesrepid                desc='Reference to (initials of) sales rep. This must exist in QuickBooks (in Sales Rep List).'/><input name=class                     desc='A reference to the class of transaction.'/><input name=classid                   desc='A reference to the class of transaction.'/><input name=itemname#                desc='The name of the item. The item must exist in QuickBooks and it should be entered exactly as it shows in Item list.'/>" + (Mode () == 1?"<input name=itemlineid#                       desc='The line id of the item. This lineId used to update this item.' />":"") + (Mode () == 1?"<input name=item_behavior#  desc='The behavior for the item. This is required for updating items. There are three behaviors: Add, Delete and Update.' values='ADD,DELETE,UPDATE'/>":"") + "<input name=itemgroup#           desc='Item group name. Reference to a group of line items this item is part of. This must exist in QuickBooks.'/><input name=itemgroupid#             desc='Item group name. Reference to a group of line items this item is part of. This must exist in QuickBooks.'/><input name=itemdescription#         desc='Item description.'/><input name=itemother1#              desc='Standard QuickBooks Custom Field available for transaction line items. Requires QBXML Version to be 6.0 or higher.'/><input name=itemother2#              desc='Standard QuickBooks Custom Field available for transaction line items. Requires QBXML Version to be 6.0 or higher.'/><input name=itemrate#                desc='Item rate. Enter in the form of dollars and cents (i.e. 1.00).'/><input name=itemratepercent#         desc='Line item field: A markup or discount percentage. If RatePercent is specified instead of Rate, then this line item represents a percentage markup or discount, to be applied to the previous Item or Item group.'/><input name=itemamount#              desc='Item amount. Enter in the form of dollars and cents (i.e. 1.00).'/><input name=iteminventorysiteid#     desc='The inventory site id of this item. This needs QBXML version at least 10.0.'/><input name=iteminventorysitename#   desc='The inventory site name of this item. This needs QBXML version at least 10.0.'/><input name=itemserialnumber#        desc='The serial number of this item. This needs QBXML version at least 11.0. You can specify either itemserialnumber or itemlotnumber.'/><input name=itemlotnumber#           desc='The lot number of this item. This needs QBXML version at least 11.0. You can specify either itemserialnumber or itemlotnumber.'/><input name=itemservicedate#         desc='For Items that represent a service, ServiceDate refers to the date of service.'/><input name=itemunitofmeasure#       desc='Unit of measure describing the Quantity. Requires QBXML Version to be 7.0 or higher.'/><input name=itemclass#               desc='Line item field: Reference to the class of the item.'/><input name=itemclassid#             desc='Line item field: Reference to the class of the item.'/><input name=itemoverrideaccount#     desc='An account which will override the default account for the line item.'/><input name=itemtaxcode#             desc='Item tax code name (TAX or NON or any other custom tax code the user has defined in QuickBooks).'/><input name=itemtaxcodeid#           desc='Item tax code name.'/><input name=itempricelevel#          desc='Item price level name. This must exist in QuickBooks (Price Level list).'/><input name=itemquantity#            desc='Item quantity.'/>";
			return info;
		}
		
		protected internal void SetCustomFields(IScriptContext request, QBSalesReceiptComponent receipt)
		{
			var count = request.GetInputCount("customfield_name");
			var hasFields = false;
			// Custom fields are only handled when at least one customfield_name is given.
			// receipt.Jh(receipt.nf()) runs once before the loop, and again after it only if a
			// field was actually set.
			if (!(count <= 0))
			{
				receipt.Read(receipt.GetId());
			}
			for (int i = 0; i < count; i++)
			{
				var name = request.GetInputAt("customfield_name", i);
				// Entries with a blank name are skipped, and a missing value is stored as an empty
				// string. Names and values are paired by the same index.
				if (!InputHelper.IsEmpty(name))
				{
					var value = request.GetInputAt("customfield_value", i);
					value = (value != null) ? value : "";
					receipt.SetCustomField(name, value);
					hasFields = true;
				}
			}
			if (hasFields)
			{
				receipt.Read(receipt.GetId());
			}
		}
		
		protected internal void ReturnResult(IScriptContext request, QBSalesReceiptComponent receipt)
		{
			this.ReturnResultWithNext(request, receipt, "");
		}
		
		protected internal void ReturnResultWithNext(IScriptContext request, QBSalesReceiptComponent receipt, string nextRow)
		{
			try
			{
				// The response is logged before any output is produced, so it is recorded even if
				// mapping then fails.
				this.LogResponse(request, receipt);
				var outputItem = request.GetInput("outputitem");
				// Unless outputitem is exactly "lineitem", a single row is emitted that holds the
				// header and all lines. With "lineitem", one row is emitted per line, and each row
				// repeats the header.
				if (InputHelper.IsEmpty(outputItem) || !outputItem.Equals("lineitem"))
				{
					this.WriteHeader(request, receipt);
					this.WriteLines(request, receipt, false, nextRow);
					// The rows@next value is set on every row that is emitted, including the
					// single-row case.
					request.SetOutput("rows@next", nextRow);
					request.EmitRow();
				}
				else
				{
					this.WriteLines(request, receipt, true, nextRow);
				}
			}
			catch (System.Exception ex)
			{
				// Any failure, including one raised while logging, is rethrown wrapped in QBOperationException.
				throw new QBOperationException(ex);
			}
		}
		
		private void WriteHeader(IScriptContext request, QBSalesReceiptComponent receipt)
		{
			request.SetOutput("id", receipt.GetId());
			request.SetOutput("referencenumber", receipt.GetRefNumber());
			request.SetOutput("customername", receipt.GetCustomerName());
			request.SetOutput("customerid", receipt.GetCustomerId());
			// The date fields are only written when the receipt has a value. Most other fields are
			// written even when empty.
			if (!InputHelper.IsEmpty(receipt.GetTransactionDate()))
			{
				request.SetOutput("date", receipt.GetTransactionDate());
			}
			if (!InputHelper.IsEmpty(receipt.GetDueDate()))
			{
				request.SetOutput("duedate", receipt.GetDueDate());
			}
			if (!InputHelper.IsEmpty(receipt.GetShipDate()))
			{
				request.SetOutput("shipdate", receipt.GetShipDate());
			}
			WriteAddress(request, "billing", receipt.GetBillingAddress());
			WriteAddress(request, "shipping", receipt.GetShippingAddress());
			request.SetOutput("memo", receipt.GetMemo());
			request.SetOutput("fob", receipt.Option("FOB"));
			request.SetOutput("ispending", "" + (receipt.GetIsPending()));
			request.SetOutput("shipmethod", receipt.GetShipMethodName());
			request.SetOutput("shipmethodid", receipt.GetShipMethodId());
			request.SetOutput("paymentmethod", receipt.GetPaymentMethodName());
			request.SetOutput("paymentmethodid", receipt.GetPaymentMethodId());
			request.SetOutput("depositaccount", receipt.GetDepositToAccountName());
			request.SetOutput("depositaccountid", receipt.GetDepositToAccountId());
			request.SetOutput("checknumber", receipt.GetCheckNumber());
			request.SetOutput("message", receipt.GetCustomerMessageName());
			request.SetOutput("messageid", receipt.GetCustomerMessageId());
			request.SetOutput("salesrep", receipt.GetSalesRepName());
			request.SetOutput("salesrepid", receipt.GetSalesRepId());
			request.SetOutput("class", receipt.Option("ClassName"));
			request.SetOutput("classid", receipt.Option("ClassId"));
			request.SetOutput("exchangerate", receipt.Option("ExchangeRate"));
			request.SetOutput("istobeemailed", receipt.Option("IsToBeEmailed"));
			request.SetOutput("istaxincluded", receipt.Option("IsTaxIncluded"));
			request.SetOutput("itemcount", "" + (receipt.GetLineCount()));
			request.SetOutput("tax", receipt.GetSalesTaxTotal());
			request.SetOutput("taxitem", receipt.GetItemSalesTaxName());
			request.SetOutput("taxitemid", receipt.GetItemSalesTaxId());
			request.SetOutput("taxpercent", receipt.Option("SalesTaxPercentage"));
			request.SetOutput("totalamount", receipt.GetTotalAmount() ?? "");
			request.SetOutput("subtotal", receipt.GetSubtotal() ?? "");
			request.SetOutput("template", receipt.Option("TemplateName"));
			request.SetOutput("templateid", receipt.Option("TemplateId"));
			if (!InputHelper.IsEmpty(receipt.Option("TimeCreated")))
			{
				request.SetOutput("timecreated", receipt.Option("TimeCreated"));
			}
			if (!InputHelper.IsEmpty(receipt.Option("TimeModified")))
			{
				request.SetOutput("timemodified", receipt.Option("TimeModified"));
			}
			request.SetOutput("txnnumber", receipt.Option("TransactionNumber"));
			request.SetOutput("customertaxcode", receipt.Option("CustomerSalesTaxName"));
			request.SetOutput("customertaxcodeid", receipt.Option("CustomerSalesTaxId"));
			request.SetOutput("istobeprinted", "" + (receipt.GetIsToBePrinted()));
			var parser = new RecordValueReader();
			// EnforceMaxLength is switched off before the raw response is parsed. The
			// IsToBeEmailed value read from it then replaces the one set earlier from Option.
			parser.Config("EnforceMaxLength=False");
			parser.Load(receipt.GetResponse());
			request.SetOutput("istobeemailed", parser.Value("IsToBeEmailed"));
			request.SetOutput("editsequence", receipt.Option("EditSequence"));
			// itemcount is written again from O() after the fields above, and that value is the
			// one the row carries.
			var itemCount = receipt.GetLineCount();
			request.SetOutput("itemcount", "" + (itemCount));
			WriteCustomFields(request, receipt.GetResponse());
		}
		
		private void WriteLines(IScriptContext request, QBSalesReceiptComponent receipt, bool rowPerItem, string nextRow)
		{
			for (int i = 0; i < receipt.GetLineCount(); i++)
			{
				request.SetOutput("itemid#", receipt.GetLineItemId(i));
				request.SetOutput("itemname#", receipt.GetLineItemName(i));
				request.SetOutput("itemlineid#", receipt.GetLineLineId(i));
				request.SetOutput("itemgroup#", receipt.GetLineItemGroupName(i));
				request.SetOutput("itemgroupid#", receipt.GetLineItemGroupId(i));
				request.SetOutput("itemquantity#", receipt.GetLineQuantity(i));
				var rate = receipt.GetLineRate(i);
				// A rate read back with a trailing "%" is output without the sign, matching the
				// form accepted on input.
				if (!InputHelper.IsEmpty(rate) && rate.EndsWith("%"))
				{
					rate = SubstringHelper.Between(rate, 0, rate.Length - 1);
				}
				request.SetOutput("itemrate#", rate);
				request.SetOutput("itemratepercent#", receipt.GetLineRatePercent(i));
				request.SetOutput("itemunitofmeasure#", receipt.GetLineUnitOfMeasure(i));
				request.SetOutput("itemclass#", receipt.GetLineClassName(i));
				request.SetOutput("itemclassid#", receipt.GetLineClassId(i));
				request.SetOutput("itemservicedate#", receipt.GetLineServiceDate(i));
				request.SetOutput("itemoverrideaccount#", receipt.GetLineOverrideItemAccountName(i));
				request.SetOutput("itemoverrideaccountid#", receipt.GetLineOverrideItemAccountId(i));
				request.SetOutput("itemdescription#", receipt.GetLineDescription(i));
				request.SetOutput("itemtaxcode#", receipt.GetLineSalesTaxCodeName(i));
				request.SetOutput("itemtaxcodeid#", receipt.GetLineSalesTaxCodeId(i));
				request.SetOutput("itemother1#", receipt.GetLineOther1(i));
				request.SetOutput("itemother2#", receipt.GetLineOther2(i));
				request.SetOutput("iteminventorysiteid#", receipt.Option("LineItems[" + (i) + "].InventorySiteId"));
				request.SetOutput("iteminventorysitename#", receipt.Option("LineItems[" + (i) + "].InventorySiteName"));
				request.SetOutput("itemserialnumber#", receipt.Option("LineItems[" + (i) + "].SerialNumber"));
				request.SetOutput("itemlotnumber#", receipt.Option("LineItems[" + (i) + "].LotNumber"));
				// A grouped line expands into its member lines. The group's own amount is written
				// first, and under rowPerItem it gets its own row before the members' rows.
				string group = receipt.GetLineItemGroupName(i);
				if (!InputHelper.IsEmpty(group))
				{
					ItemGroupLineEditor groupItems = new ItemGroupLineEditor();
					// The same setup (p(6), xS with GetVersion(), then Load with aa(i)) is used in h() to
					// load groups, so the output and the update paths read groups the same way.
					groupItems.SetKind(6);
					groupItems.SetVersion(receipt.GetVersion());
					groupItems.Load(receipt.GetLineXml(i));
					request.SetOutput("itemamount#", groupItems.TotalAmount());
					// In row-per-item mode the header fields are written again before each row, so
					// every row carries the full receipt header next to one line.
					if (rowPerItem)
					{
						this.WriteHeader(request, receipt);
						request.SetOutput("rows@next", nextRow);
						request.EmitRow();
					}
					for (int j = 0; j < groupItems.MemberCount(); j++)
					{
						request.SetOutput("itemamount#", groupItems.Amount(j));
						request.SetOutput("itemid#", groupItems.ItemId(j));
						request.SetOutput("itemname#", groupItems.ItemName(j));
						request.SetOutput("itemlineid#", groupItems.MemberLineId(j));
						request.SetOutput("itemgroup#", groupItems.ItemGroupName());
						request.SetOutput("itemgroupid#", groupItems.ItemGroupId());
						request.SetOutput("itemquantity#", groupItems.Quantity(j));
						rate = groupItems.Rate(j);
						if (!InputHelper.IsEmpty(rate) && rate.EndsWith("%"))
						{
							rate = SubstringHelper.Between(rate, 0, rate.Length - 1);
						}
						request.SetOutput("itemrate#", rate);
						request.SetOutput("itemratepercent#", groupItems.RatePercent(j));
						request.SetOutput("itemunitofmeasure#", groupItems.UnitOfMeasure(j));
						request.SetOutput("itemclass#", groupItems.ClassName(j));
						request.SetOutput("itemclassid#", groupItems.ClassId(j));
						request.SetOutput("itemservicedate#", groupItems.ServiceDate(j));
						request.SetOutput("itemoverrideaccount#", groupItems.OverrideItemAccountName(j));
						request.SetOutput("itemoverrideaccountid#", groupItems.OverrideItemAccountId(j));
						request.SetOutput("itemdescription#", groupItems.Description(j));
						request.SetOutput("itemtaxcode#", groupItems.SalesTaxCodeName(j));
						request.SetOutput("itemtaxcodeid#", groupItems.SalesTaxCodeId(j));
						request.SetOutput("itemother1#", groupItems.Other1(j));
						request.SetOutput("itemother2#", groupItems.Other2(j));
						// Member lines get their custom fields from the member data. Ungrouped
						// lines below take theirs from receipt.aa(i).
						request.SetOutput("itemcustomfields#", LineCustomFieldsXml(request, groupItems.MemberXml(j)));
						if (rowPerItem)
						{
							this.WriteHeader(request, receipt);
							request.SetOutput("rows@next", nextRow);
							request.EmitRow();
						}
					}
				}
				else
				{
					request.SetOutput("itemcustomfields#", LineCustomFieldsXml(request, receipt.GetLineXml(i)));
					request.SetOutput("itemamount#", receipt.GetLineAmount(i));
					if (rowPerItem)
					{
						this.WriteHeader(request, receipt);
						request.SetOutput("rows@next", nextRow);
						request.EmitRow();
					}
				}
			}
		}
		
		protected internal void SetHeader(IScriptContext request, QBSalesReceiptComponent receipt)
		{
			try
			{
				// Most header inputs are copied whenever they are present, even when empty.
				// ispending and istobeprinted are only parsed by TextConverter.IsTrue when InputHelper.IsEmpty rejects them.
				if (request.GetInput("referencenumber") != null)
				{
					receipt.SetRefNumber(request.GetInput("referencenumber"));
				}
				if (!InputHelper.IsEmpty(request.GetInput("ispending")))
				{
					receipt.SetIsPending(TextConverter.IsTrue(request.GetInput("ispending")));
				}
				if (!InputHelper.IsEmpty(request.GetInput("istobeprinted")))
				{
					receipt.SetIsToBePrinted(TextConverter.IsTrue(request.GetInput("istobeprinted")));
				}
				if (request.GetInput("date") != null)
				{
					receipt.SetTransactionDate(this.FormatDate(request.GetInput("date")));
				}
				if (request.GetInput("duedate") != null)
				{
					receipt.SetDueDate(this.FormatDate(request.GetInput("duedate")));
				}
				if (request.GetInput("shipdate") != null)
				{
					receipt.SetShipDate(this.FormatDate(request.GetInput("shipdate")));
				}
				if (request.GetInput("shipmethod") != null)
				{
					receipt.SetShipMethodName(request.GetInput("shipmethod"));
				}
				if (request.GetInput("memo") != null)
				{
					receipt.SetMemo(request.GetInput("memo"));
				}
				if (request.GetInput("fob") != null)
				{
					// Fields without a dedicated setter are set through Option using the "Name=value"
					// form, and they are read back in Q through Option("Name").
					receipt.Option("FOB=" + (request.GetInput("fob")));
				}
				if (request.GetInput("checknumber") != null)
				{
					receipt.SetCheckNumber(request.GetInput("checknumber"));
				}
				if (request.GetInput("paymentmethod") != null)
				{
					receipt.@as(request.GetInput("paymentmethod"));
				}
				if (request.GetInput("paymentmethodid") != null)
				{
					receipt.SetPaymentMethodId(request.GetInput("paymentmethodid"));
				}
				if (request.GetInput("depositaccount") != null)
				{
					receipt.SetDepositToAccountName(request.GetInput("depositaccount"));
				}
				if (request.GetInput("depositaccountid") != null)
				{
					receipt.SetDepositToAccountId(request.GetInput("depositaccountid"));
				}
				if (request.GetInput("message") != null)
				{
					receipt.SetCustomerMessageName(request.GetInput("message"));
				}
				if (request.GetInput("messageid") != null)
				{
					receipt.SetCustomerMessageId(request.GetInput("messageid"));
				}
				if (request.GetInput("salesrep") != null)
				{
					receipt.SetSalesRepName(request.GetInput("salesrep"));
				}
				if (request.GetInput("salesrepid") != null)
				{
					receipt.SetSalesRepId(request.GetInput("salesrepid"));
				}
				if (request.GetInput("class") != null)
				{
					receipt.Option("ClassName=" + (request.GetInput("class")));
				}
				if (request.GetInput("classid") != null)
				{
					receipt.Option("ClassId=" + (request.GetInput("classid")));
				}
				if (request.GetInput("exchangerate") != null)
				{
					receipt.Option("ExchangeRate=" + (request.GetInput("exchangerate")));
				}
				if (request.GetInput("templateid") != null)
				{
					receipt.Option("TemplateId=" + (request.GetInput("templateid")));
				}
				if (request.GetInput("templatename") != null)
				{
					receipt.Option("TemplateName=" + (request.GetInput("templatename")));
				}
				if (request.GetInput("istobeemailed") != null)
				{
					// istobeemailed is passed through InputHelper.ParseBool with false as the fallback before it is
					// stored. istaxincluded, by contrast, is stored as given.
					receipt.Option("IsToBeEmailed=" + (InputHelper.ParseBool(request.GetInput("istobeemailed"), false)));
				}
				if (request.GetInput("istaxincluded") != null)
				{
					receipt.Option("IsTaxIncluded=" + (request.GetInput("istaxincluded")));
				}
				if (request.GetInput("taxitem") != null)
				{
					receipt.SetItemSalesTaxName(request.GetInput("taxitem"));
				}
				if (request.GetInput("taxitemid") != null)
				{
					receipt.SetItemSalesTaxId(request.GetInput("taxitemid"));
				}
			}
			catch (System.Exception ex)
			{
				throw new QBOperationException(ex);
			}
		}
		
		protected internal void SetLines(IScriptContext request, QBSalesReceiptComponent receipt)
		{
			string[] lineIds = null;
			// groups collects one entry for each existing line that carries a group id. This
			// happens only when Mode() returns 1, and these entries are written back after the input
			// loop.
			ArrayList groups = new ArrayList();
			int itemCount = 0;
			if (this.Mode() == BuilderMode.Update)
			{
				// The line ids are captured before any line is added or deleted, for the
				// absent-lines check.
				lineIds = new string[receipt.GetLineCount()];
				for (int i = 0; i < receipt.GetLineCount(); i++)
				{
					lineIds[i] = receipt.GetLineLineId(i);
					if (!InputHelper.IsEmpty(receipt.GetLineItemGroupId(i)))
					{
						ItemGroupLineEditor group = new ItemGroupLineEditor();
						group.SetKind(6);
						group.SetVersion(receipt.GetVersion());
						group.Load(receipt.GetLineXml(i));
						groups.Add(group);
					}
				}
				itemCount = request.GetInputCount("item_behavior");
			}
			else if (this.Mode() == BuilderMode.Add)
			{
				AttributeItem inputs = request.GetInputs();
				string[] itemKeys = inputs.FindNames("item*");
				// The line count under Mode() == 0 is the largest index count among all inputs
				// starting with "item". For example, 3 itemname values and 5 itemamount values
				// give 5 lines, and the extra lines have missing names.
				itemCount = 0;
				for (int i = 0; i < itemKeys.Length; i++)
				{
					if (inputs.CountValues(itemKeys[i]) > itemCount)
					{
						itemCount = inputs.CountValues(itemKeys[i]);
					}
				}
				// Under Mode() == 0, receipt.B() runs before lines are appended, so the loop appends
				// one line per input index starting from what B() leaves.
				receipt.ClearLines();
			}
			var seenLineIds = new List<string>();
			string updatedLineIds = "";
			for (int i = 0; i < itemCount; i++)
			{
				string itemName = request.GetInputAt("itemname", i);
				string itemId = request.GetInputAt("itemid", i);
				string lineId = request.GetInputAt("itemlineid", i);
				string groupName = request.GetInputAt("itemgroup", i);
				string groupId = request.GetInputAt("itemgroupid", i);
				string description = request.GetInputAt("itemdescription", i);
				string quantity = request.GetInputAt("itemquantity", i);
				string other1 = request.GetInputAt("itemother1", i);
				string other2 = request.GetInputAt("itemother2", i);
				string rate = request.GetInputAt("itemrate", i);
				// A trailing percent sign is stripped from the rate, so "10%" is stored as "10".
				if (!InputHelper.IsEmpty(rate) && rate.EndsWith("%"))
				{
					rate = SubstringHelper.Between(rate, 0, rate.Length - 1);
				}
				string ratePercent = request.GetInputAt("itemratepercent", i);
				string priceLevel = request.GetInputAt("itempricelevel", i);
				string priceLevelId = request.GetInputAt("itempricelevelid", i);
				string taxCode = request.GetInputAt("itemtaxcode", i);
				string taxCodeId = request.GetInputAt("itemtaxcodeid", i);
				string amount = request.GetInputAt("itemamount", i);
				string serviceDate = request.GetInputAt("itemservicedate", i);
				string unitOfMeasure = request.GetInputAt("itemunitofmeasure", i);
				string itemClass = request.GetInputAt("itemclass", i);
				string classId = request.GetInputAt("itemclassid", i);
				string overrideAccount = request.GetInputAt("itemoverrideaccount", i);
				string overrideAccountId = request.GetInputAt("itemoverrideaccountid", i);
				string siteId = request.GetInputAt("iteminventorysiteid", i);
				string siteName = request.GetInputAt("iteminventorysitename", i);
				string serialNumber = request.GetInputAt("itemserialnumber", i);
				string lotNumber = request.GetInputAt("itemlotnumber", i);
				string behavior = request.GetInputAt("item_behavior", i);
				// Every input line id is recorded, including null and "-1". Groups are later
				// matched against this set to decide whether they were touched.
				if (!seenLineIds.Contains(lineId))
				{
					seenLineIds.Add(lineId);
				}
				int index = i;
				if (this.Mode() == BuilderMode.Update)
				{
					// Under Mode() == 1 every input line must carry a behaviour. Apart from ADD, it
					// must also carry a line id that already exists.
					if (InputHelper.IsEmpty(behavior))
					{
						throw new QBOperationException("The item_behavior must be specified for Update items.");
					}
					// A line that names a group, a group id or a line id may belong to a group
					// captured above. If u() returns true, it has handled the line and the
					// per-line processing is skipped.
					if (!(InputHelper.IsEmpty(groupName) && InputHelper.IsEmpty(groupId) && InputHelper.IsEmpty(lineId)))
					{
						if (this.ApplyGroupLine(groups, 6, request, i))
						{
							continue;
						}
					}
					// An ADD line never reuses an existing line: its line id becomes "-1" and its
					// index is the current line count, so the blank line appended next is the one
					// filled below.
					if (behavior.ToUpper().Equals("ADD"))
					{
						lineId = "-1";
						index = receipt.GetLineCount();
						receipt.AppendLine();
					}
					else if (!InputHelper.IsEmpty(lineId))
					{
						// Every id appended here is followed by a comma, which is the format the
						// absent-lines check below relies on.
						updatedLineIds = updatedLineIds + lineId + ",";
						index = Find(receipt.GetLineCount(), receipt.GetLineLineId, lineId);
						if (index < 0)
						{
							throw new QBOperationException("The line item of lineid " + lineId + " can not be found.");
						}
					}
					else
					{
						throw new QBOperationException("The itemlineid must be specified for update or delete line items.");
					}
					// DELETE removes the line that was located and skips all field assignments for
					// it.
					if (behavior.ToUpper().Equals("DELETE"))
					{
						receipt.RemoveLine(index);
						continue;
					}
					// On UPDATE, a group or item reference that was not supplied is taken from the
					// existing line. This lets the group-or-item decision below see what the line
					// already holds. Only null is replaced here, so an empty input is left as it
					// is.
					if (behavior.ToUpper().Equals("UPDATE"))
					{
						if (groupName == null)
						{
							groupName = receipt.GetLineItemGroupName(index);
						}
						if (groupId == null)
						{
							groupId = receipt.GetLineItemGroupId(index);
						}
						if (itemName == null)
						{
							itemName = receipt.GetLineItemName(index);
						}
						if (itemId == null)
						{
							itemId = receipt.GetLineItemId(index);
						}
					}
					// The located line id is written back to the line at its index, and ADD lines
					// get "-1".
					receipt.SetLineId(index, lineId);
				}
				else if (this.Mode() == BuilderMode.Add)
				{
					receipt.AppendLine();
				}
				// A group reference takes precedence over an item reference. When a group is
				// given, the item-only fields in the else branch (description, amount, rate and so
				// on) are ignored.
				bool isGroup = false;
				if (!(InputHelper.IsEmpty(groupName) && InputHelper.IsEmpty(groupId)))
				{
					isGroup = true;
				}
				else if (!(InputHelper.IsEmpty(itemName) && InputHelper.IsEmpty(itemId)))
				{
					isGroup = false;
				}
				if (!InputHelper.IsEmpty(quantity))
				{
					receipt.SetLineQuantity(index, quantity);
				}
				// Optional line fields go through this.p, while quantity, amount, rate and the
				// item and group references are checked with InputHelper.IsEmpty.
				if (this.IsGiven(unitOfMeasure))
				{
					receipt.SetLineUnitOfMeasure(index, unitOfMeasure);
				}
				if (isGroup)
				{
					if (!InputHelper.IsEmpty(groupName))
					{
						receipt.SetLineItemGroupName(index, groupName);
					}
					if (!InputHelper.IsEmpty(groupId))
					{
						receipt.SetLineItemGroupId(index, groupId);
					}
				}
				else
				{
					if (!InputHelper.IsEmpty(itemName))
					{
						receipt.SetLineItemName(index, itemName);
					}
					if (!InputHelper.IsEmpty(itemId))
					{
						receipt.SetLineItemId(index, itemId);
					}
					if (this.IsGiven(description))
					{
						receipt.SetLineDescription(index, description);
					}
					if (this.IsGiven(itemClass))
					{
						receipt.SetLineClassName(index, itemClass);
					}
					if (this.IsGiven(classId))
					{
						receipt.SetLineClassId(index, classId);
					}
					if (!InputHelper.IsEmpty(amount))
					{
						receipt.SetLineAmount(index, amount);
					}
					if (this.IsGiven(taxCode))
					{
						receipt.SetLineSalesTaxCodeName(index, taxCode);
					}
					if (this.IsGiven(taxCodeId))
					{
						receipt.SetLineSalesTaxCodeId(index, taxCodeId);
					}
					if (this.IsGiven(other1))
					{
						receipt.SetLineOther1(index, other1);
					}
					if (this.IsGiven(other2))
					{
						receipt.SetLineOther2(index, other2);
					}
					if (this.IsGiven(serviceDate))
					{
						// The service date is converted with n(), the same conversion used for the
						// header dates.
						receipt.SetLineServiceDate(index, this.FormatDate(serviceDate));
					}
					if (this.IsGiven(overrideAccount))
					{
						receipt.SetLineOverrideItemAccountName(index, overrideAccount);
					}
					if (this.IsGiven(overrideAccountId))
					{
						receipt.SetLineOverrideItemAccountId(index, overrideAccountId);
					}
					if (this.IsGiven(siteId))
					{
						// Inventory site, serial and lot values are addressed by the line index in
						// a "LineItems[i].Name=value" form. For example, index 2 gives
						// "LineItems[2].SerialNumber=value".
						receipt.Option("LineItems[" + (index) + "].InventorySiteId=" + (siteId));
					}
					if (this.IsGiven(siteName))
					{
						receipt.Option("LineItems[" + (index) + "].InventorySiteName=" + (siteName));
					}
					if (this.IsGiven(serialNumber))
					{
						receipt.Option("LineItems[" + (index) + "].SerialNumber=" + (serialNumber));
					}
					if (this.IsGiven(lotNumber))
					{
						receipt.Option("LineItems[" + (index) + "].LotNumber=" + (lotNumber));
					}
					// Only one pricing input is applied, in this order of priority: rate, then
					// rate percent, then price level name, then price level id.
					if (!InputHelper.IsEmpty(rate))
					{
						receipt.SetLineRate(index, rate);
					}
					else if (!InputHelper.IsEmpty(ratePercent))
					{
						receipt.SetLineRatePercent(index, ratePercent);
					}
					else if (!InputHelper.IsEmpty(priceLevel))
					{
						receipt.SetLinePriceLevelName(index, priceLevel);
					}
					else if (!InputHelper.IsEmpty(priceLevelId))
					{
						receipt.SetLinePriceLevelId(index, priceLevelId);
					}
				}
				// On an UPDATE that sets no amount, the amount is recomputed from the line's
				// current rate and quantity. For example, a rate of 2.50 and a quantity of 4 give
				// 10. The amount is only written when both values are non-negative.
				if (this.Mode() == BuilderMode.Update && behavior.ToUpper().Equals("UPDATE") && InputHelper.IsEmpty(amount))
				{
					double rateValue = 0;
					double quantityValue = 0;
					rateValue = this.ParseNumber(receipt.GetLineRate(index));
					quantityValue = this.ParseNumber(receipt.GetLineQuantity(index));
					if (rateValue >= 0 && quantityValue >= 0)
					{
						receipt.SetLineAmount(index, this.FormatAmount(rateValue * quantityValue));
					}
				}
			}
			if (this.Mode() == BuilderMode.Update)
			{
				for (int i = 0; i < groups.Count; i++)
				{
					int count = receipt.GetLineCount();
					ItemGroupLineEditor group = (ItemGroupLineEditor) groups[i];
					string groupLineId = group.LineId();
					// A group marked "-1" is new, so a line is appended at the old count and the
					// group is written there. Other groups are written back only if their line id
					// appeared in the input, and they are then counted as updated so that the
					// absent-lines pass keeps them.
					if (groupLineId.Equals("-1"))
					{
						receipt.AppendLine();
						receipt.SetGroupLineXml(count, group.ToXml());
					}
					else if (seenLineIds.Contains(groupLineId))
					{
						updatedLineIds = updatedLineIds + groupLineId + ",";
						for (int j = 0; j < count; j++)
						{
							if (groupLineId.Equals(receipt.GetLineLineId(j)))
							{
								receipt.SetGroupLineXml(j, group.ToXml());
								break;
							}
						}
					}
				}
				// Lines are removed only when deleteabsentlines mentions "salesreceiptlineitems",
				// compared case-insensitively. A line that existed before is deleted if its id was
				// never recorded as updated.
				if (this.Mode() == BuilderMode.Update && !InputHelper.IsEmpty(request.GetInput("deleteabsentlines")))
				{
					string deleteAbsent = request.GetInput("deleteabsentlines").ToLower();
					if (deleteAbsent.Contains("salesreceiptlineitems"))
					{
						for (int i = 0; i < lineIds.Length; i++)
						{
							string lineId = lineIds[i];
							// Both sides are wrapped in commas so that only whole ids match. For
							// example, updatedLineIds "3,12," becomes ",3,12,", and searching for
							// ",2," finds nothing even though "2" appears inside "12".
							if (("," + updatedLineIds).IndexOf("," + lineId + ",") == -1)
							{
								for (int j = 0; j < receipt.GetLineCount(); j++)
								{
									if (lineId.Equals(receipt.GetLineLineId(j)))
									{
										receipt.RemoveLine(j);
										break;
									}
								}
							}
						}
					}
				}
				// This check runs after every ADD, DELETE and absent-line removal, so it tests the
				// final state. A receipt may not be saved with zero lines.
				if (receipt.GetLineCount() == 0)
				{
					throw new QBOperationException("You may not delete the last Line Item in a Transaction. If you need to delete the transaction, perform a delete using the Transaction Id.");
				}
			}
		}
		
		protected internal void LogRequest(IScriptContext request, QBSalesReceiptComponent receipt)
		{
			string logFile = request.GetInput("logfile");
			// Nothing is logged unless a logfile input is given. The request text depends on Mode():
			// 1 logs an update request, 0 logs an add request, and any other value logs only the
			// class name.
			if (!InputHelper.IsEmpty(logFile))
			{
				string message = "";
				if (this.Mode() == BuilderMode.Update)
				{
					message = message + "Update request:\r\n" + receipt.GetRequestText() + "\r\n";
				}
				else if (this.Mode() == BuilderMode.Add)
				{
					message = message + "Add request:\r\n" + receipt.GetRequestText() + "\r\n";
				}
				else
				{
					message = message + InputHelper.TypeName(this) + " request sent\r\n";
				}
				FileLog.Open(logFile).Write(IOLevels.QBXML, "\r\n" + message);
			}
		}
		
		protected internal void LogResponse(IScriptContext request, QBSalesReceiptComponent receipt)
		{
			string logFile = request.GetInput("logfile");
			if (!InputHelper.IsEmpty(logFile))
			{
				// The raw response text from GetResponse() is appended to the same log as the request.
				FileLog.Open(logFile).Write(IOLevels.QBXML, "\r\nResponse:\r\n" + receipt.GetResponse());
			}
		}
		
		static QBSalesReceiptBuilder()
		{
			// The output description text is built once, when the class is first used, and it is
			// shared by all instances.
			OutputInfo = "<output name=referencenumber                desc='Transaction reference number.'/><output name=id                       desc='Transaction ID.'/><output name=customername             desc='Customer name this transaction is recorded under.'/><output name=customerid               desc='Customer name this transaction is recorded under.'/><output name=date                     desc='Transaction date.'/><output name=shipmethod                  desc='Shipping method.'/><output name=shipmethodid                desc='Shipping method.'/><output name=shipdate                 desc='Shipping date.'/><output name=memo                     desc='Memo regarding this transaction.'/><output name=fob                      desc='Freight on board.'/><output name=totalamount              desc='Total amount for this transaction.'/><output name=message                  desc='Message to customer.'/><output name=salesrep             desc='Reference to (initials of) sales rep.'/><output name=salesrepid               desc='Reference to (initials of) sales rep.'/><output name=class                    desc='A reference to the class of transaction.'/><output name=classid                  desc='A reference to the class of transaction.'/>" + QBBuilderBase.AddressOutputInfo("billing", "SalesReceipt", "billing ") + QBBuilderBase.AddressOutputInfo("shipping", "SalesReceipt", "shipping ") + "<output name=subtotal                 desc='Gross subtotal. This does not include tax/amount already paid.'/><output name=tax                      desc='Total sales tax applied to this transaction.'/><output name=taxitem                 desc='The agency or group sales tax is paid to.'/><output name=taxitemid               desc='The agency or group sales tax is paid to.'/><output name=taxpercent               desc='Percentage charged for sales tax.'/><output name=itemcount                desc='The count of line items.'/><output name=itemid#                  desc='Item id.'/><output name=itemname#                desc='Item name.'/><output name=itemlineid#              desc='The line id of the item. This lineId can be used to update this item.'/><output name=itemgroup#               desc='Item group name. Reference to a group of line items this item is part of.'/><output name=itemgroupid#             desc='Item group id. Reference to a group of line items this item is part of.'/><output name=itemdescription#         desc='Item description.'/><output name=itemquantity#            desc='Item quantity.'/><output name=itemother1#              desc='Standard QuickBooks Custom Field available for transaction line items.'/><output name=itemother2#              desc='Standard QuickBooks Custom Field available for transaction line items.'/><output name=itemrate#                desc='Item rate.'/><output name=itemratepercent#         desc='Line item field: A markup or discount percentage. If RatePercent is specified instead of Rate, then this line item represents a percentage markup or discount, to be applied to the previous Item or Item group.'/><output name=itemtaxcode#             desc='Sales tax information for this item (taxable or non-taxable).'/><output name=itemtaxcodeid#           desc='Sales tax information for this item (taxable or non-taxable).'/><output name=itemamount#              desc='Total amount for this item.'/><output name=itemservicedate#         desc='For Items that represent a service, ServiceDate refers to the date of service.'/><output name=itemunitofmeasure#       desc='Unit of measure describing the Quantity.'/><output name=itemclass#               desc='Line item field: Reference to the class of the item.'/><output name=itemclassid#             desc='Line item field: Reference to the class of the item.'/><output name=itemoverrideaccount#     desc='An account which will override the default account for the line item.'/><output name=itemoverrideaccountid#   desc='An account which will override the default account for the line item.'/><output name=iteminventorysiteid#     desc='The inventory site id of this item. This needs QBXML version at least 10.0.'/><output name=iteminventorysitename#   desc='The inventory site name of this item. This needs QBXML version at least 10.0.'/><output name=itemserialnumber#        desc='The serial number of this item. This needs QBXML version at least 11.0.'/><output name=itemlotnumber#           desc='The lot number of this item. This needs QBXML version at least 11.0.'/>" + QBBuilderBase.LinkedTxnOutputInfo + "<output name=ispending                desc='Transaction status (whether this transaction has been completed or it is still pending).'/><output name=checknumber              desc='Check number.'/><output name=paymentmethod                  desc='Payment method.'/><output name=paymentmethodid                desc='Payment method.'/><output name=depositaccount                desc='Account name where this payment is deposited.'/><output name=depositaccountid              desc='Account id where this payment is deposited.'/><output name=duedate                  desc='Appears in a variety of transactions. The date when payment is due.'/><output name=istobeprinted            desc='Indicates whether or not the transaction is to be printed. If set to true, the \"To Be Printed\" box in the QuickBooks user interface will be checked.'/><output name=istobeemailed            desc='Whether this invoice is to be emailed.'/><output name=istaxincluded            desc='Determines if tax is included in the transaction amount. Only available in international editions of QuickBooks.'/><output name=customertaxcode          desc='The tax code specific to this customer.'/><output name=customertaxcodeid        desc='The tax code specific to this customer.'/><output name=txnnumber                desc='The transaction number.'/><output name=template                 desc='Template used by this transaction.'/><output name=templateid               desc='Template used by this transaction.'/><output name=timecreated              desc='The time the Salesreceipt was created.'/><output name=timemodified             desc='The time the Salesreceipt was modified.'/><output name=editsequence             desc='An identifier for this copy of the object, used for versioning.'/>" + QBBuilderBase.CustomFieldOutputInfo;
		}
	}
}

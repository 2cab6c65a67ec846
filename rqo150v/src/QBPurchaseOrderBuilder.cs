using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Collections;


namespace rqo150v
{
	internal class QBPurchaseOrderBuilder : QBBuilderBase
	{		
		/// <summary>
		/// Built once, when the type is first used. Names ending in "#" are per-line values. Every
		/// name here should match a name written in WriteHeader, WriteLines or WriteLinkedTxns.
		/// </summary>
		public static string OutputInfo = "<output name=referencenumber            desc='Purchase Order number.'/><output name=id                       desc='Transaction ID.'/><output name=date                     desc='Transaction date.'/><output name=duedate                  desc='Date when payment is due.'/><output name=shipmethod                  desc='Shipping method.'/><output name=shipmethodid                desc='Shipping method.'/><output name=shiptoentityname         desc='Reference to entity to whom shipment is to be made.'/><output name=shiptoentityid           desc='Reference to entity to whom shipment is to be made.'/><output name=includelinkedtxns        desc='If you set IncludeLinkedTxns to true, then the returned object will include a list of all the transactions linked to the queried object.' /><output name=expecteddate             desc='Date when the shipment is expected.'/><output name=memo                     desc='Memo regarding this transaction.'/><output name=fob                      desc='Freight on board.'/><output name=istobeemailed            desc='Indicates whether the transaction is to be emailed.'/><output name=istaxincluded            desc='Indicates whether the dollar amounts in the line items include tax or not.'/><output name=salestaxcodename         desc='The type of sales tax that will be charged for this Purchase Order.'/><output name=salestaxcodeid           desc='The type of sales tax that will be charged for this Purchase Order.'/><output name=currencyname             desc='Name of the currency code used for this vendor. Requires QBXML Version 8.0 or higher.'/><output name=currencyid               desc='Id of the currency code used for this vendor. Requires QBXML Version 8.0 or higher.'/><output name=exchangerate             desc='Indicates the exchange rate for the transaction.'/><output name=other1                   desc='Pre-defined QuickBooks Custom Field.'/><output name=other2                   desc='Pre-defined QuickBooks Custom Field.'/><output name=terms                    desc='Payment terms.'/><output name=termsid                  desc='Payment terms.'/><output name=totalamount              desc='Total amount for this Purchase Order.'/><output name=message                  desc='Message to the vendor.'/><output name=class                    desc='A reference to the class of transaction.'/><output name=classid                  desc='A reference to the class of transaction.'/><output name=istobeprinted            desc='Indicates whether or not the transaction is to be printed.'/><output name=isfullyreceived          desc='Indicates whether all of the items in the purchase order have been received.'/><output name=ismanuallyclosed         desc='Whether the purchase order is manually closed.' /><output name=vendorname               desc='Vendor name this Purchase Order is issued to.'/><output name=vendorid                 desc='Id of the vendor this Purchase Order is issued to.'/><output name=vendormessage            desc='Message to appear to vendor.'/>" + QBBuilderBase.AddressOutputInfo("vendor", "PurchaseOrder", "vendor ") + QBBuilderBase.AddressOutputInfo("shipping", "PurchaseOrder", "shipping ") + "<output name=itemcount               desc='The count of line items.'/><output name=itemid#                 desc='Item ID.'/><output name=itemname#               desc='Item name.'/><output name=itemlineid#             desc='The line id of the item. This lineId can be used to update this item.'/><output name=itemgroup#              desc='Item group name.'/><output name=itemgroupid#            desc='Item group id.'/><output name=itemdescription#        desc='Item description.'/><output name=itemquantity#           desc='Item quantity.'/><output name=itemunitofmeasure#      desc='Unit of measure describing the Quantity.'/><output name=itemclass#              desc='Reference to the class of the item.'/><output name=itemclassid#            desc='Reference to the class of the item.'/><output name=itemoverrideaccount#    desc='An account which will override the default account for the line item.'/><output name=itemoverrideaccountid#  desc='An account which will override the default account for the line item.'/><output name=itempartnumber#         desc='The part number used by the manufacturer of the item.'/><output name=itemreceivedquantity#   desc='The quantity that has been received against this purchase order.'/><output name=itemrate#               desc='Item rate.'/><output name=itemamount#             desc='Total amount for this item.'/><output name=itemservicedate#        desc='Item date of service.'/><output name=itemother1#             desc='Standard QuickBooks Custom Field available for transaction line items.'/><output name=itemother2#             desc='Standard QuickBooks Custom Field available for transaction line items.'/><output name=itemmanuallyclosed#     desc='Manually Closed.'/><output name=itemcustomer#           desc='The name of the customer who ordered the item.'/><output name=itemcustomerid#         desc='The id of the customer who ordered the item.'/>" + QBBuilderBase.LinkedTxnOutputInfo + "<output name=txnnumber               desc='The transaction number.'/><output name=template                desc='Template used by this transaction.'/><output name=templateid              desc='Template used by this transaction.'/><output name=editsequence            desc='An identifier for this copy of the object, used for versioning.'/><output name=timecreated             desc='The time the Purchase Order was created.'/><output name=timemodified            desc='The time the Purchase Order was modified.'/>" + QBBuilderBase.ItemCustomFieldsOutputInfo + QBBuilderBase.CustomFieldOutputInfo;

		protected internal virtual string InputInfo()
		{
			
			string result;

			// ismanuallyclosed, itemmanuallyclosed#, itemlineid# and item_behavior# are described
			// only in Update mode, since only an update uses them.
			result = ("<input name=date                 desc='Transaction date (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/><input name=duedate                   desc='Date when payment is due (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/><input name=expecteddate              desc='Date when the shipment is expected (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/><input name=shipmethod                desc='Shipping method. This must exist in QuickBooks (in Ship Via List).'/><input name=shipmethodid              desc='Shipping method. This must exist in QuickBooks (in Ship Via List).'/><input name=shiptoentityname          desc='Reference to entity to whom shipment is to be made.'/><input name=shiptoentityid            desc='Reference to entity to whom shipment is to be made.'/><input name=includelinkedtxns         desc='If you set IncludeLinkedTxns to true, then the returned object will include a list of all the transactions linked to the queried object.' /><input name=istobeprinted             desc='Boolean indicating whether or not the transaction is to be printed.' />" + (Mode() == BuilderMode.Update ? "<input name=ismanuallyclosed            desc='Whether the purchase order is manually closed.' />" : "") + "<input name=vendorname                desc='Vendor name this Purchase Order is to be issued to. Vendor must exist in QuickBooks (in Vendor list). Either vendorname or vendorid must be specified.'/><input name=vendorid                  desc='Vendor id this Purchase Order is to be issued to. Vendor must exist in QuickBooks (in Vendor list). Either vendorname or vendorid must be specified.'/><input name=vendormessage             desc='Message to appear to vendor.'/>" + QBBuilderBase.AddressInputInfo("vendor", "PurchaseOrder", "vendor ") + QBBuilderBase.AddressInputInfo("shipping", "PurchaseOrder", "shipping ") + "<input name=memo                      desc='Memo regarding this Purchase Order.'/><input name=fob                       desc='Freight on board.'/><input name=istobeemailed             desc='Indicates whether the transaction is to be emailed.'/><input name=istaxincluded             desc='Indicates whether the dollar amounts in the line items include tax or not.'/><input name=salestaxcodename          desc='The type of sales tax that will be charged for this Purchase Order.'/><input name=salestaxcodeid            desc='The type of sales tax that will be charged for this Purchase Order.'/><input name=currencyname              desc='Name of the currency code used for this purchaseorder. Requires QBXML Version 8.0 or higher.'/><input name=currencyid                desc='Id of the currency code used for this purchaseorder. Requires QBXML Version 8.0 or higher.'/><input name=exchangerate              desc='Indicates the exchange rate for the transaction.'/><input name=other1                    desc='Pre-defined QuickBooks Custom Field. Requires QBXML Version 6.0 or higher.'/><input name=other2                    desc='Pre-defined QuickBooks Custom Field. Requires QBXML Version 6.0 or higher.'/><input name=terms                     desc='Terms of payment, predefined within QuickBooks (in Terms List).' default='Net 30'/><input name=termsid                   desc='Terms of payment, predefined within QuickBooks (in Terms List).' /><input name=message                   desc='Message to the vendor to appear in the Purchase Order.'/><input name=class                     desc='A reference to the class of transaction.'/><input name=classid                   desc='A reference to the class of transaction.'/><input name=template                  desc='Template used by this transaction.'/><input name=templateid                desc='Template used by this transaction.'/><input name=itemname#                 desc='The name of the item. The item must exist in QuickBooks (in Item list).'/><input name=itemid#                   desc='The id of the item. The item must exist in QuickBooks (in Item list).'/><input name=itemgroup#                desc='Item group name. Reference to a group of line items this item is part of.'/><input name=itemgroupid#              desc='Item group id. Reference to a group of line items this item is part of.'/><input name=itemdescription#          desc='Item description.'/><input name=itemrate#                 desc='Item rate. Enter in the form of dollars and cents (i.e. 1.00).'/><input name=itemamount#               desc='Item amount. Enter in the form of dollars and cents (i.e. 1.00).'/><input name=itemquantity#             desc='The quanity of items or item groups.'/><input name=itemother1#               desc='Standard QuickBooks Custom Field available for transaction line items. Requires QBXML Version 6.0 or higher.'/><input name=itemother2#               desc='Standard QuickBooks Custom Field available for transaction line items. Requires QBXML Version 6.0 or higher.'/>" + (Mode() == BuilderMode.Update ? "<input name=itemmanuallyclosed#      desc='Manually Closed.' />" : "") + "<input name=itemunitofmeasure#        desc='Unit of measure describing the Quantity. Requires QuickBooks 2008 or higher.'/><input name=itemclass#                desc='Reference to the class of the item.'/><input name=itemclassid#              desc='Reference to the class of the item.'/><input name=itemoverrideaccount#      desc='An account which will override the default account for the line item.'/><input name=itemoverrideaccountid#    desc='An account which will override the default account for the line item.'/><input name=itempartnumber#          desc='The part number used by the manufacturer of the item.'/><input name=itemservicedate#          desc='Item date of service (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/>" + (Mode() == BuilderMode.Update ? "<input name=itemlineid#        desc='The line id of the item. This lineId used to update this item.' />" : "") + (Mode() == BuilderMode.Update ? "<input name=item_behavior#      desc='The behavior for the item. This is required for updating items. There are three behaviors: Add, Delete and Update.' values='ADD,DELETE,UPDATE'/>" : "") + "<input name=itemcustomer#             desc='The name of the customer who ordered the item. This customer must exist in QuickBooks.'/><input name=itemcustomerid#           desc='The id of the customer who ordered the item. This customer must exist in QuickBooks.'/>");

			return result;

		}

		protected internal string ShipToAddress(IScriptContext request, string entityName, string address)
		{

			AddressAggregate parser;
			
			string result;

			try
			{
				parser = new AddressAggregate();
				parser.Load(address);
				// When the first address line is not already the entity name (ignoring case), the
				// lines move down one place and the name goes first. Addr3 and Addr4 join into
				// Addr4. For example, "12 Main St / Suite 4 / Springfield / IL" with name "Shop"
				// becomes "Shop / 12 Main St / Suite 4 / Springfield, IL".
				if (!parser.Addr1().ToLower().Equals(entityName.ToLower()))
				{
					
					if (parser.Addr4().Equals(""))
					{
						parser.SetAddr4(parser.Addr3());
					}
					else
					{
						parser.SetAddr4(parser.Addr3() + ", " + parser.Addr4());
					}
					parser.SetAddr3(parser.Addr2());
					parser.SetAddr2(parser.Addr1());
					parser.SetAddr1(entityName);
					address = parser.ToXml();
				}
				// The request's shipping inputs are merged into the result after the name line is
				// placed.
				parser.Load(MergeAddress(request, "shipping", address));
				result = parser.ToXml();
			}
			catch (System.Exception ex)
			{
				// Any failure, including one in parsing the address, reaches the caller as a
				// QBOperationException.
				throw new QBOperationException(ex);
			}

			return result;
		}

		protected internal void ApplyShipTo(IScriptContext request, QBPurchaseOrderComponent order, string action)
		{	
			QBVendorComponent vendor;

			QBEmployeeComponent employee;

			RecordValueReader otherEntity;

			CompanyComponent company;

			QBCustomerComponent customer;

			// The ship-to name is looked up in the customer, vendor, employee and other-name
			// lists, in that order, and the first list with a match supplies the address.
			SearchComponent query = new SearchComponent();
			query.Config("EnforceMaxLength=False");
			string setting = request.GetInput("");
			query.SetQBXMLVersion(setting);

			try
			{
				// An absent shiptoname leads to the fallback branch below. An empty one leaves the
				// shipping address untouched.
				if (!(request.GetInput("shiptoname") == null))
				{
					if (!request.GetInput("shipto" + "name").Equals(""))
					{
						if (!InputHelper.IsEmpty(request.GetInput("conn")))
						{
							query.ApplyConnectionString(request.GetInput("conn"));
						}
						query.SetQBXMLVersion(setting);
						ConnectSearch(request, query);
						// From and to are the same name, so the search is for that exact name.
						query.SetFromName(request.GetInput("shiptoname"));
						query.SetToName(request.GetInput("shiptoname"));
						customer = new QBCustomerComponent();
						customer.Option("EnforceMaxLength=False");
						query.SetQueryType(12);
						query.Search();
						// Only the first record of a list is used when a list has more than one
						// match.
						if (query.RecordCount() == 0)
						{
							vendor = new QBVendorComponent();
							vendor.Option("EnforceMaxLength=False");
							query.SetQueryType(1);
							query.Search();
							if (query.RecordCount() == 0)
							{
								employee = new QBEmployeeComponent();
								employee.Option("EnforceMaxLength=False");
								if (!InputHelper.IsEmpty(request.GetInput("conn")))
								{
									query.ApplyConnectionString(request.GetInput("conn"));
								}
								query.SetQBXMLVersion(setting);
								query.Config("IgnoreQBOEWarnings=True");
								query.SetQueryType(2);
								query.Search();
								if (query.RecordCount() == 0)
								{
									query.SetQueryType(101);
									query.SetQueryTypeName("OtherName");
									query.Search();
									if (query.RecordCount() == 0)
									{
										throw new QBOperationException("Ship to name must already exist in QuickBooks (under either Customer list, Vendor list, Employee list or Other list).");

									}
									otherEntity = new RecordValueReader();
									otherEntity.Config("EnforceMaxLength=False");
									otherEntity.Load(query.RecordXml(0));
									// Customer, vendor and other-name addresses are merged as they
									// are. Only employee and company addresses go through
									// ShipToAddress, which puts the name on the first line.
									order.SetShippingAddress(MergeAddress(request, "shipping", otherEntity.Value("OtherNameAddress")));
								}
								else
								{
									employee.Load(query.RecordXml(0));
									order.SetShippingAddress(this.ShipToAddress(request, employee.GetName(), employee.GetAddress()));
								}
							}
							else
							{
								vendor.Load(query.RecordXml(0));
								order.SetShippingAddress(MergeAddress(request, "shipping", vendor.GetAddress()));
							}
						}
						else
						{
							customer.Load(query.RecordXml(0));
							order.SetShippingAddress(MergeAddress(request, "shipping", customer.GetShippingAddress()));
						}
					}
				}
				else
				{
					// Without a ship-to entity, an add takes the company's address. An update
					// merges the shipping inputs into the order's current address.
					if (InputHelper.IsEmpty(request.GetInput("shiptoentityname")))
					{
						if (action.Equals("add"))
						{
							company = new CompanyComponent();
							if (!InputHelper.IsEmpty(request.GetInput("conn")))
							{
								company.ApplyConnectionString(request.GetInput("conn"));
							}
							company.Config("AuthFlags=15");
							company.Config("EnforceMaxLength=False");
							company.ReadCompany();
							order.SetShippingAddress(this.ShipToAddress(request, company.CompanyName(), company.Address()));
						}
						else
						{
							order.SetShippingAddress(MergeAddress(request, "shipping", order.GetShippingAddress()));
						}
					}
					else
					{
						// When a ship-to entity is named, the shipping address is cleared.
						order.SetShippingAddress("");
					}
				}
			}
			catch (System.Exception ex)
			{
				throw new QBOperationException(ex);
			}
		}

		protected internal void SetHeader(IScriptContext request, QBPurchaseOrderComponent order)
		{

			// Text inputs are skipped only when absent, so a given empty value is still passed on.
			// The flags and currency inputs below are skipped when empty as well.
			try
			{
				if (request.GetInput("referencenumber") != null)
				{
					order.SetRefNumber(request.GetInput("referencenumber"));
				}
				if (request.GetInput("vendorname") != null)
				{
					order.SetVendorName(request.GetInput("vendorname"));
				}
				if (request.GetInput("vendorid") != null)
				{
					order.SetVendorId(request.GetInput("vendorid"));
				}
				if (request.GetInput("vendormessage") != null)
				{
					order.SetVendorMessage(request.GetInput("vendormessage"));
				}
				if (request.GetInput("date") != null)
				{
					order.SetTransactionDate(FormatDate(request.GetInput("date")));
				}
				if (request.GetInput("duedate") != null)
				{
					order.SetDueDate(FormatDate(request.GetInput("duedate")));
				}
				if (request.GetInput("expecteddate") != null)
				{
					order.SetExpectedDate(FormatDate(request.GetInput("expecteddate")));
				}
				if (request.GetInput("shipmethod") != null)
				{
					order.SetShipMethodName(request.GetInput("shipmethod"));
				}
				if (request.GetInput("shipmethodid") != null)
				{
					order.SetShipMethodId(request.GetInput("shipmethodid"));
				}
				if (request.GetInput("terms") != null)
				{
					order.SetTermsName(request.GetInput("terms"));
				}
				if (request.GetInput("termsid") != null)
				{
					order.SetTermsId(request.GetInput("termsid"));
				}
				if (request.GetInput("memo") != null)
				{
					order.SetMemo(request.GetInput("memo"));
				}
				if (request.GetInput("fob") != null)
				{
					order.Option("FOB=" + request.GetInput("fob"));
				}
				if (request.GetInput("istobeemailed") != null)
				{
					order.Option("IsToBeEmailed=" + request.GetInput("istobeemailed"));
				}
				if (request.GetInput("istaxincluded") != null)
				{
					order.Option("IsTaxIncluded=" + request.GetInput("istaxincluded"));
				}
				if (request.GetInput("salestaxcodename") != null)
				{
					order.Option("SalesTaxCodeName=" + request.GetInput("salestaxcodename"));
				}
				if (request.GetInput("salestaxcodeid") != null)
				{
					order.Option("SalesTaxCodeId=" + request.GetInput("salestaxcodeid"));
				}
				if (request.GetInput("exchangerate") != null)
				{
					order.Option("ExchangeRate=" + request.GetInput("exchangerate"));
				}
				// Both vendormessage and message set the vendor message. message is applied later,
				// so it wins when both are given.
				if (request.GetInput("message") != null)
				{
					order.SetVendorMessage(request.GetInput("message"));
				}
				if (request.GetInput("template") != null)
				{
					order.Option("TemplateName=" + request.GetInput("template"));
				}
				if (request.GetInput("templateid") != null)
				{
					order.Option("TemplateId=" + request.GetInput("templateid"));
				}
				if (request.GetInput("class") != null)
				{
					order.Option("ClassName=" + request.GetInput("class"));
				}
				if (request.GetInput("classid") != null)
				{
					order.Option("ClassId=" + request.GetInput("classid"));
				}
				if (request.GetInput("shiptoentityname") != null)
				{
					order.SetShipToName(request.GetInput("shiptoentityname"));
				}
				if (request.GetInput("shiptoentityid") != null)
				{
					order.SetShipToId(request.GetInput("shiptoentityid"));
				}
				if (request.GetInput("other1") != null)
				{
					order.SetOther1(request.GetInput("other1"));
				}
				if (request.GetInput("other2") != null)
				{
					order.SetOther2(request.GetInput("other2"));
				}
				if (!InputHelper.IsEmpty(request.GetInput("istobeprinted")))
				{
					order.SetIsToBePrinted(TextConverter.IsTrue(request.GetInput("istobeprinted")));
				}
				if (!InputHelper.IsEmpty(request.GetInput("includelinkedtxns")))
				{
					order.SetIncludeLinkedTxns(TextConverter.IsTrue(request.GetInput("includelinkedtxns")));
				}
				// The closed flag is three-state: 1 true, 2 false. When the input is empty, the
				// flag keeps its current state.
				if (!InputHelper.IsEmpty(request.GetInput("ismanuallyclosed")))
				{
					if (TextConverter.IsTrue(request.GetInput("ismanuallyclosed")))
					{
						order.SetIsManuallyClosed(1);
					}
					else
					{
						order.SetIsManuallyClosed(2);
					}
				}
				if (!InputHelper.IsEmpty(request.GetInput("currencyname")))
				{
					order.Option("CurrencyName=" + request.GetInput("currencyname"));
				}
				if (!InputHelper.IsEmpty(request.GetInput("currencyid")))
				{
					order.Option("CurrencyId=" + request.GetInput("currencyid"));
				}
				
			}
			catch (System.Exception ex)
			{
				throw new QBOperationException(ex);
			}
		}

		/// <summary>
		/// Add mode rebuilds all lines from the item inputs. Update mode applies one change per
		/// item_behavior value: ADD, UPDATE or DELETE. In any other mode no line is touched.
		/// </summary>
		protected internal void SetLines(IScriptContext request, QBPurchaseOrderComponent order)
		{
			string[] existingLineIds = null;

			List<string> lineIds = new List<string>();

			int i = 0;

			string processedLineIds;

			string itemName;

			string itemId;

			string lineId;

			string groupName;

			string groupId;

			string description;

			string quantity;

			string unitOfMeasure;

			string className;

			string classId;

			string overrideAccount;

			string overrideAccountId;

			string partNumber;

			string rate;

			string amount;

			string serviceDate;

			string other1;

			string other2;

			string manuallyClosed;

			string customer;

			string customerId;

			bool isGroup;

			double lineRate, lineQuantity;
			int lineCount;
			string groupLineId, deleteAbsentLines, existingLineId;

			ArrayList groupLines = new ArrayList();

			int itemCount = 0;

			ItemGroupLineEditor groupLine;

			AttributeItem parameters;

			string[] itemParams;

			string behavior;

			int lineIndex, j;

			if (Mode() == BuilderMode.Update)
			{
				// The line IDs present before any change are kept for deleteabsentlines. Lines
				// that belong to a group are loaded into editors, so that group rows can be
				// applied to them.
				existingLineIds = new string[order.GetLineCount()];
				for (i = 0; i < order.GetLineCount(); i++)
				{
					existingLineIds[i] = order.GetLineLineId(i);
					if (!InputHelper.IsEmpty(order.GetLineItemGroupId(i)))
					{
						groupLine = new ItemGroupLineEditor();
						groupLine.SetKind(4);
						groupLine.SetVersion(order.GetVersion());
						groupLine.Load(order.GetLineXml(i));
						groupLines.Add(groupLine);
					}
				}
				itemCount = request.GetInputCount("item_behavior");
			}
			else
			{
				if (Mode() == BuilderMode.Add)
				{
					parameters = request.GetInputs();
					itemParams = parameters.FindNames("item*");
					// The line count is the largest count of any item* input. For example, three
					// itemname values and two itemquantity values give three lines.
					itemCount = 0;
					for (i = 0; i < itemParams.Length; i++)
					{
						if (parameters.CountValues(itemParams[i]) > itemCount)
						{
							itemCount = parameters.CountValues(itemParams[i]);
						}
					}
					order.ClearLines();
				}
			}
			// The list is comma-separated with a trailing comma, for example "A,B,". It is
			// searched with a leading comma added, so only whole IDs match.
			processedLineIds = "";
			for (i = 0; i < itemCount; i++)
			{
				itemName = request.GetInputAt("itemname", i);
				itemId = request.GetInputAt("itemid", i);
				lineId = request.GetInputAt("itemlineid", i);
				groupName = request.GetInputAt("itemgroup", i);
				groupId = request.GetInputAt("itemgroupid", i);
				description = request.GetInputAt("itemdescription", i);
				quantity = request.GetInputAt("itemquantity", i);
				unitOfMeasure = request.GetInputAt("itemunitofmeasure", i);
				className = request.GetInputAt("itemclass", i);
				classId = request.GetInputAt("itemclassid", i);
				overrideAccount = request.GetInputAt("itemoverrideaccount", i);
				overrideAccountId = request.GetInputAt("itemoverrideaccountid", i);
				partNumber = request.GetInputAt("itempartnumber", i);
				rate = request.GetInputAt("itemrate", i);
				// A trailing percent sign is dropped: "10%" is sent as "10".
				if (!(InputHelper.IsEmpty(rate)) && rate.EndsWith("%"))
				{
					rate = SubstringHelper.Between(rate, 0, rate.Length - 1);
				}
				amount = request.GetInputAt("itemamount", i);
				serviceDate = request.GetInputAt("itemservicedate", i);
				other1 = request.GetInputAt("itemother1", i);
				other2 = request.GetInputAt("itemother2", i);
				manuallyClosed = request.GetInputAt("itemmanuallyclosed", i);
				customer = request.GetInputAt("itemcustomer", i);
				customerId = request.GetInputAt("itemcustomerid", i);
				behavior = request.GetInputAt("item_behavior", i);

				// Distinct line IDs named by any row. A group editor is written back only if its
				// ID is in this list.
				if (!(lineIds.Contains(lineId)))
				{
					lineIds.Add(lineId);
				}

				lineIndex = i;
				if (Mode() == BuilderMode.Update)
				{
					if (InputHelper.IsEmpty(behavior))
					{
						throw new QBOperationException("The item_behavior must be specified for Update items.");
					}
					// A row that names a group or a line ID is offered to the group editors first.
					// If one of them takes it, the row is done.
					if (!(InputHelper.IsEmpty(groupName) && InputHelper.IsEmpty(groupId) && InputHelper.IsEmpty(lineId)))
					{
						if (ApplyGroupLine(groupLines, 4, request, i))
						{
							continue;
						}
					}
					if (behavior.ToUpper().Equals("ADD"))
					{
						// "-1" marks a new line that has no ID yet; the line is appended at the
						// end.
						lineId = "-1";
						lineIndex = order.GetLineCount();
						order.AppendLine();
					}
					else
					{
						// Every behavior other than ADD must name an existing line by its ID.
						if (!(InputHelper.IsEmpty(lineId)))
						{
							processedLineIds = processedLineIds + lineId + ",";
							lineIndex = Find(order.GetLineCount(), order.GetLineLineId, lineId);
							if (lineIndex < 0)
							{
								throw new QBOperationException("The line item of lineid " + lineId + " can not be found.");
							}
						}
						else
						{
							throw new QBOperationException("The itemlineid must be specified for update or delete line items.");
						}
					}
					if (behavior.ToUpper().Equals("DELETE"))
					{
						// Removal shifts later indexes. Later rows still find their lines, because
						// each row looks its line up by ID again.
						order.RemoveLine(lineIndex);
						continue;
					}
					else
					{
						if (behavior.ToUpper().Equals("UPDATE"))
						{
							// A null value means the input was not given, so the line keeps its
							// current item or group rather than losing it. An empty value counts
							// as given.
							if (groupName == null)
							{
								groupName = order.GetLineItemGroupName(lineIndex);
							}
							if (groupId == null)
							{
								groupId = order.GetLineItemGroupId(lineIndex);
							}
							if (itemName == null)
							{
								itemName = order.GetLineItemName(lineIndex);
							}
							if (itemId == null)
							{
								itemId = order.GetLineItemId(lineIndex);
							}
						}
					}
					// The line ID is rewritten on both found lines and new ones; new lines get
					// "-1".
					order.SetLineId(lineIndex, lineId);
				}
				else
				{
					if (Mode() == BuilderMode.Add)
					{
						order.AppendLine();
					}
				}
				isGroup = false;
				// A row is a group line when it gives a group name or ID, and an item line
				// otherwise.
				if (!(InputHelper.IsEmpty(groupName) && InputHelper.IsEmpty(groupId)))
				{
					isGroup = true;
				}
				else
				{                   
						if (!(InputHelper.IsEmpty(itemName) && InputHelper.IsEmpty(itemId)))
						{
							isGroup = false;
						}                    
				}
				// Quantity and unit of measure apply to both group lines and item lines; the other
				// fields apply to item lines only.
				if (!(InputHelper.IsEmpty(quantity)))
				{
					order.SetLineQuantity(lineIndex, quantity);
				}
				if (IsGiven(unitOfMeasure))
				{
					order.SetLineUnitOfMeasure(lineIndex, unitOfMeasure);
				}
				if (isGroup)
				{
					if (!(InputHelper.IsEmpty(groupName)))
					{
						order.SetLineItemGroupName(lineIndex, groupName);
					}
					if (!(InputHelper.IsEmpty(groupId)))
					{
						order.SetLineItemGroupId(lineIndex, groupId);
					}
				}
				else
				{
					if (!(InputHelper.IsEmpty(itemName)))
					{
						order.SetLineItemName(lineIndex, itemName);
					}
					if (!(InputHelper.IsEmpty(itemId)))
					{
						order.SetLineItemId(lineIndex, itemId);
					}
					if (IsGiven(description))
					{
						order.SetLineDescription(lineIndex, description);
					}
					if (IsGiven(className))
					{
						order.SetLineClassName(lineIndex, className);
					}
					if (IsGiven(classId))
					{
						order.SetLineClassId(lineIndex, classId);
					}
					if (IsGiven(overrideAccount))
					{
						order.SetLineOverrideItemAccountName(lineIndex, overrideAccount);
					}
					if (IsGiven(overrideAccountId))
					{
						order.SetLineOverrideItemAccountId(lineIndex, overrideAccountId);
					}
					if (IsGiven(partNumber))
					{
						order.SetLineManufacturerPartNumber(lineIndex, partNumber);
					}
					if (!(InputHelper.IsEmpty(rate)))
					{
						order.SetLineRate(lineIndex, rate);
					}
					if (!(InputHelper.IsEmpty(amount)))
					{
						order.SetLineAmount(lineIndex, amount);
					}
					if (IsGiven(serviceDate))
					{
						order.SetLineServiceDate(lineIndex, FormatDate(serviceDate));
					}
					if (IsGiven(other1))
					{
						order.SetLineOther1(lineIndex, other1);
					}
					if (IsGiven(other2))
					{
						order.SetLineOther2(lineIndex, other2);
					}
					if (IsGiven(manuallyClosed))
					{
						if (TextConverter.IsTrue(manuallyClosed))
						{
							order.SetLineIsManuallyClosed(lineIndex, 1);
						}
						else
						{
							order.SetLineIsManuallyClosed(lineIndex, 2);
						}
					}
					if (IsGiven(customer))
					{
						order.SetLineCustomerName(lineIndex, customer);
					}
					if (IsGiven(customerId))
					{
						order.SetLineCustomerId(lineIndex, customerId);
					}
				}
				// An UPDATE row with no amount gets its amount recomputed from the stored rate and
				// quantity. For example, rate 2.50 and quantity 4 give 10. This happens only when
				// both are zero or more.
				if (Mode() == BuilderMode.Update && behavior.ToUpper().Equals("UPDATE") && InputHelper.IsEmpty(amount))
				{
					lineRate = 0;
					lineQuantity = 0;
					lineRate = ParseNumber(order.GetLineRate(lineIndex));
					lineQuantity = ParseNumber(order.GetLineQuantity(lineIndex));
					if (lineRate >= 0 && lineQuantity >= 0)
					{
						order.SetLineAmount(lineIndex, FormatAmount(lineRate * lineQuantity));
					}
				}
			}
			if (Mode() == BuilderMode.Update)
			{
				for (i = 0; i < groupLines.Count; i++)
				{
					lineCount = order.GetLineCount();
					groupLine = (ItemGroupLineEditor)groupLines[i];
					groupLineId = groupLine.LineId();
					// A group editor marked "-1" becomes a new line at the end. Any other is
					// written over the line with its ID, but only when a row named that ID;
					// unnamed groups are left as they are.
					if (groupLineId.Equals("-1"))
					{
						order.AppendLine();
						order.SetGroupLineXml(lineCount, groupLine.ToXml());
					}
					else
					{
						if (lineIds.Contains(groupLineId))
						{
							processedLineIds = processedLineIds + groupLineId + ",";
							for (j = 0; j < lineCount; j++)
							{
								if (groupLineId.Equals(order.GetLineLineId(j)))
								{
									order.SetGroupLineXml(j, groupLine.ToXml());
									break;
								}
							}
						}
					}
				}
				if (Mode() == BuilderMode.Update)
				{
					if (!(InputHelper.IsEmpty(request.GetInput("deleteabsentlines"))))
					{
						deleteAbsentLines = request.GetInput("deleteabsentlines").ToLower();
						// The input is lower-cased before the check. Every line present before the
						// update whose ID was not processed is removed. For example, with existing
						// A, B, C and processed "A,C,", only B is removed.
						if (deleteAbsentLines.Contains("purchaseorderlineitems"))
						{
							for (i = 0; i < existingLineIds.Length; i++)
							{
								existingLineId = existingLineIds[i];
								if ((("," + processedLineIds).IndexOf("," + existingLineId + ",") == -1))
								{
									for (j = 0; j < order.GetLineCount(); j++)
									{
										if (existingLineId.Equals(order.GetLineLineId(j)))
										{
											order.RemoveLine(j);
											break;
										}
									}
								}
							}
						}
					}
				}
				if (order.GetLineCount() == 0)
				{
					// An update must leave at least one line.
					throw new QBOperationException("You may not delete the last Line Item in a Transaction. If you need to delete the transaction, perform a delete using the Transaction Id.");
				}
			}
		}

		protected internal void SetCustomFields(IScriptContext request, QBPurchaseOrderComponent order)
		{
			int fieldCount = request.GetInputCount("customfield_name");

			bool changed = false;

			int i;

			string fieldName;

			string fieldValue;

			// The order is read before the custom fields are set, and read again after a change so
			// the component holds the stored record.
			if (fieldCount > 0)
			{
				order.Read(order.GetId());
			}
			for (i = 0; i < fieldCount; i++)
			{
				fieldName = request.GetInputAt("customfield_name", i);
				if (!InputHelper.IsEmpty(fieldName))
				{
					fieldValue = request.GetInputAt("customfield_value", i);
					// A missing value sets the field to empty.
					fieldValue = fieldValue != null ? fieldValue : "";
					order.SetCustomField(fieldName, fieldValue);
					changed = true;
				}
			}
			if (changed)
			{
				order.Read(order.GetId());
			}
		}

		protected internal void ReturnResult(IScriptContext request, QBPurchaseOrderComponent order)
		{
			ReturnResultWithNext(request, order, "");
		}

    protected internal void ReturnResultWithNext(IScriptContext request, QBPurchaseOrderComponent order, string next)
		{

			try
			{
				LogResponse(request, order);
				// "lineitem" emits one row per line and "linkedtxn" one row per linked
				// transaction, each row with the header repeated. Any other value emits a single
				// row with everything. The comparison is case-sensitive.
				if (!(InputHelper.IsEmpty(request.GetInput("outputitem"))) && request.GetInput("outputitem").Equals("lineitem"))
				{
					WriteLines(request, order, true, next);
				}
				else
				{
					if (!(InputHelper.IsEmpty(request.GetInput("outputitem"))) && request.GetInput("outputitem").Equals("linkedtxn"))
					{
						WriteLinkedTxns(request, order, true, next);
					}
					else
					{
						WriteHeader(request, order);
						WriteLines(request, order, false, next);
						WriteLinkedTxns(request, order, false, next);
						request.SetOutput("rows@next", next);
						request.EmitRow();
					}
				}
			}
			catch (System.Exception ex)
			{
				throw new QBOperationException(ex);
			}
		}

		private void WriteHeader(IScriptContext request, QBPurchaseOrderComponent order)
		{
			request.SetOutput("id", order.GetId());
			request.SetOutput("referencenumber", order.GetRefNumber());
			request.SetOutput("vendorname", order.GetVendorName());
			request.SetOutput("vendorid", order.GetVendorId());
			request.SetOutput("vendormessage", order.GetVendorMessage());
			if (!InputHelper.IsEmpty(order.GetTransactionDate()))
			{
				request.SetOutput("date", order.GetTransactionDate());
			}
			if (!InputHelper.IsEmpty(order.GetDueDate()))
			{
				request.SetOutput("duedate", order.GetDueDate());
			}
			if (!InputHelper.IsEmpty(order.GetExpectedDate()))
			{
				request.SetOutput("expecteddate", order.GetExpectedDate());
			}
			request.SetOutput("shipmethod", order.GetShipMethodName());
			request.SetOutput("shipmethodid", order.GetShipMethodId());
			request.SetOutput("shiptoentityname", order.GetShipToName());
			request.SetOutput("shiptoentityid", order.GetShipToId());
			request.SetOutput("terms", order.GetTermsName());
			request.SetOutput("termsid", order.GetTermsId());
			request.SetOutput("memo", order.GetMemo());
			request.SetOutput("shipmethod", order.GetShipMethodName());
			request.SetOutput("shipmethodid", order.GetShipMethodId());
			request.SetOutput("message", order.GetVendorMessage());
			request.SetOutput("class", order.Option("ClassName"));
			request.SetOutput("classid", order.Option("ClassId"));
			request.SetOutput("itemcount", "" + order.GetLineCount());
			request.SetOutput("totalamount", order.GetTotalAmount());
			request.SetOutput("template", order.Option("TemplateName"));
			request.SetOutput("templateid", order.Option("TemplateId"));
			request.SetOutput("istobeprinted", "" + order.GetIsToBePrinted());
			request.SetOutput("includelinkedtxns", "" + order.GetIncludeLinkedTxns());
			request.SetOutput("isfullyreceived", "" + order.GetIsFullyReceived());
			request.SetOutput("fob", order.Option("FOB"));
			request.SetOutput("istobeemailed", order.Option("IsToBeEmailed"));
			request.SetOutput("istaxincluded", order.Option("IsTaxIncluded"));
			request.SetOutput("salestaxcodename", order.Option("SalesTaxCodeName"));
			request.SetOutput("salestaxcodeid", order.Option("SalesTaxCodeId"));
			request.SetOutput("currencyname", order.Option("CurrencyName"));
			request.SetOutput("currencyid", order.Option("CurrencyId"));
			request.SetOutput("exchangerate", order.Option("ExchangeRate"));
			request.SetOutput("other1", order.GetOther1());
			request.SetOutput("other2", order.GetOther2());
			int manuallyClosed = order.GetIsManuallyClosed();

			// The closed flag is output as NotSet, True or False for 0, 1 and 2; any other number
			// is output as a number.
			if (manuallyClosed == 0)
			{
				request.SetOutput("ismanuallyclosed", "NotSet");
			}
			else if (manuallyClosed == 1)
			{
				request.SetOutput("ismanuallyclosed", "True");
			}
			else if (manuallyClosed == 2)
			{
				request.SetOutput("ismanuallyclosed", "False");
			}
			else
			{
				request.SetOutput("ismanuallyclosed", manuallyClosed + "");
			}
			var response = new RecordValueReader();
			response.Config("EnforceMaxLength=False");
			response.Load(order.GetResponse());
			// The response's IsToBeEmailed value replaces the option value written above.
			request.SetOutput("istobeemailed", response.Value("IsToBeEmailed"));
			WriteAddress(request, "vendor", order.GetVendorAddress());
			WriteAddress(request, "shipping", order.GetShippingAddress());
			request.SetOutput("editsequence", order.Option("EditSequence"));
			request.SetOutput("txnnumber", order.Option("TransactionNumber"));
			if (!InputHelper.IsEmpty(order.Option("TimeCreated")))
			{
				request.SetOutput("timecreated", order.Option("TimeCreated"));
			}
			if (!InputHelper.IsEmpty(order.Option("TimeModified")))
			{
				request.SetOutput("timemodified", order.Option("TimeModified"));
			}
			int itemCount = order.GetLineCount();
			request.SetOutput("itemcount", itemCount + "");
			int transactionCount = order.GetLinkedTxnCount();
			request.SetOutput("transactioncount", transactionCount + "");
			WriteCustomFields(request, order.GetResponse());
		}

		private void WriteLinkedTxns(IScriptContext request, QBPurchaseOrderComponent order, bool emitRows, string next)
		{
			for (int i = 0; i < order.GetLinkedTxnCount(); i++)
			{
				request.SetOutput("transactionid#", order.GetLinkedTxnID(i));
				if (!InputHelper.IsEmpty(order.GetLinkedTxnDate(i)))
				{
					request.SetOutput("transactiondate#", order.GetLinkedTxnDate(i));
				}
				request.SetOutput("transactionlinktype#", order.GetLinkedLinkType(i));
				request.SetOutput("transactionreferencenumber#", order.GetLinkedRefNumber(i));
				request.SetOutput("transactiontype#", order.GetLinkedTxnType(i));
				request.SetOutput("transactionamount#", order.GetLinkedAmount(i));
				if (emitRows)
				{
					WriteHeader(request, order);
					request.SetOutput("rows@next", next);
					request.EmitRow();
				}
			}
		}

    private void WriteLines(IScriptContext request, QBPurchaseOrderComponent order, bool emitRows, string next)
		{
			for (int i = 0; i < order.GetLineCount(); i++)
			{
				request.SetOutput("itemid#", order.GetLineItemId(i));
				request.SetOutput("itemlineid#", order.GetLineLineId(i));
				request.SetOutput("itemname#", order.GetLineItemName(i));
				request.SetOutput("itemgroup#", order.GetLineItemGroupName(i));
				request.SetOutput("itemgroupid#", order.GetLineItemGroupId(i));
				request.SetOutput("itemquantity#", order.GetLineQuantity(i));
				string rate = order.GetLineRate(i);

				// Rates are output without their percent sign, the same form the input accepts.
				if (!(InputHelper.IsEmpty(rate)) && rate.EndsWith("%"))
				{
					rate = SubstringHelper.Between(rate, 0, rate.Length - 1);
				}
				request.SetOutput("itemrate#", rate);
				request.SetOutput("itemunitofmeasure#", order.GetLineUnitOfMeasure(i));
				request.SetOutput("itemclass#", order.GetLineClassName(i));
				request.SetOutput("itemclassid#", order.GetLineClassId(i));
				request.SetOutput("itemoverrideaccount#", order.GetLineOverrideItemAccountName(i));
				request.SetOutput("itemoverrideaccountid#", order.GetLineOverrideItemAccountId(i));
				request.SetOutput("itempartnumber#", order.GetLineManufacturerPartNumber(i));
				request.SetOutput("itemreceivedquantity#", order.GetLineReceivedQuantity(i));
				request.SetOutput("itemdescription#", order.GetLineDescription(i));
				request.SetOutput("itemservicedate#", order.GetLineServiceDate(i));
				request.SetOutput("itemcustomer#", order.GetLineCustomerName(i));
				request.SetOutput("itemcustomerid#", order.GetLineCustomerId(i));
				request.SetOutput("itemother1#", order.GetLineOther1(i));
				request.SetOutput("itemother2#", order.GetLineOther2(i));
				int manuallyClosed = order.GetLineIsManuallyClosed(i);

				if (manuallyClosed == 0)
				{
					request.SetOutput("itemmanuallyclosed#", "NotSet");
				}
				else if (manuallyClosed == 1)
				{
					request.SetOutput("itemmanuallyclosed#", "True");
				}
				else if (manuallyClosed == 2)
				{
					request.SetOutput("itemmanuallyclosed#", "False");
				}
				else
				{
					request.SetOutput("itemmanuallyclosed#", manuallyClosed + "");
				}


				string groupName = order.GetLineItemGroupName(i);

				// A group line gives one row for the group, with the group's total amount, and
				// then one row for each member.
				if (!InputHelper.IsEmpty(groupName))
				{
					ItemGroupLineEditor groupLine = new ItemGroupLineEditor();
					groupLine.SetKind(4);
					groupLine.SetVersion(order.GetVersion());
					groupLine.Load(order.GetLineXml(i));
					request.SetOutput("itemamount#", groupLine.TotalAmount());
					request.SetOutput("itemcustomfields#", CustomFieldsXml(request, order.GetLineXml(i), true));
					if (emitRows)
					{
						WriteHeader(request, order);
						request.SetOutput("rows@next", next);
						request.EmitRow();
					}
					for (int j = 0; j < groupLine.MemberCount(); j++)
					{
						request.SetOutput("itemamount#", groupLine.Amount(j));
						request.SetOutput("itemid#", groupLine.ItemId(j));
						request.SetOutput("itemlineid#", groupLine.MemberLineId(j));
						request.SetOutput("itemname#", groupLine.ItemName(j));
						request.SetOutput("itemgroup#", groupLine.ItemGroupName());
						request.SetOutput("itemgroupid#", groupLine.ItemGroupId());
						request.SetOutput("itemquantity#", groupLine.Quantity(j));
						rate = groupLine.Rate(j);

						if (!(InputHelper.IsEmpty(rate)) && rate.EndsWith("%"))
						{
							rate = SubstringHelper.Between(rate, 0, rate.Length - 1);
						}
						request.SetOutput("itemrate#", rate);
						request.SetOutput("itemunitofmeasure#", groupLine.UnitOfMeasure(j));
						request.SetOutput("itemclass#", groupLine.ClassName(j));
						request.SetOutput("itemclassid#", groupLine.ClassId(j));
						request.SetOutput("itemoverrideaccount#", groupLine.OverrideItemAccountName(j));
						request.SetOutput("itemoverrideaccountid#", groupLine.OverrideItemAccountId(j));
						// Members have no part number or received quantity of their own, so both
						// are output empty.
						request.SetOutput("itempartnumber#", "");
						request.SetOutput("itemreceivedquantity#", "");
						request.SetOutput("itemdescription#", groupLine.Description(j));
						request.SetOutput("itemservicedate#", groupLine.ServiceDate(j));
						request.SetOutput("itemcustomer#", groupLine.CustomerName(j));
						request.SetOutput("itemcustomerid#", groupLine.CustomerId(j));
						request.SetOutput("itemother1#", groupLine.Other1(j));
						request.SetOutput("itemother2#", groupLine.Other2(j));
						manuallyClosed = groupLine.IsManuallyClosed(j);

						if (manuallyClosed == 0)
						{
							request.SetOutput("itemmanuallyclosed#", "NotSet");
						}
						else if (manuallyClosed == 1)
						{
							request.SetOutput("itemmanuallyclosed#", "True");
						}
						else if (manuallyClosed == 2)
						{
							request.SetOutput("itemmanuallyclosed#", "False");
						}
						else
						{
							request.SetOutput("itemmanuallyclosed#", manuallyClosed + "");
						}
						request.SetOutput("itemcustomfields#", LineCustomFieldsXml(request, groupLine.MemberXml(j)));

						if (emitRows)
						{
							WriteHeader(request, order);
							request.SetOutput("rows@next", next);
							request.EmitRow();
						}
					}
				}
				else
				{
					request.SetOutput("itemcustomfields#", LineCustomFieldsXml(request, order.GetLineXml(i)));
					request.SetOutput("itemamount#", order.GetLineAmount(i));
					if (emitRows)
					{
						WriteHeader(request, order);
						request.SetOutput("rows@next", next);
						request.EmitRow();
					}
				}
			}
		}

		protected internal void LogRequest(IScriptContext request, QBPurchaseOrderComponent order)
		{
			string logFile = request.GetInput("logfile");

			// Nothing is logged unless a log file is given. Modes other than Add and Update log
			// only the operation's type name.
			if (!(InputHelper.IsEmpty(logFile)))
			{
				string message = "";

				if (Mode() == BuilderMode.Update)
				{
					message = message + "Update request:\r\n" + order.GetRequestText() + "\r\n";
				}
				else if (Mode() == BuilderMode.Add)
				{
					message = message + "Add request:\r\n" + order.GetRequestText() + "\r\n";
				}
				else
				{
					message = message + InputHelper.TypeName(this) + " request sent\r\n";
				}
				FileLog.Open(logFile).Write(IOLevels.QBXML, "\r\n" + message);
			}
		}

		protected internal void LogResponse(IScriptContext request, QBPurchaseOrderComponent order)
		{
			string logFile = request.GetInput("logfile");

			if (!(InputHelper.IsEmpty(logFile)))
			{
				FileLog.Open(logFile).Write(IOLevels.QBXML, "\r\nResponse:\r\n" + order.GetResponse());
			}
		}
	}
}

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;


namespace rqo150v
{
	internal class Fum : Fyi
	{		
		public static string T = "<output name=referencenumber            desc='Purchase Order number.'/><output name=id                       desc='Transaction ID.'/><output name=date                     desc='Transaction date.'/><output name=duedate                  desc='Date when payment is due.'/><output name=shipmethod                  desc='Shipping method.'/><output name=shipmethodid                desc='Shipping method.'/><output name=shiptoentityname         desc='Reference to entity to whom shipment is to be made.'/><output name=shiptoentityid           desc='Reference to entity to whom shipment is to be made.'/><output name=includelinkedtxns        desc='If you set IncludeLinkedTxns to true, then the returned object will include a list of all the transactions linked to the queried object.' /><output name=expecteddate             desc='Date when the shipment is expected.'/><output name=memo                     desc='Memo regarding this transaction.'/><output name=fob                      desc='Freight on board.'/><output name=istobeemailed            desc='Indicates whether the transaction is to be emailed.'/><output name=istaxincluded            desc='Indicates whether the dollar amounts in the line items include tax or not.'/><output name=salestaxcodename         desc='The type of sales tax that will be charged for this Purchase Order.'/><output name=salestaxcodeid           desc='The type of sales tax that will be charged for this Purchase Order.'/><output name=currencyname             desc='Name of the currency code used for this vendor. Requires QBXML Version 8.0 or higher.'/><output name=currencyid               desc='Id of the currency code used for this vendor. Requires QBXML Version 8.0 or higher.'/><output name=exchangerate             desc='Indicates the exchange rate for the transaction.'/><output name=other1                   desc='Pre-defined QuickBooks Custom Field.'/><output name=other2                   desc='Pre-defined QuickBooks Custom Field.'/><output name=terms                    desc='Payment terms.'/><output name=termsid                  desc='Payment terms.'/><output name=totalamount              desc='Total amount for this Purchase Order.'/><output name=message                  desc='Message to the vendor.'/><output name=class                    desc='A reference to the class of transaction.'/><output name=classid                  desc='A reference to the class of transaction.'/><output name=istobeprinted            desc='Indicates whether or not the transaction is to be printed.'/><output name=isfullyreceived          desc='Indicates whether all of the items in the purchase order have been received.'/><output name=ismanuallyclosed         desc='Whether the purchase order is manually closed.' /><output name=vendorname               desc='Vendor name this Purchase Order is issued to.'/><output name=vendorid                 desc='Id of the vendor this Purchase Order is issued to.'/><output name=vendormessage            desc='Message to appear to vendor.'/>" + Fyi.l("vendor", "PurchaseOrder", "vendor ") + Fyi.l("shipping", "PurchaseOrder", "shipping ") + "<output name=itemcount               desc='The count of line items.'/><output name=itemid#                 desc='Item ID.'/><output name=itemname#               desc='Item name.'/><output name=itemlineid#             desc='The line id of the item. This lineId can be used to update this item.'/><output name=itemgroup#              desc='Item group name.'/><output name=itemgroupid#            desc='Item group id.'/><output name=itemdescription#        desc='Item description.'/><output name=itemquantity#           desc='Item quantity.'/><output name=itemunitofmeasure#      desc='Unit of measure describing the Quantity.'/><output name=itemclass#              desc='Reference to the class of the item.'/><output name=itemclassid#            desc='Reference to the class of the item.'/><output name=itemoverrideaccount#    desc='An account which will override the default account for the line item.'/><output name=itemoverrideaccountid#  desc='An account which will override the default account for the line item.'/><output name=itempartnumber#         desc='The part number used by the manufacturer of the item.'/><output name=itemreceivedquantity#   desc='The quantity that has been received against this purchase order.'/><output name=itemrate#               desc='Item rate.'/><output name=itemamount#             desc='Total amount for this item.'/><output name=itemservicedate#        desc='Item date of service.'/><output name=itemother1#             desc='Standard QuickBooks Custom Field available for transaction line items.'/><output name=itemother2#             desc='Standard QuickBooks Custom Field available for transaction line items.'/><output name=itemmanuallyclosed#     desc='Manually Closed.'/><output name=itemcustomer#           desc='The name of the customer who ordered the item.'/><output name=itemcustomerid#         desc='The id of the customer who ordered the item.'/>" + Fyi.r + "<output name=txnnumber               desc='The transaction number.'/><output name=template                desc='Template used by this transaction.'/><output name=templateid              desc='Template used by this transaction.'/><output name=editsequence            desc='An identifier for this copy of the object, used for versioning.'/><output name=timecreated             desc='The time the Purchase Order was created.'/><output name=timemodified            desc='The time the Purchase Order was modified.'/>" + Fyi.e + Fyi.bhr;

		protected internal virtual string c()
		{
			
			string result;

			result = ("<input name=date                 desc='Transaction date (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/><input name=duedate                   desc='Date when payment is due (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/><input name=expecteddate              desc='Date when the shipment is expected (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/><input name=shipmethod                desc='Shipping method. This must exist in QuickBooks (in Ship Via List).'/><input name=shipmethodid              desc='Shipping method. This must exist in QuickBooks (in Ship Via List).'/><input name=shiptoentityname          desc='Reference to entity to whom shipment is to be made.'/><input name=shiptoentityid            desc='Reference to entity to whom shipment is to be made.'/><input name=includelinkedtxns         desc='If you set IncludeLinkedTxns to true, then the returned object will include a list of all the transactions linked to the queried object.' /><input name=istobeprinted             desc='Boolean indicating whether or not the transaction is to be printed.' />" + (dM() == 1 ? "<input name=ismanuallyclosed            desc='Whether the purchase order is manually closed.' />" : "") + "<input name=vendorname                desc='Vendor name this Purchase Order is to be issued to. Vendor must exist in QuickBooks (in Vendor list). Either vendorname or vendorid must be specified.'/><input name=vendorid                  desc='Vendor id this Purchase Order is to be issued to. Vendor must exist in QuickBooks (in Vendor list). Either vendorname or vendorid must be specified.'/><input name=vendormessage             desc='Message to appear to vendor.'/>" + Fyi.g("vendor", "PurchaseOrder", "vendor ") + Fyi.g("shipping", "PurchaseOrder", "shipping ") + "<input name=memo                      desc='Memo regarding this Purchase Order.'/><input name=fob                       desc='Freight on board.'/><input name=istobeemailed             desc='Indicates whether the transaction is to be emailed.'/><input name=istaxincluded             desc='Indicates whether the dollar amounts in the line items include tax or not.'/><input name=salestaxcodename          desc='The type of sales tax that will be charged for this Purchase Order.'/><input name=salestaxcodeid            desc='The type of sales tax that will be charged for this Purchase Order.'/><input name=currencyname              desc='Name of the currency code used for this purchaseorder. Requires QBXML Version 8.0 or higher.'/><input name=currencyid                desc='Id of the currency code used for this purchaseorder. Requires QBXML Version 8.0 or higher.'/><input name=exchangerate              desc='Indicates the exchange rate for the transaction.'/><input name=other1                    desc='Pre-defined QuickBooks Custom Field. Requires QBXML Version 6.0 or higher.'/><input name=other2                    desc='Pre-defined QuickBooks Custom Field. Requires QBXML Version 6.0 or higher.'/><input name=terms                     desc='Terms of payment, predefined within QuickBooks (in Terms List).' default='Net 30'/><input name=termsid                   desc='Terms of payment, predefined within QuickBooks (in Terms List).' /><input name=message                   desc='Message to the vendor to appear in the Purchase Order.'/><input name=class                     desc='A reference to the class of transaction.'/><input name=classid                   desc='A reference to the class of transaction.'/><input name=template                  desc='Template used by this transaction.'/><input name=templateid                desc='Template used by this transaction.'/><input name=itemname#                 desc='The name of the item. The item must exist in QuickBooks (in Item list).'/><input name=itemid#                   desc='The id of the item. The item must exist in QuickBooks (in Item list).'/><input name=itemgroup#                desc='Item group name. Reference to a group of line items this item is part of.'/><input name=itemgroupid#              desc='Item group id. Reference to a group of line items this item is part of.'/><input name=itemdescription#          desc='Item description.'/><input name=itemrate#                 desc='Item rate. Enter in the form of dollars and cents (i.e. 1.00).'/><input name=itemamount#               desc='Item amount. Enter in the form of dollars and cents (i.e. 1.00).'/><input name=itemquantity#             desc='The quanity of items or item groups.'/><input name=itemother1#               desc='Standard QuickBooks Custom Field available for transaction line items. Requires QBXML Version 6.0 or higher.'/><input name=itemother2#               desc='Standard QuickBooks Custom Field available for transaction line items. Requires QBXML Version 6.0 or higher.'/>" + (dM() == 1 ? "<input name=itemmanuallyclosed#      desc='Manually Closed.' />" : "") + "<input name=itemunitofmeasure#        desc='Unit of measure describing the Quantity. Requires QuickBooks 2008 or higher.'/><input name=itemclass#                desc='Reference to the class of the item.'/><input name=itemclassid#              desc='Reference to the class of the item.'/><input name=itemoverrideaccount#      desc='An account which will override the default account for the line item.'/><input name=itemoverrideaccountid#    desc='An account which will override the default account for the line item.'/><input name=itempartnumber#          desc='The part number used by the manufacturer of the item.'/><input name=itemservicedate#          desc='Item date of service (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/>" + (dM() == 1 ? "<input name=itemlineid#        desc='The line id of the item. This lineId used to update this item.' />" : "") + (dM() == 1 ? "<input name=item_behavior#      desc='The behavior for the item. This is required for updating items. There are three behaviors: Add, Delete and Update.' values='ADD,DELETE,UPDATE'/>" : "") + "<input name=itemcustomer#             desc='The name of the customer who ordered the item. This customer must exist in QuickBooks.'/><input name=itemcustomerid#           desc='The id of the customer who ordered the item. This customer must exist in QuickBooks.'/>");

			return result;

		}

		protected internal string t(lF request, string entityName, string address)
		{

			yAo parser;
			
			string result;

			try
			{
				parser = new yAo();
				parser.a(address);
				if (!parser.O().ToLower().Equals(entityName.ToLower()))
				{
					
					if (parser.f().Equals(""))
					{
						parser.i(parser.Y());
					}
					else
					{
						parser.i(parser.Y() + ", " + parser.f());
					}
					parser.Y(parser.Q());
					parser.S(parser.O());
					parser.D(entityName);
					address = parser.W();
				}
				parser.a(R(request, "shipping", address));
				result = parser.W();
			}
			catch (System.Exception ex)
			{
				throw new Hk(ex);
			}

			return result;
		}

		protected internal void h(lF request, ynl order, string action)
		{	
			ylk vendor;

			yWH employee;

			ynt otherEntity;

			yWl company;

			yWj customer;

			ynq query = new ynq();
			query.VV("EnforceMaxLength=False");
			string setting = request.sw("");
			query.U(setting);

			try
			{
				if (!(request.sw("shiptoname") == null))
				{
					if (!request.sw("shipto" + "name").Equals(""))
					{
						if (!Hu.Fo(request.sw("conn")))
						{
							query.i(request.sw("conn"));
						}
						query.U(setting);
						EE(request, query);
						query.xi(request.sw("shiptoname"));
						query.xf(request.sw("shiptoname"));
						customer = new yWj();
						customer.Ul("EnforceMaxLength=False");
						query.W(12);
						query.B();
						if (query.t() == 0)
						{
							vendor = new ylk();
							vendor.GY("EnforceMaxLength=False");
							query.W(1);
							query.B();
							if (query.t() == 0)
							{
								employee = new yWH();
								employee.oh("EnforceMaxLength=False");
								if (!Hu.Fo(request.sw("conn")))
								{
									query.i(request.sw("conn"));
								}
								query.U(setting);
								query.VV("IgnoreQBOEWarnings=True");
								query.W(2);
								query.B();
								if (query.t() == 0)
								{
									query.W(101);
									query.Vx("OtherName");
									query.B();
									if (query.t() == 0)
									{
										throw new Hk("Ship to name must already exist in QuickBooks (under either Customer list, Vendor list, Employee list or Other list).");

									}
									otherEntity = new ynt();
									otherEntity.c("EnforceMaxLength=False");
									otherEntity.D(query.Y(0));
									order.rM(R(request, "shipping", otherEntity.O("OtherNameAddress")));
								}
								else
								{
									employee.ot(query.Y(0));
									order.rM(this.t(request, employee.c(), employee.h()));
								}
							}
							else
							{
								vendor.GF(query.Y(0));
								order.rM(R(request, "shipping", vendor.D()));
							}
						}
						else
						{
							customer.Un(query.Y(0));
							order.rM(R(request, "shipping", customer.VP()));
						}
					}
				}
				else
				{
					if (Hu.Fo(request.sw("shiptoentityname")))
					{
						if (action.Equals("add"))
						{
							company = new yWl();
							if (!Hu.Fo(request.sw("conn")))
							{
								company.n(request.sw("conn"));
							}
							company.e("AuthFlags=15");
							company.e("EnforceMaxLength=False");
							company.VV();
							order.rM(this.t(request, company.g(), company.sJ()));
						}
						else
						{
							order.rM(R(request, "shipping", order.St()));
						}
					}
					else
					{
						order.rM("");
					}
				}
			}
			catch (System.Exception ex)
			{
				throw new Hk(ex);
			}
		}

		protected internal void V(lF request, ynl order)
		{

			try
			{
				if (request.sw("referencenumber") != null)
				{
					order.rs(request.sw("referencenumber"));
				}
				if (request.sw("vendorname") != null)
				{
					order.rd(request.sw("vendorname"));
				}
				if (request.sw("vendorid") != null)
				{
					order.rF(request.sw("vendorid"));
				}
				if (request.sw("vendormessage") != null)
				{
					order.rL(request.sw("vendormessage"));
				}
				if (request.sw("date") != null)
				{
					order.rE(n(request.sw("date")));
				}
				if (request.sw("duedate") != null)
				{
					order.V(n(request.sw("duedate")));
				}
				if (request.sw("expecteddate") != null)
				{
					order.g(n(request.sw("expecteddate")));
				}
				if (request.sw("shipmethod") != null)
				{
					order.rr(request.sw("shipmethod"));
				}
				if (request.sw("shipmethodid") != null)
				{
					order.rV(request.sw("shipmethodid"));
				}
				if (request.sw("terms") != null)
				{
					order.rA(request.sw("terms"));
				}
				if (request.sw("termsid") != null)
				{
					order.rw(request.sw("termsid"));
				}
				if (request.sw("memo") != null)
				{
					order.VJ(request.sw("memo"));
				}
				if (request.sw("fob") != null)
				{
					order.rH("FOB=" + request.sw("fob"));
				}
				if (request.sw("istobeemailed") != null)
				{
					order.rH("IsToBeEmailed=" + request.sw("istobeemailed"));
				}
				if (request.sw("istaxincluded") != null)
				{
					order.rH("IsTaxIncluded=" + request.sw("istaxincluded"));
				}
				if (request.sw("salestaxcodename") != null)
				{
					order.rH("SalesTaxCodeName=" + request.sw("salestaxcodename"));
				}
				if (request.sw("salestaxcodeid") != null)
				{
					order.rH("SalesTaxCodeId=" + request.sw("salestaxcodeid"));
				}
				if (request.sw("exchangerate") != null)
				{
					order.rH("ExchangeRate=" + request.sw("exchangerate"));
				}
				if (request.sw("message") != null)
				{
					order.rL(request.sw("message"));
				}
				if (request.sw("template") != null)
				{
					order.rH("TemplateName=" + request.sw("template"));
				}
				if (request.sw("templateid") != null)
				{
					order.rH("TemplateId=" + request.sw("templateid"));
				}
				if (request.sw("class") != null)
				{
					order.rH("ClassName=" + request.sw("class"));
				}
				if (request.sw("classid") != null)
				{
					order.rH("ClassId=" + request.sw("classid"));
				}
				if (request.sw("shiptoentityname") != null)
				{
					order.rb(request.sw("shiptoentityname"));
				}
				if (request.sw("shiptoentityid") != null)
				{
					order.rP(request.sw("shiptoentityid"));
				}
				if (request.sw("other1") != null)
				{
					order.VQ(request.sw("other1"));
				}
				if (request.sw("other2") != null)
				{
					order.Vx(request.sw("other2"));
				}
				if (!Hu.Fo(request.sw("istobeprinted")))
				{
					order.c(ylo.e(request.sw("istobeprinted")));
				}
				if (!Hu.Fo(request.sw("includelinkedtxns")))
				{
					order.U(ylo.e(request.sw("includelinkedtxns")));
				}
				if (!Hu.Fo(request.sw("ismanuallyclosed")))
				{
					if (ylo.e(request.sw("ismanuallyclosed")))
					{
						order.VN(1);
					}
					else
					{
						order.VN(2);
					}
				}
				if (!Hu.Fo(request.sw("currencyname")))
				{
					order.rH("CurrencyName=" + request.sw("currencyname"));
				}
				if (!Hu.Fo(request.sw("currencyid")))
				{
					order.rH("CurrencyId=" + request.sw("currencyid"));
				}
				
			}
			catch (System.Exception ex)
			{
				throw new Hk(ex);
			}
		}

		protected internal void g(lF request, ynl order)
		{
			string[] existingLineIds = null;

			jm<string> lineIds = new jm<string>();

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

			ju groupLines = new ju();

			int itemCount = 0;

			ynE groupLine;

			tu parameters;

			string[] itemParams;

			string behavior;

			int lineIndex, j;

			if (dM() == 1)
			{
				existingLineIds = new string[order.a()];
				for (i = 0; i < order.a(); i++)
				{
					existingLineIds[i] = order.J(i);
					if (!Hu.Fo(order.VT(i)))
					{
						groupLine = new ynE();
						groupLine.p(4);
						groupLine.xS(order.Sy());
						groupLine.WQ(order.Q(i));
						groupLines.Add(groupLine);
					}
				}
				itemCount = request.sC("item_behavior");
			}
			else
			{
				if (dM() == 0)
				{
					parameters = request.dd();
					itemParams = parameters.dd("item*");
					itemCount = 0;
					for (i = 0; i < itemParams.Length; i++)
					{
						if (parameters.ds(itemParams[i]) > itemCount)
						{
							itemCount = parameters.ds(itemParams[i]);
						}
					}
					order.U();
				}
			}
			processedLineIds = "";
			for (i = 0; i < itemCount; i++)
			{
				itemName = request.sq("itemname", i);
				itemId = request.sq("itemid", i);
				lineId = request.sq("itemlineid", i);
				groupName = request.sq("itemgroup", i);
				groupId = request.sq("itemgroupid", i);
				description = request.sq("itemdescription", i);
				quantity = request.sq("itemquantity", i);
				unitOfMeasure = request.sq("itemunitofmeasure", i);
				className = request.sq("itemclass", i);
				classId = request.sq("itemclassid", i);
				overrideAccount = request.sq("itemoverrideaccount", i);
				overrideAccountId = request.sq("itemoverrideaccountid", i);
				partNumber = request.sq("itempartnumber", i);
				rate = request.sq("itemrate", i);
				if (!(Hu.Fo(rate)) && rate.EndsWith("%"))
				{
					rate = jz.i(rate, 0, rate.Length - 1);
				}
				amount = request.sq("itemamount", i);
				serviceDate = request.sq("itemservicedate", i);
				other1 = request.sq("itemother1", i);
				other2 = request.sq("itemother2", i);
				manuallyClosed = request.sq("itemmanuallyclosed", i);
				customer = request.sq("itemcustomer", i);
				customerId = request.sq("itemcustomerid", i);
				behavior = request.sq("item_behavior", i);

				if (!(lineIds.Contains(lineId)))
				{
					lineIds.Add(lineId);
				}

				lineIndex = i;
				if (dM() == 1)
				{
					if (Hu.Fo(behavior))
					{
						throw new Hk("The item_behavior must be specified for Update items.");
					}
					if (!(Hu.Fo(groupName) && Hu.Fo(groupId) && Hu.Fo(lineId)))
					{
						if (u(groupLines, 4, request, i))
						{
							continue;
						}
					}
					if (behavior.ToUpper().Equals("ADD"))
					{
						lineId = "-1";
						lineIndex = order.a();
						order.f();
					}
					else
					{
						if (!(Hu.Fo(lineId)))
						{
							processedLineIds = processedLineIds + lineId + ",";
							lineIndex = Find(order.a(), order.J, lineId);
							if (lineIndex < 0)
							{
								throw new Hk("The line item of lineid " + lineId + " can not be found.");
							}
						}
						else
						{
							throw new Hk("The itemlineid must be specified for update or delete line items.");
						}
					}
					if (behavior.ToUpper().Equals("DELETE"))
					{
						order.k(lineIndex);
						continue;
					}
					else
					{
						if (behavior.ToUpper().Equals("UPDATE"))
						{
							if (groupName == null)
							{
								groupName = order.VE(lineIndex);
							}
							if (groupId == null)
							{
								groupId = order.VT(lineIndex);
							}
							if (itemName == null)
							{
								itemName = order.sV(lineIndex);
							}
							if (itemId == null)
							{
								itemId = order.sg(lineIndex);
							}
						}
					}
					order.O(lineIndex, lineId);
				}
				else
				{
					if (dM() == 0)
					{
						order.f();
					}
				}
				isGroup = false;
				if (!(Hu.Fo(groupName) && Hu.Fo(groupId)))
				{
					isGroup = true;
				}
				else
				{                   
						if (!(Hu.Fo(itemName) && Hu.Fo(itemId)))
						{
							isGroup = false;
						}                    
				}
				if (!(Hu.Fo(quantity)))
				{
					order.h(lineIndex, quantity);
				}
				if (p(unitOfMeasure))
				{
					order.p(lineIndex, unitOfMeasure);
				}
				if (isGroup)
				{
					if (!(Hu.Fo(groupName)))
					{
						order.sh(lineIndex, groupName);
					}
					if (!(Hu.Fo(groupId)))
					{
						order.sp(lineIndex, groupId);
					}
				}
				else
				{
					if (!(Hu.Fo(itemName)))
					{
						order.J(lineIndex, itemName);
					}
					if (!(Hu.Fo(itemId)))
					{
						order.m(lineIndex, itemId);
					}
					if (p(description))
					{
						order.e(lineIndex, description);
					}
					if (p(className))
					{
						order.W(lineIndex, className);
					}
					if (p(classId))
					{
						order.X(lineIndex, classId);
					}
					if (p(overrideAccount))
					{
						order.si(lineIndex, overrideAccount);
					}
					if (p(overrideAccountId))
					{
						order.sJ(lineIndex, overrideAccountId);
					}
					if (p(partNumber))
					{
						order.sW(lineIndex, partNumber);
					}
					if (!(Hu.Fo(rate)))
					{
						order.c(lineIndex, rate);
					}
					if (!(Hu.Fo(amount)))
					{
						order.g(lineIndex, amount);
					}
					if (p(serviceDate))
					{
						order.sO(lineIndex, n(serviceDate));
					}
					if (p(other1))
					{
						order.sm(lineIndex, other1);
					}
					if (p(other2))
					{
						order.se(lineIndex, other2);
					}
					if (p(manuallyClosed))
					{
						if (ylo.e(manuallyClosed))
						{
							order.sc(lineIndex, 1);
						}
						else
						{
							order.sc(lineIndex, 2);
						}
					}
					if (p(customer))
					{
						order.D(lineIndex, customer);
					}
					if (p(customerId))
					{
						order.Z(lineIndex, customerId);
					}
				}
				if (dM() == 1 && behavior.ToUpper().Equals("UPDATE") && Hu.Fo(amount))
				{
					lineRate = 0;
					lineQuantity = 0;
					lineRate = U(order.sJ(lineIndex));
					lineQuantity = U(order.sc(lineIndex));
					if (lineRate >= 0 && lineQuantity >= 0)
					{
						order.g(lineIndex, J(lineRate * lineQuantity));
					}
				}
			}
			if (dM() == 1)
			{
				for (i = 0; i < groupLines.S(); i++)
				{
					lineCount = order.a();
					groupLine = (ynE)groupLines.U(i);
					groupLineId = groupLine.l();
					if (groupLineId.Equals("-1"))
					{
						order.f();
						order.i(lineCount, groupLine.V());
					}
					else
					{
						if (lineIds.Contains(groupLineId))
						{
							processedLineIds = processedLineIds + groupLineId + ",";
							for (j = 0; j < lineCount; j++)
							{
								if (groupLineId.Equals(order.J(j)))
								{
									order.i(j, groupLine.V());
									break;
								}
							}
						}
					}
				}
				if (dM() == 1)
				{
					if (!(Hu.Fo(request.sw("deleteabsentlines"))))
					{
						deleteAbsentLines = request.sw("deleteabsentlines").ToLower();
						if (deleteAbsentLines.Contains("purchaseorderlineitems"))
						{
							for (i = 0; i < existingLineIds.Length; i++)
							{
								existingLineId = existingLineIds[i];
								if ((("," + processedLineIds).IndexOf("," + existingLineId + ",") == -1))
								{
									for (j = 0; j < order.a(); j++)
									{
										if (existingLineId.Equals(order.J(j)))
										{
											order.k(j);
											break;
										}
									}
								}
							}
						}
					}
				}
				if (order.a() == 0)
				{
					throw new Hk("You may not delete the last Line Item in a Transaction. If you need to delete the transaction, perform a delete using the Transaction Id.");
				}
			}
		}

		protected internal void U(lF request, ynl order)
		{
			int fieldCount = request.sC("customfield_name");

			bool changed = false;

			int i;

			string fieldName;

			string fieldValue;

			if (fieldCount > 0)
			{
				order.ro(order.Sr());
			}
			for (i = 0; i < fieldCount; i++)
			{
				fieldName = request.sq("customfield_name", i);
				if (!Hu.Fo(fieldName))
				{
					fieldValue = request.sq("customfield_value", i);
					fieldValue = fieldValue != null ? fieldValue : "";
					order.sX(fieldName, fieldValue);
					changed = true;
				}
			}
			if (changed)
			{
				order.ro(order.Sr());
			}
		}

		protected internal void c(lF request, ynl order)
		{
			k(request, order, "");
		}

    protected internal void k(lF request, ynl order, string next)
		{

			try
			{
				Q(request, order);
				if (!(Hu.Fo(request.sw("outputitem"))) && request.sw("outputitem").Equals("lineitem"))
				{
					k(request, order, true, next);
				}
				else
				{
					if (!(Hu.Fo(request.sw("outputitem"))) && request.sw("outputitem").Equals("linkedtxn"))
					{
						U(request, order, true, next);
					}
					else
					{
						k(request, order);
						k(request, order, false, next);
						U(request, order, false, next);
						request.su("rows@next", next);
						request.dx();
					}
				}
			}
			catch (System.Exception ex)
			{
				throw new Hk(ex);
			}
		}

		private void k(lF request, ynl order)
		{
			request.su("id", order.Sr());
			request.su("referencenumber", order.SM());
			request.su("vendorname", order.SV());
			request.su("vendorid", order.Si());
			request.su("vendormessage", order.SC());
			if (!Hu.Fo(order.Sa()))
			{
				request.su("date", order.Sa());
			}
			if (!Hu.Fo(order.X()))
			{
				request.su("duedate", order.X());
			}
			if (!Hu.Fo(order.S()))
			{
				request.su("expecteddate", order.S());
			}
			request.su("shipmethod", order.SH());
			request.su("shipmethodid", order.SN());
			request.su("shiptoentityname", order.SP());
			request.su("shiptoentityid", order.SG());
			request.su("terms", order.Sw());
			request.su("termsid", order.SU());
			request.su("memo", order.l());
			request.su("shipmethod", order.SH());
			request.su("shipmethodid", order.SN());
			request.su("message", order.SC());
			request.su("class", order.rH("ClassName"));
			request.su("classid", order.rH("ClassId"));
			request.su("itemcount", "" + order.a());
			request.su("totalamount", order.Sf());
			request.su("template", order.rH("TemplateName"));
			request.su("templateid", order.rH("TemplateId"));
			request.su("istobeprinted", "" + order.t());
			request.su("includelinkedtxns", "" + order.B());
			request.su("isfullyreceived", "" + order.J());
			request.su("fob", order.rH("FOB"));
			request.su("istobeemailed", order.rH("IsToBeEmailed"));
			request.su("istaxincluded", order.rH("IsTaxIncluded"));
			request.su("salestaxcodename", order.rH("SalesTaxCodeName"));
			request.su("salestaxcodeid", order.rH("SalesTaxCodeId"));
			request.su("currencyname", order.rH("CurrencyName"));
			request.su("currencyid", order.rH("CurrencyId"));
			request.su("exchangerate", order.rH("ExchangeRate"));
			request.su("other1", order.SX());
			request.su("other2", order.SS());
			int manuallyClosed = order.V();

			if (manuallyClosed == 0)
			{
				request.su("ismanuallyclosed", "NotSet");
			}
			else if (manuallyClosed == 1)
			{
				request.su("ismanuallyclosed", "True");
			}
			else if (manuallyClosed == 2)
			{
				request.su("ismanuallyclosed", "False");
			}
			else
			{
				request.su("ismanuallyclosed", manuallyClosed + "");
			}
			var response = new ynt();
			response.c("EnforceMaxLength=False");
			response.D(order.SJ());
			request.su("istobeemailed", response.O("IsToBeEmailed"));
			p(request, "vendor", order.SE());
			p(request, "shipping", order.St());
			request.su("editsequence", order.rH("EditSequence"));
			request.su("txnnumber", order.rH("TransactionNumber"));
			if (!Hu.Fo(order.rH("TimeCreated")))
			{
				request.su("timecreated", order.rH("TimeCreated"));
			}
			if (!Hu.Fo(order.rH("TimeModified")))
			{
				request.su("timemodified", order.rH("TimeModified"));
			}
			int itemCount = order.a();
			request.su("itemcount", itemCount + "");
			int transactionCount = order.i();
			request.su("transactioncount", transactionCount + "");
			f(request, order.SJ());
		}

		private void U(lF request, ynl order, bool emitRows, string next)
		{
			for (int i = 0; i < order.i(); i++)
			{
				request.su("transactionid#", order.Vc(i));
				if (!Hu.Fo(order.Vo(i)))
				{
					request.su("transactiondate#", order.Vo(i));
				}
				request.su("transactionlinktype#", order.Vg(i));
				request.su("transactionreferencenumber#", order.VU(i));
				request.su("transactiontype#", order.Vk(i));
				request.su("transactionamount#", order.VH(i));
				if (emitRows)
				{
					k(request, order);
					request.su("rows@next", next);
					request.dx();
				}
			}
		}

    private void k(lF request, ynl order, bool emitRows, string next)
		{
			for (int i = 0; i < order.a(); i++)
			{
				request.su("itemid#", order.sg(i));
				request.su("itemlineid#", order.J(i));
				request.su("itemname#", order.sV(i));
				request.su("itemgroup#", order.VE(i));
				request.su("itemgroupid#", order.VT(i));
				request.su("itemquantity#", order.sc(i));
				string rate = order.sJ(i);

				if (!(Hu.Fo(rate)) && rate.EndsWith("%"))
				{
					rate = jz.i(rate, 0, rate.Length - 1);
				}
				request.su("itemrate#", rate);
				request.su("itemunitofmeasure#", order.sk(i));
				request.su("itemclass#", order.sQ(i));
				request.su("itemclassid#", order.Vy(i));
				request.su("itemoverrideaccount#", order.VP(i));
				request.su("itemoverrideaccountid#", order.Vb(i));
				request.su("itempartnumber#", order.VL(i));
				request.su("itemreceivedquantity#", order.Vd(i));
				request.su("itemdescription#", order.sU(i));
				request.su("itemservicedate#", order.VM(i));
				request.su("itemcustomer#", order.VV(i));
				request.su("itemcustomerid#", order.Vr(i));
				request.su("itemother1#", order.Vw(i));
				request.su("itemother2#", order.VA(i));
				int manuallyClosed = order.VF(i);

				if (manuallyClosed == 0)
				{
					request.su("itemmanuallyclosed#", "NotSet");
				}
				else if (manuallyClosed == 1)
				{
					request.su("itemmanuallyclosed#", "True");
				}
				else if (manuallyClosed == 2)
				{
					request.su("itemmanuallyclosed#", "False");
				}
				else
				{
					request.su("itemmanuallyclosed#", manuallyClosed + "");
				}


				string groupName = order.VE(i);

				if (!Hu.Fo(groupName))
				{
					ynE groupLine = new ynE();
					groupLine.p(4);
					groupLine.xS(order.Sy());
					groupLine.WQ(order.Q(i));
					request.su("itemamount#", groupLine.O());
					request.su("itemcustomfields#", Q(request, order.Q(i), true));
					if (emitRows)
					{
						k(request, order);
						request.su("rows@next", next);
						request.dx();
					}
					for (int j = 0; j < groupLine.D(); j++)
					{
						request.su("itemamount#", groupLine.R(j));
						request.su("itemid#", groupLine.O(j));
						request.su("itemlineid#", groupLine.xQ(j));
						request.su("itemname#", groupLine.Z(j));
						request.su("itemgroup#", groupLine.p());
						request.su("itemgroupid#", groupLine.a());
						request.su("itemquantity#", groupLine.xR(j));
						rate = groupLine.xh(j);

						if (!(Hu.Fo(rate)) && rate.EndsWith("%"))
						{
							rate = jz.i(rate, 0, rate.Length - 1);
						}
						request.su("itemrate#", rate);
						request.su("itemunitofmeasure#", groupLine.xB(j));
						request.su("itemclass#", groupLine.c(j));
						request.su("itemclassid#", groupLine.t(j));
						request.su("itemoverrideaccount#", groupLine.xD(j));
						request.su("itemoverrideaccountid#", groupLine.xm(j));
						request.su("itempartnumber#", "");
						request.su("itemreceivedquantity#", "");
						request.su("itemdescription#", groupLine.S(j));
						request.su("itemservicedate#", groupLine.xc(j));
						request.su("itemcustomer#", groupLine.B(j));
						request.su("itemcustomerid#", groupLine.J(j));
						request.su("itemother1#", groupLine.xp(j));
						request.su("itemother2#", groupLine.xl(j));
						manuallyClosed = groupLine.xW(j);

						if (manuallyClosed == 0)
						{
							request.su("itemmanuallyclosed#", "NotSet");
						}
						else if (manuallyClosed == 1)
						{
							request.su("itemmanuallyclosed#", "True");
						}
						else if (manuallyClosed == 2)
						{
							request.su("itemmanuallyclosed#", "False");
						}
						else
						{
							request.su("itemmanuallyclosed#", manuallyClosed + "");
						}
						request.su("itemcustomfields#", Y(request, groupLine.D(j)));

						if (emitRows)
						{
							k(request, order);
							request.su("rows@next", next);
							request.dx();
						}
					}
				}
				else
				{
					request.su("itemcustomfields#", Y(request, order.Q(i)));
					request.su("itemamount#", order.Vs(i));
					if (emitRows)
					{
						k(request, order);
						request.su("rows@next", next);
						request.dx();
					}
				}
			}
		}

		protected internal void J(lF request, ynl order)
		{
			string logFile = request.sw("logfile");

			if (!(Hu.Fo(logFile)))
			{
				string message = "";

				if (dM() == 1)
				{
					message = message + "Update request:\r\n" + order.SB() + "\r\n";
				}
				else if (dM() == 0)
				{
					message = message + "Add request:\r\n" + order.SB() + "\r\n";
				}
				else
				{
					message = message + Hu.Qn(this) + " request sent\r\n";
				}
				iA.p(logFile).c(2, "\r\n" + message);
			}
		}

		protected internal void Q(lF request, ynl order)
		{
			string logFile = request.sw("logfile");

			if (!(Hu.Fo(logFile)))
			{
				iA.p(logFile).c(2, "\r\nResponse:\r\n" + order.SJ());
			}
		}
	}
}

using System;
using System.Collections.Generic;
using System.Transactions;
using rqo150v;

namespace rqo150v
{
	internal class FDA : Fyi {
		public static string P;
		public static string bhx;

		static FDA() {
			P = "<output name=referencenumber            desc='Transaction reference number.'/><output name=id                       desc='The transaction ID.'/><output name=customername             desc='Customer name this transaction is recorded under.'/><output name=date                     desc='The transaction date.'/><output name=shipmethod               desc='The shipping method.'/><output name=shipdate                 desc='The shipping date.'/><output name=memo                     desc='A memo regarding this transaction.'/><output name=amount                   desc='Total amount for this transaction.'/><output name=fob                      desc='Freight on board.'/><output name=template                 desc='The name of an existing template to apply to the transaction.'/><output name=templateid               desc='The ID of an existing template to apply to the transaction.'/><output name=customersalestax         desc='Reference to sales tax information for the customer.'/><output name=customersalestaxid       desc='Reference to sales tax information for the customer.'/><output name=class                    desc='A reference to the class of transaction.'/><output name=classid                  desc='A reference to the class of transaction.'/><output name=exchangerate             desc='Indicates the exchange rate for the transaction.'/><output name=message                  desc='A message to the customer.'/><output name=salesrep                 desc='Reference to (initials of) sales rep.'/>"
				+ Fyi.l("billing", "CreditMemo", "billing ")
				+ Fyi.l("shipping", "CreditMemo", "shipping ")
				+ "<output name=subtotal                 desc='The gross subtotal. This does not include tax/amount already paid.'/><output name=tax                      desc='Total sales tax applied to this transaction.'/><output name=taxitem                 desc='The agency or group sales tax is paid to.'/><output name=taxitemid               desc='The agency or group sales tax is paid to.'/><output name=taxpercent               desc='Percentage charged for sales tax.'/><output name=itemcount                desc='The count of line items.'/><output name=itemid#                  desc='The item ID.'/><output name=itemlineid#              desc='Identification number of the transaction line, used for Updates.'/><output name=itemname#                desc='The name of the item.'/><output name=itemgroup#               desc='The item group name. Reference to a group of line items this item is a part of.'/><output name=itemdescription#         desc='A description of the item.'/><output name=itemunitofmeasure#       desc='Unit of measure describing the Quantity.'/><output name=itemratepercent#         desc='A markup or discount percentage.'/><output name=itemclass#               desc='Reference to the class of the item.'/><output name=itemservicedate#         desc='For Items that represent a service, ServiceDate refers to the date of service.'/><output name=itemoverrideaccount#     desc='An account which will override the default account for the line item.'/><output name=itemquantity#            desc='The quantity of the Item or ItemGroup specified in this line.'/><output name=itemrate#                desc='The unit rate charged for this item. Enter in the form of dollars and cents (i.e. 1.00).'/><output name=itemtaxcode#             desc='Sales tax information for this item (taxable or non-taxable).'/><output name=itempricelevel#          desc='Item price level name. This must exist in QuickBooks (Price Level list).'/><output name=itemother1#              desc='Standard QuickBooks Custom Field available for transaction line items.'/><output name=itemother2#              desc='Standard QuickBooks Custom Field available for transaction line items.'/><output name=itemamount#              desc='Total amount for this item.'/><output name=iteminventorysiteid#     desc='The inventory site id of this item. This needs QBXML version at least 10.0.'/><output name=iteminventorysitename#   desc='The inventory site name of this item. This needs QBXML version at least 10.0.'/><output name=itemserialnumber#        desc='The serial number of this item. This needs QBXML version at least 11.0.'/><output name=itemlotnumber#           desc='The lot number of this item. This needs QBXML version at least 11.0.'/>"
				+ Fyi.r;
			bhx = P + Fyi.e + "<output name=ispending                desc='Transaction status (whether this transaction has been completed or it is still pending).'/><output name=ponumber                 desc='The purchase order number.'/><output name=terms                    desc='The payment terms.'/><output name=termsid                  desc='The payment terms.'/><output name=accountsreceivable       desc='A reference to the Accounts Receivable account where the money received from this transaction will go.'/><output name=accountsreceivableid     desc='A reference to the Accounts Receivable account where the money received from this transaction will go.'/><output name=includelinkedtxns        desc='Indicates whether to include linked transactions in the response.'/><output name=istobeprinted            desc='Indicates whether or not the transaction is to be printed.'/><output name=istobeemailed            desc='Indicates whether or not the transaction is to be emailed.'/><output name=istaxincluded            desc='Determines if tax is included in the transaction amount. Only available in international editions of QuickBooks.'/><output name=creditremaining          desc='Remaining credit.'/><output name=duedate                  desc='Date when credit is due.'/><output name='txnnumber'              desc='The transaction number.' /><output name=timecreated              desc='The time the creditmemo was created.'/><output name=timemodified             desc='The time the creditmemo was modified.'/><output name=editsequence             desc='An identifier for this copy of the object, used for versioning.'/>" + Fyi.bhr;
		}

		protected internal virtual string Q() {
			return "<input name=date                 desc='Transaction date (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format). Required when adding a transaction (Credit Memo, Invoice, etc.) using QuickBooks Online.'/>" + "<input name=shipmethod                   desc='Shipping method. This must exist in QuickBooks (in Ship Via List).'/>" + "<input name=shipdate                  desc='Shipping date (in in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/>" + Fyi.g("billing", "CreditMemo", "billing ") + Fyi.g("shipping", "CreditMemo", "shipping ") + "<input name=memo                      desc='Memo regarding this transaction.'/>" + "<input name=fob                       desc='Freight on board.'/>" + "<input name=template                  desc='The name of an existing template to apply to the transaction.'/>" + "<input name=templateid                desc='The ID of an existing template to apply to the transaction.'/>" + "<input name=customersalestax          desc='Reference to sales tax information for the customer.'/>" + "<input name=customersalestaxid        desc='Reference to sales tax information for the customer.'/>" + "<input name=class                     desc='A reference to the class of transaction.'/>" + "<input name=classid                   desc='A reference to the class of transaction.'/>" + "<input name=exchangerate              desc='Indicates the exchange rate for the transaction.'/>" + "<input name=taxitem                   desc='The agency or group sales tax is paid to.'/>" + "<input name=taxitemid                 desc='The agency or group sales tax is paid to.'/>" + "<input name=message                   desc='Message to vendor/customer to appear in the invoice/salesreceipt/creditmemo. This must exist in QuickBooks (in Customer Message list).'/>" + "<input name=messageid                 desc='Message to vendor/customer to appear in the invoice/salesreceipt/creditmemo. This must exist in QuickBooks (in Customer Message list).'/>" + "<input name=salesrep                  desc='Reference to (initials of) sales rep. This must exist in QuickBooks (in Sales Rep List).'/>" + "<input name=salesrepid                desc='Reference to (initials of) sales rep. This must exist in QuickBooks (in Sales Rep List).'/>" + "<input name=itemname#                 desc='Item name. Item must exist in QuickBooks (in Item list). For item group, leave empty.'/>" + "<input name=itemid#                   desc='Item id. Item must exist in QuickBooks (in Item list). For item group, leave empty.'/>" + "<input name=itemgroup#                desc='Item group name. Reference to a group of line items.'/>" + "<input name=itemgroupid#              desc='Item group id. Reference to a group of line items.'/>" + "<input name=itemdescription#          desc='A description of the item.'/>" + "<input name=itemunitofmeasure#        desc='Unit of measure describing the Quantity.'/>" + "<input name=itemratepercent#          desc='A markup or discount percentage.'/>" + "<input name=itemclass#                desc='Reference to the class of the item.'/>" + "<input name=itemclassid#              desc='Reference to the class of the item.'/>" + "<input name=itemservicedate#          desc='For Items that represent a service, ServiceDate refers to the date of service.'/>" + "<input name=itemoverrideaccount#      desc='An account which will override the default account for the line item.'/>" + "<input name=itemrate#                 desc='The unit rate charged for this item. Enter in the form of dollars and cents (i.e. 1.00).'/>" + "<input name=itemamount#               desc='This property represents the total amount of a transaction line. Enter in the form of dollars and cents (i.e. 1.00).'/>" + "<input name=iteminventorysiteid#      desc='The inventory site id of this item. This needs QBXML version at least 10.0.'/>" + "<input name=iteminventorysitename#    desc='The inventory site name of this item. This needs QBXML version at least 10.0.'/>" + "<input name=itemserialnumber#         desc='The serial number of this item. This needs QBXML version at least 11.0. You can specify either itemserialnumber or itemlotnumber.'/>" + "<input name=itemlotnumber#            desc='The lot number of this item. This needs QBXML version at least 11.0. You can specify either itemserialnumber or itemlotnumber.'/>" + "<input name=itemtaxcode#              desc='Item tax code name (TAX or NON or any other custom tax code the user has defined in QuickBooks).'/>" + "<input name=itemtaxcodeid#            desc='Item tax code id.'/>" + "<input name=itempricelevel#           desc='Item price level name. This must exist in QuickBooks (Price Level list).'/>" + "<input name=itempricelevelid#         desc='Item price level name. This must exist in QuickBooks (Price Level list).'/>" + "<input name=itemother1#               desc='Standard QuickBooks Custom Field available for transaction line items.'/>" + "<input name=itemother2#               desc='Standard QuickBooks Custom Field available for transaction line items.'/>" + ((dM() == 1) ? "<input name=itemlineid#      desc='Identification number of the transaction line, used for Updates.' />" : "") + ((dM() == 1) ? "<input name=item_behavior#    desc='The behavior for the item. This is required for updating items. There are three behaviors: Add, Delete and Update.' values='ADD,DELETE,UPDATE'/>" : "") + "<input name=itemquantity#             desc='The quantity of the Item or ItemGroup specified in this line.'/>";
		}


		protected internal virtual string D() {
			return "<input name=ponumber             desc='The purchase order number.'/>" + "<input name=terms                     desc='Terms of payment, predefined within QuickBooks (in Terms List).'/>" + "<input name=termsid                   desc='Terms of payment, predefined within QuickBooks (in Terms List).'/>" + "<input name=accountsreceivable        desc='A reference to the Accounts Receivable account where the money received from this transaction will go.'/>" + "<input name=accountsreceivableid      desc='A reference to the Accounts Receivable account where the money received from this transaction will go.'/>" + "<input name=includelinkedtxns         desc='Indicates whether to include linked transactions in the response.'/>" + "<input name=istobeprinted             desc='Indicates whether or not the transaction is to be printed.'/>" + "<input name=istobeemailed             desc='Indicates whether or not the transaction is to be emailed.'/>" + "<input name=istaxincluded             desc='Determines if tax is included in the transaction amount. Only available in international editions of QuickBooks.'/>" + "<input name=duedate                   desc='Date when credit is due (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/>" + "<input name=ispending                 desc='Boolean indicating the transaction status (whether this transaction has been completed or it is still pending).'/>" + Q();
		}


		protected internal void O(lF context, yWt memo) {
			string customerName = "";
			string customerId = "";
			if (!Hu.Fo(context.sw("customername"))) {
				customerName = context.sw("customername");
				memo.U(customerName);
			}

			if (!Hu.Fo(context.sw("customerid"))) {
				customerId = context.sw("customerid");
				memo.t(customerId);
			}

			if (!(Hu.Fo(customerName) && Hu.Fo(customerId))) {
				yWj customer = new yWj();
				string connectionSettings = context.sw("");
				customer.UM(connectionSettings);
				customer.Ul("IgnoreQBOEWarnings=True");
				customer.Ul("EnforceMaxLength=False");
				string conn = context.sw("conn");
				if (!Hu.Fo(conn)) {
					customer.Uv(conn);
				}

				this.EY(context, customer);
				if (!Hu.Fo(customerName)) {
					customer.Uz(customerName);
				}
				else {
					customer.US(customerId);
				}

				memo.J(customer.X());
				memo.Gq(customer.VP());
			}

			memo.J(R(context, "billing", memo.B()));
			memo.Gq(R(context, "shipping", memo.gH()));
			if (context.sw("accountsreceivable") != null) {
				memo.m(context.sw("accountsreceivable"));
			}

			if (context.sw("accountsreceivableid") != null) {
				memo.a(context.sw("accountsreceivableid"));
			}

			if (!Hu.Fo(context.sw("istobeprinted"))) {
				memo.i(ylo.e(context.sw("istobeprinted")));
			}

			if (!Hu.Fo(context.sw("istobeemailed"))) {
				memo.GD("IsToBeEmailed=" + Hu.h(context.sw("istobeemailed"), false));
			}

			if (!Hu.Fo(context.sw("includelinkedtxns"))) {
				memo.D(ylo.e(context.sw("includelinkedtxns")));
			}

			if (context.sw("istaxincluded") != null) {
				memo.GD("IsTaxIncluded=" + Hu.h(context.sw("istaxincluded"), false));
			}

			if (context.sw("taxitem") != null) {
				memo.Gs(context.sw("taxitem"));
			}

			if (context.sw("taxitemid") != null) {
				memo.GU(context.sw("taxitemid"));
			}

			if (context.sw("referencenumber") != null) {
				memo.Gy(context.sw("referencenumber"));
			}

			if (!Hu.Fo(context.sw("ispending"))) {
				memo.f(ylo.e(context.sw("ispending")));
			}

			if (context.sw("date") != null) {
				memo.Gb(n(context.sw("date")));
			}

			if (context.sw("shipdate") != null) {
				memo.GW(n(context.sw("shipdate")));
			}

			if (context.sw("duedate") != null) {
				memo.h(n(context.sw("duedate")));
			}

			if (context.sw("shipmethod") != null) {
				memo.GE(context.sw("shipmethod"));
			}

			if (context.sw("shipmethodid") != null) {
				memo.GK(context.sw("shipmethodid"));
			}

			if (context.sw("terms") != null) {
				memo.GP(context.sw("terms"));
			}

			if (context.sw("termsid") != null) {
				memo.Gh(context.sw("termsid"));
			}

			if (context.sw("memo") != null) {
				memo.Gm(context.sw("memo"));
			}

			if (context.sw("template") != null) {
				memo.GD("TemplateName=" + context.sw("template"));
			}

			if (context.sw("templateid") != null) {
				memo.GD("TemplateId=" + context.sw("templateid"));
			}

			if (context.sw("customersalestax") != null) {
				memo.GD("CustomerSalesTaxName=" + context.sw("customersalestax"));
			}

			if (context.sw("customersalestaxid") != null) {
				memo.GD("CustomerSalesTaxId=" + context.sw("customersalestaxid"));
			}

			if (context.sw("class") != null) {
				memo.GD("ClassName=" + context.sw("class"));
			}

			if (context.sw("classid") != null) {
				memo.GD("ClassId=" + context.sw("classid"));
			}

			if (context.sw("exchangerate") != null) {
				memo.GD("ExchangeRate=" + context.sw("exchangerate"));
			}

			if (context.sw("fob") != null) {
				memo.GD("FOB=" + context.sw("fob"));
			}

			if (context.sw("ponumber") != null) {
				memo.GG(context.sw("ponumber"));
			}

			if (context.sw("message") != null) {
				memo.W(context.sw("message"));
			}

			if (context.sw("messageid") != null) {
				memo.R(context.sw("messageid"));
			}

			if (context.sw("salesrep") != null) {
				memo.Gx(context.sw("salesrep"));
			}

			if (context.sw("salesrepid") != null) {
				memo.GR(context.sw("salesrepid"));
			}

		}

		protected internal void i(lF context, yWt memo) {
			string[] lineIds = null;
			ju groups = new ju();
			int count = 0;
			if (dM() == 1) {
				lineIds = new string[memo.gg()];
				for (int i = 0; i < memo.gg(); i++) {
					lineIds[i] = memo.ma(i);
					if (!Hu.Fo(memo.mL(i))) {
						ynE group = new ynE();
						group.p(1);
						group.xS(memo.gi());
						group.WQ(memo.mm(i));
						groups.Add(group);
					}
				}

				count = context.sC("item_behavior");
			}
			else if (dM() == 0) {
				tu items = context.dd();
				string[] itemNames = items.dd("item*");
				count = 0;
				for (int i = 0; i < itemNames.Length; i++) {
					if (items.ds(itemNames[i]) > count) {
						count = items.ds(itemNames[i]);
					}
				}

				memo.Z();
			}

			jm<string> requestedLineIds = new jm<string>();
			string handledLineIds = "";
			for (int i = 0; i < count; i++) {
				string lineId = context.sq("itemlineid", i);
				string itemName = context.sq("itemname", i);
				string itemId = context.sq("itemid", i);
				string itemGroup = context.sq("itemgroup", i);
				string itemGroupId = context.sq("itemgroupid", i);
				string description = context.sq("itemdescription", i);
				string unitOfMeasure = context.sq("itemunitofmeasure", i);
				string ratePercent = context.sq("itemratepercent", i);
				string itemClass = context.sq("itemclass", i);
				string itemClassId = context.sq("itemclassid", i);
				string serviceDate = context.sq("itemservicedate", i);
				string overrideAccount = context.sq("itemoverrideaccount", i);
				string overrideAccountId = context.sq("itemoverrideaccountid", i);
				string rate = context.sq("itemrate", i);
				if (!Hu.Fo(rate) && rate.EndsWith("%")) {
					rate = jz.i(rate, 0, rate.Length - 1);
				}

				string amount = context.sq("itemamount", i);
				string taxCode = context.sq("itemtaxcode", i);
				string taxCodeId = context.sq("itemtaxcodeid", i);
				string priceLevel = context.sq("itempricelevel", i);
				string priceLevelId = context.sq("itempricelevelid", i);
				string other1 = context.sq("itemother1", i);
				string other2 = context.sq("itemother2", i);
				string quantity = context.sq("itemquantity", i);
				string siteId = context.sq("iteminventorysiteid", i);
				string siteName = context.sq("iteminventorysitename", i);
				string serialNumber = context.sq("itemserialnumber", i);
				string lotNumber = context.sq("itemlotnumber", i);
				string behavior = context.sq("item_behavior", i);
				bool seen = requestedLineIds.Contains(lineId);
				if (!seen) {
					requestedLineIds.Add(lineId);
				}

				int index = i;
				if (dM() == 1) {
					if (Hu.Fo(behavior)) {
						throw new Hk("The item_behavior must be specified for Update items.");
					}

					bool plainLine = Hu.Fo(itemGroup) && Hu.Fo(itemGroupId) && Hu.Fo(lineId);
					if (!plainLine && this.u(groups, 1, context, i)) {
						continue;
					}

					if (behavior.ToUpper().Equals("ADD")) {
						lineId = "-1";
						index = memo.gg();
						memo.gF();
					}
					else if (!Hu.Fo(lineId)) {
						handledLineIds += lineId + ",";
						index = Find(memo.gg(), memo.ma, lineId);
						if (index < 0) {
							throw new Hk("The line item of lineid " + lineId + " can not be found.");
						}
					}
					else {
						throw new Hk("The itemlineid must be specified for update or delete line items.");
					}

					if (behavior.ToUpper().Equals("DELETE")) {
						memo.Z(index);
						continue;
					}

					if (behavior.ToUpper().Equals("UPDATE")) {
						if (itemGroup == null) {
							itemGroup = memo.mo(index);
						}

						if (itemGroupId == null) {
							itemGroupId = memo.mL(index);
						}

						if (itemName == null) {
							itemName = memo.mG(index);
						}

						if (itemId == null) {
							itemId = memo.mJ(index);
						}
					}

					memo.Q(index, lineId);
				}
				else if (dM() == 0) {
					memo.gF();
				}

				bool isGroup = false;
				if (!Hu.Fo(itemGroup) || !Hu.Fo(itemGroupId)) {
					isGroup = true;
				}
				else if (!Hu.Fo(itemName) || !Hu.Fo(itemId)) {
					isGroup = false;
				}

				if (!Hu.Fo(quantity)) {
					memo.D(index, quantity);
				}

				if (this.p(unitOfMeasure)) {
					memo.R(index, unitOfMeasure);
				}

				if (isGroup) {
					if (!Hu.Fo(itemGroup)) {
						memo.xE(index, itemGroup);
					}

					if (!Hu.Fo(itemGroupId)) {
						memo.xF(index, itemGroupId);
					}
				}
				else {
					if (!Hu.Fo(itemName)) {
						memo.p(index, itemName);
					}

					if (!Hu.Fo(itemId)) {
						memo.l(index, itemId);
					}

					if (this.p(description)) {
						memo.m(index, description);
					}

					if (this.p(itemClass)) {
						memo.J(index, itemClass);
					}

					if (this.p(itemClassId)) {
						memo.B(index, itemClassId);
					}

					if (this.p(serviceDate)) {
						memo.O(index, n(serviceDate));
					}

					if (this.p(overrideAccount)) {
						memo.xx(index, overrideAccount);
					}

					if (this.p(overrideAccountId)) {
						memo.xW(index, overrideAccountId);
					}

					if (!Hu.Fo(amount)) {
						memo.S(index, amount);
					}

					if (this.p(taxCode)) {
						memo.Z(index, taxCode);
					}

					if (this.p(taxCodeId)) {
						memo.xQ(index, taxCodeId);
					}

					if (this.p(other1)) {
						memo.xp(index, other1);
					}

					if (this.p(other2)) {
						memo.xl(index, other2);
					}

					if (this.p(siteId)) {
						memo.GD("LineItems[" + index + "].InventorySiteId=" + siteId);
					}

					if (this.p(siteName)) {
						memo.GD("LineItems[" + index + "].InventorySiteName=" + siteName);
					}

					if (this.p(serialNumber)) {
						memo.GD("LineItems[" + index + "].SerialNumber=" + serialNumber);
					}

					if (this.p(lotNumber)) {
						memo.GD("LineItems[" + index + "].LotNumber=" + lotNumber);
					}

					if (!Hu.Fo(rate)) {
						memo.h(index, rate);
					}
					else if (!Hu.Fo(ratePercent)) {
						memo.t(index, ratePercent);
					}
					else if (!Hu.Fo(priceLevel)) {
						memo.c(index, priceLevel);
					}
					else if (!Hu.Fo(priceLevelId)) {
						memo.k(index, priceLevelId);
					}
				}

				if (dM() == 1 && behavior.ToUpper().Equals("UPDATE") && Hu.Fo(amount)) {
					double rateValue = 0.0;
					double quantityValue = 0.0;
					rateValue = U(memo.mR(index));
					quantityValue = U(memo.mt(index));
					if (rateValue >= 0.0 && quantityValue >= 0.0) {
						memo.S(index, J(rateValue * quantityValue));
					}
				}
			}

			if (dM() == 1) {
				int groupIndex = 0;
				while (groupIndex < groups.S()) {
					int lineCount = memo.gg();
					ynE group = (ynE)groups.U(groupIndex);
					string groupLineId = group.l();
					if (groupLineId.Equals("-1")) {
						memo.gF();
						memo.W(lineCount, group.V());
					}
					else if (requestedLineIds.Contains(groupLineId)) {
						handledLineIds += groupLineId + ",";
						for (int j = 0; j < lineCount; j++) {
							if (groupLineId.Equals(memo.ma(j))) {
								memo.W(j, group.V());
								break;
							}
						}
					}

					groupIndex++;
				}

				if (dM() == 1 && !Hu.Fo(context.sw("deleteabsentlines"))) {
					string deleteAbsent = context.sw("deleteabsentlines").ToLower();
					if (deleteAbsent.Contains("creditmemolineitems")) {
						for (int k = 0; k < lineIds.Length; k++) {
							string lineId = lineIds[k];
							if (("," + handledLineIds).IndexOf("," + lineId + ",") == -1) {
								for (int j = 0; j < memo.gg(); j++) {
									if (lineId.Equals(memo.ma(j))) {
										memo.Z(j);
										break;
									}
								}
							}
						}
					}
				}

				if (memo.gg() == 0) {
					throw new Hk("You may not delete the last Line Item in a Transaction. If you need to delete the transaction, perform a delete using the Transaction Id.");
				}
			}

		}

		protected internal void J(lF context, yWt memo) {
			int count = context.sC("customfield_name");
			bool added = false;
			if (count > 0) {
				memo.Go(memo.gy());
			}

			for (int i = 0; i < count; i++) {
				string name = context.sq("customfield_name", i);
				if (!Hu.Fo(name)) {
					string value = context.sq("customfield_value", i);
					value = ((value != null) ? value : "");
					memo.xm(name, value);
					added = true;
				}
			}

			if (added) {
				memo.Go(memo.gy());
			}

		}

		protected internal void m(lF context, yWt memo) {
			S(context, memo, "");
		}

		protected internal void S(lF context, yWt memo, string nextRow) {
			try {
				p(context, memo);
				string outputItem = context.sw("outputitem");
				if (!Hu.Fo(outputItem) && outputItem.Equals("lineitem")) {
					O(context, memo, true, nextRow);
				}
				else if (!Hu.Fo(outputItem) && outputItem.Equals("linkedtxn")) {
					e(context, memo, true, nextRow);
				}
				else {
					e(context, memo);
					O(context, memo, false, nextRow);
					context.su("rows@next", nextRow);
					context.dx();
				}
			}
			catch (Exception ex) {
				throw new Hk(ex);
			}
		}

		private void e(lF context, yWt memo) {
			context.su("id", memo.gy());
			context.su("referencenumber", memo.gJ());
			context.su("accountsreceivable", memo.t());
			context.su("accountsreceivableid", memo.g());
			context.su("includelinkedtxns", "" + memo.k());
			context.su("istobeprinted", "" + memo.e());
			context.su("istobeemailed", memo.GD("IsToBeEmailed"));
			context.su("istaxincluded", memo.GD("IsTaxIncluded"));
			context.su("customername", memo.Q());
			context.su("customerid", memo.i());
			if (!Hu.Fo(memo.gN())) {
				context.su("date", memo.gN());
			}

			if (!Hu.Fo(memo.gQ())) {
				context.su("shipdate", memo.gQ());
			}

			if (!Hu.Fo(memo.O())) {
				context.su("duedate", memo.O());
			}

			context.su("shipmethod", memo.gO());
			context.su("shipmethodid", memo.gC());
			context.su("terms", memo.gL());
			context.su("termsid", memo.gv());
			context.su("memo", memo.gB());
			context.su("ponumber", memo.gu());
			context.su("ispending", "" + memo.X());
			context.su("message", memo.a());
			context.su("messageid", memo.J());
			context.su("itemcount", "" + memo.gg());
			context.su("tax", memo.ga());
			context.su("taxitem", memo.gk());
			context.su("taxitemid", memo.gM());
			context.su("taxpercent", memo.GD("SalesTaxPercentage"));
			context.su("amount", memo.gX() ?? "");
			context.su("subtotal", memo.gP() ?? "");
			context.su("fob", memo.GD("FOB"));
			context.su("template", memo.GD("TemplateName"));
			context.su("templateid", memo.GD("TemplateId"));
			context.su("customersalestax", memo.GD("CustomerSalesTaxName"));
			context.su("customersalestaxid", memo.GD("CustomerSalesTaxId"));
			context.su("class", memo.GD("ClassName"));
			context.su("classid", memo.GD("ClassId"));
			context.su("exchangerate", memo.GD("ExchangeRate"));
			context.su("salesrep", memo.gs());
			context.su("salesrepid", memo.gr());
			context.su("creditremaining", memo.GD("CreditRemaining"));
			context.su("editsequence", memo.GD("EditSequence"));
			context.su("txnnumber", memo.GD("TransactionNumber"));
			if (!Hu.Fo(memo.GD("TimeCreated"))) {
				context.su("timecreated", memo.GD("TimeCreated"));
			}

			if (!Hu.Fo(memo.GD("TimeModified"))) {
				context.su("timemodified", memo.GD("TimeModified"));
			}

			p(context, "billing", memo.B());
			p(context, "shipping", memo.gH());
			int transactionCount = memo.gt();
			context.su("transactioncount", "" + transactionCount);
			int itemCount = memo.gg();
			context.su("itemcount", "" + itemCount);
			f(context, memo.gw());
		}

		private void e(lF context, yWt memo, bool perRow, string nextRow) {
			for (int i = 0; i < memo.gt(); i++) {
				context.su("transactionid#", memo.mZ(i) ?? "");
				if (!Hu.Fo(memo.mN(i))) {
					context.su("transactiondate#", memo.mN(i));
				}

				context.su("transactionlinktype#", memo.mv(i) ?? "");
				context.su("transactionreferencenumber#", memo.mi(i) ?? "");
				context.su("transactiontype#", memo.Ga(i) ?? "");
				context.su("transactionamount#", memo.mf(i) ?? "");
				if (!perRow) {
					continue;
				}

				e(context, memo);
				context.su("rows@next", nextRow);
				context.dx();
			}

		}

		private void O(lF context, yWt memo, bool perRow, string nextRow) {
			for (int i = 0; i < memo.gg(); i++) {
				context.su("itemid#", memo.mJ(i));
				context.su("itemlineid#", memo.ma(i));
				context.su("itemunitofmeasure#", memo.my(i));
				context.su("itemratepercent#", memo.mx(i));
				context.su("itemclass#", memo.mW(i));
				context.su("itemclassid#", memo.mK(i));
				context.su("itemservicedate#", memo.mq(i));
				context.su("itemoverrideaccount#", memo.mh(i));
				context.su("itemoverrideaccountid#", memo.mP(i));
				context.su("itemname#", memo.mG(i));
				context.su("itemgroup#", memo.mo(i));
				context.su("itemgroupid#", memo.mL(i));
				context.su("itemquantity#", memo.mt(i));
				string rate = memo.mR(i);
				if (!Hu.Fo(rate) && rate.EndsWith("%")) {
					rate = jz.i(rate, 0, rate.Length - 1);
				}

				context.su("itemrate#", rate);
				context.su("itemdescription#", memo.mC(i));
				context.su("itemtaxcode#", memo.mU(i));
				context.su("itemtaxcodeid#", memo.ms(i));
				context.su("itemother1#", memo.mb(i));
				context.su("itemother2#", memo.mD(i));
				context.su("iteminventorysiteid#", memo.GD("LineItems[" + i + "].InventorySiteId"));
				context.su("iteminventorysitename#", memo.GD("LineItems[" + i + "].InventorySiteName"));
				context.su("itemserialnumber#", memo.GD("LineItems[" + i + "].SerialNumber"));
				context.su("itemlotnumber#", memo.GD("LineItems[" + i + "].LotNumber"));
				if (!Hu.Fo(memo.mo(i))) {
					ynE group = new ynE();
					group.p(1);
					group.xS(memo.gi());
					group.WQ(memo.mm(i));
					context.su("itemamount#", group.O());
					context.su("itemcustomfields#", Q(context, memo.mm(i), true));
					if (perRow) {
						e(context, memo);
						context.su("rows@next", nextRow);
						context.dx();
					}

					for (int j = 0; j < group.D(); j++) {
						context.su("itemamount#", group.R(j));
						context.su("itemid#", group.O(j));
						context.su("itemlineid#", group.xQ(j));
						context.su("itemunitofmeasure#", group.xB(j));
						context.su("itemratepercent#", group.xt(j));
						context.su("itemclass#", group.c(j));
						context.su("itemclassid#", group.t(j));
						context.su("itemservicedate#", group.xc(j));
						context.su("itemoverrideaccount#", group.xD(j));
						context.su("itemoverrideaccountid#", group.xm(j));
						context.su("itemname#", group.Z(j));
						context.su("itemgroup#", group.p());
						context.su("itemgroupid#", group.a());
						context.su("itemquantity#", group.xR(j));
						rate = group.xh(j);
						if (!Hu.Fo(rate) && rate.EndsWith("%")) {
							rate = jz.i(rate, 0, rate.Length - 1);
						}

						context.su("itemrate#", rate);
						context.su("itemdescription#", group.S(j));
						context.su("itemtaxcode#", group.xJ(j));
						context.su("itemtaxcodeid#", group.xk(j));
						context.su("itemother1#", group.xp(j));
						context.su("itemother2#", group.xl(j));
						context.su("itemcustomfields#", Y(context, group.D(j)));
						if (perRow) {
							e(context, memo);
							context.su("rows@next", nextRow);
							context.dx();
						}
					}
				}
				else {
					context.su("itemcustomfields#", Y(context, memo.mm(i)));
					context.su("itemamount#", memo.mE(i));
					if (perRow) {
						e(context, memo);
						context.su("rows@next", nextRow);
						context.dx();
					}
				}
			}

		}

		protected internal void h(lF context, yWt memo) {
			string logFile = context.sw("logfile");
			if (!Hu.Fo(logFile)) {
				string message = "";
				if (dM() == 1) {
					message = message + "Update request:\r\n" + memo.gd() + "\r\n";
				}
				else if (dM() == 0) {
					message = message + "Add request:\r\n" + memo.gd() + "\r\n";
				}
				else {
					message = message + Hu.Qn(this) + " request sent]\r\n";
				}

				iA.p(logFile).c(2, "\r\n" + message);
			}

		}

		protected internal void p(lF context, yWt memo) {
			string logFile = context.sw("logfile");
			if (!Hu.Fo(logFile)) {
				iA.p(logFile).c(2, "\r\nResponse:\r\n" + memo.gw());
			}

		}
	}
}

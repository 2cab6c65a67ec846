using System ;

namespace rqo150v
{
	internal class Fun : Fyi
	{
		public static string bid;
		
		protected internal virtual string J()
		{
			string T;
			
			// The itemlineid# and item_behavior# inputs are only advertised when dM() returns 1,
			// which is the same case in which h() requires them.
			T = "<input name=paymentmethod                   desc='Payment method, predefined within QuickBooks (Payment Method List).'/><input name=paymentmethodid                 desc='Payment method, predefined within QuickBooks (Payment Method List).'/><input name=checknumber               desc='Check number if payment is made by a check.'/><input name=depositaccount                 desc='Account name where money will be deposited to. This account must exist in QuickBooks (in Chart of Accounts).'/><input name=depositaccountid               desc='Account id where money will be deposited to. This account must exist in QuickBooks (in Chart of Accounts).'/><input name=duedate                   desc='Appears in a variety of transactions. The date when payment is due.'/><input name=istobeprinted             desc='Indicates whether or not the transaction is to be printed. If set to true, the \"To Be Printed\" box in the QuickBooks user interface will be checked.'/><input name=istobeemailed             desc='Whether this invoice is to be emailed.'/><input name=ispending                 desc='Transaction status (whether this transaction has been completed or it is still pending). True or False.'/><input name=istaxincluded             desc='Determines if tax is included in the transaction amount. Only available in international editions of QuickBooks.'/><input name=date                      desc='Transaction date (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/><input name=shipmethod                   desc='Shipping method. This must exist in QuickBooks (in Ship Via List).'/><input name=shipmethodid                 desc='Shipping method. This must exist in QuickBooks (in Ship Via List).'/><input name=shipdate                  desc='Shipping date (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/>" + Fyi.g("billing", "SalesReceipt", "billing ") + Fyi.g("shipping", "SalesReceipt", "shipping ") + "<input name=memo                      desc='Memo regarding this transaction.'/><input name=taxitem                   desc='The agency or group sales tax is paid to.'/><input name=taxitemid                 desc='The agency or group sales tax is paid to.'/><input name=fob                       desc='Freight on board.'/><input name=message                   desc='Message to vendor/customer to appear in the invoice/salesreceipt/creditmemo. This must exist in QuickBooks (in Customer Message list).'/><input name=salesrep              desc='Reference to (initials of) sales rep. This must exist in QuickBooks (in Sales Rep List).'/><input name=salesrepid                desc='Reference to (initials of) sales rep. This must exist in QuickBooks (in Sales Rep List).'/><input name=class                     desc='A reference to the class of transaction.'/><input name=classid                   desc='A reference to the class of transaction.'/><input name=itemname#                desc='The name of the item. The item must exist in QuickBooks and it should be entered exactly as it shows in Item list.'/>" + (dM () == 1?"<input name=itemlineid#                       desc='The line id of the item. This lineId used to update this item.' />":"") + (dM () == 1?"<input name=item_behavior#  desc='The behavior for the item. This is required for updating items. There are three behaviors: Add, Delete and Update.' values='ADD,DELETE,UPDATE'/>":"") + "<input name=itemgroup#           desc='Item group name. Reference to a group of line items this item is part of. This must exist in QuickBooks.'/><input name=itemgroupid#             desc='Item group name. Reference to a group of line items this item is part of. This must exist in QuickBooks.'/><input name=itemdescription#         desc='Item description.'/><input name=itemother1#              desc='Standard QuickBooks Custom Field available for transaction line items. Requires QBXML Version to be 6.0 or higher.'/><input name=itemother2#              desc='Standard QuickBooks Custom Field available for transaction line items. Requires QBXML Version to be 6.0 or higher.'/><input name=itemrate#                desc='Item rate. Enter in the form of dollars and cents (i.e. 1.00).'/><input name=itemratepercent#         desc='Line item field: A markup or discount percentage. If RatePercent is specified instead of Rate, then this line item represents a percentage markup or discount, to be applied to the previous Item or Item group.'/><input name=itemamount#              desc='Item amount. Enter in the form of dollars and cents (i.e. 1.00).'/><input name=iteminventorysiteid#     desc='The inventory site id of this item. This needs QBXML version at least 10.0.'/><input name=iteminventorysitename#   desc='The inventory site name of this item. This needs QBXML version at least 10.0.'/><input name=itemserialnumber#        desc='The serial number of this item. This needs QBXML version at least 11.0. You can specify either itemserialnumber or itemlotnumber.'/><input name=itemlotnumber#           desc='The lot number of this item. This needs QBXML version at least 11.0. You can specify either itemserialnumber or itemlotnumber.'/><input name=itemservicedate#         desc='For Items that represent a service, ServiceDate refers to the date of service.'/><input name=itemunitofmeasure#       desc='Unit of measure describing the Quantity. Requires QBXML Version to be 7.0 or higher.'/><input name=itemclass#               desc='Line item field: Reference to the class of the item.'/><input name=itemclassid#             desc='Line item field: Reference to the class of the item.'/><input name=itemoverrideaccount#     desc='An account which will override the default account for the line item.'/><input name=itemtaxcode#             desc='Item tax code name (TAX or NON or any other custom tax code the user has defined in QuickBooks).'/><input name=itemtaxcodeid#           desc='Item tax code name.'/><input name=itempricelevel#          desc='Item price level name. This must exist in QuickBooks (Price Level list).'/><input name=itemquantity#            desc='Item quantity.'/>";
			return T;
		}
		
		protected internal void D(lF op, ynH receipt)
		{
			var count = op.sC("customfield_name");
			var hasFields = false;
			// Custom fields are only handled when at least one customfield_name is given.
			// receipt.Jh(receipt.nf()) runs once before the loop, and again after it only if a
			// field was actually set.
			if (!(count <= 0))
			{
				receipt.Jh(receipt.nf());
			}
			for (int i = 0; i < count; i++)
			{
				var name = op.sq("customfield_name", i);
				// Entries with a blank name are skipped, and a missing value is stored as an empty
				// string. Names and values are paired by the same index.
				if (!Hu.Fo(name))
				{
					var value = op.sq("customfield_value", i);
					value = (value != null) ? value : "";
					receipt.fD(name, value);
					hasFields = true;
				}
			}
			if (hasFields)
			{
				receipt.Jh(receipt.nf());
			}
		}
		
		protected internal void Y(lF op, ynH receipt)
		{
			this.m(op, receipt, "");
		}
		
		protected internal void m(lF op, ynH receipt, string nextRow)
		{
			try
			{
				// The response is logged before any output is produced, so it is recorded even if
				// mapping then fails.
				this.e(op, receipt);
				var outputItem = op.sw("outputitem");
				// Unless outputitem is exactly "lineitem", a single row is emitted that holds the
				// header and all lines. With "lineitem", one row is emitted per line, and each row
				// repeats the header.
				if (Hu.Fo(outputItem) || !outputItem.Equals("lineitem"))
				{
					this.Q(op, receipt);
					this.g(op, receipt, false, nextRow);
					// The rows@next value is set on every row that is emitted, including the
					// single-row case.
					op.su("rows@next", nextRow);
					op.dx();
				}
				else
				{
					this.g(op, receipt, true, nextRow);
				}
			}
			catch (System.Exception ex)
			{
				// Any failure, including one raised while logging, is rethrown wrapped in Hk.
				throw new Hk(ex);
			}
		}
		
		private void Q(lF op, ynH receipt)
		{
			op.su("id", receipt.nf());
			op.su("referencenumber", receipt.nY());
			op.su("customername", receipt.D());
			op.su("customerid", receipt.U());
			// The date fields are only written when the receipt has a value. Most other fields are
			// written even when empty.
			if (!Hu.Fo(receipt.nJ()))
			{
				op.su("date", receipt.nJ());
			}
			if (!Hu.Fo(receipt.g()))
			{
				op.su("duedate", receipt.g());
			}
			if (!Hu.Fo(receipt.nm()))
			{
				op.su("shipdate", receipt.nm());
			}
			p(op, "billing", receipt.n());
			p(op, "shipping", receipt.ng());
			op.su("memo", receipt.Z());
			op.su("fob", receipt.Jq("FOB"));
			op.su("ispending", "" + (receipt.W()));
			op.su("shipmethod", receipt.nP());
			op.su("shipmethodid", receipt.ne());
			op.su("paymentmethod", receipt.nn());
			op.su("paymentmethodid", receipt.nv());
			op.su("depositaccount", receipt.e());
			op.su("depositaccountid", receipt.m());
			op.su("checknumber", receipt.X());
			op.su("message", receipt.Y());
			op.su("messageid", receipt.f());
			op.su("salesrep", receipt.nD());
			op.su("salesrepid", receipt.nL());
			op.su("class", receipt.Jq("ClassName"));
			op.su("classid", receipt.Jq("ClassId"));
			op.su("exchangerate", receipt.Jq("ExchangeRate"));
			op.su("istobeemailed", receipt.Jq("IsToBeEmailed"));
			op.su("istaxincluded", receipt.Jq("IsTaxIncluded"));
			op.su("itemcount", "" + (receipt.O()));
			op.su("tax", receipt.nT());
			op.su("taxitem", receipt.ns());
			op.su("taxitemid", receipt.nk());
			op.su("taxpercent", receipt.Jq("SalesTaxPercentage"));
			op.su("totalamount", receipt.nB() ?? "");
			op.su("subtotal", receipt.nW() ?? "");
			op.su("template", receipt.Jq("TemplateName"));
			op.su("templateid", receipt.Jq("TemplateId"));
			if (!Hu.Fo(receipt.Jq("TimeCreated")))
			{
				op.su("timecreated", receipt.Jq("TimeCreated"));
			}
			if (!Hu.Fo(receipt.Jq("TimeModified")))
			{
				op.su("timemodified", receipt.Jq("TimeModified"));
			}
			op.su("txnnumber", receipt.Jq("TransactionNumber"));
			op.su("customertaxcode", receipt.Jq("CustomerSalesTaxName"));
			op.su("customertaxcodeid", receipt.Jq("CustomerSalesTaxId"));
			op.su("istobeprinted", "" + (receipt.k()));
			var parser = new ynt();
			// EnforceMaxLength is switched off before the raw response is parsed. The
			// IsToBeEmailed value read from it then replaces the one set earlier from Jq.
			parser.c("EnforceMaxLength=False");
			parser.D(receipt.nU());
			op.su("istobeemailed", parser.O("IsToBeEmailed"));
			op.su("editsequence", receipt.Jq("EditSequence"));
			// itemcount is written again from O() after the fields above, and that value is the
			// one the row carries.
			var itemCount = receipt.O();
			op.su("itemcount", "" + (itemCount));
			f(op, receipt.nU());
		}
		
		private void g(lF op, ynH receipt, bool rowPerItem, string nextRow)
		{
			for (int i = 0; i < receipt.O(); i++)
			{
				op.su("itemid#", receipt.ay(i));
				op.su("itemname#", receipt.aJ(i));
				op.su("itemlineid#", receipt.ap(i));
				op.su("itemgroup#", receipt.aL(i));
				op.su("itemgroupid#", receipt.aw(i));
				op.su("itemquantity#", receipt.ad(i));
				var rate = receipt.ab(i);
				// A rate read back with a trailing "%" is output without the sign, matching the
				// form accepted on input.
				if (!Hu.Fo(rate) && rate.EndsWith("%"))
				{
					rate = jz.i(rate, 0, rate.Length - 1);
				}
				op.su("itemrate#", rate);
				op.su("itemratepercent#", receipt.ae(i));
				op.su("itemunitofmeasure#", receipt.ak(i));
				op.su("itemclass#", receipt.aI(i));
				op.su("itemclassid#", receipt.aq(i));
				op.su("itemservicedate#", receipt.aT(i));
				op.su("itemoverrideaccount#", receipt.ar(i));
				op.su("itemoverrideaccountid#", receipt.ag(i));
				op.su("itemdescription#", receipt.an(i));
				op.su("itemtaxcode#", receipt.aO(i));
				op.su("itemtaxcodeid#", receipt.av(i));
				op.su("itemother1#", receipt.aU(i));
				op.su("itemother2#", receipt.ac(i));
				op.su("iteminventorysiteid#", receipt.Jq("LineItems[" + (i) + "].InventorySiteId"));
				op.su("iteminventorysitename#", receipt.Jq("LineItems[" + (i) + "].InventorySiteName"));
				op.su("itemserialnumber#", receipt.Jq("LineItems[" + (i) + "].SerialNumber"));
				op.su("itemlotnumber#", receipt.Jq("LineItems[" + (i) + "].LotNumber"));
				// A grouped line expands into its member lines. The group's own amount is written
				// first, and under rowPerItem it gets its own row before the members' rows.
				string group = receipt.aL(i);
				if (!Hu.Fo(group))
				{
					ynE groupItems = new ynE();
					// The same setup (p(6), xS with nC(), then WQ with aa(i)) is used in h() to
					// load groups, so the output and the update paths read groups the same way.
					groupItems.p(6);
					groupItems.xS(receipt.nC());
					groupItems.WQ(receipt.aa(i));
					op.su("itemamount#", groupItems.O());
					// In row-per-item mode the header fields are written again before each row, so
					// every row carries the full receipt header next to one line.
					if (rowPerItem)
					{
						this.Q(op, receipt);
						op.su("rows@next", nextRow);
						op.dx();
					}
					for (int j = 0; j < groupItems.D(); j++)
					{
						op.su("itemamount#", groupItems.R(j));
						op.su("itemid#", groupItems.O(j));
						op.su("itemname#", groupItems.Z(j));
						op.su("itemlineid#", groupItems.xQ(j));
						op.su("itemgroup#", groupItems.p());
						op.su("itemgroupid#", groupItems.a());
						op.su("itemquantity#", groupItems.xR(j));
						rate = groupItems.xh(j);
						if (!Hu.Fo(rate) && rate.EndsWith("%"))
						{
							rate = jz.i(rate, 0, rate.Length - 1);
						}
						op.su("itemrate#", rate);
						op.su("itemratepercent#", groupItems.xt(j));
						op.su("itemunitofmeasure#", groupItems.xB(j));
						op.su("itemclass#", groupItems.c(j));
						op.su("itemclassid#", groupItems.t(j));
						op.su("itemservicedate#", groupItems.xc(j));
						op.su("itemoverrideaccount#", groupItems.xD(j));
						op.su("itemoverrideaccountid#", groupItems.xm(j));
						op.su("itemdescription#", groupItems.S(j));
						op.su("itemtaxcode#", groupItems.xJ(j));
						op.su("itemtaxcodeid#", groupItems.xk(j));
						op.su("itemother1#", groupItems.xp(j));
						op.su("itemother2#", groupItems.xl(j));
						// Member lines get their custom fields from the member data. Ungrouped
						// lines below take theirs from receipt.aa(i).
						op.su("itemcustomfields#", Y(op, groupItems.D(j)));
						if (rowPerItem)
						{
							this.Q(op, receipt);
							op.su("rows@next", nextRow);
							op.dx();
						}
					}
				}
				else
				{
					op.su("itemcustomfields#", Y(op, receipt.aa(i)));
					op.su("itemamount#", receipt.ah(i));
					if (rowPerItem)
					{
						this.Q(op, receipt);
						op.su("rows@next", nextRow);
						op.dx();
					}
				}
			}
		}
		
		protected internal void U(lF op, ynH receipt)
		{
			try
			{
				// Most header inputs are copied whenever they are present, even when empty.
				// ispending and istobeprinted are only parsed by ylo.e when Hu.Fo rejects them.
				if (op.sw("referencenumber") != null)
				{
					receipt.Ja(op.sw("referencenumber"));
				}
				if (!Hu.Fo(op.sw("ispending")))
				{
					receipt.U(ylo.e(op.sw("ispending")));
				}
				if (!Hu.Fo(op.sw("istobeprinted")))
				{
					receipt.c(ylo.e(op.sw("istobeprinted")));
				}
				if (op.sw("date") != null)
				{
					receipt.JI(this.n(op.sw("date")));
				}
				if (op.sw("duedate") != null)
				{
					receipt.g(this.n(op.sw("duedate")));
				}
				if (op.sw("shipdate") != null)
				{
					receipt.Jn(this.n(op.sw("shipdate")));
				}
				if (op.sw("shipmethod") != null)
				{
					receipt.Jd(op.sw("shipmethod"));
				}
				if (op.sw("memo") != null)
				{
					receipt.aF(op.sw("memo"));
				}
				if (op.sw("fob") != null)
				{
					// Fields without a dedicated setter are set through Jq using the "Name=value"
					// form, and they are read back in Q through Jq("Name").
					receipt.Jq("FOB=" + (op.sw("fob")));
				}
				if (op.sw("checknumber") != null)
				{
					receipt.a(op.sw("checknumber"));
				}
				if (op.sw("paymentmethod") != null)
				{
					receipt.@as(op.sw("paymentmethod"));
				}
				if (op.sw("paymentmethodid") != null)
				{
					receipt.ax(op.sw("paymentmethodid"));
				}
				if (op.sw("depositaccount") != null)
				{
					receipt.O(op.sw("depositaccount"));
				}
				if (op.sw("depositaccountid") != null)
				{
					receipt.h(op.sw("depositaccountid"));
				}
				if (op.sw("message") != null)
				{
					receipt.k(op.sw("message"));
				}
				if (op.sw("messageid") != null)
				{
					receipt.n(op.sw("messageid"));
				}
				if (op.sw("salesrep") != null)
				{
					receipt.Jy(op.sw("salesrep"));
				}
				if (op.sw("salesrepid") != null)
				{
					receipt.JJ(op.sw("salesrepid"));
				}
				if (op.sw("class") != null)
				{
					receipt.Jq("ClassName=" + (op.sw("class")));
				}
				if (op.sw("classid") != null)
				{
					receipt.Jq("ClassId=" + (op.sw("classid")));
				}
				if (op.sw("exchangerate") != null)
				{
					receipt.Jq("ExchangeRate=" + (op.sw("exchangerate")));
				}
				if (op.sw("templateid") != null)
				{
					receipt.Jq("TemplateId=" + (op.sw("templateid")));
				}
				if (op.sw("templatename") != null)
				{
					receipt.Jq("TemplateName=" + (op.sw("templatename")));
				}
				if (op.sw("istobeemailed") != null)
				{
					// istobeemailed is passed through Hu.h with false as the fallback before it is
					// stored. istaxincluded, by contrast, is stored as given.
					receipt.Jq("IsToBeEmailed=" + (Hu.h(op.sw("istobeemailed"), false)));
				}
				if (op.sw("istaxincluded") != null)
				{
					receipt.Jq("IsTaxIncluded=" + (op.sw("istaxincluded")));
				}
				if (op.sw("taxitem") != null)
				{
					receipt.Je(op.sw("taxitem"));
				}
				if (op.sw("taxitemid") != null)
				{
					receipt.Jb(op.sw("taxitemid"));
				}
			}
			catch (System.Exception ex)
			{
				throw new Hk(ex);
			}
		}
		
		protected internal void h(lF op, ynH receipt)
		{
			string[] lineIds = null;
			// groups collects one entry for each existing line that carries a group id. This
			// happens only when dM() returns 1, and these entries are written back after the input
			// loop.
			ju groups = new ju();
			int itemCount = 0;
			if (this.dM() == 1)
			{
				// The line ids are captured before any line is added or deleted, for the
				// absent-lines check.
				lineIds = new string[receipt.O()];
				for (int i = 0; i < receipt.O(); i++)
				{
					lineIds[i] = receipt.ap(i);
					if (!Hu.Fo(receipt.aw(i)))
					{
						ynE group = new ynE();
						group.p(6);
						group.xS(receipt.nC());
						group.WQ(receipt.aa(i));
						groups.Add(group);
					}
				}
				itemCount = op.sC("item_behavior");
			}
			else if (this.dM() == 0)
			{
				tu inputs = op.dd();
				string[] itemKeys = inputs.dd("item*");
				// The line count under dM() == 0 is the largest index count among all inputs
				// starting with "item". For example, 3 itemname values and 5 itemamount values
				// give 5 lines, and the extra lines have missing names.
				itemCount = 0;
				for (int i = 0; i < itemKeys.Length; i++)
				{
					if (inputs.ds(itemKeys[i]) > itemCount)
					{
						itemCount = inputs.ds(itemKeys[i]);
					}
				}
				// Under dM() == 0, receipt.B() runs before lines are appended, so the loop appends
				// one line per input index starting from what B() leaves.
				receipt.B();
			}
			var seenLineIds = new jm<string>();
			string updatedLineIds = "";
			for (int i = 0; i < itemCount; i++)
			{
				string itemName = op.sq("itemname", i);
				string itemId = op.sq("itemid", i);
				string lineId = op.sq("itemlineid", i);
				string groupName = op.sq("itemgroup", i);
				string groupId = op.sq("itemgroupid", i);
				string description = op.sq("itemdescription", i);
				string quantity = op.sq("itemquantity", i);
				string other1 = op.sq("itemother1", i);
				string other2 = op.sq("itemother2", i);
				string rate = op.sq("itemrate", i);
				// A trailing percent sign is stripped from the rate, so "10%" is stored as "10".
				if (!Hu.Fo(rate) && rate.EndsWith("%"))
				{
					rate = jz.i(rate, 0, rate.Length - 1);
				}
				string ratePercent = op.sq("itemratepercent", i);
				string priceLevel = op.sq("itempricelevel", i);
				string priceLevelId = op.sq("itempricelevelid", i);
				string taxCode = op.sq("itemtaxcode", i);
				string taxCodeId = op.sq("itemtaxcodeid", i);
				string amount = op.sq("itemamount", i);
				string serviceDate = op.sq("itemservicedate", i);
				string unitOfMeasure = op.sq("itemunitofmeasure", i);
				string itemClass = op.sq("itemclass", i);
				string classId = op.sq("itemclassid", i);
				string overrideAccount = op.sq("itemoverrideaccount", i);
				string overrideAccountId = op.sq("itemoverrideaccountid", i);
				string siteId = op.sq("iteminventorysiteid", i);
				string siteName = op.sq("iteminventorysitename", i);
				string serialNumber = op.sq("itemserialnumber", i);
				string lotNumber = op.sq("itemlotnumber", i);
				string behavior = op.sq("item_behavior", i);
				// Every input line id is recorded, including null and "-1". Groups are later
				// matched against this set to decide whether they were touched.
				if (!seenLineIds.Contains(lineId))
				{
					seenLineIds.Add(lineId);
				}
				int index = i;
				if (this.dM() == 1)
				{
					// Under dM() == 1 every input line must carry a behaviour. Apart from ADD, it
					// must also carry a line id that already exists.
					if (Hu.Fo(behavior))
					{
						throw new Hk("The item_behavior must be specified for Update items.");
					}
					// A line that names a group, a group id or a line id may belong to a group
					// captured above. If u() returns true, it has handled the line and the
					// per-line processing is skipped.
					if (!(Hu.Fo(groupName) && Hu.Fo(groupId) && Hu.Fo(lineId)))
					{
						if (this.u(groups, 6, op, i))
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
						index = receipt.O();
						receipt.J();
					}
					else if (!Hu.Fo(lineId))
					{
						// Every id appended here is followed by a comma, which is the format the
						// absent-lines check below relies on.
						updatedLineIds = updatedLineIds + lineId + ",";
						index = Find(receipt.O(), receipt.ap, lineId);
						if (index < 0)
						{
							throw new Hk("The line item of lineid " + lineId + " can not be found.");
						}
					}
					else
					{
						throw new Hk("The itemlineid must be specified for update or delete line items.");
					}
					// DELETE removes the line that was located and skips all field assignments for
					// it.
					if (behavior.ToUpper().Equals("DELETE"))
					{
						receipt.m(index);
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
							groupName = receipt.aL(index);
						}
						if (groupId == null)
						{
							groupId = receipt.aw(index);
						}
						if (itemName == null)
						{
							itemName = receipt.aJ(index);
						}
						if (itemId == null)
						{
							itemId = receipt.ay(index);
						}
					}
					// The located line id is written back to the line at its index, and ADD lines
					// get "-1".
					receipt.f(index, lineId);
				}
				else if (this.dM() == 0)
				{
					receipt.J();
				}
				// A group reference takes precedence over an item reference. When a group is
				// given, the item-only fields in the else branch (description, amount, rate and so
				// on) are ignored.
				bool isGroup = false;
				if (!(Hu.Fo(groupName) && Hu.Fo(groupId)))
				{
					isGroup = true;
				}
				else if (!(Hu.Fo(itemName) && Hu.Fo(itemId)))
				{
					isGroup = false;
				}
				if (!Hu.Fo(quantity))
				{
					receipt.W(index, quantity);
				}
				// Optional line fields go through this.p, while quantity, amount, rate and the
				// item and group references are checked with Hu.Fo.
				if (this.p(unitOfMeasure))
				{
					receipt.D(index, unitOfMeasure);
				}
				if (isGroup)
				{
					if (!Hu.Fo(groupName))
					{
						receipt.fk(index, groupName);
					}
					if (!Hu.Fo(groupId))
					{
						receipt.fW(index, groupId);
					}
				}
				else
				{
					if (!Hu.Fo(itemName))
					{
						receipt.e(index, itemName);
					}
					if (!Hu.Fo(itemId))
					{
						receipt.n(index, itemId);
					}
					if (this.p(description))
					{
						receipt.k(index, description);
					}
					if (this.p(itemClass))
					{
						receipt.h(index, itemClass);
					}
					if (this.p(classId))
					{
						receipt.Z(index, classId);
					}
					if (!Hu.Fo(amount))
					{
						receipt.fv(index, amount);
					}
					if (this.p(taxCode))
					{
						receipt.fb(index, taxCode);
					}
					if (this.p(taxCodeId))
					{
						receipt.fo(index, taxCodeId);
					}
					if (this.p(other1))
					{
						receipt.fe(index, other1);
					}
					if (this.p(other2))
					{
						receipt.fn(index, other2);
					}
					if (this.p(serviceDate))
					{
						// The service date is converted with n(), the same conversion used for the
						// header dates.
						receipt.ff(index, this.n(serviceDate));
					}
					if (this.p(overrideAccount))
					{
						receipt.fm(index, overrideAccount);
					}
					if (this.p(overrideAccountId))
					{
						receipt.fI(index, overrideAccountId);
					}
					if (this.p(siteId))
					{
						// Inventory site, serial and lot values are addressed by the line index in
						// a "LineItems[i].Name=value" form. For example, index 2 gives
						// "LineItems[2].SerialNumber=value".
						receipt.Jq("LineItems[" + (index) + "].InventorySiteId=" + (siteId));
					}
					if (this.p(siteName))
					{
						receipt.Jq("LineItems[" + (index) + "].InventorySiteName=" + (siteName));
					}
					if (this.p(serialNumber))
					{
						receipt.Jq("LineItems[" + (index) + "].SerialNumber=" + (serialNumber));
					}
					if (this.p(lotNumber))
					{
						receipt.Jq("LineItems[" + (index) + "].LotNumber=" + (lotNumber));
					}
					// Only one pricing input is applied, in this order of priority: rate, then
					// rate percent, then price level name, then price level id.
					if (!Hu.Fo(rate))
					{
						receipt.g(index, rate);
					}
					else if (!Hu.Fo(ratePercent))
					{
						receipt.R(index, ratePercent);
					}
					else if (!Hu.Fo(priceLevel))
					{
						receipt.Q(index, priceLevel);
					}
					else if (!Hu.Fo(priceLevelId))
					{
						receipt.X(index, priceLevelId);
					}
				}
				// On an UPDATE that sets no amount, the amount is recomputed from the line's
				// current rate and quantity. For example, a rate of 2.50 and a quantity of 4 give
				// 10. The amount is only written when both values are non-negative.
				if (this.dM() == 1 && behavior.ToUpper().Equals("UPDATE") && Hu.Fo(amount))
				{
					double rateValue = 0;
					double quantityValue = 0;
					rateValue = this.U(receipt.ab(index));
					quantityValue = this.U(receipt.ad(index));
					if (rateValue >= 0 && quantityValue >= 0)
					{
						receipt.fv(index, this.J(rateValue * quantityValue));
					}
				}
			}
			if (this.dM() == 1)
			{
				for (int i = 0; i < groups.S(); i++)
				{
					int count = receipt.O();
					ynE group = (ynE) groups.U(i);
					string groupLineId = group.l();
					// A group marked "-1" is new, so a line is appended at the old count and the
					// group is written there. Other groups are written back only if their line id
					// appeared in the input, and they are then counted as updated so that the
					// absent-lines pass keeps them.
					if (groupLineId.Equals("-1"))
					{
						receipt.J();
						receipt.m(count, group.V());
					}
					else if (seenLineIds.Contains(groupLineId))
					{
						updatedLineIds = updatedLineIds + groupLineId + ",";
						for (int j = 0; j < count; j++)
						{
							if (groupLineId.Equals(receipt.ap(j)))
							{
								receipt.m(j, group.V());
								break;
							}
						}
					}
				}
				// Lines are removed only when deleteabsentlines mentions "salesreceiptlineitems",
				// compared case-insensitively. A line that existed before is deleted if its id was
				// never recorded as updated.
				if (this.dM() == 1 && !Hu.Fo(op.sw("deleteabsentlines")))
				{
					string deleteAbsent = op.sw("deleteabsentlines").ToLower();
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
								for (int j = 0; j < receipt.O(); j++)
								{
									if (lineId.Equals(receipt.ap(j)))
									{
										receipt.m(j);
										break;
									}
								}
							}
						}
					}
				}
				// This check runs after every ADD, DELETE and absent-line removal, so it tests the
				// final state. A receipt may not be saved with zero lines.
				if (receipt.O() == 0)
				{
					throw new Hk("You may not delete the last Line Item in a Transaction. If you need to delete the transaction, perform a delete using the Transaction Id.");
				}
			}
		}
		
		protected internal void c(lF op, ynH receipt)
		{
			string logFile = op.sw("logfile");
			// Nothing is logged unless a logfile input is given. The request text depends on dM():
			// 1 logs an update request, 0 logs an add request, and any other value logs only the
			// class name.
			if (!Hu.Fo(logFile))
			{
				string message = "";
				if (this.dM() == 1)
				{
					message = message + "Update request:\r\n" + receipt.nX() + "\r\n";
				}
				else if (this.dM() == 0)
				{
					message = message + "Add request:\r\n" + receipt.nX() + "\r\n";
				}
				else
				{
					message = message + Hu.Qn(this) + " request sent\r\n";
				}
				iA.p(logFile).c(2, "\r\n" + message);
			}
		}
		
		protected internal void e(lF op, ynH receipt)
		{
			string logFile = op.sw("logfile");
			if (!Hu.Fo(logFile))
			{
				// The raw response text from nU() is appended to the same log as the request.
				iA.p(logFile).c(2, "\r\nResponse:\r\n" + receipt.nU());
			}
		}
		
		static Fun()
		{
			// The output description text is built once, when the class is first used, and it is
			// shared by all instances.
			bid = "<output name=referencenumber                desc='Transaction reference number.'/><output name=id                       desc='Transaction ID.'/><output name=customername             desc='Customer name this transaction is recorded under.'/><output name=customerid               desc='Customer name this transaction is recorded under.'/><output name=date                     desc='Transaction date.'/><output name=shipmethod                  desc='Shipping method.'/><output name=shipmethodid                desc='Shipping method.'/><output name=shipdate                 desc='Shipping date.'/><output name=memo                     desc='Memo regarding this transaction.'/><output name=fob                      desc='Freight on board.'/><output name=totalamount              desc='Total amount for this transaction.'/><output name=message                  desc='Message to customer.'/><output name=salesrep             desc='Reference to (initials of) sales rep.'/><output name=salesrepid               desc='Reference to (initials of) sales rep.'/><output name=class                    desc='A reference to the class of transaction.'/><output name=classid                  desc='A reference to the class of transaction.'/>" + Fyi.l("billing", "SalesReceipt", "billing ") + Fyi.l("shipping", "SalesReceipt", "shipping ") + "<output name=subtotal                 desc='Gross subtotal. This does not include tax/amount already paid.'/><output name=tax                      desc='Total sales tax applied to this transaction.'/><output name=taxitem                 desc='The agency or group sales tax is paid to.'/><output name=taxitemid               desc='The agency or group sales tax is paid to.'/><output name=taxpercent               desc='Percentage charged for sales tax.'/><output name=itemcount                desc='The count of line items.'/><output name=itemid#                  desc='Item id.'/><output name=itemname#                desc='Item name.'/><output name=itemlineid#              desc='The line id of the item. This lineId can be used to update this item.'/><output name=itemgroup#               desc='Item group name. Reference to a group of line items this item is part of.'/><output name=itemgroupid#             desc='Item group id. Reference to a group of line items this item is part of.'/><output name=itemdescription#         desc='Item description.'/><output name=itemquantity#            desc='Item quantity.'/><output name=itemother1#              desc='Standard QuickBooks Custom Field available for transaction line items.'/><output name=itemother2#              desc='Standard QuickBooks Custom Field available for transaction line items.'/><output name=itemrate#                desc='Item rate.'/><output name=itemratepercent#         desc='Line item field: A markup or discount percentage. If RatePercent is specified instead of Rate, then this line item represents a percentage markup or discount, to be applied to the previous Item or Item group.'/><output name=itemtaxcode#             desc='Sales tax information for this item (taxable or non-taxable).'/><output name=itemtaxcodeid#           desc='Sales tax information for this item (taxable or non-taxable).'/><output name=itemamount#              desc='Total amount for this item.'/><output name=itemservicedate#         desc='For Items that represent a service, ServiceDate refers to the date of service.'/><output name=itemunitofmeasure#       desc='Unit of measure describing the Quantity.'/><output name=itemclass#               desc='Line item field: Reference to the class of the item.'/><output name=itemclassid#             desc='Line item field: Reference to the class of the item.'/><output name=itemoverrideaccount#     desc='An account which will override the default account for the line item.'/><output name=itemoverrideaccountid#   desc='An account which will override the default account for the line item.'/><output name=iteminventorysiteid#     desc='The inventory site id of this item. This needs QBXML version at least 10.0.'/><output name=iteminventorysitename#   desc='The inventory site name of this item. This needs QBXML version at least 10.0.'/><output name=itemserialnumber#        desc='The serial number of this item. This needs QBXML version at least 11.0.'/><output name=itemlotnumber#           desc='The lot number of this item. This needs QBXML version at least 11.0.'/>" + Fyi.r + "<output name=ispending                desc='Transaction status (whether this transaction has been completed or it is still pending).'/><output name=checknumber              desc='Check number.'/><output name=paymentmethod                  desc='Payment method.'/><output name=paymentmethodid                desc='Payment method.'/><output name=depositaccount                desc='Account name where this payment is deposited.'/><output name=depositaccountid              desc='Account id where this payment is deposited.'/><output name=duedate                  desc='Appears in a variety of transactions. The date when payment is due.'/><output name=istobeprinted            desc='Indicates whether or not the transaction is to be printed. If set to true, the \"To Be Printed\" box in the QuickBooks user interface will be checked.'/><output name=istobeemailed            desc='Whether this invoice is to be emailed.'/><output name=istaxincluded            desc='Determines if tax is included in the transaction amount. Only available in international editions of QuickBooks.'/><output name=customertaxcode          desc='The tax code specific to this customer.'/><output name=customertaxcodeid        desc='The tax code specific to this customer.'/><output name=txnnumber                desc='The transaction number.'/><output name=template                 desc='Template used by this transaction.'/><output name=templateid               desc='Template used by this transaction.'/><output name=timecreated              desc='The time the Salesreceipt was created.'/><output name=timemodified             desc='The time the Salesreceipt was modified.'/><output name=editsequence             desc='An identifier for this copy of the object, used for versioning.'/>" + Fyi.bhr;
		}
	}
}

using System;

namespace rqo150v {
internal class FuA : Fyi{
	public static string I = "<output name=referencenumber           desc='Transaction reference number.'/>"+
							"<output name=id                      desc='Transaction ID.'/>"+	
							"<output name=customername            desc='Customer name this transaction is recorded under.'/>"+
							"<output name=customerid              desc='Customer id this transaction is recorded under.'/>"+
							"<output name=date                    desc='Transaction date.'/>"+
							"<output name=shipmethod                 desc='Shipping method.'/>"+
							"<output name=shipmethodid               desc='Shipping method.'/>"+
							"<output name=shipdate                desc='Shipping date.'/>"+
							"<output name=memo                    desc='Memo regarding this transaction.'/>"+
							"<output name=fob                     desc='Freight on board.' />"+
							"<output name=totalamount             desc='Total amount for this transaction.'/>" + 
							"<output name=message                 desc='A reference to a predefined message that will appear to the customer.'/>"+
							"<output name=messageid               desc='A reference to a predefined message that will appear to the customer.'/>"+
							"<output name=salesrep            desc='Reference to (initials of) sales rep.'/>"+
							"<output name=salesrepid              desc='Reference to (initials of) sales rep.'/>"+
							"<output name=class                   desc='A reference to the class of transaction.'/>"+
							"<output name=classid                 desc='A reference to the class of transaction.'/>"+

							Fyi.l("billing", "SalesOrder", "billing ") +
							Fyi.l("shipping", "SalesOrder", "shipping ") +

							"<output name=subtotal                desc='Gross subtotal. This doesnt include tax/amount already paid.'/>"+
							"<output name=tax                     desc='Total sales tax applied to this transaction.'/>"+
							"<output name=taxitem                 desc='The agency or group sales tax is paid to.'/>"+
							"<output name=taxitemid               desc='The agency or group sales tax is paid to.'/>"+
							"<output name=taxpercent              desc='Percentage charged for sales tax.'/>"+
							
							"<output name=itemcount               desc='The count of line items.'/>"+
							"<output name=itemid#                 desc='Item id.'/>"+
							"<output name=itemname#               desc='Item name.'/>"+
							"<output name=itemunitofmeasure#      desc='Unit of measure describing the Quantity.'/>"+
							"<output name=itemratepercent#        desc='A markup or discount percentage.'/>"+
							"<output name=itemclass#              desc='Reference to the class of the item.'/>"+
							"<output name=itemclassid#            desc='Reference to the class of the item.'/>"+
							"<output name=iteminvoicedamount#     desc='The amount of this sales order line that has been invoiced.'/>" +
							"<output name=itemmanuallyclosed#     desc='Manually closed of the item.'/>" +
							"<output name=itemlineid#             desc='The line id of the item. This lineId can be used to update this item.'/>" +	
							"<output name=itemgroup#              desc='Item group name. Reference to a group of line items this item is part of.'/>"+
							"<output name=itemgroupid#            desc='Item group id. Reference to a group of line items this item is part of.'/>"+
							"<output name=itemdescription#        desc='Item description.'/>"+
							"<output name=itemquantity#           desc='Item quantity.'/>"+			
							"<output name=itemrate#               desc='Item rate.'/>"+
							"<output name=itemother1#             desc='Standard QuickBooks Custom Field available for transaction line items.'/>"+
							"<output name=itemother2#             desc='Standard QuickBooks Custom Field available for transaction line items.'/>"+
							"<output name=itemtaxcode#            desc='Sales tax information for this item (taxable or non-taxable).'/>"+
							"<output name=itemtaxcodeid#          desc='Sales tax information for this item (taxable or non-taxable).'/>"+
							"<output name=iteminventorysiteid#    desc='The inventory site id of this item. This needs QBXML version at least 10.0.'/>" +
							"<output name=iteminventorysitename#  desc='The inventory site name of this item. This needs QBXML version at least 10.0.'/>" +
							"<output name=itemserialnumber#       desc='The serial number of this item. This needs QBXML version at least 11.0.'/>" +
							"<output name=itemlotnumber#          desc='The lot number of this item. This needs QBXML version at least 11.0.'/>" +

							Fyi.r +

							"<output name=itemamount#             desc='Total amount for this item.'/>"+
							"<output name=transactionid#          desc='ID of a linked transaction.'/>"+
							"<output name=transactiontype#        desc='Type of a linked transaction.'/>"+
							"<output name=transactionreferencenumber#            desc='Reference number of a linked transaction.'/>"+
							"<output name=transactionlinktype#     desc='Indicates the nature of a link between the transactions (based on amount value or quantity).'/>"+
							"<output name=transactionamount#       desc='Amount of a linked transaction.'/>"+	
							"<output name=transactiondate#         desc='Date of a linked transaction.'/>"+	
							"<output name=template                 desc='Template used by this transaction.'/>"+
							"<output name=templateid               desc='Template used by this transaction.'/>"+
							"<output name=ponumber                 desc='Purchase Order number.'/>"+
							"<output name=txnnumber                desc='The transaction number.'/>"+
							"<output name=terms                    desc='Payment terms.'/>"+
							"<output name=termsid                  desc='Payment terms.'/>"+ 
							"<output name=other                    desc='Pre-defined QuickBooks Custom Field.' />"+
							"<output name=duedate                  desc='Date when payment is due.'/>"+
							"<output name=includelinkedtxns        desc='Indicates whether to include linked transactions in the response.'/>"+
							"<output name=customertaxcode          desc='The tax code specific to this customer.'/>"+
							"<output name=customertaxcodeid        desc='The tax code specific to this customer.'/>" +
							"<output name=istobeprinted            desc='Whether this invoice is to be printed.'/>"+
							"<output name=istobeemailed            desc='Whether this invoice is to be emailed.'/>" +
							"<output name=ismanuallyclosed         desc='Whether this Sales Order is manually closed.'/>" +
							"<output name=isfullyinvoiced          desc='Whether this Sales Order is fully invoiced.'/>" +
							"<output name=istaxincluded            desc='Determines if tax is included in the transaction amount. Only available in international editions of QuickBooks.'/>" +
							"<output name=timecreated              desc='The time the Sales Order was created.'/>" +
							"<output name=timemodified             desc='The time the Sales Order was modified.'/>" +
							"<output name=editsequence             desc='An identifier for this copy of the object, used for versioning.'/>" +	
					
							Fyi.bhr;


	protected internal virtual string c(){

		String inputs;

		inputs = "<input name=ponumber                  desc='Purchase Order number.'/>" +               
				"<input name=terms                     desc='Terms of payment, predefined within QuickBooks (Terms List).'/>" + 
				"<input name=termsid                   desc='Terms of payment, predefined within QuickBooks (Terms List).'/>" +
				"<input name=duedate                   desc='Date when payment is due (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/>" +
				"<input name=includelinkedtxns         desc='Indicates whether to include linked transactions in the response.'/>" +
				"<input name=istobeprinted             desc='Whether this invoice is to be printed.' />" + 
				"<input name=istobeemailed             desc='Whether this invoice is to be emailed.'/>" +
				"<input name=istaxincluded             desc='Determines if tax is included in the transaction amount. Only available in international editions of QuickBooks.'/>" +
				"<input name=other                     desc='Pre-defined QuickBooks Custom Field.' />" +
				"<input name=fob                       desc='Freight on board.' />" + 
				"<input name=taxitem                   desc='The agency or group sales tax is paid to.'/>"+
				"<input name=taxitemid                 desc='The agency or group sales tax is paid to.'/>" +
				(dM()==1?"<input name=ismanuallyclosed          desc='Whether this Sales Order is manually closed.' />" : "")+
				
				"<input name=date                      desc='Transaction date (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/>" + 
				"<input name=shipmethod                   desc='Shipping method. This must exist in QuickBooks (in Ship Via List).'/>" + 
				"<input name=shipmethodid                 desc='Shipping method. This must exist in QuickBooks (in Ship Via List).'/>" + 
				"<input name=shipdate                  desc='Shipping date (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/>" + 

				Fyi.g("billing", "SalesOrder", "billing ") +
				Fyi.g("shipping", "SalesOrder", "shipping ") +

				"<input name=memo                      desc='Memo regarding this transaction.'/>" +  
				"<input name=message                   desc='Message to customer to appear in the invoice/salesreceipt/creditmemo. This must exist in QuickBooks (in Customer Message list).'/>" +
				"<input name=messageid                 desc='Message to customer to appear in the invoice/salesreceipt/creditmemo. This must exist in QuickBooks (in Customer Message list).'/>" +
				"<input name=salesrep                  desc='Reference to (initials of) sales rep. This must exist in QuickBooks (in Sales Rep List).'/>" +
				"<input name=salesrepid                desc='Reference to (initials of) sales rep. This must exist in QuickBooks (in Sales Rep List).'/>" +	
				"<input name=class                     desc='A reference to the class of transaction.'/>" +
				"<input name=classid                   desc='A reference to the class of transaction.'/>" +
				"<input name=template                  desc='Template used by this transaction.'/>" +
				"<input name=templateid                desc='Template used by this transaction.'/>" +
				
				"<input name=itemname#                 desc='The name of the item. The item must exist in QuickBooks (in Item list).'/>" +
				(dM()==1?"<input name=itemlineid#              desc='The line id of the item. This lineId can be used to update this item.'/>" :"")+ 
				(dM()==1?"<input name=item_behavior#  desc='The behavior for the item. This is required for updating items. There are three behaviors: Add, Delete and Update.' values='ADD,DELETE,UPDATE'/>" : "")+	
				"<input name=itemunitofmeasure#        desc='Unit of measure describing the Quantity. Requires QBXML Version 7.0 or higher.'/>" + 
				"<input name=itemratepercent#          desc='A markup or discount percentage.'/>" + 
				"<input name=itemclass#                desc='Reference to the class of the item.'/>" +
				"<input name=itemclassid#              desc='Reference to the class of the item.'/>" +
				(dM()==1?"<input name=itemmanuallyclosed#      desc='Manually closed of the item.' />" : "")+
				"<input name=itemgroup#                desc='Item group name. Reference to a group of line items this item is part of. This must exist in QuickBooks.'/>" +
				"<input name=itemgroupid#              desc='Item group id. Reference to a group of line items this item is part of. This must exist in QuickBooks.'/>" +
				"<input name=itemdescription#          desc='Item description.'/>" +
				"<input name=itemother1#               desc='Standard QuickBooks Custom Field available for transaction line items. Requires QBXML Version 6.0 or higher.'/>" +
				"<input name=itemother2#               desc='Standard QuickBooks Custom Field available for transaction line items. Requires QBXML Version 6.0 or higher.'/>" +
				"<input name=itemrate#                 desc='Item rate. Enter in the form of dollars and cents (i.e. 1.00).'/>" +
				"<input name=itemamount#               desc='Item amount. Enter in the form of dollars and cents (i.e. 1.00).'/>" +
			    "<input name=iteminventorysiteid#      desc='The inventory site id of this item. This needs QBXML version at least 10.0.'/>" +
				"<input name=iteminventorysitename#    desc='The inventory site name of this item. This needs QBXML version at least 10.0.'/>" +
				"<input name=itemserialnumber#         desc='The serial number of this item. This needs QBXML version at least 11.0. You can specify either itemserialnumber or itemlotnumber.'/>" +
				"<input name=itemlotnumber#            desc='The lot number of this item. This needs QBXML version at least 11.0. You can specify either itemserialnumber or itemlotnumber.'/>" +
				"<input name=itemtaxcode#              desc='Item tax code name (TAX or NON or any other custom tax code the user has defined in QuickBooks).'/>" +	
				"<input name=itemtaxcodeid#            desc='Item tax code id.'/>" +
				"<input name=itempricelevel#           desc='Item price level name. This must exist in QuickBooks (Price Level list).'/>" +
				"<input name=itempricelevelid#         desc='Item price level id. This must exist in QuickBooks (Price Level list).'/>" +
				"<input name=itemquantity#             desc='Item quantity.'/>" ;
		
		return inputs;
	}
	
	// set request customerfields for sales order.
	protected internal void U(lF data, ynB order){ 
	
		int count = data.sC("customfield_name");
		bool hasFields = false;

		if(count>0) order.UF(order.ld());

		for(int i=0;i<count;i++){

			string name = data.sq("customfield_name",i);
			if(Hu.Fo(name)) continue;

			String value = data.sq("customfield_value",i);
			if(value==null) value = "";
			order.VW(name,value);

			hasFields = true;

		}

		if(hasFields) order.UF(order.ld());

	}


	// response hashtable for sales order.
	protected internal void D(lF data, ynB order){
		 n(data, order, "");
    }

	// response hashtable for sales order
	protected internal void n(lF data, ynB order, string nextRow){

		try{
			Q(data, order);

			string outputItem = data.sw("outputitem");

			//line item level
			if(!Hu.Fo(outputItem) && outputItem.Equals("lineitem")){ 
				SetLineItemOutputs(data, order, true, nextRow);

			//linked transaction level
			}else if(!Hu.Fo(outputItem) && outputItem.Equals("linkedtxn")){ 
				SetLinkedTransactionOutputs(data, order, true, nextRow);	

			//return both
			}else{ 
			    SetOrderOutputs(data, order);
				SetLinkedTransactionOutputs(data, order, false, nextRow);
				SetLineItemOutputs(data, order, false, nextRow);
				data.su("rows@next", nextRow);	
				data.dx();
			}

		}catch(Exception e){ throw new Hk(e); }
    }


	// Sales Order level
	private void SetOrderOutputs(lF data, ynB order) {

		data.su("id", order.ld());
		data.su("referencenumber", order.lV());
		data.su("customername", order.B());
		data.su("customerid", order.V());
		if(!Hu.Fo(order.lf())) data.su("date", order.lf());
		if(!Hu.Fo(order.lB())) data.su("shipdate", order.lB());
		if(!Hu.Fo(order.W())) data.su("duedate", order.W());	
		data.su("other", order.lq());
		data.su("includelinkedtxns", Hu.FX(order.J()));
		data.su("shipmethod", order.lJ());
		data.su("shipmethodid", order.lW());
		data.su("memo", order.i());
		data.su("fob", order.Uh("FOB"));
		data.su("salesrep", order.lp());
		data.su("salesrepid", order.lT());
		data.su("class", order.Uh("ClassName"));
		data.su("classid", order.Uh("ClassId"));
		data.su("ponumber", order.ll());
		data.su("terms", order.lh());
		data.su("termsid", order.ln());
		data.su("template", order.Uh("TemplateName"));
		data.su("templateid", order.Uh("TemplateId"));
		data.su("currencyname", order.Uh("CurrencyName"));
		data.su("currencyid", order.Uh("CurrencyId"));
		data.su("exchangerate", order.Uh("ExchangeRate"));	
		data.su("istaxincluded", order.Uh("IsTaxIncluded"));
		data.su("istobeemailed", order.Uh("IsToBeEmailed"));
		data.su("totalamountinhomecurrency", order.Uh("TotalAmountInHomeCurrency"));
		data.su("tax", order.lY());
		data.su("taxitem", order.lG());
		data.su("taxitemid", order.lM());
		data.su("taxpercent", order.Uh("SalesTaxPercentage"));
		data.su("customertaxcode", order.Uh("CustomerSalesTaxName"));
		data.su("customertaxcodeid", order.Uh("CustomerSalesTaxId"));
		data.su("txnnumber", order.Uh("TransactionNumber"));
		if(!Hu.Fo(order.Uh("TimeCreated"))) data.su("timecreated", order.Uh("TimeCreated"));
		if(!Hu.Fo(order.Uh("TimeModified"))) data.su("timemodified", order.Uh("TimeModified"));

		data.su("isfullyinvoiced", order.O().ToString());

		switch(order.c()){
		case 0:
			data.su("ismanuallyclosed", "Not Set");
			break;
		case 1:
			data.su("ismanuallyclosed", "True");
			break;
		case 2:
			data.su("ismanuallyclosed", "False");
			break;
		case 3:
			data.su("ismanuallyclosed", order.c().ToString());
			break;
		}

		data.su("istobeprinted", order.U().ToString());
		ynt reader = new ynt();
		reader.c("EnforceMaxLength=False");
		reader.D(order.lk());
		data.su("istobeemailed", reader.O("IsToBeEmailed"));

		p(data, "billing", order.k());
		p(data, "shipping", order.lO());

		data.su("itemcount", order.f().ToString());
		data.su("subtotal", order.lU());
		data.su("totalamount", order.l());
		data.su("message", order.Y());
		data.su("messageid", order.p());

		int transactionCount = order.S();
		data.su("transactioncount", transactionCount.ToString());
		data.su("editsequence", order.Uh("EditSequence"));	
		f(data, order.lk());
    }

	// Linked Transaction level
	private void SetLinkedTransactionOutputs(lF data, ynB order, bool perRow, string nextRow){

		for(int i=0;i<order.S();i++){
			data.su("transactionid#", order.PJ(i));

			if(!Hu.Fo(order.PI(i))) data.su("transactiondate#", order.PI(i));

			data.su("transactionlinktype#", order.Py(i));
			data.su("transactionreferencenumber#", order.Po(i));
			data.su("transactiontype#", order.Px(i));
			data.su("transactionamount#", order.PF(i));

//return both ?
			if(perRow){
				SetOrderOutputs(data, order);
				data.su("rows@next", nextRow);	
				data.dx();	
			}
		}
	}


	// line items level
	private void SetLineItemOutputs(lF data, ynB order, bool perRow, string nextRow){

		int itemCount = order.f();
		data.su("itemcount", itemCount.ToString());

//Non customfields.
		for(int i=0;i<itemCount;i++){
			data.su("itemid#", order.Pk(i));
			data.su("itemname#", order.Z(i));
			data.su("itemlineid#", order.R(i));
			data.su("itemgroup#", order.Pb(i));
			data.su("itemgroupid#", order.PG(i));
			data.su("itemquantity#", order.PU(i));

			String rate = order.Pw(i);
			if(!Hu.Fo(rate) && rate.EndsWith("%")) rate = rate.Substring(0, rate.Length - 1);
		
			data.su("itemrate#", rate);
			data.su("itemother1#", order.Pm(i));
			data.su("itemother2#", order.Pe(i));
			data.su("itemdescription#", order.PP(i));
			data.su("itemtaxcode#", order.PV(i));
			data.su("itemtaxcodeid#", order.Pl(i));
			data.su("itemunitofmeasure#", order.PT(i));
			data.su("itemratepercent#", order.Pq(i));
			data.su("itemclass#", order.Pd(i));
			data.su("itemclassid#", order.PC(i));
			data.su("iteminvoicedamount#", order.Pn(i));
			data.su("iteminventorysiteid#", order.Uh("LineItems[" + i + "].InventorySiteId"));
			data.su("iteminventorysitename#", order.Uh("LineItems[" + i + "].InventorySiteName"));
			data.su("itemserialnumber#", order.Uh("LineItems[" + i + "].SerialNumber"));
			data.su("itemlotnumber#", order.Uh("LineItems[" + i + "].LotNumber"));

			int closed = order.Ph(i);
			if(closed==0) data.su("itemmanuallyclosed#", "NotSet");
			else if(closed==1) data.su("itemmanuallyclosed#", "True");
			else if(closed==2) data.su("itemmanuallyclosed#", "False");
			else data.su("itemmanuallyclosed#", closed.ToString());
		
			string group = order.Pb(i);
			if(!Hu.Fo(group)){

				ynE groupItems = new ynE();
				groupItems.p(5);	
				groupItems.xS(order.lA());
				groupItems.WQ(order.a(i));
				data.su("itemamount#", groupItems.O());
				data.su("itemcustomfields#", Q(data, order.a(i),true));

//return both ?
				if(perRow){ 
					SetOrderOutputs(data, order);
					data.su("rows@next", nextRow);	
					data.dx();				
				}	

				// items of the group
				for(int k=0;k<groupItems.D();k++){
					data.su("itemamount#", groupItems.R(k));	
					data.su("itemid#", groupItems.O(k));
					data.su("itemname#", groupItems.Z(k));
					data.su("itemlineid#", groupItems.xQ(k));
					data.su("itemgroup#", groupItems.p());
					data.su("itemgroupid#", groupItems.a());
					data.su("itemquantity#", groupItems.xR(k));

					rate = groupItems.xh(k);

					if(!Hu.Fo(rate) && rate.EndsWith("%")) rate = rate.Substring(0, rate.Length - 1);
	
					data.su("itemrate#", rate);
					data.su("itemother1#", groupItems.xp(k));
					data.su("itemother2#", groupItems.xl(k));
					data.su("itemdescription#", groupItems.S(k));
					data.su("itemtaxcode#", groupItems.xJ(k));
					data.su("itemtaxcodeid#", groupItems.xk(k));
					data.su("itemunitofmeasure#", groupItems.xB(k));
					data.su("itemratepercent#", groupItems.xt(k));
					data.su("itemclass#", groupItems.c(k));
					data.su("itemclassid#", groupItems.t(k));
					data.su("iteminvoicedamount#", "");

					closed = groupItems.xW(k);
					if(closed==0) data.su("itemmanuallyclosed#", "NotSet");
					else if(closed==1) data.su("itemmanuallyclosed#", "True");
					else if(closed==2) data.su("itemmanuallyclosed#", "False");
					else data.su("itemmanuallyclosed#", closed.ToString());
					data.su("itemcustomfields#", Y(data, groupItems.D(k)));	

//return both ?
					if(perRow){ 
						SetOrderOutputs(data, order);
						data.su("rows@next", nextRow);	
						data.dx();				
					}

				}//~each group item

			} else {
				data.su("itemcustomfields#", Y(data, order.a(i)));
				data.su("itemamount#", order.Ps(i));

//return both ?
				if(perRow){ 
					SetOrderOutputs(data, order);
					data.su("rows@next", nextRow);	
					data.dx();				
				}		
			}			
		}
	}

	// request hashtable
	protected internal void i(lF data, ynB order){

		try{

			if(data.sw("referencenumber")!=null) order.Uw(data.sw("referencenumber"));
			if(data.sw("date")!=null) order.Un(n(data.sw("date")));
			if(data.sw("shipdate")!=null) order.UC(n(data.sw("shipdate")));
			if(data.sw("duedate")!=null) order.e(n(data.sw("duedate")));
			if(data.sw("taxitem")!=null) order.Ue(data.sw("taxitem"));
			if(data.sw("taxitemid")!=null) order.Um(data.sw("taxitemid"));
			if(data.sw("other")!=null) order.PZ(data.sw("other"));
			if(!Hu.Fo(data.sw("includelinkedtxns"))) order.n(ylo.e(data.sw("includelinkedtxns")));
			if(!Hu.Fo(data.sw("istobeprinted"))) order.h(ylo.e(data.sw("istobeprinted")));
			if(data.sw("shipmethod")!=null) order.UV(data.sw("shipmethod"));
			if(data.sw("shipmethodid")!=null) order.Us(data.sw("shipmethodid"));
			if(data.sw("terms")!=null) order.UG(data.sw("terms"));
			if(data.sw("termsid")!=null) order.Ub(data.sw("termsid"));	
			if(data.sw("memo")!=null) order.Pa(data.sw("memo"));
			if(data.sw("fob")!=null) order.Uh("FOB=" + data.sw("fob"));
			if(data.sw("ponumber")!=null) order.Uk(data.sw("ponumber"));
			if(data.sw("message")!=null) order.l(data.sw("message"));
			if(data.sw("messageid")!=null) order.V(data.sw("messageid"));
			if(data.sw("salesrep")!=null) order.Ud(data.sw("salesrep"));
			if(data.sw("salesrepid")!=null) order.Uq(data.sw("salesrepid"));	
			if(data.sw("class")!=null) order.Uh("ClassName=" + data.sw("class"));
			if(data.sw("classid")!=null) order.Uh("ClassId=" + data.sw("classid"));
			if(data.sw("template")!=null) order.Uh("TemplateName=" + data.sw("template"));	
			if(data.sw("templateid")!=null) order.Uh("TemplateId=" + data.sw("templateid"));
			if(data.sw("customersalestaxname")!=null) order.Uh("CustomerSalesTaxName=" + data.sw("customersalestaxname"));	
			if(data.sw("customersalestaxid")!=null) order.Uh("CustomerSalesTaxId=" + data.sw("customersalestaxid"));
			if(data.sw("exchangerate")!=null) order.Uh("ExchangeRate=" + data.sw("exchangerate"));
			if(data.sw("istaxincluded")!=null) order.Uh("IsTaxIncluded=" + data.sw("istaxincluded"));
			if(data.sw("istobeemailed")!=null) order.Uh("IsToBeEmailed=" + Hu.h(data.sw("istobeemailed"),false));
			if(data.sw("totalamountinhomecurrency")!=null) order.Uh("TotalAmountInHomeCurrency=" + data.sw("totalamountinhomecurrency"));
			if(!Hu.Fo(data.sw("ismanuallyclosed"))){
				if(ylo.e(data.sw("ismanuallyclosed"))) order.PR(1);
				else order.PR(2);
			}
		}catch(Exception e){ throw new Hk(e); }
    }


	// for line items
	protected internal void X(lF data, ynB order){ 

		string[] existingLineIds = null;
		jm<string> lineIds = new jm<string>();
		ju groupLines = new ju();

		int count = 0;

		if(dM()==1){

			existingLineIds = new string[order.f()];

			for(int i=0;i<order.f();i++){
				existingLineIds[i] = order.R(i);

				if(!Hu.Fo(order.PG(i))){
					ynE groupItem = new ynE();
					groupItem.p(5);	
					groupItem.xS(order.lA());
					groupItem.WQ(order.a(i));
					groupLines.Add(groupItem);
				}
			}

			count = data.sC("item_behavior");

		} else if(dM()==0){

			tu fields = data.dd();
			string[] names = fields.dd("item*");
			for(int i=0;i<names.Length;i++) if(fields.ds(names[i])>count) count = fields.ds(names[i]);	

			order.n();
		}

		string updatedIds = "";

		for(int row=0;row<count;row++){

			string itemName = data.sq("itemname",row);
			string itemId = data.sq("itemid",row);
			string unitOfMeasure = data.sq("itemunitofmeasure",row);
			string ratePercent = data.sq("itemratepercent",row);
			string itemClass = data.sq("itemclass",row);
			string itemClassId = data.sq("itemclassid",row);
			string manuallyClosed = data.sq("itemmanuallyclosed",row);
			string lineId = data.sq("itemlineid",row);
			string group = data.sq("itemgroup",row);
			string groupId = data.sq("itemgroupid",row);
			string description = data.sq("itemdescription",row);
			string quantity = data.sq("itemquantity",row);
			string rate = data.sq("itemrate",row);
			if(!Hu.Fo(rate) && rate.EndsWith("%")) rate = rate.Substring(0, rate.Length - 1);
			string other1 = data.sq("itemother1",row);
			string other2 = data.sq("itemother2",row);
			string priceLevel = data.sq("itempricelevel",row);
			string priceLevelId = data.sq("itempricelevelid",row);
			string taxCode = data.sq("itemtaxcode",row);
			string taxCodeId = data.sq("itemtaxcodeid",row);
			string amount = data.sq("itemamount",row);
			string siteId = data.sq("iteminventorysiteid",row);
			string siteName = data.sq("iteminventorysitename",row);
			string serialNumber = data.sq("itemserialnumber",row);
			string lotNumber = data.sq("itemlotnumber",row);
			string behavior = data.sq("item_behavior",row);


			if(!lineIds.Contains(lineId)) lineIds.Add(lineId);

			int index = row;

			if(dM()==1){

				if(Hu.Fo(behavior))
					throw new Hk("The item_behavior must be specified for Update items.");

				if(!(Hu.Fo(group) && Hu.Fo(groupId) && Hu.Fo(lineId)) && u(groupLines, 5, data, row)) continue;

		// If adding a new item via an update, add the line.
		if(behavior.ToUpper().Equals("ADD")) {

				lineId = "-1";
				index = order.f();
					order.h();

		}

				// If not adding a new line, checking if being updated at least.
				else if(!Hu.Fo(lineId)) {
					updatedIds += lineId + ",";
					index = Find(order.f(), order.R, lineId);

		// If the associated line item doesn't exist, error.
					if(index < 0) throw new Hk("The line item of lineid " + lineId + " can not be found.");

		}

					else throw new Hk("The itemlineid must be specified for update or delete line items.");

		// If the line item is being deleted.
		if(behavior.ToUpper().Equals("DELETE")) {
			order.J(index);
				continue;
		}

				if(behavior.ToUpper().Equals("UPDATE")) {
		if(group == null) group = order.Pb(index);
		if(groupId == null) groupId = order.PG(index);
		if(itemName == null) itemName = order.Z(index);
		if(itemId == null) itemId = order.Pk(index);
				}

				order.V(index, lineId);
			}else if(dM()==0) order.h();

			bool isGroup = false;
			if(!(Hu.Fo(group) && Hu.Fo(groupId))) isGroup = true;
			else if(!(Hu.Fo(itemName) && Hu.Fo(itemId))) isGroup = false;

			if(!Hu.Fo(quantity)) order.m(index, quantity);
			if(p(unitOfMeasure)) order.Q(index, unitOfMeasure);

			if(isGroup){
				if(!Hu.Fo(group)) order.Vt(index, group);
				if(!Hu.Fo(groupId)) order.Vy(index, groupId);
			}else{
				if(!Hu.Fo(itemName)) order.U(index, itemName);
				if(!Hu.Fo(itemId)) order.t(index, itemId);
				if(p(description)) order.W(index, description);
				if(p(itemClass)) order.J(index, itemClass);
				if(p(itemClassId)) order.c(index, itemClassId);
				if(!Hu.Fo(amount)) order.VN(index, amount);
				if(p(taxCode)) order.VV(index, taxCode);
				if(p(taxCodeId)) order.Vh(index, taxCodeId);
				if(p(other1)) order.VU(index, other1);
				if(p(other2)) order.VL(index, other2);
				if(p(siteId)) order.Uh("LineItems[" + index + "].InventorySiteId=" + siteId);
				if(p(siteName)) order.Uh("LineItems[" + index + "].InventorySiteName=" + siteName);
				if(p(serialNumber)) order.Uh("LineItems[" + index + "].SerialNumber=" + serialNumber);
				if(p(lotNumber)) order.Uh("LineItems[" + index + "].LotNumber=" + lotNumber);
				if(p(manuallyClosed)) {
					if(ylo.e(manuallyClosed)) order.Vr(index, 1);
					else order.Vr(index, 2);
				}
if(!Hu.Fo(rate)){
			order.a(index, rate);
				}else if(!Hu.Fo(ratePercent)){
			order.B(index, ratePercent);
				}else if(!Hu.Fo(priceLevel)){
			order.e(index, priceLevel);
				}else if(!Hu.Fo(priceLevelId)){
			order.g(index, priceLevelId);
				}
			}

			// If it's an update, and the sku is changed, amount won't get
			// set correctly... this fixes it.
			if(dM()==1 && behavior.ToUpper().Equals("UPDATE") && Hu.Fo(amount)){
				double rateValue = 0;
				double quantityValue = 0;
				rateValue = U(order.Pw(index));
				quantityValue = U(order.PU(index));
				if(rateValue >= 0 && quantityValue >= 0){
					order.VN(index,J(rateValue*quantityValue));
				}
			}
		}


		if(dM()==1){
			for(int i=0;i<groupLines.S();i++){
				int lineCount = order.f();
				ynE groupItem = (ynE)groupLines.U(i);
				String groupLineId = groupItem.l();
				if(groupLineId.Equals("-1")){
				order.h();
				order.h(lineCount, groupItem.V());
				} else {
			if(lineIds.Contains(groupLineId)){
					updatedIds += groupLineId + ",";
				for(int j=0;j<lineCount;j++){
					if(groupLineId.Equals(order.R(j))){
						order.h(j, groupItem.V());
						break;
					} //match
				} //each current line
			}//if we have id as existing
				} // if new line
			}//each recently added line

			if(dM()==1 && !Hu.Fo(data.sw("deleteabsentlines"))){
				string tables = data.sw("deleteabsentlines").ToLower();
				
				if(tables.Contains("salesorderlineitems")){
					for(int i=0;i<existingLineIds.Length;i++){
						string existingId = existingLineIds[i];
		
		if(("," + updatedIds).IndexOf("," + existingId + ",") == -1){
		for(int j=0; j< order.f();j++){
			if(existingId.Equals(order.R(j))){
				order.J(j);
				break;
			}
		}
		}
				}
				}
			} //when enabled

			// INVALID REQUEST EROR....You may not delete the last Line Item in
			// a Transaction. If you need to delete the transaction, perform a delete using
			// the Transaction Id.
			if(order.f() == 0)
				throw new Hk("You may not delete the last Line Item in a Transaction. If you need to delete the transaction, perform a delete using the Transaction Id.");
		}//updater

	}


	// for log - request
	protected internal void t(lF data, ynB order){ 
		string logFile = data.sw("logfile");
		if(!Hu.Fo(logFile)){
			string message = "";
			if(dM()==1) message += "Update request:\r\n" + order.lr() + "\r\n";
			else if(dM()==0) message += "Add request:\r\n" + order.lr() + "\r\n";
			else message += Hu.Qn(this) + " request sent\r\n";
			iA.p(logFile).c(IOLevels.QBXML, "\r\n" + message);
		}
    }


	// for log - response
	protected internal void Q(lF data, ynB order){ 
		string logFile = data.sw("logfile");
		if(!Hu.Fo(logFile)) iA.p(logFile).c(IOLevels.QBXML, "\r\nResponse:\r\n" + order.lk());
    }

}}

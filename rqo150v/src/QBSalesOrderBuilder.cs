using System;
using System.Collections.Generic;
using System.Collections;

namespace rqo150v {
internal class QBSalesOrderBuilder : QBBuilderBase{
	/// <summary>
	/// Names ending in "#" are per-line or per-linked-transaction outputs and match the "#" names
	/// written below.
	/// </summary>
	public static string OutputInfo = "<output name=referencenumber           desc='Transaction reference number.'/>"+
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

							QBBuilderBase.AddressOutputInfo("billing", "SalesOrder", "billing ") +
							QBBuilderBase.AddressOutputInfo("shipping", "SalesOrder", "shipping ") +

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

							QBBuilderBase.LinkedTxnOutputInfo +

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
					
							QBBuilderBase.CustomFieldOutputInfo;


	/// <summary>
	/// The update-only inputs (ismanuallyclosed, itemlineid#, item_behavior#, itemmanuallyclosed#)
	/// are listed only in update mode.
	/// </summary>
	protected internal virtual string InputInfo(){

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
				(Mode()==BuilderMode.Update?"<input name=ismanuallyclosed          desc='Whether this Sales Order is manually closed.' />" : "")+
				
				"<input name=date                      desc='Transaction date (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/>" + 
				"<input name=shipmethod                   desc='Shipping method. This must exist in QuickBooks (in Ship Via List).'/>" + 
				"<input name=shipmethodid                 desc='Shipping method. This must exist in QuickBooks (in Ship Via List).'/>" + 
				"<input name=shipdate                  desc='Shipping date (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/>" + 

				QBBuilderBase.AddressInputInfo("billing", "SalesOrder", "billing ") +
				QBBuilderBase.AddressInputInfo("shipping", "SalesOrder", "shipping ") +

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
				(Mode()==BuilderMode.Update?"<input name=itemlineid#              desc='The line id of the item. This lineId can be used to update this item.'/>" :"")+ 
				(Mode()==BuilderMode.Update?"<input name=item_behavior#  desc='The behavior for the item. This is required for updating items. There are three behaviors: Add, Delete and Update.' values='ADD,DELETE,UPDATE'/>" : "")+	
				"<input name=itemunitofmeasure#        desc='Unit of measure describing the Quantity. Requires QBXML Version 7.0 or higher.'/>" + 
				"<input name=itemratepercent#          desc='A markup or discount percentage.'/>" + 
				"<input name=itemclass#                desc='Reference to the class of the item.'/>" +
				"<input name=itemclassid#              desc='Reference to the class of the item.'/>" +
				(Mode()==BuilderMode.Update?"<input name=itemmanuallyclosed#      desc='Manually closed of the item.' />" : "")+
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
	protected internal void SetCustomFields(IScriptContext data, QBSalesOrderComponent order){ 
	
		int count = data.GetInputCount("customfield_name");
		bool hasFields = false;

		// The order is read by its own id before any field is set. A second read follows only when
		// at least one named field was set.
		if(count>0) order.Read(order.GetId());

		// Values pair with names by position. Rows with an empty name are skipped, and a null
		// value is sent as "".
		for(int i=0;i<count;i++){

			string name = data.GetInputAt("customfield_name",i);
			if(InputHelper.IsEmpty(name)) continue;

			String value = data.GetInputAt("customfield_value",i);
			if(value==null) value = "";
			order.SetCustomField(name,value);

			hasFields = true;

		}

		if(hasFields) order.Read(order.GetId());

	}


	// response hashtable for sales order.
	protected internal void ReturnResult(IScriptContext data, QBSalesOrderComponent order){
		 // Every row emitted here gets an empty next-row value.
		 ReturnResultWithNext(data, order, "");
    }

	// response hashtable for sales order
	protected internal void ReturnResultWithNext(IScriptContext data, QBSalesOrderComponent order, string nextRow){

		try{
			LogResponse(data, order);

			string outputItem = data.GetInput("outputitem");

			//line item level
			if(!InputHelper.IsEmpty(outputItem) && outputItem.Equals("lineitem")){ 
				SetLineItemOutputs(data, order, true, nextRow);

			//linked transaction level
			}else if(!InputHelper.IsEmpty(outputItem) && outputItem.Equals("linkedtxn")){ 
				SetLinkedTransactionOutputs(data, order, true, nextRow);	

			//return both
			}else{ 
			    SetOrderOutputs(data, order);
				SetLinkedTransactionOutputs(data, order, false, nextRow);
				SetLineItemOutputs(data, order, false, nextRow);
				data.SetOutput("rows@next", nextRow);	
				data.EmitRow();
			}

		}catch(Exception e){ throw new QBOperationException(e); }
    }


	// Sales Order level
	private void SetOrderOutputs(IScriptContext data, QBSalesOrderComponent order) {

		data.SetOutput("id", order.GetId());
		data.SetOutput("referencenumber", order.GetRefNumber());
		data.SetOutput("customername", order.GetCustomerName());
		data.SetOutput("customerid", order.GetCustomerId());
		// Dates are written only when non-empty.
		if(!InputHelper.IsEmpty(order.GetTransactionDate())) data.SetOutput("date", order.GetTransactionDate());
		if(!InputHelper.IsEmpty(order.GetShipDate())) data.SetOutput("shipdate", order.GetShipDate());
		if(!InputHelper.IsEmpty(order.GetDueDate())) data.SetOutput("duedate", order.GetDueDate());	
		data.SetOutput("other", order.GetOther());
		data.SetOutput("includelinkedtxns", InputHelper.FormatBool(order.GetIncludeLinkedTxns()));
		data.SetOutput("shipmethod", order.GetShipMethodName());
		data.SetOutput("shipmethodid", order.GetShipMethodId());
		data.SetOutput("memo", order.GetMemo());
		data.SetOutput("fob", order.Option("FOB"));
		data.SetOutput("salesrep", order.GetSalesRepName());
		data.SetOutput("salesrepid", order.GetSalesRepId());
		data.SetOutput("class", order.Option("ClassName"));
		data.SetOutput("classid", order.Option("ClassId"));
		data.SetOutput("ponumber", order.GetPONumber());
		data.SetOutput("terms", order.GetTermsName());
		data.SetOutput("termsid", order.GetTermsId());
		data.SetOutput("template", order.Option("TemplateName"));
		data.SetOutput("templateid", order.Option("TemplateId"));
		data.SetOutput("currencyname", order.Option("CurrencyName"));
		data.SetOutput("currencyid", order.Option("CurrencyId"));
		data.SetOutput("exchangerate", order.Option("ExchangeRate"));	
		data.SetOutput("istaxincluded", order.Option("IsTaxIncluded"));
		data.SetOutput("istobeemailed", order.Option("IsToBeEmailed"));
		data.SetOutput("totalamountinhomecurrency", order.Option("TotalAmountInHomeCurrency"));
		data.SetOutput("tax", order.GetSalesTaxTotal());
		data.SetOutput("taxitem", order.GetItemSalesTaxName());
		data.SetOutput("taxitemid", order.GetItemSalesTaxId());
		data.SetOutput("taxpercent", order.Option("SalesTaxPercentage"));
		data.SetOutput("customertaxcode", order.Option("CustomerSalesTaxName"));
		data.SetOutput("customertaxcodeid", order.Option("CustomerSalesTaxId"));
		data.SetOutput("txnnumber", order.Option("TransactionNumber"));
		if(!InputHelper.IsEmpty(order.Option("TimeCreated"))) data.SetOutput("timecreated", order.Option("TimeCreated"));
		if(!InputHelper.IsEmpty(order.Option("TimeModified"))) data.SetOutput("timemodified", order.Option("TimeModified"));

		data.SetOutput("isfullyinvoiced", order.GetIsFullyInvoiced().ToString());

		// 1 and 2 mirror SetHeader, which stores 1 for true and 2 for false. Any value outside 0
		// to 3 leaves ismanuallyclosed unwritten.
		switch(order.GetIsManuallyClosed()){
		case 0:
			data.SetOutput("ismanuallyclosed", "Not Set");
			break;
		case 1:
			data.SetOutput("ismanuallyclosed", "True");
			break;
		case 2:
			data.SetOutput("ismanuallyclosed", "False");
			break;
		case 3:
			data.SetOutput("ismanuallyclosed", order.GetIsManuallyClosed().ToString());
			break;
		}

		data.SetOutput("istobeprinted", order.GetIsToBePrinted().ToString());
		// istobeemailed is written again from the raw response, so this value replaces the one
		// taken from Option above.
		RecordValueReader reader = new RecordValueReader();
		reader.Config("EnforceMaxLength=False");
		reader.Load(order.GetResponse());
		data.SetOutput("istobeemailed", reader.Value("IsToBeEmailed"));

		WriteAddress(data, "billing", order.GetBillingAddress());
		WriteAddress(data, "shipping", order.GetShippingAddress());

		data.SetOutput("itemcount", order.GetLineCount().ToString());
		data.SetOutput("subtotal", order.GetSubtotal());
		data.SetOutput("totalamount", order.GetAmount());
		data.SetOutput("message", order.GetCustomerMessageName());
		data.SetOutput("messageid", order.GetCustomerMessageId());

		int transactionCount = order.GetLinkedTxnCount();
		data.SetOutput("transactioncount", transactionCount.ToString());
		data.SetOutput("editsequence", order.Option("EditSequence"));	
		WriteCustomFields(data, order.GetResponse());
    }

	// Linked Transaction level
	private void SetLinkedTransactionOutputs(IScriptContext data, QBSalesOrderComponent order, bool perRow, string nextRow){

		for(int i=0;i<order.GetLinkedTxnCount();i++){
			data.SetOutput("transactionid#", order.GetLinkedTxnID(i));

			if(!InputHelper.IsEmpty(order.GetLinkedTxnDate(i))) data.SetOutput("transactiondate#", order.GetLinkedTxnDate(i));

			data.SetOutput("transactionlinktype#", order.GetLinkedLinkType(i));
			data.SetOutput("transactionreferencenumber#", order.GetLinkedRefNumber(i));
			data.SetOutput("transactiontype#", order.GetLinkedTxnType(i));
			data.SetOutput("transactionamount#", order.GetLinkedAmount(i));

//return both ?
			if(perRow){
				SetOrderOutputs(data, order);
				data.SetOutput("rows@next", nextRow);	
				data.EmitRow();	
			}
		}
	}


	// line items level
	private void SetLineItemOutputs(IScriptContext data, QBSalesOrderComponent order, bool perRow, string nextRow){

		int itemCount = order.GetLineCount();
		data.SetOutput("itemcount", itemCount.ToString());

//Non customfields.
		for(int i=0;i<itemCount;i++){
			data.SetOutput("itemid#", order.GetLineItemId(i));
			data.SetOutput("itemname#", order.GetLineItemName(i));
			data.SetOutput("itemlineid#", order.GetLineLineId(i));
			data.SetOutput("itemgroup#", order.GetLineItemGroupName(i));
			data.SetOutput("itemgroupid#", order.GetLineItemGroupId(i));
			data.SetOutput("itemquantity#", order.GetLineQuantity(i));

			String rate = order.GetLineRate(i);
			// Rates come back with a trailing percent sign removed, so "10%" is output as "10".
			if(!InputHelper.IsEmpty(rate) && rate.EndsWith("%")) rate = rate.Substring(0, rate.Length - 1);
		
			data.SetOutput("itemrate#", rate);
			data.SetOutput("itemother1#", order.GetLineOther1(i));
			data.SetOutput("itemother2#", order.GetLineOther2(i));
			data.SetOutput("itemdescription#", order.GetLineDescription(i));
			data.SetOutput("itemtaxcode#", order.GetLineSalesTaxCodeName(i));
			data.SetOutput("itemtaxcodeid#", order.GetLineSalesTaxCodeId(i));
			data.SetOutput("itemunitofmeasure#", order.GetLineUnitOfMeasure(i));
			data.SetOutput("itemratepercent#", order.GetLineRatePercent(i));
			data.SetOutput("itemclass#", order.GetLineClassName(i));
			data.SetOutput("itemclassid#", order.GetLineClassId(i));
			data.SetOutput("iteminvoicedamount#", order.GetLineInvoicedAmount(i));
			data.SetOutput("iteminventorysiteid#", order.Option("LineItems[" + i + "].InventorySiteId"));
			data.SetOutput("iteminventorysitename#", order.Option("LineItems[" + i + "].InventorySiteName"));
			data.SetOutput("itemserialnumber#", order.Option("LineItems[" + i + "].SerialNumber"));
			data.SetOutput("itemlotnumber#", order.Option("LineItems[" + i + "].LotNumber"));

			int closed = order.GetLineIsManuallyClosed(i);
			if(closed==0) data.SetOutput("itemmanuallyclosed#", "NotSet");
			else if(closed==1) data.SetOutput("itemmanuallyclosed#", "True");
			else if(closed==2) data.SetOutput("itemmanuallyclosed#", "False");
			else data.SetOutput("itemmanuallyclosed#", closed.ToString());
		
			// In per-row mode a group line yields the group row, then one row per member, so a
			// group of three members gives four rows. Members overwrite the shared item outputs
			// but not the inventory site, serial and lot outputs, which keep the group line's
			// values.
			string group = order.GetLineItemGroupName(i);
			if(!InputHelper.IsEmpty(group)){

				ItemGroupLineEditor groupItems = new ItemGroupLineEditor();
				groupItems.SetKind(5);	
				groupItems.SetVersion(order.GetVersion());
				groupItems.Load(order.GetLineXml(i));
				// The group row carries the group's total amount and the custom fields read from
				// the group line XML.
				data.SetOutput("itemamount#", groupItems.TotalAmount());
				data.SetOutput("itemcustomfields#", CustomFieldsXml(data, order.GetLineXml(i),true));

//return both ?
				if(perRow){ 
					SetOrderOutputs(data, order);
					data.SetOutput("rows@next", nextRow);	
					data.EmitRow();				
				}	

				// items of the group
				for(int k=0;k<groupItems.MemberCount();k++){
					data.SetOutput("itemamount#", groupItems.Amount(k));	
					data.SetOutput("itemid#", groupItems.ItemId(k));
					data.SetOutput("itemname#", groupItems.ItemName(k));
					data.SetOutput("itemlineid#", groupItems.MemberLineId(k));
					data.SetOutput("itemgroup#", groupItems.ItemGroupName());
					data.SetOutput("itemgroupid#", groupItems.ItemGroupId());
					data.SetOutput("itemquantity#", groupItems.Quantity(k));

					rate = groupItems.Rate(k);

					if(!InputHelper.IsEmpty(rate) && rate.EndsWith("%")) rate = rate.Substring(0, rate.Length - 1);
	
					data.SetOutput("itemrate#", rate);
					data.SetOutput("itemother1#", groupItems.Other1(k));
					data.SetOutput("itemother2#", groupItems.Other2(k));
					data.SetOutput("itemdescription#", groupItems.Description(k));
					data.SetOutput("itemtaxcode#", groupItems.SalesTaxCodeName(k));
					data.SetOutput("itemtaxcodeid#", groupItems.SalesTaxCodeId(k));
					data.SetOutput("itemunitofmeasure#", groupItems.UnitOfMeasure(k));
					data.SetOutput("itemratepercent#", groupItems.RatePercent(k));
					data.SetOutput("itemclass#", groupItems.ClassName(k));
					data.SetOutput("itemclassid#", groupItems.ClassId(k));
					// Members report no invoiced amount.
					data.SetOutput("iteminvoicedamount#", "");

					closed = groupItems.IsManuallyClosed(k);
					if(closed==0) data.SetOutput("itemmanuallyclosed#", "NotSet");
					else if(closed==1) data.SetOutput("itemmanuallyclosed#", "True");
					else if(closed==2) data.SetOutput("itemmanuallyclosed#", "False");
					else data.SetOutput("itemmanuallyclosed#", closed.ToString());
					data.SetOutput("itemcustomfields#", LineCustomFieldsXml(data, groupItems.MemberXml(k)));	

//return both ?
					if(perRow){ 
						SetOrderOutputs(data, order);
						data.SetOutput("rows@next", nextRow);	
						data.EmitRow();				
					}

				}//~each group item

			} else {
				data.SetOutput("itemcustomfields#", LineCustomFieldsXml(data, order.GetLineXml(i)));
				data.SetOutput("itemamount#", order.GetLineAmount(i));

//return both ?
				if(perRow){ 
					SetOrderOutputs(data, order);
					data.SetOutput("rows@next", nextRow);	
					data.EmitRow();				
				}		
			}			
		}
	}

	// request hashtable
	protected internal void SetHeader(IScriptContext data, QBSalesOrderComponent order){

		try{

			// Most inputs are applied when present, even if empty. The boolean inputs need a
			// non-empty value because they are parsed, and dates pass through FormatDate first.
			if(data.GetInput("referencenumber")!=null) order.SetRefNumber(data.GetInput("referencenumber"));
			if(data.GetInput("date")!=null) order.SetTransactionDate(FormatDate(data.GetInput("date")));
			if(data.GetInput("shipdate")!=null) order.SetShipDate(FormatDate(data.GetInput("shipdate")));
			if(data.GetInput("duedate")!=null) order.SetDueDate(FormatDate(data.GetInput("duedate")));
			if(data.GetInput("taxitem")!=null) order.SetItemSalesTaxName(data.GetInput("taxitem"));
			if(data.GetInput("taxitemid")!=null) order.SetItemSalesTaxId(data.GetInput("taxitemid"));
			if(data.GetInput("other")!=null) order.SetOther(data.GetInput("other"));
			if(!InputHelper.IsEmpty(data.GetInput("includelinkedtxns"))) order.SetIncludeLinkedTxns(TextConverter.IsTrue(data.GetInput("includelinkedtxns")));
			if(!InputHelper.IsEmpty(data.GetInput("istobeprinted"))) order.SetIsToBePrinted(TextConverter.IsTrue(data.GetInput("istobeprinted")));
			if(data.GetInput("shipmethod")!=null) order.SetShipMethodName(data.GetInput("shipmethod"));
			if(data.GetInput("shipmethodid")!=null) order.SetShipMethodId(data.GetInput("shipmethodid"));
			if(data.GetInput("terms")!=null) order.SetTermsName(data.GetInput("terms"));
			if(data.GetInput("termsid")!=null) order.SetTermsId(data.GetInput("termsid"));	
			if(data.GetInput("memo")!=null) order.SetMemo(data.GetInput("memo"));
			if(data.GetInput("fob")!=null) order.Option("FOB=" + data.GetInput("fob"));
			if(data.GetInput("ponumber")!=null) order.SetPONumber(data.GetInput("ponumber"));
			if(data.GetInput("message")!=null) order.SetCustomerMessageName(data.GetInput("message"));
			if(data.GetInput("messageid")!=null) order.SetCustomerMessageId(data.GetInput("messageid"));
			if(data.GetInput("salesrep")!=null) order.SetSalesRepName(data.GetInput("salesrep"));
			if(data.GetInput("salesrepid")!=null) order.SetSalesRepId(data.GetInput("salesrepid"));	
			if(data.GetInput("class")!=null) order.Option("ClassName=" + data.GetInput("class"));
			if(data.GetInput("classid")!=null) order.Option("ClassId=" + data.GetInput("classid"));
			if(data.GetInput("template")!=null) order.Option("TemplateName=" + data.GetInput("template"));	
			if(data.GetInput("templateid")!=null) order.Option("TemplateId=" + data.GetInput("templateid"));
			if(data.GetInput("customersalestaxname")!=null) order.Option("CustomerSalesTaxName=" + data.GetInput("customersalestaxname"));	
			if(data.GetInput("customersalestaxid")!=null) order.Option("CustomerSalesTaxId=" + data.GetInput("customersalestaxid"));
			if(data.GetInput("exchangerate")!=null) order.Option("ExchangeRate=" + data.GetInput("exchangerate"));
			if(data.GetInput("istaxincluded")!=null) order.Option("IsTaxIncluded=" + data.GetInput("istaxincluded"));
			// istobeemailed is parsed with false as the fallback.
			if(data.GetInput("istobeemailed")!=null) order.Option("IsToBeEmailed=" + InputHelper.ParseBool(data.GetInput("istobeemailed"),false));
			if(data.GetInput("totalamountinhomecurrency")!=null) order.Option("TotalAmountInHomeCurrency=" + data.GetInput("totalamountinhomecurrency"));
			// Stored as 1 for true and 2 for false, the codes SetOrderOutputs reads back.
			if(!InputHelper.IsEmpty(data.GetInput("ismanuallyclosed"))){
				if(TextConverter.IsTrue(data.GetInput("ismanuallyclosed"))) order.SetIsManuallyClosed(1);
				else order.SetIsManuallyClosed(2);
			}
		}catch(Exception e){ throw new QBOperationException(e); }
    }


	// for line items
	protected internal void SetLines(IScriptContext data, QBSalesOrderComponent order){ 

		string[] existingLineIds = null;
		List<string> lineIds = new List<string>();
		ArrayList groupLines = new ArrayList();

		int count = 0;

		// Update rows address existing lines by itemlineid. Group lines are also loaded into
		// editors here so they can be written back after the rows.
		if(Mode()==BuilderMode.Update){

			// Ids are captured before any edit, because deletes shift indexes and
			// deleteabsentlines must compare against the lines as loaded.
			existingLineIds = new string[order.GetLineCount()];

			for(int i=0;i<order.GetLineCount();i++){
				existingLineIds[i] = order.GetLineLineId(i);

				if(!InputHelper.IsEmpty(order.GetLineItemGroupId(i))){
					ItemGroupLineEditor groupItem = new ItemGroupLineEditor();
					groupItem.SetKind(5);	
					groupItem.SetVersion(order.GetVersion());
					groupItem.Load(order.GetLineXml(i));
					groupLines.Add(groupItem);
				}
			}

			// Every update row needs an item_behavior value, so the row count is the number of
			// those values.
			count = data.GetInputCount("item_behavior");

		} else if(Mode()==BuilderMode.Add){

			AttributeItem fields = data.GetInputs();
			string[] names = fields.FindNames("item*");
			// Add mode sizes the loop by the longest item* input. Three itemname values and two
			// itemquantity values give three lines.
			for(int i=0;i<names.Length;i++) if(fields.CountValues(names[i])>count) count = fields.CountValues(names[i]);	

			// Existing lines are dropped, so the inputs alone define the lines.
			order.ClearLines();
		}

		string updatedIds = "";

		for(int row=0;row<count;row++){

			string itemName = data.GetInputAt("itemname",row);
			string itemId = data.GetInputAt("itemid",row);
			string unitOfMeasure = data.GetInputAt("itemunitofmeasure",row);
			string ratePercent = data.GetInputAt("itemratepercent",row);
			string itemClass = data.GetInputAt("itemclass",row);
			string itemClassId = data.GetInputAt("itemclassid",row);
			string manuallyClosed = data.GetInputAt("itemmanuallyclosed",row);
			string lineId = data.GetInputAt("itemlineid",row);
			string group = data.GetInputAt("itemgroup",row);
			string groupId = data.GetInputAt("itemgroupid",row);
			string description = data.GetInputAt("itemdescription",row);
			string quantity = data.GetInputAt("itemquantity",row);
			string rate = data.GetInputAt("itemrate",row);
			// A trailing percent sign is dropped, so "10%" becomes "10".
			if(!InputHelper.IsEmpty(rate) && rate.EndsWith("%")) rate = rate.Substring(0, rate.Length - 1);
			string other1 = data.GetInputAt("itemother1",row);
			string other2 = data.GetInputAt("itemother2",row);
			string priceLevel = data.GetInputAt("itempricelevel",row);
			string priceLevelId = data.GetInputAt("itempricelevelid",row);
			string taxCode = data.GetInputAt("itemtaxcode",row);
			string taxCodeId = data.GetInputAt("itemtaxcodeid",row);
			string amount = data.GetInputAt("itemamount",row);
			string siteId = data.GetInputAt("iteminventorysiteid",row);
			string siteName = data.GetInputAt("iteminventorysitename",row);
			string serialNumber = data.GetInputAt("itemserialnumber",row);
			string lotNumber = data.GetInputAt("itemlotnumber",row);
			string behavior = data.GetInputAt("item_behavior",row);


			// Distinct line ids from the input, where null and empty each count as an entry. After
			// the loop they decide which loaded groups are written back.
			if(!lineIds.Contains(lineId)) lineIds.Add(lineId);

			int index = row;

			if(Mode()==BuilderMode.Update){

				if(InputHelper.IsEmpty(behavior))
					throw new QBOperationException("The item_behavior must be specified for Update items.");

				// Rows naming a group, group id or line id go to ApplyGroupLine first. When it
				// returns true, the row is finished and no line is touched here.
				if(!(InputHelper.IsEmpty(group) && InputHelper.IsEmpty(groupId) && InputHelper.IsEmpty(lineId)) && ApplyGroupLine(groupLines, 5, data, row)) continue;

		// If adding a new item via an update, add the line.
		if(behavior.ToUpper().Equals("ADD")) {

				lineId = "-1";
				// The index is taken before appending, so it is the new line's position: with four
				// lines it is 4. The "-1" id marks the line as new.
				index = order.GetLineCount();
					order.AppendLine();

		}

				// If not adding a new line, checking if being updated at least.
				else if(!InputHelper.IsEmpty(lineId)) {
					// The trailing comma keeps the list in the form the absent-line check
					// searches. Deleted ids are recorded too, so that check does not remove them
					// again.
					updatedIds += lineId + ",";
					index = Find(order.GetLineCount(), order.GetLineLineId, lineId);

		// If the associated line item doesn't exist, error.
					if(index < 0) throw new QBOperationException("The line item of lineid " + lineId + " can not be found.");

		}

					else throw new QBOperationException("The itemlineid must be specified for update or delete line items.");

		// If the line item is being deleted.
		if(behavior.ToUpper().Equals("DELETE")) {
			// Removing shifts later lines down. Later rows find their line again by id, not by row
			// number.
			order.RemoveLine(index);
				continue;
		}

				if(behavior.ToUpper().Equals("UPDATE")) {
		// Only null inputs fall back to the current line; an empty string is kept as given. The
		// group-or-item choice below then sees the stored reference.
		if(group == null) group = order.GetLineItemGroupName(index);
		if(groupId == null) groupId = order.GetLineItemGroupId(index);
		if(itemName == null) itemName = order.GetLineItemName(index);
		if(itemId == null) itemId = order.GetLineItemId(index);
				}

				// For ADD this stores "-1". A behaviour other than ADD, DELETE or UPDATE still
				// locates the line and applies fields, but skips the fallbacks above and the
				// amount rebuild.
				order.SetLineLineId(index, lineId);
			}else if(Mode()==BuilderMode.Add) order.AppendLine();

			bool isGroup = false;
			// A group reference decides the line kind. Group lines take only quantity, unit of
			// measure and the group reference.
			if(!(InputHelper.IsEmpty(group) && InputHelper.IsEmpty(groupId))) isGroup = true;
			else if(!(InputHelper.IsEmpty(itemName) && InputHelper.IsEmpty(itemId))) isGroup = false;

			if(!InputHelper.IsEmpty(quantity)) order.SetLineQuantity(index, quantity);
			if(IsGiven(unitOfMeasure)) order.SetLineUnitOfMeasure(index, unitOfMeasure);

			if(isGroup){
				if(!InputHelper.IsEmpty(group)) order.SetLineItemGroupName(index, group);
				if(!InputHelper.IsEmpty(groupId)) order.SetLineItemGroupId(index, groupId);
			}else{
				if(!InputHelper.IsEmpty(itemName)) order.SetLineItemName(index, itemName);
				if(!InputHelper.IsEmpty(itemId)) order.SetLineItemId(index, itemId);
				if(IsGiven(description)) order.SetLineDescription(index, description);
				if(IsGiven(itemClass)) order.SetLineClassName(index, itemClass);
				if(IsGiven(itemClassId)) order.SetLineClassId(index, itemClassId);
				if(!InputHelper.IsEmpty(amount)) order.SetLineAmount(index, amount);
				if(IsGiven(taxCode)) order.SetLineSalesTaxCodeName(index, taxCode);
				if(IsGiven(taxCodeId)) order.SetLineSalesTaxCodeId(index, taxCodeId);
				if(IsGiven(other1)) order.SetLineOther1(index, other1);
				if(IsGiven(other2)) order.SetLineOther2(index, other2);
				if(IsGiven(siteId)) order.Option("LineItems[" + index + "].InventorySiteId=" + siteId);
				if(IsGiven(siteName)) order.Option("LineItems[" + index + "].InventorySiteName=" + siteName);
				if(IsGiven(serialNumber)) order.Option("LineItems[" + index + "].SerialNumber=" + serialNumber);
				if(IsGiven(lotNumber)) order.Option("LineItems[" + index + "].LotNumber=" + lotNumber);
				if(IsGiven(manuallyClosed)) {
					if(TextConverter.IsTrue(manuallyClosed)) order.SetLineIsManuallyClosed(index, 1);
					else order.SetLineIsManuallyClosed(index, 2);
				}
// Only one pricing input is sent, chosen in the order rate, rate percent, price level name, price
// level id.
if(!InputHelper.IsEmpty(rate)){
			order.SetLineRate(index, rate);
				}else if(!InputHelper.IsEmpty(ratePercent)){
			order.SetLineRatePercent(index, ratePercent);
				}else if(!InputHelper.IsEmpty(priceLevel)){
			order.SetLinePriceLevelName(index, priceLevel);
				}else if(!InputHelper.IsEmpty(priceLevelId)){
			order.SetLinePriceLevelId(index, priceLevelId);
				}
			}

			// If it's an update, and the sku is changed, amount won't get
			// set correctly... this fixes it.
			if(Mode()==BuilderMode.Update && behavior.ToUpper().Equals("UPDATE") && InputHelper.IsEmpty(amount)){
				double rateValue = 0;
				double quantityValue = 0;
				rateValue = ParseNumber(order.GetLineRate(index));
				quantityValue = ParseNumber(order.GetLineQuantity(index));
				if(rateValue >= 0 && quantityValue >= 0){
					order.SetLineAmount(index,FormatAmount(rateValue*quantityValue));
				}
			}
		}


		if(Mode()==BuilderMode.Update){
			for(int i=0;i<groupLines.Count;i++){
				// The count is read before AppendLine, so it is the index of the appended group
				// line.
				int lineCount = order.GetLineCount();
				ItemGroupLineEditor groupItem = (ItemGroupLineEditor)groupLines[i];
				String groupLineId = groupItem.LineId();
				// A "-1" id marks a group added during this call, and its editor XML becomes a new
				// line.
				if(groupLineId.Equals("-1")){
				order.AppendLine();
				order.SetLineXml(lineCount, groupItem.ToXml());
				} else {
			// Only groups whose line id came in as input are written back. Their ids join
			// updatedIds, so deleteabsentlines keeps them.
			if(lineIds.Contains(groupLineId)){
					updatedIds += groupLineId + ",";
				for(int j=0;j<lineCount;j++){
					if(groupLineId.Equals(order.GetLineLineId(j))){
						order.SetLineXml(j, groupItem.ToXml());
						break;
					} //match
				} //each current line
			}//if we have id as existing
				} // if new line
			}//each recently added line

			if(Mode()==BuilderMode.Update && !InputHelper.IsEmpty(data.GetInput("deleteabsentlines"))){
				string tables = data.GetInput("deleteabsentlines").ToLower();
				
				// Lower-casing makes the match case-insensitive, and any value containing
				// "salesorderlineitems" turns the removal on.
				if(tables.Contains("salesorderlineitems")){
					for(int i=0;i<existingLineIds.Length;i++){
						string existingId = existingLineIds[i];
		
		// Comma wrapping keeps one id from matching inside another. With updatedIds "12,3," the
		// probe ",2," is not found in ",12,3,". Lines added in this call carry "-1" and are never
		// in existingLineIds, so they stay.
		if(("," + updatedIds).IndexOf("," + existingId + ",") == -1){
		for(int j=0; j< order.GetLineCount();j++){
			if(existingId.Equals(order.GetLineLineId(j))){
				order.RemoveLine(j);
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
			if(order.GetLineCount() == 0)
				throw new QBOperationException("You may not delete the last Line Item in a Transaction. If you need to delete the transaction, perform a delete using the Transaction Id.");
		}//updater

	}


	// for log - request
	protected internal void LogRequest(IScriptContext data, QBSalesOrderComponent order){ 
		// Nothing is logged without a logfile input. Modes other than add and update log only the
		// builder's type name.
		string logFile = data.GetInput("logfile");
		if(!InputHelper.IsEmpty(logFile)){
			string message = "";
			if(Mode()==BuilderMode.Update) message += "Update request:\r\n" + order.GetRequestText() + "\r\n";
			else if(Mode()==BuilderMode.Add) message += "Add request:\r\n" + order.GetRequestText() + "\r\n";
			else message += InputHelper.TypeName(this) + " request sent\r\n";
			FileLog.Open(logFile).Write(IOLevels.QBXML, "\r\n" + message);
		}
    }


	// for log - response
	protected internal void LogResponse(IScriptContext data, QBSalesOrderComponent order){ 
		string logFile = data.GetInput("logfile");
		// The response is logged whenever a logfile input is given, before any output is set.
		if(!InputHelper.IsEmpty(logFile)) FileLog.Open(logFile).Write(IOLevels.QBXML, "\r\nResponse:\r\n" + order.GetResponse());
    }

}}

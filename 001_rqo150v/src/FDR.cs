using System.Data.Common;
using System;
namespace rqo150v {
    internal class FDR : Fyi {
        public static string N = "<output name=referencenumber                desc='Transaction reference number.'/>"
        + "<output name=id                       desc='Transaction ID.'/>"
        + "<output name=customername             desc='Customer name this transaction is recorded under.'/>"
        + "<output name=customerid               desc='Customer name this transaction is recorded under.'/>"
        + "<output name=date                     desc='Transaction date.'/>"
        + "<output name=memo                     desc='Memo regarding this transaction.'/>"
        + "<output name=totalamount              desc='Total amount for this transaction.'/>"
        + "<output name=message                  desc='Message to customer.'/>"
        + "<output name=messageid                desc='Message to customer.'/>"
        + "<output name=salesrep             desc='Reference to (initials of) sales rep.'/>"
        + "<output name=salesrepid               desc='Reference to (initials of) sales rep.'/>"
        + "<output name=class                    desc='A reference to the class of transaction.'/>"
        + "<output name=classid                  desc='A reference to the class of transaction.'/>"
        + "<output name=fob                      desc='Freight on board.'/>"
        + "<output name=other                    desc='Other field for any extra data on the estimate.'/>"
        + Fyi.l("billing", "Estimate", "billing ")
        + Fyi.l("shipping", "Estimate", "shipping ")
        + "<output name=subtotal                 desc='Gross subtotal. This does not include tax/amount already paid.'/>"
        + "<output name=tax                      desc='Total sales tax applied to this transaction.'/>"
        + "<output name=taxitem                 desc='The agency or group sales tax is paid to.'/>"
        + "<output name=taxitemid               desc='The agency or group sales tax is paid to.'/>"
        + "<output name=exchangerate             desc='Indicates the exchange rate for the transaction.'/>"
        + "<output name=taxpercent               desc='Percentage charged for sales tax.'/>"
        + "<output name=itemcount               desc='The count of line items.'/>"
        + "<output name=itemid#                 desc='The item identifier.'/>"
        + "<output name=itemlineid#             desc='The line id of the item. This lineId can be used to update this item.'/>"
        + "<output name=itemunitofmeasure#      desc='Unit of measure describing the Quantity.'/>"
        + "<output name=itemclass#              desc='Reference to the class of the item.'/>"
        + "<output name=itemclassid#            desc='Reference to the class of the item.'/>"
        + "<output name=itemservicedate#        desc='For Items that represent a service, ServiceDate refers to the date of service.'/>"
        + "<output name=itemoverrideaccount#    desc='An account which will override the default account for the line item.'/>"
        + "<output name=itemoverrideaccountid#  desc='An account which will override the default account for the line item.'/>"
        + "<output name=itemratepercent#        desc='A markup or discount percentage. If RatePercent is specified instead of Rate, then this line item represents a percentage markup or discount, to be applied to the previous Item or Item group.'/>"
        + "<output name=itemname#               desc='The item name.'/>"
        + "<output name=itemid#                 desc='The item name.'/>"
        + "<output name=itemgroup#              desc='Item group name. Reference to a group of line items this item is part of.'/>"
        + "<output name=itemgroupid#            desc='Item group name. Reference to a group of line items this item is part of.'/>"
        + "<output name=itemdescription#        desc='A description of the item.'/>"
        + "<output name=itemquantity#           desc='The quantity of the Item or ItemGroup specified in this line.'/>"
        + "<output name=itemrate#               desc='The unit rate charged for this item.'/>"
        + "<output name=itemtaxcode#            desc='Sales tax information for this item (taxable or non-taxable).'/>"
        + "<output name=itemtaxcodeid#          desc='Sales tax information for this item (taxable or non-taxable).'/>"
        + "<output name=itemamount#             desc='Total amount for this item.'/>"
        + "<output name=itemmarkuprate#         desc='Item markup rate, to be applied over the base purchase cost.'/>"
        + "<output name=itemmarkupratepercent#  desc='Item markup rate, to be applied over the base purchase cost.'/>"
        + "<output name=itemother1#             desc='Standard QuickBooks Custom Field available for transaction line items.'/>"
        + "<output name=itemother2#             desc='Standard QuickBooks Custom Field available for transaction line items.'/>"
        + "<output name=iteminventorysiteid#    desc='The inventory site id of this item. This needs QBXML version at least 10.0.'/>" + "<output name=iteminventorysitename#  desc='The inventory site name of this item. This needs QBXML version at least 10.0.'/>"
        + Fyi.r
        + "<output name=transactionid#                   desc='ID of a linked transaction.'/>"
        + "<output name=transactiontype#                 desc='Type of a linked transaction.'/>"
        + "<output name=transactionreferencenumber#            desc='Reference number of a linked transaction.'/>"
        + "<output name=transactionlinktype#             desc='Indicates the nature of a link between the transactions (based on amount value or quantity).'/>"
        + "<output name=transactionamount#               desc='Amount of a linked transaction.'/>"
        + "<output name=transactiondate#                 desc='Date of a linked transaction.'/>"
        + "<output name=template                 desc='Template used by this transaction.'/>"
        + "<output name=templateid               desc='Template used by this transaction.'/>"
        + "<output name=isactive                 desc='Whether or not the estimate is active.'/>"
        + "<output name=istobeemailed            desc='Whether or not this email is to be emailed.'/>"
        + "<output name=istaxincluded            desc='Determines if tax is included in the transaction amount. Only available in international editions of QuickBooks.'/>"
        + "<output name=ponumber                 desc='The purchase order number.'/>"
        + "<output name=terms                    desc='A reference to terms of payment, predefined within QuickBooks.'/>"
        + "<output name=termsid                  desc='A reference to terms of payment, predefined within QuickBooks.'/>"
        + "<output name=duedate                  desc='Date when credit is due.'/>"
        + "<output name=customersalestaxname     desc='Name of the sales tax associated with the customer.'/>"
        + "<output name=customersalestaxid       desc='Id of the sales tax associated with the customer.'/>"
        + "<output name=timecreated              desc='The time the estimate was created.'/>"
        + "<output name=timemodified             desc='The time the estimate was modified.'/>"
        + "<output name=txnnumber                desc='The transaction number.'/>"
        + "<output name=editsequence             desc='An identifier for this copy of the object, used for versioning.'/>"
        + Fyi.bhr;


        protected internal virtual string U() {
            return "<input name=ponumber             desc='The Purchase Order number.'/>"
            + "<input name=terms                     desc='Terms of payment, predefined within QuickBooks (in Terms List).'/>"
            + "<input name=termsid                   desc='Terms of payment, predefined within QuickBooks (in Terms List).'/>"
            + "<input name=duedate                   desc='Date when credit is due (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/>"
            + "<input name=date                      desc='Transaction date (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/>"
            + Fyi.g("billing", "Estimate", "billing ")
            + Fyi.g("shipping", "Estimate", "shipping ")
            + "<input name=memo                      desc='Memo regarding this transaction.'/>"
            + "<input name=fob                       desc='Freight on board.'/>"
            + "<input name=other                     desc='Other field for any extra data on the estimate.'/>"
            + "<input name=isactive                  desc='Boolean indicating whether this object is currently enabled for use by QuickBooks.' />"
            + "<input name=istobeemailed             desc='Whether or not this email is to be emailed.'/>"
            + "<input name=istaxincluded             desc='Determines if tax is included in the transaction amount. Only available in international editions of QuickBooks.'/>"
            + "<input name=taxitem                   desc='The agency or group sales tax is paid to.'/>"
            + "<input name=taxitemid                 desc='The agency or group sales tax is paid to.'/>"
            + "<input name=message                   desc='Message to vendor/customer to appear in the invoice/salesreceipt/creditmemo. This must exist in QuickBooks (in Customer Message list).'/>"
            + "<input name=messageid                 desc='Message to vendor/customer to appear in the invoice/salesreceipt/creditmemo. This must exist in QuickBooks (in Customer Message list).'/>"
            + "<input name=salesrep                  desc='Reference to (initials of) sales rep. This must exist in QuickBooks (in Sales Rep List).'/>"
            + "<input name=salesrepid                desc='Reference to (initials of) sales rep. This must exist in QuickBooks (in Sales Rep List).'/>"
            + "<input name=class                     desc='A reference to the class of transaction.'/>"
            + "<input name=classid                   desc='A reference to the class of transaction.'/>"
            + "<input name=template                  desc='Template used by this transaction.'/>"
            + "<input name=templateid                desc='Template used by this transaction.'/>"
            + "<input name=includelinkedtxns         desc='Indicates whether to include linked transactions in the response.' />"
            + "<input name=itemname#                 desc='Item name. Item must exist in QuickBooks (in Item list).'/>"
            + "<input name=itemid#                   desc='Item name. Item must exist in QuickBooks (in Item list).'/>"
            + "<input name=itemunitofmeasure#        desc='Unit of measure describing the Quantity. Requires QuickBooks 2008 or higher.'/>"
            + "<input name=itemratepercent#          desc='A markup or discount percentage. If RatePercent is specified instead of Rate, then this line item represents a percentage markup or discount, to be applied to the previous Item or Item group.'/>"
            + "<input name=itemclass#                desc='Reference to the class of the item.'/>"
            + "<input name=itemclassid#              desc='Reference to the class of the item.'/>"
            + "<input name=itemservicedate#          desc='For Items that represent a service, ServiceDate refers to the date of service.'/>"
            + "<input name=itemoverrideaccount#      desc='An account which will override the default account for the line item.'/>"
            + "<input name=itemoverrideaccountid#    desc='An account which will override the default account for the line item.'/>"
            + "<input name=itemgroup#                desc='Item group name. Reference to a group of line items this item is part of. This must exist in QuickBooks.'/>"
            + "<input name=itemgroupid#              desc='Item group name. Reference to a group of line items this item is part of. This must exist in QuickBooks.'/>"
            + "<input name=itemdescription#          desc='A description of the item.'/>"
            + "<input name=itemrate#                 desc='The unit rate charged for this item. Enter in the form of dollars and cents (i.e. 1.00).'/>"
            + "<input name=itemother1#               desc='Standard QuickBooks Custom Field available for transaction line items. Requires QBXML Version 6.0 or higher.'/>"
            + "<input name=itemother2#               desc='Standard QuickBooks Custom Field available for transaction line items. Requires QBXML Version 6.0 or higher.'/>"
            + "<input name=iteminventorysiteid#      desc='The inventory site id of this item. This needs QBXML version at least 10.0.'/>" + "<input name=iteminventorysitename#    desc='The inventory site name of this item. This needs QBXML version at least 10.0.'/>"
            + "<input name=itemamount#               desc='Item amount. Enter in the form of dollars and cents (i.e. 1.00).'/>"
            + "<input name=itemtaxcode#              desc='Item tax code name (TAX or NON or any other custom tax code the user has defined in QuickBooks).'/>"
            + "<input name=itemtaxcodeid#            desc='Item tax code name (TAX or NON or any other custom tax code the user has defined in QuickBooks).'/>"
            + "<input name=itemquantity#             desc='The quantity of the Item or ItemGroup specified in this line.'/>"
            + (this.dM() == 1 ? ("<input name=itemlineid#                       desc='The line id of the item. This lineId used to update this item.' />") : "")
            + (this.dM() == 1 ? ("<input name=item_behavior#  desc='The behavior for the item. This is required for updating items. There are three behaviors: Add, Delete and Update.' values='ADD,DELETE,UPDATE'/>") : "")
            + "<input name=itemmarkuprate#           desc='Item markup rate, to be applied over the base purchase cost.'/>"
            + "<input name=itemmarkupratepercent#    desc='Item markup rate, to be applied over the base purchase cost.'/>";
        }


        protected internal void l(lF request, yWS estimate) {
            try {
                if (request.sw("referencenumber") != null)
                    estimate.VW(request.sw("referencenumber"));
                if (!Hu.Fo(request.sw("includelinkedtxns")))
                    estimate.Vr("IncludeLinkedTxns=" + request.sw("includelinkedtxns"));
                if (request.sw("date") != null)
                    estimate.Vt(this.n(request.sw("date")));
                if (request.sw("duedate") != null)
                    estimate.U(this.n(request.sw("duedate")));
                if (request.sw("terms") != null)
                    estimate.VK(request.sw("terms"));
                if (request.sw("termsid") != null)
                    estimate.Va(request.sw("termsid"));
                if (request.sw("memo") != null)
                    estimate.Vi(request.sw("memo"));
                if (request.sw("taxitem") != null)
                    estimate.VY(request.sw("taxitem"));
                if (request.sw("taxitemid") != null)
                    estimate.VE(request.sw("taxitemid"));
                if (!Hu.Fo(request.sw("isactive")))
                    estimate.W(ylo.e(request.sw("isactive")));
                if (request.sw("ponumber") != null)
                    estimate.VU(request.sw("ponumber"));
                if (request.sw("fob") != null)
                    estimate.Vr("FOB=" + request.sw("fob"));
                if (request.sw("other") != null)
                    estimate.Vr("Other=" + request.sw("other"));
                if (request.sw("message") != null)
                    estimate.f(request.sw("message"));
                if (request.sw("messageid") != null)
                    estimate.p(request.sw("messageid"));
                if (request.sw("salesrep") != null)
                    estimate.Vd(request.sw("salesrep"));
                if (request.sw("salesrepid") != null)
                    estimate.Vb(request.sw("salesrepid"));
                if (request.sw("class") != null)
                    estimate.Vr("ClassName=" + request.sw("class"));
                if (request.sw("classid") != null)
                    estimate.Vr("ClassId=" + request.sw("classid"));
                if (request.sw("template") != null)
                    estimate.Vr("TemplateName=" + request.sw("template"));
                if (request.sw("templateid") != null)
                    estimate.Vr("TemplateId=" + request.sw("templateid"));
                if (request.sw("exchangerate") != null)
                    estimate.Vr("ExchangeRate=" + request.sw("exchangerate"));
                if (request.sw("istaxincluded") != null)
                    estimate.Vr("IsTaxIncluded=" + Hu.h(request.sw("istaxincluded"), false));
                if (request.sw("istobeemailed") != null)
                    estimate.Vr("IsToBeEmailed=" + Hu.h(request.sw("istobeemailed"), false));
            } catch (Exception exception) {
                throw new Hk(exception);
            }
        }


        protected internal void Y(lF request, yWS estimate) {
            System.String[] existingLineIds = null;
            ju listofEltoEle = new ju();
            int itemCount = 0;
            if (this.dM() == 1) {
                existingLineIds = new System.String[estimate.a()];
                for (int existing = 0; existing < estimate.a(); existing++) {
                    existingLineIds[existing] = estimate.a(existing);
                    if (!Hu.Fo(estimate.xS(existing))) {
                        ynE lineKeyEle = new ynE();
                        lineKeyEle.p(2);
                        lineKeyEle.xS(estimate.Tn());
                        lineKeyEle.WQ(estimate.t(existing));
                        listofEltoEle.Add(lineKeyEle);
                    }
                }
                itemCount = request.sC("item_behavior");
            } else if (this.dM() == 0) {
                tu rowData = request.dd();
                String[] itemKeys = rowData.dd("item*");
                itemCount = 0;
                for (int keyIndex = 0; keyIndex < itemKeys.Length; keyIndex++) {
                    if (rowData.ds(itemKeys[keyIndex]) > itemCount)
                        itemCount = rowData.ds(itemKeys[keyIndex]);
                }
                estimate.p();
            }
            jm<String> keyEleAddstrs = new jm<string>();
            System.String touchedLineIds = "";
            for (int index = 0; index < itemCount; index++) {
                System.String lineId = request.sq("itemlineid", index);
                System.String unitOfMeasure = request.sq("itemunitofmeasure", index);
                System.String itemClass = request.sq("itemclass", index);
                System.String itemClassId = request.sq("itemclassid", index);
                System.String serviceDate = request.sq("itemservicedate", index);
                System.String overrideAccount = request.sq("itemoverrideaccount", index);
                System.String overrideAccountId = request.sq("itemoverrideaccountid", index);
                System.String ratePercent = request.sq("itemratepercent", index);
                System.String itemName = request.sq("itemname", index);
                System.String itemId = request.sq("itemid", index);
                System.String itemGroup = request.sq("itemgroup", index);
                System.String itemGroupId = request.sq("itemgroupid", index);
                System.String description = request.sq("itemdescription", index);
                System.String quantity = request.sq("itemquantity", index);
                System.String rate = request.sq("itemrate", index);
                if (!Hu.Fo(rate) && rate.EndsWith("%"))
                    rate = jz.i(rate, 0, rate.Length - 1);
                System.String taxCode = request.sq("itemtaxcode", index);
                System.String taxCodeId = request.sq("itemtaxcodeid", index);
                System.String amount = request.sq("itemamount", index);
                System.String markupRate = request.sq("itemmarkuprate", index);
                System.String markupRatePercent = request.sq("itemmarkupratepercent", index);
                System.String other1 = request.sq("itemother1", index);
                System.String other2 = request.sq("itemother2", index);
                System.String inventorySiteId = request.sq("iteminventorysiteid", index);
                System.String inventorySiteName = request.sq("iteminventorysitename", index);
                System.String behavior = request.sq("item_behavior", index);
                if (!keyEleAddstrs.Contains(lineId))
                    keyEleAddstrs.Add(lineId);
                int targetIndex = index;
                if (this.dM() == 1) {
                    if (Hu.Fo(behavior))
                        throw new Hk("The item_behavior must be specified for Update items.");
                    if (!(Hu.Fo(itemGroup) && Hu.Fo(itemGroupId) && Hu.Fo(lineId)) && this.u(listofEltoEle, 2, request, index))
                        continue;
                    if (behavior.ToUpper().Equals("ADD")) {
                        lineId = "-1";
                        targetIndex = estimate.a();
                        estimate.m();
                    } else if (!Hu.Fo(lineId)) {
                        touchedLineIds = touchedLineIds + lineId + ",";
                        targetIndex = Find(estimate.a(), estimate.a, lineId);
                        if (targetIndex < 0)
                            throw new Hk("The line item of lineid " + lineId + " can not be found.");
                    } else
                        throw new Hk("The itemlineid must be specified for update or delete line items.");
                    if (behavior.ToUpper().Equals("DELETE")) {
                        estimate.Y(targetIndex);
                        continue;
                    }
                    if (behavior.ToUpper().Equals("UPDATE")) {
                        if (itemGroup == null)
                            itemGroup = estimate.xO(targetIndex);
                        if (itemGroupId == null)
                            itemGroupId = estimate.xS(targetIndex);
                        if (itemName == null)
                            itemName = estimate.n(targetIndex);
                        if (itemId == null)
                            itemId = estimate.O(targetIndex);
                    }
                    estimate.S(targetIndex, lineId);
                } else if (this.dM() == 0)
                    estimate.m();
                bool isGroup = false;
                if (!(Hu.Fo(itemGroup) && Hu.Fo(itemGroupId)))
                    isGroup = true;
                else if (!(Hu.Fo(itemName) && Hu.Fo(itemId)))
                    isGroup = false;
                if (!Hu.Fo(quantity))
                    estimate.R(targetIndex, quantity);
                if (this.p(unitOfMeasure))
                    estimate.k(targetIndex, unitOfMeasure);
                if (isGroup) {
                    if (!Hu.Fo(itemGroup))
                        estimate.Sj(targetIndex, itemGroup);
                    if (!Hu.Fo(itemGroupId))
                        estimate.SQ(targetIndex, itemGroupId);
                } else {
                    if (!Hu.Fo(itemName))
                        estimate.e(targetIndex, itemName);
                    if (!Hu.Fo(itemId))
                        estimate.Q(targetIndex, itemId);
                    if (this.p(description))
                        estimate.V(targetIndex, description);
                    if (this.p(itemClass))
                        estimate.Y(targetIndex, itemClass);
                    if (this.p(itemClassId))
                        estimate.U(targetIndex, itemClassId);
                    if (this.p(serviceDate))
                        estimate.Z(targetIndex, this.n(serviceDate));
                    if (this.p(overrideAccount))
                        estimate.Si(targetIndex, overrideAccount);
                    if (this.p(overrideAccountId))
                        estimate.Sb(targetIndex, overrideAccountId);
                    if (!Hu.Fo(amount))
                        estimate.X(targetIndex, amount);
                    if (this.p(taxCode))
                        estimate.SP(targetIndex, taxCode);
                    if (this.p(taxCodeId))
                        estimate.SS(targetIndex, taxCodeId);
                    if (this.p(other1))
                        estimate.Sd(targetIndex, other1);
                    if (this.p(other2))
                        estimate.Se(targetIndex, other2);
                    if (this.p(inventorySiteId))
                        estimate.Vr("LineItems[" + targetIndex + "].InventorySiteId=" + inventorySiteId);
                    if (this.p(inventorySiteName))
                        estimate.Vr("LineItems[" + targetIndex + "].InventorySiteName=" + inventorySiteName);
                    if (!Hu.Fo(rate))
                        estimate.m(targetIndex, rate);
                    else if (!Hu.Fo(ratePercent))
                        estimate.O(targetIndex, ratePercent);
                    if (!Hu.Fo(markupRate))
                        estimate.SC(targetIndex, markupRate);
                    else if (!Hu.Fo(markupRatePercent))
                        estimate.SV(targetIndex, markupRatePercent);
                }
                if (this.dM() == 1 && behavior.ToUpper().Equals("UPDATE") && Hu.Fo(amount)) {
                    double rateValue = 0.0;
                    double quantityValue = 0.0;
                    rateValue = this.U(estimate.Z(targetIndex));
                    quantityValue = this.U(estimate.g(targetIndex));
                    if (rateValue >= 0.0 && quantityValue >= 0.0)
                        estimate.X(targetIndex, this.J(rateValue * quantityValue));
                }
            }
            if (this.dM() == 1) {
                for (int groupIndex = 0; groupIndex < listofEltoEle.S(); groupIndex++) {
                    int lineCount = estimate.a();
                    ynE lineKeyEle = (ynE) listofEltoEle.U(groupIndex);
                    System.String groupLineId = lineKeyEle.l();
                    if (groupLineId.Equals("-1")) {
                        estimate.m();
                        estimate.i(lineCount, lineKeyEle.V());
                    } else {
                        if (keyEleAddstrs.Contains(groupLineId)) {
                            touchedLineIds = touchedLineIds + groupLineId + ",";
                            int position;
                            for (position = 0; position < lineCount; position++) {
                                if (groupLineId.Equals(estimate.a(position))) {
                                    estimate.i(position, lineKeyEle.V());
                                    break;
                                }
                            }
                        }
                    }
                }
                if (this.dM() == 1 && Hu.Fo(request.sw("deleteabsentlines")) == false) {
                    System.String deleteAbsent = request.sw("deleteabsentlines").ToLower();
                    if (deleteAbsent.Contains("estimatelineitems")) {
                        for (int originalIndex = 0; originalIndex < existingLineIds.Length; originalIndex++) {
                            String originalId = existingLineIds[originalIndex];
                            if (("," + touchedLineIds).IndexOf("," + originalId + ",") == -1) {
                                for (int current = 0; current < estimate.a(); current++) {
                                    if (originalId.Equals(estimate.a(current))) {
                                        estimate.Y(current);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                if (estimate.a() == 0)
                    throw new Hk("You may not delete the last Line Item in a Transaction. If you need to delete the transaction, perform a delete using the Transaction Id.");
            }
        }


        protected internal void W(lF request, yWS estimate) {
            int fieldCount = request.sC("customfield_name");
            bool hasFields = false;
            if (fieldCount > 0)
                estimate.Vn(estimate.TY());
            for (int index = 0; index < fieldCount; index++) {
                String fieldName = request.sq("customfield_name", index);
                if (!Hu.Fo(fieldName)) {
                    String fieldValue = request.sq("customfield_value", index);
                    fieldValue = fieldValue != null ? fieldValue : "";
                    estimate.SA(fieldName, fieldValue);
                    hasFields = true;
                }
            }
            if (hasFields)
                estimate.Vn(estimate.TY());
        }


        protected internal void J(lF request, yWS estimate) {
            this.U(request, estimate, "");
        }


        protected internal void U(lF request, yWS estimate, System.String nextRows) {
            this.c(request, estimate);
            String outputItem = request.sw("outputitem");
            if (Hu.Fo(outputItem) || !outputItem.Equals("lineitem"))
                if (Hu.Fo(outputItem) || !outputItem.Equals("linkedtxn")) {
                    this.PopulateRow(request, estimate);
                    this.AddLineItemRows(request, estimate, false, nextRows);
                    this.AddLinkedTransactionRows(request, estimate, false, nextRows);
                    request.su("rows@next", nextRows);
                    request.dx();
                } else
                    this.AddLinkedTransactionRows(request, estimate, true, nextRows);
            else
                this.AddLineItemRows(request, estimate, true, nextRows);
        }


        private void PopulateRow(lF request, yWS estimate) {
            request.su("id", estimate.TY());
            request.su("referencenumber", estimate.Te());
            request.su("customername", estimate.Y());
            request.su("customerid", estimate.h());
            if (!Hu.Fo(estimate.wb()))
                request.su("date", estimate.wb());
            if (!Hu.Fo(estimate.e()))
                request.su("duedate", estimate.e());
            request.su("ponumber", estimate.TV());
            request.su("terms", estimate.ww());
            request.su("termsid", estimate.wT());
            request.su("memo", estimate.Tk());
            request.su("isactive", System.Convert.ToString(estimate.c()));
            request.su("istaxincluded", estimate.Vr("IsTaxIncluded"));
            request.su("message", estimate.n());
            request.su("messageid", estimate.X());
            request.su("salesrep", estimate.Tp());
            request.su("salesrepid", estimate.Tc());
            request.su("class", estimate.Vr("ClassName"));
            request.su("classid", estimate.Vr("ClassId"));
            request.su("template", estimate.Vr("TemplateName"));
            request.su("templateid", estimate.Vr("TemplateId"));
            request.su("totalamount", estimate.k());
            p(request, "billing", estimate.V());
            p(request, "shipping", estimate.Vr("ShippingAddress"));
            request.su("subtotal", estimate.Ta());
            request.su("fob", estimate.Vr("FOB"));
            request.su("other", estimate.Vr("Other"));
            request.su("tax", estimate.Tm());
            request.su("taxitem", estimate.wk());
            request.su("taxitemid", estimate.TZ());
            request.su("taxpercent", estimate.Vr("SalesTaxPercentage"));
            request.su("exchangerate", estimate.Vr("ExchangeRate"));
            if (!Hu.Fo(estimate.Vr("TimeCreated")))
                request.su("timecreated", estimate.Vr("TimeCreated"));
            if (!Hu.Fo(estimate.Vr("TimeModified")))
                request.su("timemodified", estimate.Vr("TimeModified"));
            request.su("txnnumber", estimate.Vr("TransactionNumber"));
            request.su("customersalestaxname", estimate.Vr("CustomerSalesTaxName"));
            request.su("customersalestaxid", estimate.Vr("CustomerSalesTaxId"));
            ynt eventBaseQbxmlData = new ynt();
            eventBaseQbxmlData.c("EnforceMaxLength=False");
            eventBaseQbxmlData.D(estimate.TX());
            request.su("istobeemailed", eventBaseQbxmlData.O("IsToBeEmailed"));
            request.su("editsequence", estimate.Vr("EditSequence"));
            int transactionCount = estimate.Z();
            request.su("transactioncount", System.Convert.ToString(transactionCount));
            int itemCount = estimate.a();
            request.su("itemcount", System.Convert.ToString(itemCount));
            this.f(request, estimate.TX());
        }


        private void AddLinkedTransactionRows(lF request, yWS estimate, bool emitRows, System.String nextRows) {
            for (int i = 0; i < estimate.Z(); i++) {
                request.su("transactionid#", estimate.Vp(i));
                if (!Hu.Fo(estimate.Vm(i)))
                    request.su("transactiondate#", estimate.Vm(i));
                request.su("transactionlinktype#", estimate.Vx(i));
                request.su("transactionreferencenumber#", (estimate.VV(i) != null ? estimate.VV(i) : ""));
                request.su("transactiontype#", (estimate.Vf(i) != null ? estimate.Vf(i) : ""));
                request.su("transactionamount#", (estimate.xZ(i) != null ? estimate.xZ(i) : ""));
                if (emitRows) {
                    this.PopulateRow(request, estimate);
                    request.su("rows@next", nextRows);
                    request.dx();
                }
            }
        }


        private void AddLineItemRows(lF request, yWS estimate, bool emitRows, System.String nextRows) {
            for (int i = 0; i < estimate.a(); i++) {
                request.su("itemid#", estimate.O(i));
                request.su("itemlineid#", estimate.a(i));
                request.su("itemname#", estimate.n(i));
                request.su("itemgroup#", estimate.xO(i));
                request.su("itemgroupid#", estimate.xS(i));
                request.su("itemunitofmeasure#", estimate.Q(i));
                request.su("itemratepercent#", estimate.xm(i));
                request.su("itemclass#", estimate.xV(i));
                request.su("itemclassid#", estimate.xp(i));
                request.su("itemservicedate#", estimate.xi(i));
                request.su("itemoverrideaccount#", estimate.xY(i));
                request.su("itemoverrideaccountid#", estimate.xa(i));
                request.su("itemdescription#", estimate.S(i));
                request.su("itemquantity#", estimate.g(i));
                String rate = estimate.Z(i);
                if (!Hu.Fo(rate) && rate.EndsWith("%"))
                    rate = jz.i(rate, 0, rate.Length - 1);
                request.su("itemrate#", rate);
                request.su("itemtaxcode#", estimate.xU(i));
                request.su("itemtaxcodeid#", estimate.xW(i));
                request.su("itemother1#", estimate.xt(i));
                request.su("itemother2#", estimate.xn(i));
                request.su("itemmarkuprate#", estimate.xg(i));
                request.su("itemmarkupratepercent#", estimate.xQ(i));
                request.su("iteminventorysiteid#", estimate.Vr("LineItems[" + i + "].InventorySiteId"));
                request.su("iteminventorysitename#", estimate.Vr("LineItems[" + i + "].InventorySiteName"));
                String group = estimate.xO(i);
                if (!Hu.Fo(group)) {
                    ynE groupEle = new ynE();
                    groupEle.p(2);
                    groupEle.xS(estimate.Tn());
                    groupEle.WQ(estimate.t(i));
                    request.su("itemamount#", groupEle.O());
                    request.su("itemcustomfields#", this.Q(request, estimate.t(i), true));
                    if (emitRows) {
                        this.PopulateRow(request, estimate);
                        request.su("rows@next", nextRows);
                        request.dx();
                    }
                    for (int groupIndex = 0; groupIndex < groupEle.D(); groupIndex++) {
                        request.su("itemamount#", groupEle.R(groupIndex));
                        request.su("itemid#", groupEle.O(groupIndex));
                        request.su("itemlineid#", groupEle.xQ(groupIndex));
                        request.su("itemname#", groupEle.Z(groupIndex));
                        request.su("itemgroup#", groupEle.p());
                        request.su("itemgroupid#", groupEle.a());
                        request.su("itemunitofmeasure#", groupEle.xB(groupIndex));
                        request.su("itemratepercent#", groupEle.xt(groupIndex));
                        request.su("itemclass#", groupEle.c(groupIndex));
                        request.su("itemclassid#", groupEle.t(groupIndex));
                        request.su("itemservicedate#", groupEle.xc(groupIndex));
                        request.su("itemoverrideaccount#", groupEle.xD(groupIndex));
                        request.su("itemoverrideaccountid#", groupEle.xm(groupIndex));
                        request.su("itemdescription#", groupEle.S(groupIndex));
                        request.su("itemquantity#", groupEle.xR(groupIndex));
                        String groupRate = groupEle.xh(groupIndex);
                        if (!Hu.Fo(groupRate) && groupRate.EndsWith("%"))
                            groupRate = jz.i(groupRate, 0, groupRate.Length - 1);
                        request.su("itemrate#", groupRate);
                        request.su("itemtaxcode#", groupEle.xJ(groupIndex));
                        request.su("itemtaxcodeid#", groupEle.xk(groupIndex));
                        request.su("itemother1#", groupEle.xp(groupIndex));
                        request.su("itemother2#", groupEle.xl(groupIndex));
                        request.su("itemmarkuprate#", "");
                        request.su("itemmarkupratepercent#", "");
                        request.su("itemcustomfields#", this.Y(request, groupEle.D(groupIndex)));
                        if (emitRows) {
                            this.PopulateRow(request, estimate);
                            request.su("rows@next", nextRows);
                            request.dx();
                        }
                    }
                } else {
                    request.su("itemcustomfields#", this.Y(request, estimate.t(i)));
                    request.su("itemamount#", estimate.xf(i));
                    if (emitRows) {
                        this.PopulateRow(request, estimate);
                        request.su("rows@next", nextRows);
                        request.dx();
                    }
                }
            }
        }

        protected internal void S(lF request, yWS estimate) {
            String logFile = request.sw("logfile");
            if (!Hu.Fo(logFile)) {
                String message = "";
                if (this.dM() == 1) {
                    message = message + "Update request:\r\n" + estimate.Th() + "\r\n";
                } else if (this.dM() == 0) {
                    message = message + "Add request:\r\n" + estimate.Th() + "\r\n";
                } else
                    message = message + Hu.Qn(this) + " request sent:\r\n";
                iA.p(logFile).c(2, "\r\n" + message);
            }
        }


        protected internal void c(lF request, yWS estimate) {
            String logFile = request.sw("logfile");
            if (!Hu.Fo(logFile)) {
                String verbosity = request.sw("verbosity");
                if (Hu.Fo(verbosity))
                    verbosity = "2";
                iA.p(logFile).c(2, "\r\nResponse:\r\n" + estimate.TX());
            }
        }
    }
}

using System.Data.Common;
using System;
using System.Collections.Generic;
using System.Collections;
namespace rqo150v {
    /// <summary>
    /// Maps script inputs onto an estimate component for add and update requests, and turns the
    /// resulting estimate back into output rows.
    /// </summary>
    internal class QBEstimateBuilder : QBBuilderBase {
        /// <summary>
        /// Names ending in # are per-row outputs, repeated for each line item or linked
        /// transaction. The address, linked-transaction and custom-field entries come from
        /// QBBuilderBase.
        /// </summary>
        public static string OutputInfo = "<output name=referencenumber                desc='Transaction reference number.'/>"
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
        + QBBuilderBase.AddressOutputInfo("billing", "Estimate", "billing ")
        + QBBuilderBase.AddressOutputInfo("shipping", "Estimate", "shipping ")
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
        + QBBuilderBase.LinkedTxnOutputInfo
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
        + QBBuilderBase.CustomFieldOutputInfo;


        /// <summary>
        /// itemlineid and item_behavior are listed only in Update mode, which matches SetLines
        /// requiring item_behavior there.
        /// </summary>
        protected internal virtual string InputInfo() {
            return "<input name=ponumber             desc='The Purchase Order number.'/>"
            + "<input name=terms                     desc='Terms of payment, predefined within QuickBooks (in Terms List).'/>"
            + "<input name=termsid                   desc='Terms of payment, predefined within QuickBooks (in Terms List).'/>"
            + "<input name=duedate                   desc='Date when credit is due (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/>"
            + "<input name=date                      desc='Transaction date (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/>"
            + QBBuilderBase.AddressInputInfo("billing", "Estimate", "billing ")
            + QBBuilderBase.AddressInputInfo("shipping", "Estimate", "shipping ")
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
            + (this.Mode() == BuilderMode.Update ? ("<input name=itemlineid#                       desc='The line id of the item. This lineId used to update this item.' />") : "")
            + (this.Mode() == BuilderMode.Update ? ("<input name=item_behavior#  desc='The behavior for the item. This is required for updating items. There are three behaviors: Add, Delete and Update.' values='ADD,DELETE,UPDATE'/>") : "")
            + "<input name=itemmarkuprate#           desc='Item markup rate, to be applied over the base purchase cost.'/>"
            + "<input name=itemmarkupratepercent#    desc='Item markup rate, to be applied over the base purchase cost.'/>";
        }


        /// <summary>
        /// Most header inputs are applied whenever present, so an empty string is passed through as
        /// a value. includelinkedtxns and isactive are applied only when non-empty. Any failure is
        /// rethrown wrapped in QBOperationException.
        /// </summary>
        protected internal void SetHeader(IScriptContext request, QBEstimateComponent estimate) {
            try {
                if (request.GetInput("referencenumber") != null)
                    estimate.SetRefNumber(request.GetInput("referencenumber"));
                if (!InputHelper.IsEmpty(request.GetInput("includelinkedtxns")))
                    estimate.Option("IncludeLinkedTxns=" + request.GetInput("includelinkedtxns"));
                // Dates go through FormatDate before being set. The accepted input formats are the
                // ones listed in InputInfo.
                if (request.GetInput("date") != null)
                    estimate.SetTransactionDate(this.FormatDate(request.GetInput("date")));
                if (request.GetInput("duedate") != null)
                    estimate.SetDueDate(this.FormatDate(request.GetInput("duedate")));
                if (request.GetInput("terms") != null)
                    estimate.SetTermsName(request.GetInput("terms"));
                if (request.GetInput("termsid") != null)
                    estimate.SetTermsId(request.GetInput("termsid"));
                if (request.GetInput("memo") != null)
                    estimate.SetMemo(request.GetInput("memo"));
                if (request.GetInput("taxitem") != null)
                    estimate.SetItemSalesTaxName(request.GetInput("taxitem"));
                if (request.GetInput("taxitemid") != null)
                    estimate.SetItemSalesTaxId(request.GetInput("taxitemid"));
                if (!InputHelper.IsEmpty(request.GetInput("isactive")))
                    estimate.SetIsActive(TextConverter.IsTrue(request.GetInput("isactive")));
                if (request.GetInput("ponumber") != null)
                    estimate.SetPONumber(request.GetInput("ponumber"));
                if (request.GetInput("fob") != null)
                    estimate.Option("FOB=" + request.GetInput("fob"));
                if (request.GetInput("other") != null)
                    estimate.Option("Other=" + request.GetInput("other"));
                if (request.GetInput("message") != null)
                    estimate.SetCustomerMessageName(request.GetInput("message"));
                if (request.GetInput("messageid") != null)
                    estimate.SetCustomerMessageId(request.GetInput("messageid"));
                if (request.GetInput("salesrep") != null)
                    estimate.SetSalesRepName(request.GetInput("salesrep"));
                if (request.GetInput("salesrepid") != null)
                    estimate.SetSalesRepId(request.GetInput("salesrepid"));
                if (request.GetInput("class") != null)
                    estimate.Option("ClassName=" + request.GetInput("class"));
                if (request.GetInput("classid") != null)
                    estimate.Option("ClassId=" + request.GetInput("classid"));
                if (request.GetInput("template") != null)
                    estimate.Option("TemplateName=" + request.GetInput("template"));
                if (request.GetInput("templateid") != null)
                    estimate.Option("TemplateId=" + request.GetInput("templateid"));
                if (request.GetInput("exchangerate") != null)
                    estimate.Option("ExchangeRate=" + request.GetInput("exchangerate"));
                // istaxincluded and istobeemailed are parsed with false as the default and are
                // sent as the bool's text, "True" or "False".
                if (request.GetInput("istaxincluded") != null)
                    estimate.Option("IsTaxIncluded=" + InputHelper.ParseBool(request.GetInput("istaxincluded"), false));
                if (request.GetInput("istobeemailed") != null)
                    estimate.Option("IsToBeEmailed=" + InputHelper.ParseBool(request.GetInput("istobeemailed"), false));
            } catch (Exception exception) {
                throw new QBOperationException(exception);
            }
        }


        /// <summary>
        /// Applies the per-line inputs to the estimate. In Add mode all lines are rebuilt from the
        /// input. In Update mode each row needs an item_behavior of ADD, DELETE or UPDATE, and
        /// every path except ADD needs an itemlineid.
        /// </summary>
        protected internal void SetLines(IScriptContext request, QBEstimateComponent estimate) {
            System.String[] existingLineIds = null;
            ArrayList listofEltoEle = new ArrayList();
            int itemCount = 0;
            // Update mode snapshots the original line ids for the absent-line pass. It also loads
            // every existing group line into an editor (kind 2, using the estimate's version), so
            // group edits can later be written back as whole line XML.
            if (this.Mode() == BuilderMode.Update) {
                existingLineIds = new System.String[estimate.GetLineCount()];
                for (int existing = 0; existing < estimate.GetLineCount(); existing++) {
                    existingLineIds[existing] = estimate.GetLineLineId(existing);
                    if (!InputHelper.IsEmpty(estimate.GetLineItemGroupId(existing))) {
                        ItemGroupLineEditor lineKeyEle = new ItemGroupLineEditor();
                        lineKeyEle.SetKind(2);
                        lineKeyEle.SetVersion(estimate.GetVersion());
                        lineKeyEle.Load(estimate.GetLineXml(existing));
                        listofEltoEle.Add(lineKeyEle);
                    }
                }
                // In Update mode the number of processed rows equals the number of item_behavior
                // values. Any other item input values beyond that count are ignored.
                itemCount = request.GetInputCount("item_behavior");
            } else if (this.Mode() == BuilderMode.Add) {
                // In Add mode the row count is the largest value count among inputs whose names
                // start with "item". For example, three itemname values and two itemquantity
                // values give three lines. Existing lines are cleared first, so the input defines
                // all lines.
                AttributeItem rowData = request.GetInputs();
                String[] itemKeys = rowData.FindNames("item*");
                itemCount = 0;
                for (int keyIndex = 0; keyIndex < itemKeys.Length; keyIndex++) {
                    if (rowData.CountValues(itemKeys[keyIndex]) > itemCount)
                        itemCount = rowData.CountValues(itemKeys[keyIndex]);
                }
                estimate.ClearLines();
            }
            List<String> keyEleAddstrs = new List<string>();
            System.String touchedLineIds = "";
            for (int index = 0; index < itemCount; index++) {
                System.String lineId = request.GetInputAt("itemlineid", index);
                System.String unitOfMeasure = request.GetInputAt("itemunitofmeasure", index);
                System.String itemClass = request.GetInputAt("itemclass", index);
                System.String itemClassId = request.GetInputAt("itemclassid", index);
                System.String serviceDate = request.GetInputAt("itemservicedate", index);
                System.String overrideAccount = request.GetInputAt("itemoverrideaccount", index);
                System.String overrideAccountId = request.GetInputAt("itemoverrideaccountid", index);
                System.String ratePercent = request.GetInputAt("itemratepercent", index);
                System.String itemName = request.GetInputAt("itemname", index);
                System.String itemId = request.GetInputAt("itemid", index);
                System.String itemGroup = request.GetInputAt("itemgroup", index);
                System.String itemGroupId = request.GetInputAt("itemgroupid", index);
                System.String description = request.GetInputAt("itemdescription", index);
                System.String quantity = request.GetInputAt("itemquantity", index);
                System.String rate = request.GetInputAt("itemrate", index);
                // A rate given with a trailing percent sign, such as "15%", is passed on without
                // that last character, as "15".
                if (!InputHelper.IsEmpty(rate) && rate.EndsWith("%"))
                    rate = SubstringHelper.Between(rate, 0, rate.Length - 1);
                System.String taxCode = request.GetInputAt("itemtaxcode", index);
                System.String taxCodeId = request.GetInputAt("itemtaxcodeid", index);
                System.String amount = request.GetInputAt("itemamount", index);
                System.String markupRate = request.GetInputAt("itemmarkuprate", index);
                System.String markupRatePercent = request.GetInputAt("itemmarkupratepercent", index);
                System.String other1 = request.GetInputAt("itemother1", index);
                System.String other2 = request.GetInputAt("itemother2", index);
                System.String inventorySiteId = request.GetInputAt("iteminventorysiteid", index);
                System.String inventorySiteName = request.GetInputAt("iteminventorysitename", index);
                System.String behavior = request.GetInputAt("item_behavior", index);
                // Every itemlineid seen is collected here, null included. Later this list decides
                // which stored group lines get their edited XML written back.
                if (!keyEleAddstrs.Contains(lineId))
                    keyEleAddstrs.Add(lineId);
                int targetIndex = index;
                if (this.Mode() == BuilderMode.Update) {
                    if (InputHelper.IsEmpty(behavior))
                        throw new QBOperationException("The item_behavior must be specified for Update items.");
                    // An input row that names a group or a line id is first offered to
                    // ApplyGroupLine, together with the group editors built above. When it reports
                    // the row as handled, the row is skipped, so neither the ADD branch nor the
                    // line lookup below runs for it.
                    if (!(InputHelper.IsEmpty(itemGroup) && InputHelper.IsEmpty(itemGroupId) && InputHelper.IsEmpty(lineId)) && this.ApplyGroupLine(listofEltoEle, 2, request, index))
                        continue;
                    // An added line gets line id "-1" and goes at the end, so its index is the
                    // line count before AppendLine.
                    if (behavior.ToUpper().Equals("ADD")) {
                        lineId = "-1";
                        targetIndex = estimate.GetLineCount();
                        estimate.AppendLine();
                    } else if (!InputHelper.IsEmpty(lineId)) {
                        // The id is recorded as touched before the lookup, including for lines
                        // that are then deleted.
                        touchedLineIds = touchedLineIds + lineId + ",";
                        // The line is found by id, not by position, so earlier DELETE rows in this
                        // loop that shift indexes do not misdirect later rows.
                        targetIndex = Find(estimate.GetLineCount(), estimate.GetLineLineId, lineId);
                        if (targetIndex < 0)
                            throw new QBOperationException("The line item of lineid " + lineId + " can not be found.");
                    } else
                        throw new QBOperationException("The itemlineid must be specified for update or delete line items.");
                    // DELETE removes the line and skips every setter, so the row's other values
                    // are not applied.
                    if (behavior.ToUpper().Equals("DELETE")) {
                        estimate.RemoveLine(targetIndex);
                        continue;
                    }
                    // Only absent (null) inputs are taken from the stored line. An empty string is
                    // kept as given, so it does not pull in the stored reference.
                    if (behavior.ToUpper().Equals("UPDATE")) {
                        if (itemGroup == null)
                            itemGroup = estimate.GetLineItemGroupName(targetIndex);
                        if (itemGroupId == null)
                            itemGroupId = estimate.GetLineItemGroupId(targetIndex);
                        if (itemName == null)
                            itemName = estimate.GetLineItemName(targetIndex);
                        if (itemId == null)
                            itemId = estimate.GetLineItemId(targetIndex);
                    }
                    // Every surviving Update path writes the line id back, so an added line
                    // carries "-1" and an updated line keeps its id.
                    estimate.SetLineLineId(targetIndex, lineId);
                } else if (this.Mode() == BuilderMode.Add)
                    estimate.AppendLine();
                bool isGroup = false;
                // A group reference wins over an item reference. A group line takes only quantity,
                // unit of measure and the group name or id; every other per-line input in the row
                // is ignored.
                if (!(InputHelper.IsEmpty(itemGroup) && InputHelper.IsEmpty(itemGroupId)))
                    isGroup = true;
                else if (!(InputHelper.IsEmpty(itemName) && InputHelper.IsEmpty(itemId)))
                    isGroup = false;
                if (!InputHelper.IsEmpty(quantity))
                    estimate.SetLineQuantity(targetIndex, quantity);
                if (this.IsGiven(unitOfMeasure))
                    estimate.SetLineUnitOfMeasure(targetIndex, unitOfMeasure);
                if (isGroup) {
                    if (!InputHelper.IsEmpty(itemGroup))
                        estimate.SetLineItemGroupName(targetIndex, itemGroup);
                    if (!InputHelper.IsEmpty(itemGroupId))
                        estimate.SetLineItemGroupId(targetIndex, itemGroupId);
                } else {
                    if (!InputHelper.IsEmpty(itemName))
                        estimate.SetLineItemName(targetIndex, itemName);
                    if (!InputHelper.IsEmpty(itemId))
                        estimate.SetLineItemId(targetIndex, itemId);
                    if (this.IsGiven(description))
                        estimate.SetLineDescription(targetIndex, description);
                    if (this.IsGiven(itemClass))
                        estimate.SetLineClassName(targetIndex, itemClass);
                    if (this.IsGiven(itemClassId))
                        estimate.SetLineClassId(targetIndex, itemClassId);
                    if (this.IsGiven(serviceDate))
                        estimate.SetLineServiceDate(targetIndex, this.FormatDate(serviceDate));
                    if (this.IsGiven(overrideAccount))
                        estimate.SetLineOverrideItemAccountName(targetIndex, overrideAccount);
                    if (this.IsGiven(overrideAccountId))
                        estimate.SetLineOverrideItemAccountId(targetIndex, overrideAccountId);
                    if (!InputHelper.IsEmpty(amount))
                        estimate.SetLineAmount(targetIndex, amount);
                    if (this.IsGiven(taxCode))
                        estimate.SetLineSalesTaxCodeName(targetIndex, taxCode);
                    if (this.IsGiven(taxCodeId))
                        estimate.SetLineSalesTaxCodeId(targetIndex, taxCodeId);
                    if (this.IsGiven(other1))
                        estimate.SetLineOther1(targetIndex, other1);
                    if (this.IsGiven(other2))
                        estimate.SetLineOther2(targetIndex, other2);
                    if (this.IsGiven(inventorySiteId))
                        estimate.Option("LineItems[" + targetIndex + "].InventorySiteId=" + inventorySiteId);
                    if (this.IsGiven(inventorySiteName))
                        estimate.Option("LineItems[" + targetIndex + "].InventorySiteName=" + inventorySiteName);
                    // A rate takes precedence: ratePercent is used only when rate is empty. Markup
                    // works the same way, with markupRate over markupRatePercent.
                    if (!InputHelper.IsEmpty(rate))
                        estimate.SetLineRate(targetIndex, rate);
                    else if (!InputHelper.IsEmpty(ratePercent))
                        estimate.SetLineRatePercent(targetIndex, ratePercent);
                    if (!InputHelper.IsEmpty(markupRate))
                        estimate.SetLineMarkupRate(targetIndex, markupRate);
                    else if (!InputHelper.IsEmpty(markupRatePercent))
                        estimate.SetLineMarkupRatePercent(targetIndex, markupRatePercent);
                }
                // For an UPDATE with no itemamount, the amount is recomputed from the line's rate
                // and quantity as they now stand. These are the stored values when none were
                // given. Example: rate 2.50 and quantity 4 give 10.0 before FormatAmount. Nothing
                // is set when either parsed value is negative.
                if (this.Mode() == BuilderMode.Update && behavior.ToUpper().Equals("UPDATE") && InputHelper.IsEmpty(amount)) {
                    double rateValue = 0.0;
                    double quantityValue = 0.0;
                    rateValue = this.ParseNumber(estimate.GetLineRate(targetIndex));
                    quantityValue = this.ParseNumber(estimate.GetLineQuantity(targetIndex));
                    if (rateValue >= 0.0 && quantityValue >= 0.0)
                        estimate.SetLineAmount(targetIndex, this.FormatAmount(rateValue * quantityValue));
                }
            }
            if (this.Mode() == BuilderMode.Update) {
                for (int groupIndex = 0; groupIndex < listofEltoEle.Count; groupIndex++) {
                    int lineCount = estimate.GetLineCount();
                    ItemGroupLineEditor lineKeyEle = (ItemGroupLineEditor) listofEltoEle[groupIndex];
                    System.String groupLineId = lineKeyEle.LineId();
                    // A group editor whose line id is "-1" becomes a new line holding its XML.
                    // lineCount was read before AppendLine, so it is the new line's index.
                    if (groupLineId.Equals("-1")) {
                        estimate.AppendLine();
                        estimate.SetLineXml(lineCount, lineKeyEle.ToXml());
                    } else {
                        // An existing group line is rewritten only when its id appeared among the
                        // input itemlineids. It is then recorded as touched so the absent-line
                        // pass keeps it.
                        if (keyEleAddstrs.Contains(groupLineId)) {
                            touchedLineIds = touchedLineIds + groupLineId + ",";
                            int position;
                            for (position = 0; position < lineCount; position++) {
                                if (groupLineId.Equals(estimate.GetLineLineId(position))) {
                                    estimate.SetLineXml(position, lineKeyEle.ToXml());
                                    break;
                                }
                            }
                        }
                    }
                }
                // Untouched lines are dropped only when deleteabsentlines contains
                // "estimatelineitems", compared in lower case. This runs after the input rows and
                // the group write-back, so ids touched by either pass are kept.
                if (this.Mode() == BuilderMode.Update && InputHelper.IsEmpty(request.GetInput("deleteabsentlines")) == false) {
                    System.String deleteAbsent = request.GetInput("deleteabsentlines").ToLower();
                    if (deleteAbsent.Contains("estimatelineitems")) {
                        // Only lines that existed before this call are candidates for removal.
                        // Lines appended in this call are not in existingLineIds, so they always
                        // survive. Each untouched id removes only the first current line that
                        // carries it.
                        for (int originalIndex = 0; originalIndex < existingLineIds.Length; originalIndex++) {
                            String originalId = existingLineIds[originalIndex];
                            // touchedLineIds is a comma-terminated list such as "7-A,9-B,".
                            // Prefixing a comma lets each original id be matched as a whole token:
                            // "9-B" is sought as ",9-B,", so an id "B" can never match inside
                            // "9-B".
                            if (("," + touchedLineIds).IndexOf("," + originalId + ",") == -1) {
                                for (int current = 0; current < estimate.GetLineCount(); current++) {
                                    if (originalId.Equals(estimate.GetLineLineId(current))) {
                                        estimate.RemoveLine(current);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                // This check runs after the deletes and the absent-line removal, so an update that
                // would leave zero lines fails here instead of being sent.
                if (estimate.GetLineCount() == 0)
                    throw new QBOperationException("You may not delete the last Line Item in a Transaction. If you need to delete the transaction, perform a delete using the Transaction Id.");
            }
        }


        /// <summary>
        /// customfield_name and customfield_value are paired by position. Rows with an empty name
        /// are skipped, and a missing value becomes an empty string. The record is read by id
        /// before any writes, and read again only if at least one field was written.
        /// </summary>
        protected internal void SetCustomFields(IScriptContext request, QBEstimateComponent estimate) {
            int fieldCount = request.GetInputCount("customfield_name");
            bool hasFields = false;
            if (fieldCount > 0)
                estimate.Read(estimate.GetId());
            for (int index = 0; index < fieldCount; index++) {
                String fieldName = request.GetInputAt("customfield_name", index);
                if (!InputHelper.IsEmpty(fieldName)) {
                    String fieldValue = request.GetInputAt("customfield_value", index);
                    fieldValue = fieldValue != null ? fieldValue : "";
                    estimate.SetCustomField(fieldName, fieldValue);
                    hasFields = true;
                }
            }
            if (hasFields)
                estimate.Read(estimate.GetId());
        }


        protected internal void ReturnResult(IScriptContext request, QBEstimateComponent estimate) {
            this.ReturnResultWithNext(request, estimate, "");
        }


        /// <summary>
        /// When outputitem is exactly "lineitem" (case-sensitive), one row is emitted per line and
        /// per group member. For "linkedtxn", one row is emitted per linked transaction. Any other
        /// value, including none, emits a single row: the line and linked-transaction outputs are
        /// set but not emitted one by one.
        /// </summary>
        protected internal void ReturnResultWithNext(IScriptContext request, QBEstimateComponent estimate, System.String nextRows) {
            this.LogResponse(request, estimate);
            String outputItem = request.GetInput("outputitem");
            if (InputHelper.IsEmpty(outputItem) || !outputItem.Equals("lineitem"))
                if (InputHelper.IsEmpty(outputItem) || !outputItem.Equals("linkedtxn")) {
                    this.PopulateRow(request, estimate);
                    this.AddLineItemRows(request, estimate, false, nextRows);
                    this.AddLinkedTransactionRows(request, estimate, false, nextRows);
                    request.SetOutput("rows@next", nextRows);
                    request.EmitRow();
                } else
                    this.AddLinkedTransactionRows(request, estimate, true, nextRows);
            else
                this.AddLineItemRows(request, estimate, true, nextRows);
        }


        /// <summary>
        /// Writes the estimate's header columns. In the per-item output modes this runs before
        /// every emitted row, so each row repeats the header. The dates and the created and
        /// modified times are written only when non-empty.
        /// </summary>
        private void PopulateRow(IScriptContext request, QBEstimateComponent estimate) {
            request.SetOutput("id", estimate.GetId());
            request.SetOutput("referencenumber", estimate.GetRefNumber());
            request.SetOutput("customername", estimate.GetCustomerName());
            request.SetOutput("customerid", estimate.GetCustomerId());
            if (!InputHelper.IsEmpty(estimate.GetTransactionDate()))
                request.SetOutput("date", estimate.GetTransactionDate());
            if (!InputHelper.IsEmpty(estimate.GetDueDate()))
                request.SetOutput("duedate", estimate.GetDueDate());
            request.SetOutput("ponumber", estimate.GetPONumber());
            request.SetOutput("terms", estimate.GetTermsName());
            request.SetOutput("termsid", estimate.GetTermsId());
            request.SetOutput("memo", estimate.GetMemo());
            request.SetOutput("isactive", System.Convert.ToString(estimate.GetIsActive()));
            request.SetOutput("istaxincluded", estimate.Option("IsTaxIncluded"));
            request.SetOutput("message", estimate.GetCustomerMessageName());
            request.SetOutput("messageid", estimate.GetCustomerMessageId());
            request.SetOutput("salesrep", estimate.GetSalesRepName());
            request.SetOutput("salesrepid", estimate.GetSalesRepId());
            request.SetOutput("class", estimate.Option("ClassName"));
            request.SetOutput("classid", estimate.Option("ClassId"));
            request.SetOutput("template", estimate.Option("TemplateName"));
            request.SetOutput("templateid", estimate.Option("TemplateId"));
            request.SetOutput("totalamount", estimate.GetTotalAmount());
            WriteAddress(request, "billing", estimate.GetBillingAddress());
            WriteAddress(request, "shipping", estimate.Option("ShippingAddress"));
            request.SetOutput("subtotal", estimate.GetSubtotal());
            request.SetOutput("fob", estimate.Option("FOB"));
            request.SetOutput("other", estimate.Option("Other"));
            request.SetOutput("tax", estimate.GetSalesTaxTotal());
            request.SetOutput("taxitem", estimate.GetItemSalesTaxName());
            request.SetOutput("taxitemid", estimate.GetItemSalesTaxId());
            request.SetOutput("taxpercent", estimate.Option("SalesTaxPercentage"));
            request.SetOutput("exchangerate", estimate.Option("ExchangeRate"));
            if (!InputHelper.IsEmpty(estimate.Option("TimeCreated")))
                request.SetOutput("timecreated", estimate.Option("TimeCreated"));
            if (!InputHelper.IsEmpty(estimate.Option("TimeModified")))
                request.SetOutput("timemodified", estimate.Option("TimeModified"));
            request.SetOutput("txnnumber", estimate.Option("TransactionNumber"));
            request.SetOutput("customersalestaxname", estimate.Option("CustomerSalesTaxName"));
            request.SetOutput("customersalestaxid", estimate.Option("CustomerSalesTaxId"));
            // IsToBeEmailed is read from the raw response XML rather than from a component
            // property. The max-length check is turned off so long values are not limited.
            RecordValueReader eventBaseQbxmlData = new RecordValueReader();
            eventBaseQbxmlData.Config("EnforceMaxLength=False");
            eventBaseQbxmlData.Load(estimate.GetResponse());
            request.SetOutput("istobeemailed", eventBaseQbxmlData.Value("IsToBeEmailed"));
            request.SetOutput("editsequence", estimate.Option("EditSequence"));
            int transactionCount = estimate.GetLinkedTxnCount();
            request.SetOutput("transactioncount", System.Convert.ToString(transactionCount));
            int itemCount = estimate.GetLineCount();
            request.SetOutput("itemcount", System.Convert.ToString(itemCount));
            this.WriteCustomFields(request, estimate.GetResponse());
        }


        /// <summary>
        /// Null reference number, type and amount are written as empty strings. The date is written
        /// only when non-empty. When emitRows is false, the values are set but no rows are emitted.
        /// </summary>
        private void AddLinkedTransactionRows(IScriptContext request, QBEstimateComponent estimate, bool emitRows, System.String nextRows) {
            for (int i = 0; i < estimate.GetLinkedTxnCount(); i++) {
                request.SetOutput("transactionid#", estimate.GetLinkedTxnID(i));
                if (!InputHelper.IsEmpty(estimate.GetLinkedTxnDate(i)))
                    request.SetOutput("transactiondate#", estimate.GetLinkedTxnDate(i));
                request.SetOutput("transactionlinktype#", estimate.GetLinkedLinkType(i));
                request.SetOutput("transactionreferencenumber#", (estimate.GetLinkedRefNumber(i) != null ? estimate.GetLinkedRefNumber(i) : ""));
                request.SetOutput("transactiontype#", (estimate.GetLinkedTxnType(i) != null ? estimate.GetLinkedTxnType(i) : ""));
                request.SetOutput("transactionamount#", (estimate.GetLinkedAmount(i) != null ? estimate.GetLinkedAmount(i) : ""));
                if (emitRows) {
                    this.PopulateRow(request, estimate);
                    request.SetOutput("rows@next", nextRows);
                    request.EmitRow();
                }
            }
        }


        /// <summary>
        /// A group line yields one row for the group itself, with the group's total as its amount.
        /// It then yields one row per member, each carrying the group name and id. A trailing "%"
        /// is removed from rates before output.
        /// </summary>
        private void AddLineItemRows(IScriptContext request, QBEstimateComponent estimate, bool emitRows, System.String nextRows) {
            for (int i = 0; i < estimate.GetLineCount(); i++) {
                request.SetOutput("itemid#", estimate.GetLineItemId(i));
                request.SetOutput("itemlineid#", estimate.GetLineLineId(i));
                request.SetOutput("itemname#", estimate.GetLineItemName(i));
                request.SetOutput("itemgroup#", estimate.GetLineItemGroupName(i));
                request.SetOutput("itemgroupid#", estimate.GetLineItemGroupId(i));
                request.SetOutput("itemunitofmeasure#", estimate.GetLineUnitOfMeasure(i));
                request.SetOutput("itemratepercent#", estimate.GetLineRatePercent(i));
                request.SetOutput("itemclass#", estimate.GetLineClassName(i));
                request.SetOutput("itemclassid#", estimate.GetLineClassId(i));
                request.SetOutput("itemservicedate#", estimate.GetLineServiceDate(i));
                request.SetOutput("itemoverrideaccount#", estimate.GetLineOverrideItemAccountName(i));
                request.SetOutput("itemoverrideaccountid#", estimate.GetLineOverrideItemAccountId(i));
                request.SetOutput("itemdescription#", estimate.GetLineDescription(i));
                request.SetOutput("itemquantity#", estimate.GetLineQuantity(i));
                String rate = estimate.GetLineRate(i);
                if (!InputHelper.IsEmpty(rate) && rate.EndsWith("%"))
                    rate = SubstringHelper.Between(rate, 0, rate.Length - 1);
                request.SetOutput("itemrate#", rate);
                request.SetOutput("itemtaxcode#", estimate.GetLineSalesTaxCodeName(i));
                request.SetOutput("itemtaxcodeid#", estimate.GetLineSalesTaxCodeId(i));
                request.SetOutput("itemother1#", estimate.GetLineOther1(i));
                request.SetOutput("itemother2#", estimate.GetLineOther2(i));
                request.SetOutput("itemmarkuprate#", estimate.GetLineMarkupRate(i));
                request.SetOutput("itemmarkupratepercent#", estimate.GetLineMarkupRatePercent(i));
                request.SetOutput("iteminventorysiteid#", estimate.Option("LineItems[" + i + "].InventorySiteId"));
                request.SetOutput("iteminventorysitename#", estimate.Option("LineItems[" + i + "].InventorySiteName"));
                String group = estimate.GetLineItemGroupName(i);
                if (!InputHelper.IsEmpty(group)) {
                    ItemGroupLineEditor groupEle = new ItemGroupLineEditor();
                    groupEle.SetKind(2);
                    groupEle.SetVersion(estimate.GetVersion());
                    groupEle.Load(estimate.GetLineXml(i));
                    request.SetOutput("itemamount#", groupEle.TotalAmount());
                    // The group row's custom fields come from CustomFieldsXml with true. Member
                    // rows and plain lines use LineCustomFieldsXml instead.
                    request.SetOutput("itemcustomfields#", this.CustomFieldsXml(request, estimate.GetLineXml(i), true));
                    if (emitRows) {
                        this.PopulateRow(request, estimate);
                        request.SetOutput("rows@next", nextRows);
                        request.EmitRow();
                    }
                    for (int groupIndex = 0; groupIndex < groupEle.MemberCount(); groupIndex++) {
                        request.SetOutput("itemamount#", groupEle.Amount(groupIndex));
                        request.SetOutput("itemid#", groupEle.ItemId(groupIndex));
                        request.SetOutput("itemlineid#", groupEle.MemberLineId(groupIndex));
                        request.SetOutput("itemname#", groupEle.ItemName(groupIndex));
                        request.SetOutput("itemgroup#", groupEle.ItemGroupName());
                        request.SetOutput("itemgroupid#", groupEle.ItemGroupId());
                        request.SetOutput("itemunitofmeasure#", groupEle.UnitOfMeasure(groupIndex));
                        request.SetOutput("itemratepercent#", groupEle.RatePercent(groupIndex));
                        request.SetOutput("itemclass#", groupEle.ClassName(groupIndex));
                        request.SetOutput("itemclassid#", groupEle.ClassId(groupIndex));
                        request.SetOutput("itemservicedate#", groupEle.ServiceDate(groupIndex));
                        request.SetOutput("itemoverrideaccount#", groupEle.OverrideItemAccountName(groupIndex));
                        request.SetOutput("itemoverrideaccountid#", groupEle.OverrideItemAccountId(groupIndex));
                        request.SetOutput("itemdescription#", groupEle.Description(groupIndex));
                        request.SetOutput("itemquantity#", groupEle.Quantity(groupIndex));
                        String groupRate = groupEle.Rate(groupIndex);
                        if (!InputHelper.IsEmpty(groupRate) && groupRate.EndsWith("%"))
                            groupRate = SubstringHelper.Between(groupRate, 0, groupRate.Length - 1);
                        request.SetOutput("itemrate#", groupRate);
                        request.SetOutput("itemtaxcode#", groupEle.SalesTaxCodeName(groupIndex));
                        request.SetOutput("itemtaxcodeid#", groupEle.SalesTaxCodeId(groupIndex));
                        request.SetOutput("itemother1#", groupEle.Other1(groupIndex));
                        request.SetOutput("itemother2#", groupEle.Other2(groupIndex));
                        // Member rows have no markup values here. Blanking them keeps a preceding
                        // line's markup from staying in the output.
                        request.SetOutput("itemmarkuprate#", "");
                        request.SetOutput("itemmarkupratepercent#", "");
                        request.SetOutput("itemcustomfields#", this.LineCustomFieldsXml(request, groupEle.MemberXml(groupIndex)));
                        if (emitRows) {
                            this.PopulateRow(request, estimate);
                            request.SetOutput("rows@next", nextRows);
                            request.EmitRow();
                        }
                    }
                } else {
                    request.SetOutput("itemcustomfields#", this.LineCustomFieldsXml(request, estimate.GetLineXml(i)));
                    request.SetOutput("itemamount#", estimate.GetLineAmount(i));
                    if (emitRows) {
                        this.PopulateRow(request, estimate);
                        request.SetOutput("rows@next", nextRows);
                        request.EmitRow();
                    }
                }
            }
        }

        /// <summary>
        /// Logging happens only when a logfile is given. Update and Add include the request text;
        /// any other mode logs only the builder's type name.
        /// </summary>
        protected internal void LogRequest(IScriptContext request, QBEstimateComponent estimate) {
            String logFile = request.GetInput("logfile");
            if (!InputHelper.IsEmpty(logFile)) {
                String message = "";
                if (this.Mode() == BuilderMode.Update) {
                    message = message + "Update request:\r\n" + estimate.GetRequestText() + "\r\n";
                } else if (this.Mode() == BuilderMode.Add) {
                    message = message + "Add request:\r\n" + estimate.GetRequestText() + "\r\n";
                } else
                    message = message + InputHelper.TypeName(this) + " request sent:\r\n";
                FileLog.Open(logFile).Write(IOLevels.QBXML, "\r\n" + message);
            }
        }


        /// <summary>
        /// When a logfile is given, the full response text is written at QBXML level.
        /// </summary>
        protected internal void LogResponse(IScriptContext request, QBEstimateComponent estimate) {
            String logFile = request.GetInput("logfile");
            if (!InputHelper.IsEmpty(logFile)) {
                String verbosity = request.GetInput("verbosity");
                if (InputHelper.IsEmpty(verbosity))
                    verbosity = "2";
                FileLog.Open(logFile).Write(IOLevels.QBXML, "\r\nResponse:\r\n" + estimate.GetResponse());
            }
        }
    }
}

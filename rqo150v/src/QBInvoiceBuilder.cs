using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace rqo150v
{
    /// <summary>
    /// Fills an invoice component from script inputs for Add and Update, and writes the invoice,
    /// its lines and its linked transactions back as output rows.
    /// </summary>
    class QBInvoiceBuilder : QBBuilderBase
    {
        public static string OutputInfo;

        /// <summary>
        /// item_behavior# and itemlineid# are listed only in Update mode, since only Update mode
        /// uses them to target existing lines.
        /// </summary>
        protected internal virtual string InputInfo()
        {
            string sFields;
            string sGetFields =
            "<input name=ponumber             desc='The purchase order number.'/>" + "<input name=terms                     desc='The terms of payment, predefined within QuickBooks (Terms List).'/>" + "<input name=duedate                   desc='The date when payment is due (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/>" + "<input name=account                   desc='A reference to the Accounts Receivable account where the money received from this " + "transaction will go.'/>" + "<input name=accountid                 desc='A reference to the Accounts Receivable account where the money received from this " + "transaction will go.'/>" + "<input name=ispending                 desc='The transaction status (whether this transaction has been completed or it is still " + "pending). True or False.'/>" + "<input name=isfinancecharge           desc='Indicates whether a finance-charge item has been added to this invoice.' " + "values='NotSet,IsFinanceCharge,NotFinanceCharge' />" + "<input name=istobeemailed             desc='Whether this invoice is to be emailed.'/>" + "<input name=includelinkedtxns         desc='Indicates whether to include linked transactions in the response.' />" + "<input name=istobeprinted             desc='Whether this invoice is to be printed.'/>" + "<input name=linktotxnid#              desc='The LinkToTxnId property allows you to link to an entire transaction, pulling in " + "all of its line items.\'/>" + "<input name=taxitem                   desc='The agency or group sales tax is paid to.'/>" + "<input name=taxitemid                 desc='The agency or group sales tax is paid to.'/>" + "<input name=customertaxcode           desc='The tax code specific to this customer.'/>" + "<input name=customertaxcodeid         desc='The tax code specific to this customer.'/>" + "<input name=istaxincluded             desc='Determines if tax is included in the transaction amount.'/>" + "<input name=template                  desc='A reference to a template specifying how to print the transaction.'/>" + "<input name=templateid                desc='A reference to a template specifying how to print the transaction.'/>" + "<input name=exchangerate              desc='Currency exchange rate for this invoice.'/>" + "<input name=balanceinhomecurrency     desc='Balance remaining in units of the home currency.'/>" + "<input name=currencyname              desc='Name of the currency code used for this invoice.'/>" + "<input name=currencyid                desc='Id of the currency code used for this invoice.'/>" + "<input name=fob                       desc='Freight on board.'/>" + "<input name=date                      desc='The transaction date (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/>" + "<input name=shipmethod                   desc='The shipping method associated with the invoice. This must exist in QuickBooks " + "(in Ship Via List).'/>" + "<input name=shipmethodid                 desc='The shipping method associated with the invoice. This must exist in QuickBooks " + "(in Ship Via List).'/>" + "<input name=shipdate                  desc='The shipping date associated with the invoice. " + "(in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/>" + QBBuilderBase.AddressInputInfo("billing", "Invoice", "billing ") + QBBuilderBase.AddressInputInfo("shipping", "Invoice", "shipping ") + "<input name=memo                      desc='A memo regarding this transaction.'/>" + "<input name=template                  desc='The template of the invoice.' />" + "<input name=templateid                desc='The template of the invoice.' />" + "<input name=message                   desc='A message to customer to appear in the invoice. This must " + "exist in QuickBooks (in Customer Message list).'/>" + "<input name=messageid                 desc='A message to customer to appear in the invoice. This must " + "exist in QuickBooks (in Customer Message list).'/>" + "<input name=salesrep                  desc='A reference to (initials of) sales rep. This must exist in " + "QuickBooks (in Sales Rep List).'/>" + "<input name=salesrepid                desc='A reference to (initials of) sales rep. This must exist " + "in QuickBooks (in Sales Rep List).'/>" + "<input name=class                     desc='A reference to the class of transaction.'/>" + "<input name=classid                   desc='A reference to the class of transaction.'/>" + "<input name=other\t\t \t\t\t           desc='Other data associated with the invoice. QBXMLVersion must be set to 6.0 " + "or higher.'/>" + (Mode() == BuilderMode.Update ? "<input name=item_behavior#  " + "desc='The behavior for the item. This is required for updating items. There are three behaviors: " + "Add, Delete and Update.' values='ADD,DELETE,UPDATE'/>" : "") + (Mode() == BuilderMode.Update ? "<input name=itemlineid#              " + "desc='The line id of the item. This lineId can be used to update this item.'/>" : "") + 
            "<input name=itemunitofmeasure#       desc='Unit of measure describing the Quantity. " + "QBXMLVersion must be set to 7.0 or higher.'/>" + "<input name=itemclass#               desc='Reference to the class of the item.'/>" + "<input name=itemclassid#             desc='Reference to the class of the item.'/>" + "<input name=itemlinktotxnid#         desc='A link to an existing SalesOrder transaction. " + "QBXMLVersion must be set to 6.0 or higher.'/>" + "<input name=itemlinktotxnlineid#     desc='A link to a specific line of an existing " + "SalesOrder transaction. " + "QBXMLVersion must be set to 6.0 or higher.'/>" + "<input name=itemoverrideaccount#     " + "desc='An account which will override the default account for the line item.'/>" + "<input name=itemoverrideaccountid#   " + "desc='An account which will override the default account for the line item.'/>" + "<input name=itemservicedate#         desc='For Items that represent a service, ServiceDate refers to the date of " + "service.\'/>" + "<input name=itemratepercent#         desc='A markup or discount percentage. If RatePercent is specified instead of Rate, " + "then this line item represents a percentage markup or discount, to be applied to the previous " + "Item or Item group.'/>" + "<input name=itemname#                desc='The item name. Item must exist in QuickBooks (in Item list).'/>" + "<input name=itemid#                  desc='The item id. Item must exist in QuickBooks (in Item list).'/>" + "<input name=itemgroup#               desc='The item group name. Reference to a group of line items this " + "item is part of. This must exist in QuickBooks.'/>" + "<input name=itemgroupid#             desc='The item group id. Reference to a group of line items this " + "item is part of. This must exist in QuickBooks.'/>" + "<input name=itemdescription#         desc='A description of the item.'/>" + "<input name=itemrate#                desc='The unit rate charged for this item. Enter in the form of dollars and " + "cents (i.e. 1.00).\'/>" + "<input name=itemamount#              desc='The total amount for the item. Enter in the form of dollars and cents " + "(i.e. 1.00).\'/>" + "<input name=iteminventorysiteid#     desc='The inventory site id of this item. This needs QBXML version at least 10.0.'/>" + "<input name=iteminventorysitename#   desc='The inventory site name of this item. This needs QBXML version at least 10.0.'/>" + "<input name=itemserialnumber#        desc='The serial number of this item. This needs QBXML version at least 11.0. You can specify " + "either itemserialnumber or itemlotnumber.'/>" + "<input name=itemlotnumber#           desc='The lot number of this item. This needs QBXML version at least 11.0. You can specify " + "either itemserialnumber or itemlotnumber.'/>" + "<input name=itemtaxcode#             desc='The item tax code name (TAX or NON or any other custom tax code the user has defined " + "in QuickBooks).'/>" + "<input name=itemtaxcodeid#           desc='The item tax code id.'/>" + "<input name=itempricelevel#          desc='The item price level name. This must exist in QuickBooks " + "(Price Level list).'/>" + "<input name=itemquantity#            desc='The quantity of the Item or ItemGroup specified in this line.'/>" + "<input name=itemother1#              desc='The Other1 field of this lineitem. QBXMLVersion must be set to 6.0 or higher.'/>" + "<input name=itemother2#              desc='The Other2 field of this lineitem. QBXMLVersion must be set to 6.0 or higher.'/>";

            sFields = sGetFields;
            return sFields;
        }
        
        /// <summary>
        /// Header inputs tested with == null are passed on even when empty. Inputs tested with
        /// IsEmpty or IsGiven are skipped when empty.
        /// </summary>
        protected internal void SetHeader(IScriptContext request, QBInvoiceComponent arInvoice)
        {
            int iLinkToTxnIdCount;
            int i;
            string sIsFinanceCharge;

            if (!(request.GetInput("referencenumber") == null))
            {
                arInvoice.SetRefNumber(request.GetInput("referencenumber"));
            }

            if (!InputHelper.IsEmpty(request.GetInput("ispending")))
            {
                arInvoice.SetIsPending(TextConverter.IsTrue(request.GetInput("ispending")));
            }

            if (!(request.GetInput("date") == null))
            {
                arInvoice.SetTransactionDate(FormatDate(request.GetInput("date")));
            }

            if (!(request.GetInput("shipdate") == null))
            {
                arInvoice.SetShipDate(FormatDate(request.GetInput("shipdate")));
            }

            if (!(request.GetInput("duedate") == null))
            {
                arInvoice.SetDueDate(FormatDate(request.GetInput("duedate")));
            }

            if (!(request.GetInput("shipmethod") == null))
            {
                arInvoice.SetShipMethodName(request.GetInput("shipmethod"));
            }

            if (!(request.GetInput("shipmethodid") == null))
            {
                arInvoice.SetShipMethodId(request.GetInput("shipmethodid"));
            }

            if (!(request.GetInput("terms") == null))
            {
                arInvoice.SetTermsName(request.GetInput("terms"));
            }

            if (!(request.GetInput("termsid") == null))
            {
                arInvoice.SetTermsId(request.GetInput("termsid"));
            }

            if (!(request.GetInput("memo") == null))
            {
                arInvoice.SetMemo(request.GetInput("memo"));
            }

            if (!(request.GetInput("ponumber") == null))
            {
                arInvoice.SetPONumber(request.GetInput("ponumber"));
            }

            if (!(request.GetInput("fob") == null))
            {
                arInvoice.Option("FOB=" + request.GetInput("fob"));
            }

            if (!(request.GetInput("message") == null))
            {
                arInvoice.SetCustomerMessageName(request.GetInput("message"));
            }

            if (!(request.GetInput("messageid") == null))
            {
                arInvoice.SetCustomerMessageId(request.GetInput("messageid"));
            }

            if (!(request.GetInput("salesrep") == null))
            {
                arInvoice.SetSalesRepName(request.GetInput("salesrep"));
            }

            if (!(request.GetInput("salesrepid") == null))
            {
                arInvoice.SetSalesRepId(request.GetInput("salesrepid"));
            }

            if (!(request.GetInput("class") == null))
            {
                arInvoice.Option("ClassName=" + request.GetInput("class"));
            }

            if (!(request.GetInput("classid") == null))
            {
                arInvoice.Option("ClassId=" + request.GetInput("classid"));
            }

            if (!(request.GetInput("taxitem") == null))
            {
                arInvoice.SetItemSalesTaxName(request.GetInput("taxitem"));
            }

            if (!(request.GetInput("taxitemid") == null))
            {
                arInvoice.SetItemSalesTaxId(request.GetInput("taxitemid"));
            }

            if (!(request.GetInput("customertaxcode") == null))
            {
                arInvoice.Option("CustomerSalesTaxName=" + request.GetInput("customertaxcode"));
            }

            if (!(request.GetInput("customertaxcodeid") == null))
            {
                arInvoice.Option("CustomerSalesTaxId=" + request.GetInput("customertaxcodeid"));
            }

            // The count is set first, and each index is selected before its value is written. With
            // three linktotxnid values, indexes 0, 1 and 2 are written in that order.
            iLinkToTxnIdCount = request.GetInputCount("linktotxnid");
            if (iLinkToTxnIdCount > 0)
            {
                arInvoice.Option("LinkToTxnIdCount=" + iLinkToTxnIdCount);
                for (i = 0; i < iLinkToTxnIdCount; i++)
                {
                    arInvoice.Option("LinkToTxnIdIndex=" + i);
                    arInvoice.SetLinkToTxnId(request.GetInputAt("linktotxnid", i));
                }
            }

            if (!(request.GetInput("account") == null))
            {
                arInvoice.SetARAccountName(request.GetInput("account"));
            }

            if (!(request.GetInput("accountid") == null))
            {
                arInvoice.SetARAccountId(request.GetInput("accountid"));
            }

            if (!InputHelper.IsEmpty(request.GetInput("includelinkedtxns")))
            {
                arInvoice.SetIncludeLinkedTxns(TextConverter.IsTrue(request.GetInput("includelinkedtxns")));
            }

            if (!InputHelper.IsEmpty(request.GetInput("istobeemailed")))
            {
                // Unlike ispending and istobeprinted, this is parsed with ParseBool defaulting to
                // false and passed as text through Option. OutputInvoice reads it back with the
                // same default.
                arInvoice.Option("IsToBeEmailed=" + InputHelper.ParseBool(request.GetInput("istobeemailed"), false));
            }

            if (!InputHelper.IsEmpty(request.GetInput("istobeprinted")))
            {
                arInvoice.SetIsToBePrinted(TextConverter.IsTrue(request.GetInput("istobeprinted")));
            }

            if (IsGiven(request.GetInput("template")))
            {
                arInvoice.SetTemplateName(request.GetInput("template"));
            }

            if (IsGiven(request.GetInput("templateid")))
            {
                arInvoice.SetTemplateId(request.GetInput("templateid"));
            }

            if (!InputHelper.IsEmpty(request.GetInput("istaxincluded")))
            {
                // Passed through as typed, with no boolean parsing.
                arInvoice.Option("IsTaxIncluded=" + request.GetInput("istaxincluded"));
            }

            if (!InputHelper.IsEmpty(request.GetInput("exchangerate")))
            {
                arInvoice.Option("ExchangeRate=" + request.GetInput("exchangerate"));
            }

            if (!InputHelper.IsEmpty(request.GetInput("balanceinhomecurrency")))
            {
                arInvoice.Option("BalanceInHomeCurrency=" + request.GetInput("balanceinhomecurrency"));
            }

            if (!InputHelper.IsEmpty(request.GetInput("currencyname")))
            {
                arInvoice.Option("CurrencyName=" + request.GetInput("currencyname"));
            }

            if (!InputHelper.IsEmpty(request.GetInput("currencyid")))
            {
                arInvoice.Option("CurrencyId=" + request.GetInput("currencyid"));
            }

            if (!InputHelper.IsEmpty(request.GetInput("other")))
            {
                arInvoice.Option("Other=" + request.GetInput("other"));
            }

            // Matching is exact and case-sensitive, so any other text, including "notset", leaves
            // the flag unchanged. The codes 0, 1 and 2 are the same ones OutputInvoice maps back
            // to names.
            if (!(request.GetInput("isfinancecharge") == null))
            {
                sIsFinanceCharge = request.GetInput("isfinancecharge");
                if (sIsFinanceCharge.Equals("NotSet"))
                {
                    arInvoice.SetIsFinanceCharge(0);
                }
                else if (sIsFinanceCharge.Equals("IsFinanceCharge"))
                {
                    arInvoice.SetIsFinanceCharge(1);
                }
                else if (sIsFinanceCharge.Equals("NotFinanceCharge"))
                {
                    arInvoice.SetIsFinanceCharge(2);
                }
            }
        }
        
        /// <summary>
        /// In Update mode this edits the loaded lines by line id, driven by one item_behavior value
        /// per line. In Add mode it rebuilds the list from the inputs.
        /// </summary>
        protected internal void SetLines(IScriptContext request, QBInvoiceComponent arInvoice)
        {
            string[] arrLineItemIds = null;
            ArrayList arrItemSD = new ArrayList();
            int qboItemLineCount = 0;
            int i;
            ItemGroupLineEditor item;
            AttributeItem inputs;
            string[] arrFields;
            List<string> existingItemLineIds;

            string sName;
            string sId;
            string sItemLineId;
            string sUnitOfMeasure;
            string sClass;
            string sClassId;
            string sLinkToTxnId;
            string sLinkToTxnLineId;
            string sOverrideAccount;
            string sOverrideAccountId;
            string sServiceDate;
            string sRatePercent;
            string sPriceLevel;
            string sPriceLevelId;
            string sGroup;
            string sGroupId;
            string sDescription;
            string sQuantity;
            string sRate;
            string sTaxCode;
            string sTaxCodeId;
            string sAmount;
            int nLineItemId;
            string sOther1;
            string sOther2;
            string sInventorySiteId;
            string sInventorySiteName;
            string sSerialNumber;
            string sLotNumber;
            string sBehavior;
            bool isGroupLineAdd;
            bool isItemLineAdd;
            double nRate;
            double nQty;
            int index;
            string sItemLineIdLCase;
            string sLineItemIdToDel;
            string sDeleteAbsentLines;

            // Original line ids are captured before any edit, because deleteabsentlines later
            // compares against the lines the invoice had when loaded, not against the edited list.
            if (Mode() == BuilderMode.Update)
            {
                arrLineItemIds = new string[arInvoice.GetLineCount()];
                for (int li = 0; li < arInvoice.GetLineCount(); li++)
                {
                    arrLineItemIds[li] = arInvoice.GetLineLineId(li);
					
                    // Group lines are detected here by group id and loaded into editors of kind 3.
                    // ApplyGroupLine edits these, and they are written back as XML after the loop.
                    if (!InputHelper.IsEmpty(arInvoice.GetLineItemGroupId(li)))
                    {
                        item = new ItemGroupLineEditor();
                        item.SetKind(3);
                        item.SetVersion(arInvoice.GetVersion());
                        item.Load(arInvoice.GetLineXml(li));
                        arrItemSD.Add(item);
                    }
                }
                // Only as many lines are processed as there are item_behavior values. Extra values
                // of other item inputs are ignored.
                qboItemLineCount = request.GetInputCount("item_behavior");
            }
            else if (Mode() == BuilderMode.Add)
            {
                inputs = request.GetInputs();
                // The line count is the largest value count among all item* inputs. With three
                // itemname values and two itemquantity values, three lines are built.
                arrFields = inputs.FindNames("item*");
                qboItemLineCount = 0;
                for (int li = 0; li < arrFields.Length; li++)
                {
                    if (inputs.CountValues(arrFields[li]) > qboItemLineCount)
                        qboItemLineCount = inputs.CountValues(arrFields[li]);
                }
                // Add mode starts from an empty line list so every line comes from the inputs.
                arInvoice.ClearLines();
            }
            
            existingItemLineIds = new List<string>();
            sLineItemIdToDel = "";
            for (i = 0; i < qboItemLineCount; i++)
            {
                sName = request.GetInputAt("itemname", i);
                sId = request.GetInputAt("itemid", i);
                sItemLineId = request.GetInputAt("itemlineid", i);
                sUnitOfMeasure = request.GetInputAt("itemunitofmeasure", i);
                sClass = request.GetInputAt("itemclass", i);
                sClassId = request.GetInputAt("itemclassid", i);
                sLinkToTxnId = request.GetInputAt("itemlinktotxnid", i);
                sLinkToTxnLineId = request.GetInputAt("itemlinktotxnlineid", i);
                sOverrideAccount = request.GetInputAt("itemoverrideaccount", i);
                sOverrideAccountId = request.GetInputAt("itemoverrideaccountid", i);
                sServiceDate = request.GetInputAt("itemservicedate", i);
                sRatePercent = request.GetInputAt("itemratepercent", i);
                sPriceLevel = request.GetInputAt("itempricelevel", i);
                sPriceLevelId = request.GetInputAt("itempricelevelid", i);
                sGroup = request.GetInputAt("itemgroup", i);
                sGroupId = request.GetInputAt("itemgroupid", i);
                sDescription = request.GetInputAt("itemdescription", i);
                sQuantity = request.GetInputAt("itemquantity", i);
                sRate = request.GetInputAt("itemrate", i);
                // A trailing percent sign is dropped, so "12.5%" becomes "12.5". The output side
                // strips it the same way.
                if (!InputHelper.IsEmpty(sRate) && sRate.EndsWith("%"))
                {
                    sRate = SubstringHelper.Between(sRate, 0, sRate.Length - 1);
                }
                
                sTaxCode = request.GetInputAt("itemtaxcode", i);
                sTaxCodeId = request.GetInputAt("itemtaxcodeid", i);
                sAmount = request.GetInputAt("itemamount", i);
                sOther1 = request.GetInputAt("itemother1", i);
                sOther2 = request.GetInputAt("itemother2", i);
                sInventorySiteId = request.GetInputAt("iteminventorysiteid", i);
                sInventorySiteName = request.GetInputAt("iteminventorysitename", i);
                sSerialNumber = request.GetInputAt("itemserialnumber", i);
                sLotNumber = request.GetInputAt("itemlotnumber", i);
                sBehavior = request.GetInputAt("item_behavior", i);
                // Collects every line id named in the input, each once. After the loop, only group
                // editors whose id appears here are rewritten.
                if (!existingItemLineIds.Contains(sItemLineId))
                    existingItemLineIds.Add(sItemLineId);
                nLineItemId = i;
                if (Mode() == BuilderMode.Update)
                {
                    if (InputHelper.IsEmpty(sBehavior))
                        throw new QBOperationException("The item_behavior must be specified for Update items.");

                    // When a group, group id or line id is given, ApplyGroupLine gets the first
                    // chance at the input. If it returns true, the line was handled there and the
                    // rest of this iteration is skipped.
                    if (!(InputHelper.IsEmpty(sGroup) && InputHelper.IsEmpty(sGroupId) && InputHelper.IsEmpty(sItemLineId)))
                        if (ApplyGroupLine(arrItemSD, 3, request, i))
                            continue;

                    // ADD always appends at the end, using the count before the append as the
                    // index: with four lines the new one is index 4. Its line id is set to "-1"
                    // below.
                    if (sBehavior.ToUpper().Equals("ADD"))
                    {
                        sItemLineId = "-1";
                        nLineItemId = arInvoice.GetLineCount();
                        arInvoice.AppendLine();
                    }
                    else
                    {
                        // Any behavior other than ADD needs an existing line id, found by lookup
                        // in the current list. An unknown id throws rather than editing a
                        // different line.
                        if (!InputHelper.IsEmpty(sItemLineId))
                        {
                            // Builds a comma-terminated list of the ids this request keeps, such
                            // as "12-A,34-B,", which deleteabsentlines later spares.
                            sLineItemIdToDel = sLineItemIdToDel + sItemLineId + ",";
                            nLineItemId = Find(arInvoice.GetLineCount(), arInvoice.GetLineLineId, sItemLineId);
                            if (nLineItemId < 0)
                                throw new QBOperationException("The line item of lineid " + sItemLineId + " can not be found.");
                        }
                        else
                            throw new QBOperationException("The itemlineid must be specified for update or delete line items.");
                    }

                    if (sBehavior.ToUpper().Equals("DELETE"))
                    {
                        // Each later line is found again by id, not by position, so removing this
                        // one does not shift the lookups that follow.
                        arInvoice.RemoveLine(nLineItemId);
                        continue;
                    }
                    else if (sBehavior.ToUpper().Equals("UPDATE"))
                    {
                        // Only null inputs take the line's stored group, name and id. An empty
                        // input is kept and counts as not given when the line kind is chosen
                        // below.
                        if (sGroup == null)
                            sGroup = arInvoice.GetLineItemGroupName(nLineItemId);
                        if (sGroupId == null)
                            sGroupId = arInvoice.GetLineItemGroupId(nLineItemId);
                        if (sName == null)
                            sName = arInvoice.GetLineItemName(nLineItemId);
                        if (sId == null)
                            sId = arInvoice.GetLineItemId(nLineItemId);
                    }
                    // Added lines get "-1". Edited lines keep the id they were found by.
                    arInvoice.SetLineLineId(nLineItemId, sItemLineId);
                }
                else if (Mode() == BuilderMode.Add)
                {
                    arInvoice.AppendLine();
                }

                // A group name or id makes a group line. Otherwise an item name or id makes an
                // item line. Only when neither is given does a link id alone make a linked line.
                isGroupLineAdd = false;
                isItemLineAdd = false;
                if (!(InputHelper.IsEmpty(sGroup) && InputHelper.IsEmpty(sGroupId)))
                {
                    isGroupLineAdd = true;
                }
                else if (!(InputHelper.IsEmpty(sName) && InputHelper.IsEmpty(sId)))
                {
                    isGroupLineAdd = false;
                }
                else
                {
                    if (!InputHelper.IsEmpty(sLinkToTxnId))
                    {
                        isItemLineAdd = true;
                    }
                }
                // Quantity and unit of measure apply to every kind of line, before the branch on
                // line kind.
                if (!InputHelper.IsEmpty(sQuantity))
                    arInvoice.SetLineQuantity(nLineItemId, sQuantity);
                if (IsGiven(sUnitOfMeasure))
                    arInvoice.SetLineUnitOfMeasure(nLineItemId, sUnitOfMeasure);
                // Link fields and the amount are written for a linked line only in Add mode. In
                // Update mode such a line takes the final branch below, which writes no link
                // fields.
                if (isItemLineAdd && Mode() == BuilderMode.Add)
                {
                    if (IsGiven(sLinkToTxnId))
                        arInvoice.SetLineLinkToTxnId(nLineItemId, sLinkToTxnId);

                    if (IsGiven(sLinkToTxnLineId))
                        arInvoice.SetLineLinkToTxnLineId(nLineItemId, sLinkToTxnLineId);

                    if (!InputHelper.IsEmpty(sAmount))
                        arInvoice.SetLineAmount(nLineItemId, sAmount);
                }
                else if (isGroupLineAdd)
                {
                    if (!InputHelper.IsEmpty(sGroup))
                        arInvoice.SetLineItemGroupName(nLineItemId, sGroup);
                    if (!InputHelper.IsEmpty(sGroupId))
                        arInvoice.SetLineItemGroupId(nLineItemId, sGroupId);
                }
                else
                {
                    if (!InputHelper.IsEmpty(sName))
                        arInvoice.SetLineItemName(nLineItemId, sName);
                    if (!InputHelper.IsEmpty(sId))
                        arInvoice.SetLineItemId(nLineItemId, sId);
                    if (IsGiven(sDescription))
                        arInvoice.SetLineDescription(nLineItemId, sDescription);
                    if (IsGiven(sClass))
                        arInvoice.SetLineClassName(nLineItemId, sClass);
                    if (IsGiven(sClassId))
                        arInvoice.SetLineClassId(nLineItemId, sClassId);
                    if (IsGiven(sServiceDate))
                        arInvoice.SetLineServiceDate(nLineItemId, FormatDate(sServiceDate));
                    if (IsGiven(sOverrideAccount))
                        arInvoice.SetLineOverrideItemAccountName(nLineItemId, sOverrideAccount);
                    if (IsGiven(sOverrideAccountId))
                        arInvoice.SetLineOverrideItemAccountId(nLineItemId, sOverrideAccountId);
                    if (!InputHelper.IsEmpty(sAmount))
                        arInvoice.SetLineAmount(nLineItemId, sAmount);
                    if (IsGiven(sTaxCode))
                        arInvoice.SetLineSalesTaxCodeName(nLineItemId, sTaxCode);
                    if (IsGiven(sTaxCodeId))
                        arInvoice.SetLineSalesTaxCodeId(nLineItemId, sTaxCodeId);
                    if (IsGiven(sOther1))
                        arInvoice.SetLineOther1(nLineItemId, sOther1);
                    if (IsGiven(sOther2))
                        arInvoice.SetLineOther2(nLineItemId, sOther2);
                    if (IsGiven(sInventorySiteId))
                        arInvoice.Option("LineItems[" + nLineItemId + "].InventorySiteId=" + sInventorySiteId);
                    if (IsGiven(sInventorySiteName))
                        arInvoice.Option("LineItems[" + nLineItemId + "].InventorySiteName=" + sInventorySiteName);
                    if (IsGiven(sSerialNumber))
                        arInvoice.Option("LineItems[" + nLineItemId + "].SerialNumber=" + sSerialNumber);
                    if (IsGiven(sLotNumber))
                        arInvoice.Option("LineItems[" + nLineItemId + "].LotNumber=" + sLotNumber);

                    // Only one pricing input is sent, taken in this order: rate, rate percent,
                    // price level name, price level id. Giving both a rate and a price level sends
                    // only the rate.
                    if (!InputHelper.IsEmpty(sRate))
                    {
                        arInvoice.SetLineRate(nLineItemId, sRate);
                    }
                    else if (!InputHelper.IsEmpty(sRatePercent))
                    {
                        arInvoice.SetLineRatePercent(nLineItemId, sRatePercent);
                    }
                    else if (!InputHelper.IsEmpty(sPriceLevel))
                    {
                        arInvoice.SetLinePriceLevelName(nLineItemId, sPriceLevel);
                    }
                    else if (!InputHelper.IsEmpty(sPriceLevelId))
                    {
                        arInvoice.SetLinePriceLevelId(nLineItemId, sPriceLevelId);
                    }

                    // On UPDATE without an amount, the amount is recomputed from the line's stored
                    // rate and quantity after the edits above: rate 12.50 and quantity 4 give 50.
                    // If either parses negative, the stored amount is left as it was.
                    if (Mode() == BuilderMode.Update && sBehavior.ToUpper().Equals("UPDATE") && InputHelper.IsEmpty(sAmount))
                    {
                        //try to recalculate the amount if the item have been loaded
                        nRate = 0;
                        nQty = 0;

                        nRate = ParseNumber(arInvoice.GetLineRate(nLineItemId));
                        nQty = ParseNumber(arInvoice.GetLineQuantity(nLineItemId));
                        if (nRate >= 0 && nQty >= 0)
                        {
                            arInvoice.SetLineAmount(nLineItemId, FormatAmount(nRate * nQty));
                        }
                    }
                }
            }
            if (Mode() == BuilderMode.Update)
            {
                for (i = 0; i < arrItemSD.Count; i++)
                {
                    // The current count is read on each pass, so an appended group line takes the
                    // next free index: with five lines it lands at index 5.
                    qboItemLineCount = arInvoice.GetLineCount();
                    item = (ItemGroupLineEditor)arrItemSD[i];
                    sItemLineId = item.LineId();
                    // A line id of "-1" marks a group line new to this request. It is appended
                    // rather than matched.
                    if (sItemLineId.Equals("-1"))
                    {
                        arInvoice.AppendLine();
                        arInvoice.SetLineXml(qboItemLineCount, item.ToXml());
                        continue;
                    }
                    // Existing groups not named in the input keep their stored XML.
                    if (!existingItemLineIds.Contains(sItemLineId))
                        continue;
                    // Rewritten groups join the kept-id list so deleteabsentlines leaves them in
                    // place.
                    sLineItemIdToDel = sLineItemIdToDel + sItemLineId + ",";
                    for (index = 0; index < qboItemLineCount; index++)
                    {
                        if (sItemLineId.Equals(arInvoice.GetLineLineId(index)))
                        {
                            arInvoice.SetLineXml(index, item.ToXml());
                            break;
                        }
                    }
                }

                if (Mode() == BuilderMode.Update && !InputHelper.IsEmpty(request.GetInput("deleteabsentlines")))
                {
                    sDeleteAbsentLines = request.GetInput("deleteabsentlines").ToLower();
                    // The check ignores case and matches the text anywhere in the value.
                    if (sDeleteAbsentLines.Contains("invoicelineitems"))
                    {
                        for (index = 0; index < arrLineItemIds.Length; index++)
                        {
                            sItemLineIdLCase = arrLineItemIds[index];
                            // Wrapping both sides in commas matches whole ids only. In ",112,34,"
                            // the id "12" does not match, while "34" does. Lines added by this
                            // request are not in the snapshot, so they are never removed here.
                            if (("," + sLineItemIdToDel).IndexOf("," + sItemLineIdLCase + ",") == -1)
                                for (i = 0; i < arInvoice.GetLineCount(); i++)
                                    if (sItemLineIdLCase.Equals(arInvoice.GetLineLineId(i)))
                                    {
                                        arInvoice.RemoveLine(i);
                                        break;
                                    }
                        }
                    }
                }

                // Checked after all edits and deletions, so an update that would leave no lines is
                // rejected.
                if (arInvoice.GetLineCount() == 0)
                    throw new QBOperationException("You may not delete the last Line Item in a Transaction. " + 
                        "If you need to delete the transaction, perform a delete using the Transaction Id.");
            }
         }

        /// <summary>
        /// Custom fields are written only for non-empty names. A missing value is written as an
        /// empty string.
        /// </summary>
        protected internal void SetCustomFields(IScriptContext request, QBInvoiceComponent arInvoice)
        {
            int numCustomField = request.GetInputCount("customfield_name");
            bool isSucceed = false;
            int i;
            string name;
            string value;

            if (numCustomField > 0)
            {
                // Any customfield_name input, even an empty one, triggers this reload by id before
                // the writes. GetId must already hold the invoice id.
                arInvoice.Read(arInvoice.GetId());
            }
            for (i = 0; i < numCustomField; i++)
            {
                name = request.GetInputAt("customfield_name", i);
                if (!InputHelper.IsEmpty(name))
                {
                    value = request.GetInputAt("customfield_value", i);
                    value = (value != null) ? value : "";
                    arInvoice.SetCustomField(name, value);
                    isSucceed = true;
                }
            }

            // Reloaded again only when a field was written, so later reads of the component come
            // from the reloaded invoice.
            if (isSucceed)
            {
                arInvoice.Read(arInvoice.GetId());
            }
        }

        protected internal void ReturnResult(IScriptContext request, QBInvoiceComponent arInvoice)
        {
            ReturnResultWithNext(request, arInvoice, "");
        }

        /// <summary>
        /// outputitem chooses the row layout, case-sensitively. "lineitem" emits one row per line
        /// and per group member, and "linkedtxn" one row per linked transaction. Any other value
        /// emits one row with the header plus all indexed values. Every row gets rows@next set to
        /// qualifier.
        /// </summary>
        protected internal void ReturnResultWithNext(IScriptContext request, QBInvoiceComponent arInvoice, string qualifier)
        {
            try
            {
                // The response is logged before any output, so it is logged even when output then
                // fails.
                LogResponse(request, arInvoice);
                string outputitem = request.GetInput("outputitem");
                if (!InputHelper.IsEmpty(outputitem) && outputitem.Equals("lineitem"))
                {
                    OutputLineItems(request, arInvoice, true, qualifier);
                }
                else if (!InputHelper.IsEmpty(outputitem) && outputitem.Equals("linkedtxn"))
                {
                    OutputLinkedTransactions(request, arInvoice, true, qualifier);
                }
                else
                {
                    OutputInvoice(request, arInvoice);
                    OutputLinkedTransactions(request, arInvoice, false, qualifier);
                    OutputLineItems(request, arInvoice, false, qualifier);
                    request.SetOutput("rows@next", qualifier);
                    request.EmitRow();
                }
            }
            catch (System.Exception e)
            {
                // Any failure, including one from logging, surfaces as a QBOperationException
                // wrapping the original.
                throw new QBOperationException(e);
            }
        }

        /// <summary>
        /// The dates, the suggested discount date, other and the time stamps are left out when
        /// empty rather than written as empty values.
        /// </summary>
        private void OutputInvoice(IScriptContext request, QBInvoiceComponent arInvoice)
        {
            request.SetOutput("id", arInvoice.GetId());
            request.SetOutput("referencenumber", arInvoice.GetRefNumber());
            request.SetOutput("customername", arInvoice.GetCustomerName());
            request.SetOutput("customerid", arInvoice.GetCustomerId());

            if (!InputHelper.IsEmpty(arInvoice.GetTransactionDate()))
                    request.SetOutput("date", arInvoice.GetTransactionDate());
            if (!InputHelper.IsEmpty(arInvoice.GetShipDate()))
                    request.SetOutput("shipdate", arInvoice.GetShipDate());
            if (!InputHelper.IsEmpty(arInvoice.GetDueDate()))
                    request.SetOutput("duedate", arInvoice.GetDueDate());
            request.SetOutput("shipmethod", arInvoice.GetShipMethodName());
            request.SetOutput("shipmethodid", arInvoice.GetShipMethodId());
            request.SetOutput("terms", arInvoice.GetTermsName());
            request.SetOutput("termsid", arInvoice.GetTermsId());
            request.SetOutput("memo", arInvoice.GetMemo());
            request.SetOutput("salesrep", arInvoice.GetSalesRepName());
            request.SetOutput("salesrepid", arInvoice.GetSalesRepId());
            request.SetOutput("class", arInvoice.Option("ClassName"));
            request.SetOutput("classid", arInvoice.Option("ClassId"));
            request.SetOutput("ponumber", arInvoice.GetPONumber());
            request.SetOutput("ispending", "" + arInvoice.GetIsPending());
            request.SetOutput("ispaid", "" + arInvoice.GetIsPaid());
            request.SetOutput("account", arInvoice.GetARAccountName());
            request.SetOutput("accountid", arInvoice.GetARAccountId());
            request.SetOutput("istaxincluded", arInvoice.Option("IsTaxIncluded"));
            request.SetOutput("suggesteddiscountamount", arInvoice.Option("SuggestedDiscountAmount"));
            if (!InputHelper.IsEmpty(arInvoice.Option("SuggestedDiscountDate")))
                    request.SetOutput("suggesteddiscountdate", arInvoice.Option("SuggestedDiscountDate"));

            request.SetOutput("exchangerate", arInvoice.Option("ExchangeRate"));
            request.SetOutput("balanceinhomecurrency", arInvoice.Option("BalanceInHomeCurrency"));
            request.SetOutput("currencyname", arInvoice.Option("CurrencyName"));
            request.SetOutput("currencyid", arInvoice.Option("CurrencyId"));
            request.SetOutput("fob", arInvoice.Option("FOB"));
            request.SetOutput("linktotxnid", arInvoice.GetLinkToTxnIds());
            request.SetOutput("includelinkedtxns", "" + arInvoice.GetIncludeLinkedTxns());
            if (!InputHelper.IsEmpty(arInvoice.Option("other")))
                    request.SetOutput("other", arInvoice.Option("other"));
            // Codes 0, 1 and 2 map back to the names SetHeader accepts. Any other code writes
            // nothing.
            if (arInvoice.GetIsFinanceCharge() == 0)
            {
                request.SetOutput("isfinancecharge", "NotSet");
            }
            else if (arInvoice.GetIsFinanceCharge() == 1)
            {
                request.SetOutput("isfinancecharge", "IsFinanceCharge");
            }
            else if (arInvoice.GetIsFinanceCharge() == 2)
            {
                request.SetOutput("isfinancecharge", "NotFinanceCharge");
            }
            
            WriteAddress(request, "billing", arInvoice.GetBillingAddress());
            WriteAddress(request, "shipping", arInvoice.GetShippingAddress());

            double subTotal;
            double tax;
            subTotal = 0;
            tax = 0;

            // Amount is subtotal plus tax, each 0 when empty: "100.00" and "8.25" give "108.25".
            // The double is turned into text with the current culture's number format.
            if (!arInvoice.GetSubtotal().Equals(""))
                subTotal = InputHelper.ParseDouble(arInvoice.GetSubtotal(), 0.0);

            if (!arInvoice.GetSalesTaxTotal().Equals(""))
                tax = InputHelper.ParseDouble(arInvoice.GetSalesTaxTotal(), 0.0);

            request.SetOutput("amount", "" + (subTotal + tax));

            request.SetOutput("message", arInvoice.GetCustomerMessageName());
            request.SetOutput("messageid", arInvoice.GetCustomerMessageId());
            request.SetOutput("subtotal", arInvoice.GetSubtotal());
            request.SetOutput("balance", arInvoice.GetBalanceRemaining());
            request.SetOutput("tax", arInvoice.GetSalesTaxTotal());
            request.SetOutput("taxitem", arInvoice.GetItemSalesTaxName());
            request.SetOutput("taxitemid", arInvoice.GetItemSalesTaxId());
            request.SetOutput("taxpercent", arInvoice.Option("SalesTaxPercentage"));
            request.SetOutput("template", arInvoice.GetTemplateName());
            request.SetOutput("templateid", arInvoice.GetTemplateId());
            request.SetOutput("istobeprinted", "" + arInvoice.GetIsToBePrinted());
            request.SetOutput("appliedamount", arInvoice.GetAppliedAmount());
            request.SetOutput("customertaxcode", arInvoice.Option("CustomerSalesTaxName"));
            request.SetOutput("customertaxcodeid", arInvoice.Option("CustomerSalesTaxId"));
            request.SetOutput("txnnumber", arInvoice.Option("TransactionNumber"));
            if (!InputHelper.IsEmpty(arInvoice.Option("TimeCreated")))
                    request.SetOutput("timecreated", arInvoice.Option("TimeCreated"));
            if (!InputHelper.IsEmpty(arInvoice.Option("TimeModified")))
                    request.SetOutput("timemodified", arInvoice.Option("TimeModified"));
            // Read back with the same ParseBool default as SetHeader, so a missing setting reports
            // False.
            request.SetOutput("istobeemailed", "" + InputHelper.ParseBool(arInvoice.Option("IsToBeEmailed"), false));
            request.SetOutput("editsequence", arInvoice.Option("EditSequence"));

            int txnCount;
            int itemCount;
            txnCount = arInvoice.GetLinkedTxnCount();
            request.SetOutput("transactioncount", "" + txnCount);

            itemCount = arInvoice.GetLineCount();
            request.SetOutput("itemcount", "" + itemCount);

            WriteCustomFields(request, arInvoice.GetResponse());
        }

        /// <summary>
        /// With isAddId, each linked transaction becomes its own row that also repeats all header
        /// fields. Without it, the values are only set on the caller's single row.
        /// </summary>
        private void OutputLinkedTransactions(IScriptContext request, QBInvoiceComponent arInvoice, bool isAddId, string qualifier)
        {
            for (int i = 0; i < arInvoice.GetLinkedTxnCount(); i++)
            {
                request.SetOutput("transactionid#", arInvoice.GetLinkedTxnID(i));
                request.SetOutput("transactiondate#", arInvoice.GetLinkedTxnDate(i));
                request.SetOutput("transactionlinktype#", arInvoice.GetLinkedLinkType(i));
                // Null reference numbers and types are written as empty text.
                request.SetOutput("transactionreferencenumber#", arInvoice.GetLinkedRefNumber(i) ?? "");
                request.SetOutput("transactiontype#", arInvoice.GetLinkedTxnType(i) ?? "");
                request.SetOutput("transactionamount#", arInvoice.GetLinkedAmount(i));
                if (isAddId)
                {
                    OutputInvoice(request, arInvoice);
                    request.SetOutput("rows@next", qualifier);
                    request.EmitRow();
                }
            }
        }

        /// <summary>
        /// A group line, detected here by group name, is followed by one entry per member.
        /// </summary>
        private void OutputLineItems(IScriptContext request, QBInvoiceComponent arInvoice, bool isAddId, string qualifier)
        {
            for (int i = 0; i < arInvoice.GetLineCount(); i++)
            {
                request.SetOutput("itemid#", arInvoice.GetLineItemId(i));
                request.SetOutput("itemlineid#", arInvoice.GetLineLineId(i));
                request.SetOutput("itemname#", arInvoice.GetLineItemName(i));
                request.SetOutput("itemgroup#", arInvoice.GetLineItemGroupName(i));
                request.SetOutput("itemgroupid#", arInvoice.GetLineItemGroupId(i));
                request.SetOutput("itemquantity#", arInvoice.GetLineQuantity(i));
                // Strips a trailing percent sign from the rate, matching what SetLines does on
                // input.
                string rate = arInvoice.GetLineRate(i);
                if (!InputHelper.IsEmpty(rate) && rate.EndsWith("%"))
                {
                    rate = SubstringHelper.Between(rate, 0, rate.Length - 1);
                }
                request.SetOutput("itemrate#", rate);
                request.SetOutput("itemdescription#", arInvoice.GetLineDescription(i));
                request.SetOutput("itemtaxcode#", arInvoice.GetLineSalesTaxCodeName(i));
                request.SetOutput("itemtaxcodeid#", arInvoice.GetLineSalesTaxCodeId(i));
                request.SetOutput("itemunitofmeasure#", arInvoice.GetLineUnitOfMeasure(i));
                request.SetOutput("itemratepercent#", arInvoice.GetLineRatePercent(i));
                request.SetOutput("itemclass#", arInvoice.GetLineClassName(i));
                request.SetOutput("itemclassid#", arInvoice.GetLineClassId(i));
                if (!InputHelper.IsEmpty(arInvoice.GetLineServiceDate(i)))
                    request.SetOutput("itemservicedate#", arInvoice.GetLineServiceDate(i));
                request.SetOutput("itemoverrideaccount#", arInvoice.GetLineOverrideItemAccountName(i));
                request.SetOutput("itemoverrideaccountid#", arInvoice.GetLineOverrideItemAccountId(i));
                request.SetOutput("itemlinktotxnid#", arInvoice.GetLineLinkToTxnId(i));
                request.SetOutput("itemlinktotxnlineid#", arInvoice.GetLineLinkToTxnLineId(i));
                request.SetOutput("itemother1#", arInvoice.GetLineOther1(i));
                request.SetOutput("itemother2#", arInvoice.GetLineOther2(i));

                request.SetOutput("iteminventorysiteid#", arInvoice.Option("LineItems[" + i + "].InventorySiteId"));
                request.SetOutput("iteminventorysitename#", arInvoice.Option("LineItems[" + i + "].InventorySiteName"));
                request.SetOutput("itemserialnumber#", arInvoice.Option("LineItems[" + i + "].SerialNumber"));
                request.SetOutput("itemlotnumber#", arInvoice.Option("LineItems[" + i + "].LotNumber"));

                string itemgroup = arInvoice.GetLineItemGroupName(i);
                ItemGroupLineEditor item;
                if (!InputHelper.IsEmpty(itemgroup))
                {
                    item = new ItemGroupLineEditor();
                    item.SetKind(3);
                    item.SetVersion(arInvoice.GetVersion());
                    item.Load(arInvoice.GetLineXml(i));
                    // The group entry shows the editor's total amount rather than the line's own
                    // amount.
                    request.SetOutput("itemamount#", item.TotalAmount());
                    request.SetOutput("itemcustomfields#", CustomFieldsXml(request, arInvoice.GetLineXml(i), true));
                    if (isAddId)
                    {
                        OutputInvoice(request, arInvoice);
                        request.SetOutput("rows@next", qualifier);
                        request.EmitRow();
                    }
                    // Member entries overwrite the per-line outputs they set. Outputs they do not
                    // set, such as itemtaxcodeid and the inventory site, serial and lot values,
                    // keep the group line's values. Link ids always come from the parent line.
                    for (int j = 0; j < item.MemberCount(); j++)
                    {
                        request.SetOutput("itemamount#", item.Amount(j));
                        request.SetOutput("itemid#", item.ItemId(j));
                        request.SetOutput("itemlineid#", item.MemberLineId(j));
                        request.SetOutput("itemname#", item.ItemName(j));
                        request.SetOutput("itemgroup#", item.ItemGroupName());
                        request.SetOutput("itemgroupid#", item.ItemGroupId());
                        request.SetOutput("itemquantity#", item.Quantity(j));
                        rate = item.Rate(j);
                        if (!InputHelper.IsEmpty(rate) && rate.EndsWith("%"))
                        {
                            rate = SubstringHelper.Between(rate, 0, rate.Length - 1);
                        }
                        request.SetOutput("itemrate#", rate);
                        request.SetOutput("itemdescription#", item.Description(j));
                        request.SetOutput("itemtaxcode#", item.SalesTaxCodeName(j));
                        request.SetOutput("itemunitofmeasure#", item.UnitOfMeasure(j));
                        request.SetOutput("itemratepercent#", item.RatePercent(j));
                        request.SetOutput("itemclass#", item.ClassName(j));
                        request.SetOutput("itemclassid#", item.ClassId(j));
                        request.SetOutput("itemservicedate#", item.ServiceDate(j));
                        request.SetOutput("itemoverrideaccount#", item.OverrideItemAccountName(j));
                        request.SetOutput("itemoverrideaccountid#", item.OverrideItemAccountId(j));
                        request.SetOutput("itemlinktotxnid#", arInvoice.GetLineLinkToTxnId(i));
                        request.SetOutput("itemlinktotxnlineid#", arInvoice.GetLineLinkToTxnLineId(i));
                        request.SetOutput("itemother1#", item.Other1(j));
                        request.SetOutput("itemother2#", item.Other2(j));
                        request.SetOutput("itemcustomfields#", LineCustomFieldsXml(request, item.MemberXml(j)));
                        if (isAddId)
                        {
                            OutputInvoice(request, arInvoice);
                            request.SetOutput("rows@next", qualifier);
                            request.EmitRow();
                        }
                    }
                }
                else
                {
                    request.SetOutput("itemcustomfields#", LineCustomFieldsXml(request, arInvoice.GetLineXml(i)));
                    request.SetOutput("itemamount#", arInvoice.GetLineAmount(i));
                    if (isAddId)
                    {
                        OutputInvoice(request, arInvoice);
                        request.SetOutput("rows@next", qualifier);
                        request.EmitRow();
                    }
                }
            }
        }

        /// <summary>
        /// Logs only when logfile is non-empty. The log is opened by path on each call.
        /// </summary>
        protected internal void LogRequest(IScriptContext request, QBInvoiceComponent arInvoice)
        {
            string logFile = request.GetInput("logfile");
            if (!InputHelper.IsEmpty(logFile))
            {
                string sLog = "";
                if (Mode() == BuilderMode.Update)
                {
                    sLog = sLog + "Update request:" + "\r\n" + arInvoice.GetRequestText() + "\r\n";
                }
                else if (Mode() == BuilderMode.Add)
                {
                    sLog = sLog + "Add request:" + "\r\n" + arInvoice.GetRequestText() + "\r\n";
                }
                else
                    sLog = sLog + InputHelper.TypeName(this) + " request sent" + "\r\n";
                // A leading line break starts each entry on a new line.
                FileLog.Open(logFile).Write(IOLevels.QBXML, "\r\n" +  sLog);
                
            }
        }

        protected internal void LogResponse(IScriptContext request, QBInvoiceComponent arInvoice)
        {
            string logFile = request.GetInput("logfile");
            if (!InputHelper.IsEmpty(logFile))
            {
                FileLog.Open(logFile).Write(IOLevels.QBXML, "\r\n" + "Response:" + "\r\n" + arInvoice.GetResponse());
            }
        }

        /// <summary>
        /// OutputInfo is built once, when the type is first used.
        /// </summary>
        static QBInvoiceBuilder()
        {
            OutputInfo =
            "<output name=referencenumber            desc='The transaction reference number.'/>" +
            "<output name=id                       desc='The unique identifier for the invoice.'/>" +
            "<output name=customername             desc='The name of the customer on the invoice.'/>" +
            "<output name=customerid               desc='The id of the customer on the invoice.'/>" +
            "<output name=account                  desc='A reference to the Accounts Receivable account where the money received from this " + "transaction will go.'/>" +
            "<output name=accountid                desc='A reference to the Accounts Receivable account where the money received from this " + "transaction will go.'/>" +
            "<output name=includelinkedtxns        desc='Indicates whether to include linked transactions in the response.' />" +
            "<output name=linktotxnid              desc='The LinkToTxnId property allows you to link to an entire transaction, pulling in " + "all of its line items.'/>" +
            "<output name=date                     desc='The date of the transaction.'/>" +
            "<output name=shipmethod                  desc='The shipping method associated with the invoice.'/>" +
            "<output name=shipmethodid                desc='The shipping method associated with the invoice.'/>" +
            "<output name=shipdate                 desc='The shipping date associated with the invoice.'/>" +
            "<output name=memo                     desc='A memo regarding this transaction.'/>" +
            "<output name=amount                  desc='The total amount for this invoice.'/>" +
            "<output name=fob                      desc='Freight on board.'/>" +
            "<output name=message                  desc='A message to the customer to appear in the invoice.'/>" +
            "<output name=messageid                desc='A message to the customer to appear in the invoice.'/>" +
            "<output name=salesrep                 desc='A reference to (initials of) sales rep.'/>" +
            "<output name=salesrepid               desc='A reference to (initials of) sales rep.'/>" +
            "<output name=class                    desc='A reference to the class of transaction.'/>" +
            "<output name=classid                  desc='A reference to the class of transaction.'/>" +
            QBBuilderBase.AddressOutputInfo("billing", "Invoice", "billing ") +
            QBBuilderBase.AddressOutputInfo("shipping", "Invoice", "shipping ") +
            "<output name=subtotal                 desc='The gross subtotal of the invoice. This does not include tax/amount already paid.'/>" +
            "<output name=tax                      desc='The total sales tax applied to this transaction.'/>" +
            "<output name=taxitem                 desc='The agency or group sales tax is paid to.'/>" +
            "<output name=taxitemid               desc='The agency or group sales tax is paid to.'/>" +
            "<output name=taxpercent               desc='The percentage charged for sales tax.'/>" +
            "<output name=itemcount                desc='The count of line items.'/>" +
            "<output name=itemid#                  desc='The item identifier.'/>" +
            "<output name=itemname#                desc='The item name.'/>" +
            "<output name=itemlineid#              desc='The line id of the item. This lineId can be used to update this item.'/>" +
            "<output name=itemunitofmeasure#       desc='Unit of measure describing the Quantity.'/>" +
            "<output name=itemclass#               desc='Reference to the class of the item.'/>" +
            "<output name=itemclassid#             desc='Reference to the class of the item.'/>" +
            "<output name=itemlinktotxnid#         desc='A link to an existing SalesOrder transaction.'/>" +
            "<output name=itemlinktotxnlineid#     desc='A link to a specific line of an existing SalesOrder transaction.'/>" +
            "<output name=itemoverrideaccount#     desc='An account which will override the default account for the line item.'/>" +
            "<output name=itemservicedate#         desc='For Items that represent a service, ServiceDate refers to the date of service.'/>" +
            "<output name=itemratepercent#         desc='A markup or discount percentage. If RatePercent is specified instead of Rate, " + "then this line item represents a percentage markup or discount, to be applied to the previous " + "Item or Item group.'/>" +
            "<output name=itemgroup#               desc='Item group name. Reference to a group of line items this item is part of.'/>" +
            "<output name=itemgroupid#             desc='Item group id. Reference to a group of line items this item is part of.'/>" +
            "<output name=itemdescription#         desc='A description of the item.'/>" +
            "<output name=itemquantity#            desc='The quantity of the Item or ItemGroup specified in this line.'/>" +
            "<output name=itemrate#                desc='The unit rate charged for this item.'/>" +
            "<output name=itemtaxcode#             desc='Sales tax information for this item (taxable or non-taxable).'/>" +
            "<output name=itemtaxcodeid#           desc='Sales tax information for this item (taxable or non-taxable).'/>" +
            "<output name=itemamount#              desc='Total amount for this item.'/>" +
            "<output name=itemother1#              desc='The Other1 field of this lineitem. QBXMLVersion must be set to 6.0 or higher.'/>" +
            "<output name=itemother2#              desc='The Other2 field of this lineitem. QBXMLVersion must be set to 6.0 or higher.'/>" +
            "<output name=iteminventorysiteid#     desc='The inventory site id of this item. This needs QBXML version at least 10.0.'/>" +
            "<output name=iteminventorysitename#   desc='The inventory site name of this item. This needs QBXML version at least 10.0.'/>" +
            "<output name=itemserialnumber#        desc='The serial number of this item. This needs QBXML version at least 11.0.'/>" +
            "<output name=itemlotnumber#           desc='The lot number of this item. This needs QBXML version at least 11.0.'/>" +
            QBBuilderBase.LinkedTxnOutputInfo +
            "<output name=transactionid#                   desc='The ID of the linked transaction.'/>" +
            "<output name=transactiontype#                 desc='The type of the linked transaction.'/>" +
            "<output name=transactionreferencenumber#            desc='The reference number of the linked transaction.'/>" +
            "<output name=transactionlinktype#             desc='Indicates the nature of a link between the transactions (based on amount value or quantity).'/>" +
            "<output name=transactionamount#               desc='The amount of the linked transaction.'/>" +
            "<output name=transactiondate#                 desc='The date of the linked transaction.'/>" +
            "<output name=txnnumber                desc='The transaction number.'/>" +
            "<output name=template                 desc='The template used by this transaction.'/>" +
            "<output name=templateid               desc='The template used by this transaction.'/>" +
            "<output name=istaxincluded            desc='Determines if tax is included in the transaction amount.'/>" +
            "<output name=suggesteddiscountamount  desc='A suggested discount amount for the Invoice.'/>" +
            "<output name=suggesteddiscountdate    desc='A suggested discount date for the Invoice.'/>" +
            "<output name=exchangerate             desc='Currency exchange rate for this invoice.'/>" +
            "<output name=balanceinhomecurrency    desc='Balance remaining in units of the home currency.'/>" +
            "<output name=currencyname             desc='Name of the currency code used for this invoice.'/>" +
            "<output name=currencyid               desc='Id of the currency code used for this invoice.'/>" +
            "<output name=ponumber                 desc='The purchase order number.'/>" +
            "<output name=duedate                  desc='The date when payment is due.'/>" +
            "<output name=terms                    desc='The payment terms.'/>" +
            "<output name=appliedamount            desc='The total amount of applied credits and payments.'/>" +
            "<output name=balance                  desc='The unpaid amount for this sale.'/>" +
            "<output name=customertaxcode          desc='The tax code specific to this customer.'/>" +
            "<output name=customertaxcodeid        desc='The tax code specific to this customer.'/>" +
            "<output name=istobeprinted            desc='Whether this invoice is to be printed.'/>" +
            "<output name=istobeemailed            desc='Whether this invoice is to be emailed.'/>" +
            "<output name=ispaid                   desc='Whether this invoice has been paid in full.'/>" +
            "<output name=ispending                desc='The transaction status (whether this transaction has been completed or it is still pending).'/>" +
            "<output name=isfinancecharge          desc='Whether this invoice includes a finance charge.'/>" +
            "<output name=timecreated              desc='The time the invoice was created.'/>" +
            "<output name=timemodified             desc='The time the invoice was modified.'/>" +
            "<output name=editsequence             desc='An identifier for this copy of the object, used for versioning.'/>" +
            "<output name=other\t\t                 desc='Other data associated with the invoice. QBXMLVersion must be set to 6.0 or higher.'/>" +
            QBBuilderBase.CustomFieldOutputInfo;
        }
    }
}

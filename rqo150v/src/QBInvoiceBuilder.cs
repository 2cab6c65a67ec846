using System;
using System.Collections.Generic;
using System.Linq;

namespace rqo150v
{
    class QBInvoiceBuilder : QBBuilderBase
    {
        public static string OutputInfo;

        protected internal virtual string InputInfo()
        {
            string sFields;
            string sGetFields =
            "<input name=ponumber             desc='The purchase order number.'/>" + "<input name=terms                     desc='The terms of payment, predefined within QuickBooks (Terms List).'/>" + "<input name=duedate                   desc='The date when payment is due (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/>" + "<input name=account                   desc='A reference to the Accounts Receivable account where the money received from this " + "transaction will go.'/>" + "<input name=accountid                 desc='A reference to the Accounts Receivable account where the money received from this " + "transaction will go.'/>" + "<input name=ispending                 desc='The transaction status (whether this transaction has been completed or it is still " + "pending). True or False.'/>" + "<input name=isfinancecharge           desc='Indicates whether a finance-charge item has been added to this invoice.' " + "values='NotSet,IsFinanceCharge,NotFinanceCharge' />" + "<input name=istobeemailed             desc='Whether this invoice is to be emailed.'/>" + "<input name=includelinkedtxns         desc='Indicates whether to include linked transactions in the response.' />" + "<input name=istobeprinted             desc='Whether this invoice is to be printed.'/>" + "<input name=linktotxnid#              desc='The LinkToTxnId property allows you to link to an entire transaction, pulling in " + "all of its line items.\'/>" + "<input name=taxitem                   desc='The agency or group sales tax is paid to.'/>" + "<input name=taxitemid                 desc='The agency or group sales tax is paid to.'/>" + "<input name=customertaxcode           desc='The tax code specific to this customer.'/>" + "<input name=customertaxcodeid         desc='The tax code specific to this customer.'/>" + "<input name=istaxincluded             desc='Determines if tax is included in the transaction amount.'/>" + "<input name=template                  desc='A reference to a template specifying how to print the transaction.'/>" + "<input name=templateid                desc='A reference to a template specifying how to print the transaction.'/>" + "<input name=exchangerate              desc='Currency exchange rate for this invoice.'/>" + "<input name=balanceinhomecurrency     desc='Balance remaining in units of the home currency.'/>" + "<input name=currencyname              desc='Name of the currency code used for this invoice.'/>" + "<input name=currencyid                desc='Id of the currency code used for this invoice.'/>" + "<input name=fob                       desc='Freight on board.'/>" + "<input name=date                      desc='The transaction date (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/>" + "<input name=shipmethod                   desc='The shipping method associated with the invoice. This must exist in QuickBooks " + "(in Ship Via List).'/>" + "<input name=shipmethodid                 desc='The shipping method associated with the invoice. This must exist in QuickBooks " + "(in Ship Via List).'/>" + "<input name=shipdate                  desc='The shipping date associated with the invoice. " + "(in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/>" + QBBuilderBase.AddressInputInfo("billing", "Invoice", "billing ") + QBBuilderBase.AddressInputInfo("shipping", "Invoice", "shipping ") + "<input name=memo                      desc='A memo regarding this transaction.'/>" + "<input name=template                  desc='The template of the invoice.' />" + "<input name=templateid                desc='The template of the invoice.' />" + "<input name=message                   desc='A message to customer to appear in the invoice. This must " + "exist in QuickBooks (in Customer Message list).'/>" + "<input name=messageid                 desc='A message to customer to appear in the invoice. This must " + "exist in QuickBooks (in Customer Message list).'/>" + "<input name=salesrep                  desc='A reference to (initials of) sales rep. This must exist in " + "QuickBooks (in Sales Rep List).'/>" + "<input name=salesrepid                desc='A reference to (initials of) sales rep. This must exist " + "in QuickBooks (in Sales Rep List).'/>" + "<input name=class                     desc='A reference to the class of transaction.'/>" + "<input name=classid                   desc='A reference to the class of transaction.'/>" + "<input name=other\t\t \t\t\t           desc='Other data associated with the invoice. QBXMLVersion must be set to 6.0 " + "or higher.'/>" + (Mode() == BuilderMode.Update ? "<input name=item_behavior#  " + "desc='The behavior for the item. This is required for updating items. There are three behaviors: " + "Add, Delete and Update.' values='ADD,DELETE,UPDATE'/>" : "") + (Mode() == BuilderMode.Update ? "<input name=itemlineid#              " + "desc='The line id of the item. This lineId can be used to update this item.'/>" : "") + 
            "<input name=itemunitofmeasure#       desc='Unit of measure describing the Quantity. " + "QBXMLVersion must be set to 7.0 or higher.'/>" + "<input name=itemclass#               desc='Reference to the class of the item.'/>" + "<input name=itemclassid#             desc='Reference to the class of the item.'/>" + "<input name=itemlinktotxnid#         desc='A link to an existing SalesOrder transaction. " + "QBXMLVersion must be set to 6.0 or higher.'/>" + "<input name=itemlinktotxnlineid#     desc='A link to a specific line of an existing " + "SalesOrder transaction. " + "QBXMLVersion must be set to 6.0 or higher.'/>" + "<input name=itemoverrideaccount#     " + "desc='An account which will override the default account for the line item.'/>" + "<input name=itemoverrideaccountid#   " + "desc='An account which will override the default account for the line item.'/>" + "<input name=itemservicedate#         desc='For Items that represent a service, ServiceDate refers to the date of " + "service.\'/>" + "<input name=itemratepercent#         desc='A markup or discount percentage. If RatePercent is specified instead of Rate, " + "then this line item represents a percentage markup or discount, to be applied to the previous " + "Item or Item group.'/>" + "<input name=itemname#                desc='The item name. Item must exist in QuickBooks (in Item list).'/>" + "<input name=itemid#                  desc='The item id. Item must exist in QuickBooks (in Item list).'/>" + "<input name=itemgroup#               desc='The item group name. Reference to a group of line items this " + "item is part of. This must exist in QuickBooks.'/>" + "<input name=itemgroupid#             desc='The item group id. Reference to a group of line items this " + "item is part of. This must exist in QuickBooks.'/>" + "<input name=itemdescription#         desc='A description of the item.'/>" + "<input name=itemrate#                desc='The unit rate charged for this item. Enter in the form of dollars and " + "cents (i.e. 1.00).\'/>" + "<input name=itemamount#              desc='The total amount for the item. Enter in the form of dollars and cents " + "(i.e. 1.00).\'/>" + "<input name=iteminventorysiteid#     desc='The inventory site id of this item. This needs QBXML version at least 10.0.'/>" + "<input name=iteminventorysitename#   desc='The inventory site name of this item. This needs QBXML version at least 10.0.'/>" + "<input name=itemserialnumber#        desc='The serial number of this item. This needs QBXML version at least 11.0. You can specify " + "either itemserialnumber or itemlotnumber.'/>" + "<input name=itemlotnumber#           desc='The lot number of this item. This needs QBXML version at least 11.0. You can specify " + "either itemserialnumber or itemlotnumber.'/>" + "<input name=itemtaxcode#             desc='The item tax code name (TAX or NON or any other custom tax code the user has defined " + "in QuickBooks).'/>" + "<input name=itemtaxcodeid#           desc='The item tax code id.'/>" + "<input name=itempricelevel#          desc='The item price level name. This must exist in QuickBooks " + "(Price Level list).'/>" + "<input name=itemquantity#            desc='The quantity of the Item or ItemGroup specified in this line.'/>" + "<input name=itemother1#              desc='The Other1 field of this lineitem. QBXMLVersion must be set to 6.0 or higher.'/>" + "<input name=itemother2#              desc='The Other2 field of this lineitem. QBXMLVersion must be set to 6.0 or higher.'/>";

            sFields = sGetFields;
            return sFields;
        }
        
        protected internal void SetHeader(IScriptContext yVar, QBInvoiceComponent arInvoice)
        {
            int iLinkToTxnIdCount;
            int i;
            string sIsFinanceCharge;

            if (!(yVar.GetInput("referencenumber") == null))
            {
                arInvoice.SetRefNumber(yVar.GetInput("referencenumber"));
            }

            if (!InputHelper.IsEmpty(yVar.GetInput("ispending")))
            {
                arInvoice.SetIsPending(TextConverter.IsTrue(yVar.GetInput("ispending")));
            }

            if (!(yVar.GetInput("date") == null))
            {
                arInvoice.SetTransactionDate(FormatDate(yVar.GetInput("date")));
            }

            if (!(yVar.GetInput("shipdate") == null))
            {
                arInvoice.SetShipDate(FormatDate(yVar.GetInput("shipdate")));
            }

            if (!(yVar.GetInput("duedate") == null))
            {
                arInvoice.SetDueDate(FormatDate(yVar.GetInput("duedate")));
            }

            if (!(yVar.GetInput("shipmethod") == null))
            {
                arInvoice.SetShipMethodName(yVar.GetInput("shipmethod"));
            }

            if (!(yVar.GetInput("shipmethodid") == null))
            {
                arInvoice.SetShipMethodId(yVar.GetInput("shipmethodid"));
            }

            if (!(yVar.GetInput("terms") == null))
            {
                arInvoice.SetTermsName(yVar.GetInput("terms"));
            }

            if (!(yVar.GetInput("termsid") == null))
            {
                arInvoice.SetTermsId(yVar.GetInput("termsid"));
            }

            if (!(yVar.GetInput("memo") == null))
            {
                arInvoice.SetMemo(yVar.GetInput("memo"));
            }

            if (!(yVar.GetInput("ponumber") == null))
            {
                arInvoice.SetPONumber(yVar.GetInput("ponumber"));
            }

            if (!(yVar.GetInput("fob") == null))
            {
                arInvoice.Option("FOB=" + yVar.GetInput("fob"));
            }

            if (!(yVar.GetInput("message") == null))
            {
                arInvoice.SetCustomerMessageName(yVar.GetInput("message"));
            }

            if (!(yVar.GetInput("messageid") == null))
            {
                arInvoice.SetCustomerMessageId(yVar.GetInput("messageid"));
            }

            if (!(yVar.GetInput("salesrep") == null))
            {
                arInvoice.SetSalesRepName(yVar.GetInput("salesrep"));
            }

            if (!(yVar.GetInput("salesrepid") == null))
            {
                arInvoice.SetSalesRepId(yVar.GetInput("salesrepid"));
            }

            if (!(yVar.GetInput("class") == null))
            {
                arInvoice.Option("ClassName=" + yVar.GetInput("class"));
            }

            if (!(yVar.GetInput("classid") == null))
            {
                arInvoice.Option("ClassId=" + yVar.GetInput("classid"));
            }

            if (!(yVar.GetInput("taxitem") == null))
            {
                arInvoice.SetItemSalesTaxName(yVar.GetInput("taxitem"));
            }

            if (!(yVar.GetInput("taxitemid") == null))
            {
                arInvoice.SetItemSalesTaxId(yVar.GetInput("taxitemid"));
            }

            if (!(yVar.GetInput("customertaxcode") == null))
            {
                arInvoice.Option("CustomerSalesTaxName=" + yVar.GetInput("customertaxcode"));
            }

            if (!(yVar.GetInput("customertaxcodeid") == null))
            {
                arInvoice.Option("CustomerSalesTaxId=" + yVar.GetInput("customertaxcodeid"));
            }

            iLinkToTxnIdCount = yVar.GetInputCount("linktotxnid");
            if (iLinkToTxnIdCount > 0)
            {
                arInvoice.Option("LinkToTxnIdCount=" + iLinkToTxnIdCount);
                for (i = 0; i < iLinkToTxnIdCount; i++)
                {
                    arInvoice.Option("LinkToTxnIdIndex=" + i);
                    arInvoice.SetLinkToTxnId(yVar.GetInputAt("linktotxnid", i));
                }
            }

            if (!(yVar.GetInput("account") == null))
            {
                arInvoice.SetARAccountName(yVar.GetInput("account"));
            }

            if (!(yVar.GetInput("accountid") == null))
            {
                arInvoice.SetARAccountId(yVar.GetInput("accountid"));
            }

            if (!InputHelper.IsEmpty(yVar.GetInput("includelinkedtxns")))
            {
                arInvoice.SetIncludeLinkedTxns(TextConverter.IsTrue(yVar.GetInput("includelinkedtxns")));
            }

            if (!InputHelper.IsEmpty(yVar.GetInput("istobeemailed")))
            {
                arInvoice.Option("IsToBeEmailed=" + InputHelper.ParseBool(yVar.GetInput("istobeemailed"), false));
            }

            if (!InputHelper.IsEmpty(yVar.GetInput("istobeprinted")))
            {
                arInvoice.SetIsToBePrinted(TextConverter.IsTrue(yVar.GetInput("istobeprinted")));
            }

            if (IsGiven(yVar.GetInput("template")))
            {
                arInvoice.SetTemplateName(yVar.GetInput("template"));
            }

            if (IsGiven(yVar.GetInput("templateid")))
            {
                arInvoice.SetTemplateId(yVar.GetInput("templateid"));
            }

            if (!InputHelper.IsEmpty(yVar.GetInput("istaxincluded")))
            {
                arInvoice.Option("IsTaxIncluded=" + yVar.GetInput("istaxincluded"));
            }

            if (!InputHelper.IsEmpty(yVar.GetInput("exchangerate")))
            {
                arInvoice.Option("ExchangeRate=" + yVar.GetInput("exchangerate"));
            }

            if (!InputHelper.IsEmpty(yVar.GetInput("balanceinhomecurrency")))
            {
                arInvoice.Option("BalanceInHomeCurrency=" + yVar.GetInput("balanceinhomecurrency"));
            }

            if (!InputHelper.IsEmpty(yVar.GetInput("currencyname")))
            {
                arInvoice.Option("CurrencyName=" + yVar.GetInput("currencyname"));
            }

            if (!InputHelper.IsEmpty(yVar.GetInput("currencyid")))
            {
                arInvoice.Option("CurrencyId=" + yVar.GetInput("currencyid"));
            }

            if (!InputHelper.IsEmpty(yVar.GetInput("other")))
            {
                arInvoice.Option("Other=" + yVar.GetInput("other"));
            }

            if (!(yVar.GetInput("isfinancecharge") == null))
            {
                sIsFinanceCharge = yVar.GetInput("isfinancecharge");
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
        
        protected internal void SetLines(IScriptContext yVar, QBInvoiceComponent arInvoice)
        {
            string[] arrLineItemIds = null;
            UntypedList arrItemSD = new UntypedList();
            int qboItemLineCount = 0;
            int i;
            ItemGroupLineEditor item;
            AttributeItem tri;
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

            if (Mode() == BuilderMode.Update)
            {
                arrLineItemIds = new string[arInvoice.GetLineCount()];
                for (int li = 0; li < arInvoice.GetLineCount(); li++)
                {
                    arrLineItemIds[li] = arInvoice.GetLineLineId(li);
					
                    if (!InputHelper.IsEmpty(arInvoice.GetLineItemGroupId(li)))
                    {
                        item = new ItemGroupLineEditor();
                        item.SetKind(3);
                        item.SetVersion(arInvoice.GetVersion());
                        item.Load(arInvoice.GetLineXml(li));
                        arrItemSD.Add(item);
                    }
                }
                qboItemLineCount = yVar.GetInputCount("item_behavior");
            }
            else if (Mode() == BuilderMode.Add)
            {
                tri = yVar.GetInputs();
                arrFields = tri.FindNames("item*");
                qboItemLineCount = 0;
                for (int li = 0; li < arrFields.Length; li++)
                {
                    if (tri.CountValues(arrFields[li]) > qboItemLineCount)
                        qboItemLineCount = tri.CountValues(arrFields[li]);
                }
                arInvoice.ClearLines();
            }
            
            existingItemLineIds = new List<string>();
            sLineItemIdToDel = "";
            for (i = 0; i < qboItemLineCount; i++)
            {
                sName = yVar.GetInputAt("itemname", i);
                sId = yVar.GetInputAt("itemid", i);
                sItemLineId = yVar.GetInputAt("itemlineid", i);
                sUnitOfMeasure = yVar.GetInputAt("itemunitofmeasure", i);
                sClass = yVar.GetInputAt("itemclass", i);
                sClassId = yVar.GetInputAt("itemclassid", i);
                sLinkToTxnId = yVar.GetInputAt("itemlinktotxnid", i);
                sLinkToTxnLineId = yVar.GetInputAt("itemlinktotxnlineid", i);
                sOverrideAccount = yVar.GetInputAt("itemoverrideaccount", i);
                sOverrideAccountId = yVar.GetInputAt("itemoverrideaccountid", i);
                sServiceDate = yVar.GetInputAt("itemservicedate", i);
                sRatePercent = yVar.GetInputAt("itemratepercent", i);
                sPriceLevel = yVar.GetInputAt("itempricelevel", i);
                sPriceLevelId = yVar.GetInputAt("itempricelevelid", i);
                sGroup = yVar.GetInputAt("itemgroup", i);
                sGroupId = yVar.GetInputAt("itemgroupid", i);
                sDescription = yVar.GetInputAt("itemdescription", i);
                sQuantity = yVar.GetInputAt("itemquantity", i);
                sRate = yVar.GetInputAt("itemrate", i);
                if (!InputHelper.IsEmpty(sRate) && sRate.EndsWith("%"))
                {
                    sRate = SubstringHelper.Between(sRate, 0, sRate.Length - 1);
                }
                
                sTaxCode = yVar.GetInputAt("itemtaxcode", i);
                sTaxCodeId = yVar.GetInputAt("itemtaxcodeid", i);
                sAmount = yVar.GetInputAt("itemamount", i);
                sOther1 = yVar.GetInputAt("itemother1", i);
                sOther2 = yVar.GetInputAt("itemother2", i);
                sInventorySiteId = yVar.GetInputAt("iteminventorysiteid", i);
                sInventorySiteName = yVar.GetInputAt("iteminventorysitename", i);
                sSerialNumber = yVar.GetInputAt("itemserialnumber", i);
                sLotNumber = yVar.GetInputAt("itemlotnumber", i);
                sBehavior = yVar.GetInputAt("item_behavior", i);
                if (!existingItemLineIds.Contains(sItemLineId))
                    existingItemLineIds.Add(sItemLineId);
                nLineItemId = i;
                if (Mode() == BuilderMode.Update)
                {
                    if (InputHelper.IsEmpty(sBehavior))
                        throw new QBOperationException("The item_behavior must be specified for Update items.");

                    if (!(InputHelper.IsEmpty(sGroup) && InputHelper.IsEmpty(sGroupId) && InputHelper.IsEmpty(sItemLineId)))
                        if (ApplyGroupLine(arrItemSD, 3, yVar, i))
                            continue;

                    if (sBehavior.ToUpper().Equals("ADD"))
                    {
                        sItemLineId = "-1";
                        nLineItemId = arInvoice.GetLineCount();
                        arInvoice.AppendLine();
                    }
                    else
                    {
                        if (!InputHelper.IsEmpty(sItemLineId))
                        {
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
                        arInvoice.RemoveLine(nLineItemId);
                        continue;
                    }
                    else if (sBehavior.ToUpper().Equals("UPDATE"))
                    {
                        if (sGroup == null)
                            sGroup = arInvoice.GetLineItemGroupName(nLineItemId);
                        if (sGroupId == null)
                            sGroupId = arInvoice.GetLineItemGroupId(nLineItemId);
                        if (sName == null)
                            sName = arInvoice.GetLineItemName(nLineItemId);
                        if (sId == null)
                            sId = arInvoice.GetLineItemId(nLineItemId);
                    }
                    arInvoice.SetLineLineId(nLineItemId, sItemLineId);
                }
                else if (Mode() == BuilderMode.Add)
                {
                    arInvoice.AppendLine();
                }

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
                if (!InputHelper.IsEmpty(sQuantity))
                    arInvoice.SetLineQuantity(nLineItemId, sQuantity);
                if (IsGiven(sUnitOfMeasure))
                    arInvoice.SetLineUnitOfMeasure(nLineItemId, sUnitOfMeasure);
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
                for (i = 0; i < arrItemSD.Size(); i++)
                {
                    qboItemLineCount = arInvoice.GetLineCount();
                    item = (ItemGroupLineEditor)arrItemSD.Get(i);
                    sItemLineId = item.LineId();
                    if (sItemLineId.Equals("-1"))
                    {
                        arInvoice.AppendLine();
                        arInvoice.SetLineXml(qboItemLineCount, item.ToXml());
                        continue;
                    }
                    if (!existingItemLineIds.Contains(sItemLineId))
                        continue;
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

                if (Mode() == BuilderMode.Update && !InputHelper.IsEmpty(yVar.GetInput("deleteabsentlines")))
                {
                    sDeleteAbsentLines = yVar.GetInput("deleteabsentlines").ToLower();
                    if (sDeleteAbsentLines.Contains("invoicelineitems"))
                    {
                        for (index = 0; index < arrLineItemIds.Length; index++)
                        {
                            sItemLineIdLCase = arrLineItemIds[index];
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

                if (arInvoice.GetLineCount() == 0)
                    throw new QBOperationException("You may not delete the last Line Item in a Transaction. " + 
                        "If you need to delete the transaction, perform a delete using the Transaction Id.");
            }
         }

        protected internal void SetCustomFields(IScriptContext yVar, QBInvoiceComponent arInvoice)
        {
            int numCustomField = yVar.GetInputCount("customfield_name");
            bool isSucceed = false;
            int i;
            string name;
            string value;

            if (numCustomField > 0)
            {
                arInvoice.Read(arInvoice.GetId());
            }
            for (i = 0; i < numCustomField; i++)
            {
                name = yVar.GetInputAt("customfield_name", i);
                if (!InputHelper.IsEmpty(name))
                {
                    value = yVar.GetInputAt("customfield_value", i);
                    value = (value != null) ? value : "";
                    arInvoice.SetCustomField(name, value);
                    isSucceed = true;
                }
            }

            if (isSucceed)
            {
                arInvoice.Read(arInvoice.GetId());
            }
        }

        protected internal void ReturnResult(IScriptContext yVar, QBInvoiceComponent arInvoice)
        {
            ReturnResultWithNext(yVar, arInvoice, "");
        }

        protected internal void ReturnResultWithNext(IScriptContext yVar, QBInvoiceComponent arInvoice, string qualifier)
        {
            try
            {
                LogResponse(yVar, arInvoice);
                string outputitem = yVar.GetInput("outputitem");
                if (!InputHelper.IsEmpty(outputitem) && outputitem.Equals("lineitem"))
                {
                    OutputLineItems(yVar, arInvoice, true, qualifier);
                }
                else if (!InputHelper.IsEmpty(outputitem) && outputitem.Equals("linkedtxn"))
                {
                    OutputLinkedTransactions(yVar, arInvoice, true, qualifier);
                }
                else
                {
                    OutputInvoice(yVar, arInvoice);
                    OutputLinkedTransactions(yVar, arInvoice, false, qualifier);
                    OutputLineItems(yVar, arInvoice, false, qualifier);
                    yVar.SetOutput("rows@next", qualifier);
                    yVar.EmitRow();
                }
            }
            catch (System.Exception e)
            {
                throw new QBOperationException(e);
            }
        }

        private void OutputInvoice(IScriptContext yVar, QBInvoiceComponent arInvoice)
        {
            yVar.SetOutput("id", arInvoice.GetId());
            yVar.SetOutput("referencenumber", arInvoice.GetRefNumber());
            yVar.SetOutput("customername", arInvoice.GetCustomerName());
            yVar.SetOutput("customerid", arInvoice.GetCustomerId());

            if (!InputHelper.IsEmpty(arInvoice.GetTransactionDate()))
                    yVar.SetOutput("date", arInvoice.GetTransactionDate());
            if (!InputHelper.IsEmpty(arInvoice.GetShipDate()))
                    yVar.SetOutput("shipdate", arInvoice.GetShipDate());
            if (!InputHelper.IsEmpty(arInvoice.GetDueDate()))
                    yVar.SetOutput("duedate", arInvoice.GetDueDate());
            yVar.SetOutput("shipmethod", arInvoice.GetShipMethodName());
            yVar.SetOutput("shipmethodid", arInvoice.GetShipMethodId());
            yVar.SetOutput("terms", arInvoice.GetTermsName());
            yVar.SetOutput("termsid", arInvoice.GetTermsId());
            yVar.SetOutput("memo", arInvoice.GetMemo());
            yVar.SetOutput("salesrep", arInvoice.GetSalesRepName());
            yVar.SetOutput("salesrepid", arInvoice.GetSalesRepId());
            yVar.SetOutput("class", arInvoice.Option("ClassName"));
            yVar.SetOutput("classid", arInvoice.Option("ClassId"));
            yVar.SetOutput("ponumber", arInvoice.GetPONumber());
            yVar.SetOutput("ispending", "" + arInvoice.GetIsPending());
            yVar.SetOutput("ispaid", "" + arInvoice.GetIsPaid());
            yVar.SetOutput("account", arInvoice.GetARAccountName());
            yVar.SetOutput("accountid", arInvoice.GetARAccountId());
            yVar.SetOutput("istaxincluded", arInvoice.Option("IsTaxIncluded"));
            yVar.SetOutput("suggesteddiscountamount", arInvoice.Option("SuggestedDiscountAmount"));
            if (!InputHelper.IsEmpty(arInvoice.Option("SuggestedDiscountDate")))
                    yVar.SetOutput("suggesteddiscountdate", arInvoice.Option("SuggestedDiscountDate"));

            yVar.SetOutput("exchangerate", arInvoice.Option("ExchangeRate"));
            yVar.SetOutput("balanceinhomecurrency", arInvoice.Option("BalanceInHomeCurrency"));
            yVar.SetOutput("currencyname", arInvoice.Option("CurrencyName"));
            yVar.SetOutput("currencyid", arInvoice.Option("CurrencyId"));
            yVar.SetOutput("fob", arInvoice.Option("FOB"));
            yVar.SetOutput("linktotxnid", arInvoice.GetLinkToTxnIds());
            yVar.SetOutput("includelinkedtxns", "" + arInvoice.GetIncludeLinkedTxns());
            if (!InputHelper.IsEmpty(arInvoice.Option("other")))
                    yVar.SetOutput("other", arInvoice.Option("other"));
            if (arInvoice.GetIsFinanceCharge() == 0)
            {
                yVar.SetOutput("isfinancecharge", "NotSet");
            }
            else if (arInvoice.GetIsFinanceCharge() == 1)
            {
                yVar.SetOutput("isfinancecharge", "IsFinanceCharge");
            }
            else if (arInvoice.GetIsFinanceCharge() == 2)
            {
                yVar.SetOutput("isfinancecharge", "NotFinanceCharge");
            }
            
            WriteAddress(yVar, "billing", arInvoice.GetBillingAddress());
            WriteAddress(yVar, "shipping", arInvoice.GetShippingAddress());

            double subTotal;
            double tax;
            subTotal = 0;
            tax = 0;

            if (!arInvoice.GetSubtotal().Equals(""))
                subTotal = InputHelper.ParseDouble(arInvoice.GetSubtotal(), 0.0);

            if (!arInvoice.GetSalesTaxTotal().Equals(""))
                tax = InputHelper.ParseDouble(arInvoice.GetSalesTaxTotal(), 0.0);

            yVar.SetOutput("amount", "" + (subTotal + tax));

            yVar.SetOutput("message", arInvoice.GetCustomerMessageName());
            yVar.SetOutput("messageid", arInvoice.GetCustomerMessageId());
            yVar.SetOutput("subtotal", arInvoice.GetSubtotal());
            yVar.SetOutput("balance", arInvoice.GetBalanceRemaining());
            yVar.SetOutput("tax", arInvoice.GetSalesTaxTotal());
            yVar.SetOutput("taxitem", arInvoice.GetItemSalesTaxName());
            yVar.SetOutput("taxitemid", arInvoice.GetItemSalesTaxId());
            yVar.SetOutput("taxpercent", arInvoice.Option("SalesTaxPercentage"));
            yVar.SetOutput("template", arInvoice.GetTemplateName());
            yVar.SetOutput("templateid", arInvoice.GetTemplateId());
            yVar.SetOutput("istobeprinted", "" + arInvoice.GetIsToBePrinted());
            yVar.SetOutput("appliedamount", arInvoice.GetAppliedAmount());
            yVar.SetOutput("customertaxcode", arInvoice.Option("CustomerSalesTaxName"));
            yVar.SetOutput("customertaxcodeid", arInvoice.Option("CustomerSalesTaxId"));
            yVar.SetOutput("txnnumber", arInvoice.Option("TransactionNumber"));
            if (!InputHelper.IsEmpty(arInvoice.Option("TimeCreated")))
                    yVar.SetOutput("timecreated", arInvoice.Option("TimeCreated"));
            if (!InputHelper.IsEmpty(arInvoice.Option("TimeModified")))
                    yVar.SetOutput("timemodified", arInvoice.Option("TimeModified"));
            yVar.SetOutput("istobeemailed", "" + InputHelper.ParseBool(arInvoice.Option("IsToBeEmailed"), false));
            yVar.SetOutput("editsequence", arInvoice.Option("EditSequence"));

            int txnCount;
            int itemCount;
            txnCount = arInvoice.GetLinkedTxnCount();
            yVar.SetOutput("transactioncount", "" + txnCount);

            itemCount = arInvoice.GetLineCount();
            yVar.SetOutput("itemcount", "" + itemCount);

            WriteCustomFields(yVar, arInvoice.GetResponse());
        }

        private void OutputLinkedTransactions(IScriptContext yVar, QBInvoiceComponent arInvoice, bool isAddId, string qualifier)
        {
            for (int i = 0; i < arInvoice.GetLinkedTxnCount(); i++)
            {
                yVar.SetOutput("transactionid#", arInvoice.GetLinkedTxnID(i));
                yVar.SetOutput("transactiondate#", arInvoice.GetLinkedTxnDate(i));
                yVar.SetOutput("transactionlinktype#", arInvoice.GetLinkedLinkType(i));
                yVar.SetOutput("transactionreferencenumber#", arInvoice.GetLinkedRefNumber(i) ?? "");
                yVar.SetOutput("transactiontype#", arInvoice.GetLinkedTxnType(i) ?? "");
                yVar.SetOutput("transactionamount#", arInvoice.GetLinkedAmount(i));
                if (isAddId)
                {
                    OutputInvoice(yVar, arInvoice);
                    yVar.SetOutput("rows@next", qualifier);
                    yVar.EmitRow();
                }
            }
        }

        private void OutputLineItems(IScriptContext yVar, QBInvoiceComponent arInvoice, bool isAddId, string qualifier)
        {
            for (int i = 0; i < arInvoice.GetLineCount(); i++)
            {
                yVar.SetOutput("itemid#", arInvoice.GetLineItemId(i));
                yVar.SetOutput("itemlineid#", arInvoice.GetLineLineId(i));
                yVar.SetOutput("itemname#", arInvoice.GetLineItemName(i));
                yVar.SetOutput("itemgroup#", arInvoice.GetLineItemGroupName(i));
                yVar.SetOutput("itemgroupid#", arInvoice.GetLineItemGroupId(i));
                yVar.SetOutput("itemquantity#", arInvoice.GetLineQuantity(i));
                string rate = arInvoice.GetLineRate(i);
                if (!InputHelper.IsEmpty(rate) && rate.EndsWith("%"))
                {
                    rate = SubstringHelper.Between(rate, 0, rate.Length - 1);
                }
                yVar.SetOutput("itemrate#", rate);
                yVar.SetOutput("itemdescription#", arInvoice.GetLineDescription(i));
                yVar.SetOutput("itemtaxcode#", arInvoice.GetLineSalesTaxCodeName(i));
                yVar.SetOutput("itemtaxcodeid#", arInvoice.GetLineSalesTaxCodeId(i));
                yVar.SetOutput("itemunitofmeasure#", arInvoice.GetLineUnitOfMeasure(i));
                yVar.SetOutput("itemratepercent#", arInvoice.GetLineRatePercent(i));
                yVar.SetOutput("itemclass#", arInvoice.GetLineClassName(i));
                yVar.SetOutput("itemclassid#", arInvoice.GetLineClassId(i));
                if (!InputHelper.IsEmpty(arInvoice.GetLineServiceDate(i)))
                    yVar.SetOutput("itemservicedate#", arInvoice.GetLineServiceDate(i));
                yVar.SetOutput("itemoverrideaccount#", arInvoice.GetLineOverrideItemAccountName(i));
                yVar.SetOutput("itemoverrideaccountid#", arInvoice.GetLineOverrideItemAccountId(i));
                yVar.SetOutput("itemlinktotxnid#", arInvoice.GetLineLinkToTxnId(i));
                yVar.SetOutput("itemlinktotxnlineid#", arInvoice.GetLineLinkToTxnLineId(i));
                yVar.SetOutput("itemother1#", arInvoice.GetLineOther1(i));
                yVar.SetOutput("itemother2#", arInvoice.GetLineOther2(i));

                yVar.SetOutput("iteminventorysiteid#", arInvoice.Option("LineItems[" + i + "].InventorySiteId"));
                yVar.SetOutput("iteminventorysitename#", arInvoice.Option("LineItems[" + i + "].InventorySiteName"));
                yVar.SetOutput("itemserialnumber#", arInvoice.Option("LineItems[" + i + "].SerialNumber"));
                yVar.SetOutput("itemlotnumber#", arInvoice.Option("LineItems[" + i + "].LotNumber"));

                string itemgroup = arInvoice.GetLineItemGroupName(i);
                ItemGroupLineEditor item;
                if (!InputHelper.IsEmpty(itemgroup))
                {
                    item = new ItemGroupLineEditor();
                    item.SetKind(3);
                    item.SetVersion(arInvoice.GetVersion());
                    item.Load(arInvoice.GetLineXml(i));
                    yVar.SetOutput("itemamount#", item.TotalAmount());
                    yVar.SetOutput("itemcustomfields#", CustomFieldsXml(yVar, arInvoice.GetLineXml(i), true));
                    if (isAddId)
                    {
                        OutputInvoice(yVar, arInvoice);
                        yVar.SetOutput("rows@next", qualifier);
                        yVar.EmitRow();
                    }
                    for (int j = 0; j < item.MemberCount(); j++)
                    {
                        yVar.SetOutput("itemamount#", item.Amount(j));
                        yVar.SetOutput("itemid#", item.ItemId(j));
                        yVar.SetOutput("itemlineid#", item.MemberLineId(j));
                        yVar.SetOutput("itemname#", item.ItemName(j));
                        yVar.SetOutput("itemgroup#", item.ItemGroupName());
                        yVar.SetOutput("itemgroupid#", item.ItemGroupId());
                        yVar.SetOutput("itemquantity#", item.Quantity(j));
                        rate = item.Rate(j);
                        if (!InputHelper.IsEmpty(rate) && rate.EndsWith("%"))
                        {
                            rate = SubstringHelper.Between(rate, 0, rate.Length - 1);
                        }
                        yVar.SetOutput("itemrate#", rate);
                        yVar.SetOutput("itemdescription#", item.Description(j));
                        yVar.SetOutput("itemtaxcode#", item.SalesTaxCodeName(j));
                        yVar.SetOutput("itemunitofmeasure#", item.UnitOfMeasure(j));
                        yVar.SetOutput("itemratepercent#", item.RatePercent(j));
                        yVar.SetOutput("itemclass#", item.ClassName(j));
                        yVar.SetOutput("itemclassid#", item.ClassId(j));
                        yVar.SetOutput("itemservicedate#", item.ServiceDate(j));
                        yVar.SetOutput("itemoverrideaccount#", item.OverrideItemAccountName(j));
                        yVar.SetOutput("itemoverrideaccountid#", item.OverrideItemAccountId(j));
                        yVar.SetOutput("itemlinktotxnid#", arInvoice.GetLineLinkToTxnId(i));
                        yVar.SetOutput("itemlinktotxnlineid#", arInvoice.GetLineLinkToTxnLineId(i));
                        yVar.SetOutput("itemother1#", item.Other1(j));
                        yVar.SetOutput("itemother2#", item.Other2(j));
                        yVar.SetOutput("itemcustomfields#", LineCustomFieldsXml(yVar, item.MemberXml(j)));
                        if (isAddId)
                        {
                            OutputInvoice(yVar, arInvoice);
                            yVar.SetOutput("rows@next", qualifier);
                            yVar.EmitRow();
                        }
                    }
                }
                else
                {
                    yVar.SetOutput("itemcustomfields#", LineCustomFieldsXml(yVar, arInvoice.GetLineXml(i)));
                    yVar.SetOutput("itemamount#", arInvoice.GetLineAmount(i));
                    if (isAddId)
                    {
                        OutputInvoice(yVar, arInvoice);
                        yVar.SetOutput("rows@next", qualifier);
                        yVar.EmitRow();
                    }
                }
            }
        }

        protected internal void LogRequest(IScriptContext yVar, QBInvoiceComponent arInvoice)
        {
            string logFile = yVar.GetInput("logfile");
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
                FileLog.Open(logFile).Write(2, "\r\n" +  sLog);
                
            }
        }

        protected internal void LogResponse(IScriptContext yVar, QBInvoiceComponent arInvoice)
        {
            string logFile = yVar.GetInput("logfile");
            if (!InputHelper.IsEmpty(logFile))
            {
                FileLog.Open(logFile).Write(2, "\r\n" + "Response:" + "\r\n" + arInvoice.GetResponse());
            }
        }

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

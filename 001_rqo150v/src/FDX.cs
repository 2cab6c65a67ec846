using System;
using System.Collections.Generic;
using System.Linq;

namespace rqo150v
{
    class FDX : Fyi
    {
        public static string bhz;

        protected internal virtual string k()
        {
            string sFields;
            string sGetFields =
            "<input name=ponumber             desc='The purchase order number.'/>" + "<input name=terms                     desc='The terms of payment, predefined within QuickBooks (Terms List).'/>" + "<input name=duedate                   desc='The date when payment is due (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/>" + "<input name=account                   desc='A reference to the Accounts Receivable account where the money received from this " + "transaction will go.'/>" + "<input name=accountid                 desc='A reference to the Accounts Receivable account where the money received from this " + "transaction will go.'/>" + "<input name=ispending                 desc='The transaction status (whether this transaction has been completed or it is still " + "pending). True or False.'/>" + "<input name=isfinancecharge           desc='Indicates whether a finance-charge item has been added to this invoice.' " + "values='NotSet,IsFinanceCharge,NotFinanceCharge' />" + "<input name=istobeemailed             desc='Whether this invoice is to be emailed.'/>" + "<input name=includelinkedtxns         desc='Indicates whether to include linked transactions in the response.' />" + "<input name=istobeprinted             desc='Whether this invoice is to be printed.'/>" + "<input name=linktotxnid#              desc='The LinkToTxnId property allows you to link to an entire transaction, pulling in " + "all of its line items.\'/>" + "<input name=taxitem                   desc='The agency or group sales tax is paid to.'/>" + "<input name=taxitemid                 desc='The agency or group sales tax is paid to.'/>" + "<input name=customertaxcode           desc='The tax code specific to this customer.'/>" + "<input name=customertaxcodeid         desc='The tax code specific to this customer.'/>" + "<input name=istaxincluded             desc='Determines if tax is included in the transaction amount.'/>" + "<input name=template                  desc='A reference to a template specifying how to print the transaction.'/>" + "<input name=templateid                desc='A reference to a template specifying how to print the transaction.'/>" + "<input name=exchangerate              desc='Currency exchange rate for this invoice.'/>" + "<input name=balanceinhomecurrency     desc='Balance remaining in units of the home currency.'/>" + "<input name=currencyname              desc='Name of the currency code used for this invoice.'/>" + "<input name=currencyid                desc='Id of the currency code used for this invoice.'/>" + "<input name=fob                       desc='Freight on board.'/>" + "<input name=date                      desc='The transaction date (in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/>" + "<input name=shipmethod                   desc='The shipping method associated with the invoice. This must exist in QuickBooks " + "(in Ship Via List).'/>" + "<input name=shipmethodid                 desc='The shipping method associated with the invoice. This must exist in QuickBooks " + "(in Ship Via List).'/>" + "<input name=shipdate                  desc='The shipping date associated with the invoice. " + "(in yyyy-MM-dd, MM-dd-yy, MM-dd-yyyy, MM/dd/yy, or MM/dd/yyyy format).'/>" + Fyi.g("billing", "Invoice", "billing ") + Fyi.g("shipping", "Invoice", "shipping ") + "<input name=memo                      desc='A memo regarding this transaction.'/>" + "<input name=template                  desc='The template of the invoice.' />" + "<input name=templateid                desc='The template of the invoice.' />" + "<input name=message                   desc='A message to customer to appear in the invoice. This must " + "exist in QuickBooks (in Customer Message list).'/>" + "<input name=messageid                 desc='A message to customer to appear in the invoice. This must " + "exist in QuickBooks (in Customer Message list).'/>" + "<input name=salesrep                  desc='A reference to (initials of) sales rep. This must exist in " + "QuickBooks (in Sales Rep List).'/>" + "<input name=salesrepid                desc='A reference to (initials of) sales rep. This must exist " + "in QuickBooks (in Sales Rep List).'/>" + "<input name=class                     desc='A reference to the class of transaction.'/>" + "<input name=classid                   desc='A reference to the class of transaction.'/>" + "<input name=other\t\t \t\t\t           desc='Other data associated with the invoice. QBXMLVersion must be set to 6.0 " + "or higher.'/>" + (dM() == 1 ? "<input name=item_behavior#  " + "desc='The behavior for the item. This is required for updating items. There are three behaviors: " + "Add, Delete and Update.' values='ADD,DELETE,UPDATE'/>" : "") + (dM() == 1 ? "<input name=itemlineid#              " + "desc='The line id of the item. This lineId can be used to update this item.'/>" : "") + 
            "<input name=itemunitofmeasure#       desc='Unit of measure describing the Quantity. " + "QBXMLVersion must be set to 7.0 or higher.'/>" + "<input name=itemclass#               desc='Reference to the class of the item.'/>" + "<input name=itemclassid#             desc='Reference to the class of the item.'/>" + "<input name=itemlinktotxnid#         desc='A link to an existing SalesOrder transaction. " + "QBXMLVersion must be set to 6.0 or higher.'/>" + "<input name=itemlinktotxnlineid#     desc='A link to a specific line of an existing " + "SalesOrder transaction. " + "QBXMLVersion must be set to 6.0 or higher.'/>" + "<input name=itemoverrideaccount#     " + "desc='An account which will override the default account for the line item.'/>" + "<input name=itemoverrideaccountid#   " + "desc='An account which will override the default account for the line item.'/>" + "<input name=itemservicedate#         desc='For Items that represent a service, ServiceDate refers to the date of " + "service.\'/>" + "<input name=itemratepercent#         desc='A markup or discount percentage. If RatePercent is specified instead of Rate, " + "then this line item represents a percentage markup or discount, to be applied to the previous " + "Item or Item group.'/>" + "<input name=itemname#                desc='The item name. Item must exist in QuickBooks (in Item list).'/>" + "<input name=itemid#                  desc='The item id. Item must exist in QuickBooks (in Item list).'/>" + "<input name=itemgroup#               desc='The item group name. Reference to a group of line items this " + "item is part of. This must exist in QuickBooks.'/>" + "<input name=itemgroupid#             desc='The item group id. Reference to a group of line items this " + "item is part of. This must exist in QuickBooks.'/>" + "<input name=itemdescription#         desc='A description of the item.'/>" + "<input name=itemrate#                desc='The unit rate charged for this item. Enter in the form of dollars and " + "cents (i.e. 1.00).\'/>" + "<input name=itemamount#              desc='The total amount for the item. Enter in the form of dollars and cents " + "(i.e. 1.00).\'/>" + "<input name=iteminventorysiteid#     desc='The inventory site id of this item. This needs QBXML version at least 10.0.'/>" + "<input name=iteminventorysitename#   desc='The inventory site name of this item. This needs QBXML version at least 10.0.'/>" + "<input name=itemserialnumber#        desc='The serial number of this item. This needs QBXML version at least 11.0. You can specify " + "either itemserialnumber or itemlotnumber.'/>" + "<input name=itemlotnumber#           desc='The lot number of this item. This needs QBXML version at least 11.0. You can specify " + "either itemserialnumber or itemlotnumber.'/>" + "<input name=itemtaxcode#             desc='The item tax code name (TAX or NON or any other custom tax code the user has defined " + "in QuickBooks).'/>" + "<input name=itemtaxcodeid#           desc='The item tax code id.'/>" + "<input name=itempricelevel#          desc='The item price level name. This must exist in QuickBooks " + "(Price Level list).'/>" + "<input name=itemquantity#            desc='The quantity of the Item or ItemGroup specified in this line.'/>" + "<input name=itemother1#              desc='The Other1 field of this lineitem. QBXMLVersion must be set to 6.0 or higher.'/>" + "<input name=itemother2#              desc='The Other2 field of this lineitem. QBXMLVersion must be set to 6.0 or higher.'/>";

            sFields = sGetFields;
            return sFields;
        }
        
        protected internal void k(lF yVar, yWo arInvoice)
        {
            int iLinkToTxnIdCount;
            int i;
            string sIsFinanceCharge;

            if (!(yVar.sw("referencenumber") == null))
            {
                arInvoice.QJ(yVar.sw("referencenumber"));
            }

            if (!Hu.Fo(yVar.sw("ispending")))
            {
                arInvoice.p(ylo.e(yVar.sw("ispending")));
            }

            if (!(yVar.sw("date") == null))
            {
                arInvoice.QM(n(yVar.sw("date")));
            }

            if (!(yVar.sw("shipdate") == null))
            {
                arInvoice.QS(n(yVar.sw("shipdate")));
            }

            if (!(yVar.sw("duedate") == null))
            {
                arInvoice.S(n(yVar.sw("duedate")));
            }

            if (!(yVar.sw("shipmethod") == null))
            {
                arInvoice.Qc(yVar.sw("shipmethod"));
            }

            if (!(yVar.sw("shipmethodid") == null))
            {
                arInvoice.Qw(yVar.sw("shipmethodid"));
            }

            if (!(yVar.sw("terms") == null))
            {
                arInvoice.Qd(yVar.sw("terms"));
            }

            if (!(yVar.sw("termsid") == null))
            {
                arInvoice.Qe(yVar.sw("termsid"));
            }

            if (!(yVar.sw("memo") == null))
            {
                arInvoice.QQ(yVar.sw("memo"));
            }

            if (!(yVar.sw("ponumber") == null))
            {
                arInvoice.QV(yVar.sw("ponumber"));
            }

            if (!(yVar.sw("fob") == null))
            {
                arInvoice.Ql("FOB=" + yVar.sw("fob"));
            }

            if (!(yVar.sw("message") == null))
            {
                arInvoice.J(yVar.sw("message"));
            }

            if (!(yVar.sw("messageid") == null))
            {
                arInvoice.Y(yVar.sw("messageid"));
            }

            if (!(yVar.sw("salesrep") == null))
            {
                arInvoice.Qg(yVar.sw("salesrep"));
            }

            if (!(yVar.sw("salesrepid") == null))
            {
                arInvoice.Qo(yVar.sw("salesrepid"));
            }

            if (!(yVar.sw("class") == null))
            {
                arInvoice.Ql("ClassName=" + yVar.sw("class"));
            }

            if (!(yVar.sw("classid") == null))
            {
                arInvoice.Ql("ClassId=" + yVar.sw("classid"));
            }

            if (!(yVar.sw("taxitem") == null))
            {
                arInvoice.QT(yVar.sw("taxitem"));
            }

            if (!(yVar.sw("taxitemid") == null))
            {
                arInvoice.Qn(yVar.sw("taxitemid"));
            }

            if (!(yVar.sw("customertaxcode") == null))
            {
                arInvoice.Ql("CustomerSalesTaxName=" + yVar.sw("customertaxcode"));
            }

            if (!(yVar.sw("customertaxcodeid") == null))
            {
                arInvoice.Ql("CustomerSalesTaxId=" + yVar.sw("customertaxcodeid"));
            }

            iLinkToTxnIdCount = yVar.sC("linktotxnid");
            if (iLinkToTxnIdCount > 0)
            {
                arInvoice.Ql("LinkToTxnIdCount=" + iLinkToTxnIdCount);
                for (i = 0; i < iLinkToTxnIdCount; i++)
                {
                    arInvoice.Ql("LinkToTxnIdIndex=" + i);
                    arInvoice.QF(yVar.sq("linktotxnid", i));
                }
            }

            if (!(yVar.sw("account") == null))
            {
                arInvoice.V(yVar.sw("account"));
            }

            if (!(yVar.sw("accountid") == null))
            {
                arInvoice.Q(yVar.sw("accountid"));
            }

            if (!Hu.Fo(yVar.sw("includelinkedtxns")))
            {
                arInvoice.n(ylo.e(yVar.sw("includelinkedtxns")));
            }

            if (!Hu.Fo(yVar.sw("istobeemailed")))
            {
                arInvoice.Ql("IsToBeEmailed=" + Hu.h(yVar.sw("istobeemailed"), false));
            }

            if (!Hu.Fo(yVar.sw("istobeprinted")))
            {
                arInvoice.e(ylo.e(yVar.sw("istobeprinted")));
            }

            if (p(yVar.sw("template")))
            {
                arInvoice.QA(yVar.sw("template"));
            }

            if (p(yVar.sw("templateid")))
            {
                arInvoice.Qp(yVar.sw("templateid"));
            }

            if (!Hu.Fo(yVar.sw("istaxincluded")))
            {
                arInvoice.Ql("IsTaxIncluded=" + yVar.sw("istaxincluded"));
            }

            if (!Hu.Fo(yVar.sw("exchangerate")))
            {
                arInvoice.Ql("ExchangeRate=" + yVar.sw("exchangerate"));
            }

            if (!Hu.Fo(yVar.sw("balanceinhomecurrency")))
            {
                arInvoice.Ql("BalanceInHomeCurrency=" + yVar.sw("balanceinhomecurrency"));
            }

            if (!Hu.Fo(yVar.sw("currencyname")))
            {
                arInvoice.Ql("CurrencyName=" + yVar.sw("currencyname"));
            }

            if (!Hu.Fo(yVar.sw("currencyid")))
            {
                arInvoice.Ql("CurrencyId=" + yVar.sw("currencyid"));
            }

            if (!Hu.Fo(yVar.sw("other")))
            {
                arInvoice.Ql("Other=" + yVar.sw("other"));
            }

            if (!(yVar.sw("isfinancecharge") == null))
            {
                sIsFinanceCharge = yVar.sw("isfinancecharge");
                if (sIsFinanceCharge.Equals("NotSet"))
                {
                    arInvoice.c(0);
                }
                else if (sIsFinanceCharge.Equals("IsFinanceCharge"))
                {
                    arInvoice.c(1);
                }
                else if (sIsFinanceCharge.Equals("NotFinanceCharge"))
                {
                    arInvoice.c(2);
                }
            }
        }
        
        protected internal void U(lF yVar, yWo arInvoice)
        {
            string[] arrLineItemIds = null;
            ju arrItemSD = new ju();
            int qboItemLineCount = 0;
            int i;
            ynE item;
            tu tri;
            string[] arrFields;
            jm<string> existingItemLineIds;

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

            if (dM() == 1)
            {
                arrLineItemIds = new string[arInvoice.cs()];
                for (int li = 0; li < arInvoice.cs(); li++)
                {
                    arrLineItemIds[li] = arInvoice.B(li);
					
                    if (!Hu.Fo(arInvoice.Fe(li)))
                    {
                        item = new ynE();
                        item.p(3);
                        item.xS(arInvoice.cU());
                        item.WQ(arInvoice.Z(li));
                        arrItemSD.Add(item);
                    }
                }
                qboItemLineCount = yVar.sC("item_behavior");
            }
            else if (dM() == 0)
            {
                tri = yVar.dd();
                arrFields = tri.dd("item*");
                qboItemLineCount = 0;
                for (int li = 0; li < arrFields.Length; li++)
                {
                    if (tri.ds(arrFields[li]) > qboItemLineCount)
                        qboItemLineCount = tri.ds(arrFields[li]);
                }
                arInvoice.cc();
            }
            
            existingItemLineIds = new jm<string>();
            sLineItemIdToDel = "";
            for (i = 0; i < qboItemLineCount; i++)
            {
                sName = yVar.sq("itemname", i);
                sId = yVar.sq("itemid", i);
                sItemLineId = yVar.sq("itemlineid", i);
                sUnitOfMeasure = yVar.sq("itemunitofmeasure", i);
                sClass = yVar.sq("itemclass", i);
                sClassId = yVar.sq("itemclassid", i);
                sLinkToTxnId = yVar.sq("itemlinktotxnid", i);
                sLinkToTxnLineId = yVar.sq("itemlinktotxnlineid", i);
                sOverrideAccount = yVar.sq("itemoverrideaccount", i);
                sOverrideAccountId = yVar.sq("itemoverrideaccountid", i);
                sServiceDate = yVar.sq("itemservicedate", i);
                sRatePercent = yVar.sq("itemratepercent", i);
                sPriceLevel = yVar.sq("itempricelevel", i);
                sPriceLevelId = yVar.sq("itempricelevelid", i);
                sGroup = yVar.sq("itemgroup", i);
                sGroupId = yVar.sq("itemgroupid", i);
                sDescription = yVar.sq("itemdescription", i);
                sQuantity = yVar.sq("itemquantity", i);
                sRate = yVar.sq("itemrate", i);
                if (!Hu.Fo(sRate) && sRate.EndsWith("%"))
                {
                    sRate = jz.i(sRate, 0, sRate.Length - 1);
                }
                
                sTaxCode = yVar.sq("itemtaxcode", i);
                sTaxCodeId = yVar.sq("itemtaxcodeid", i);
                sAmount = yVar.sq("itemamount", i);
                sOther1 = yVar.sq("itemother1", i);
                sOther2 = yVar.sq("itemother2", i);
                sInventorySiteId = yVar.sq("iteminventorysiteid", i);
                sInventorySiteName = yVar.sq("iteminventorysitename", i);
                sSerialNumber = yVar.sq("itemserialnumber", i);
                sLotNumber = yVar.sq("itemlotnumber", i);
                sBehavior = yVar.sq("item_behavior", i);
                if (!existingItemLineIds.Contains(sItemLineId))
                    existingItemLineIds.Add(sItemLineId);
                nLineItemId = i;
                if (dM() == 1)
                {
                    if (Hu.Fo(sBehavior))
                        throw new Hk("The item_behavior must be specified for Update items.");

                    if (!(Hu.Fo(sGroup) && Hu.Fo(sGroupId) && Hu.Fo(sItemLineId)))
                        if (u(arrItemSD, 3, yVar, i))
                            continue;

                    if (sBehavior.ToUpper().Equals("ADD"))
                    {
                        sItemLineId = "-1";
                        nLineItemId = arInvoice.cs();
                        arInvoice.cp();
                    }
                    else
                    {
                        if (!Hu.Fo(sItemLineId))
                        {
                            sLineItemIdToDel = sLineItemIdToDel + sItemLineId + ",";
                            nLineItemId = Find(arInvoice.cs(), arInvoice.B, sItemLineId);
                            if (nLineItemId < 0)
                                throw new Hk("The line item of lineid " + sItemLineId + " can not be found.");
                        }
                        else
                            throw new Hk("The itemlineid must be specified for update or delete line items.");
                    }

                    if (sBehavior.ToUpper().Equals("DELETE"))
                    {
                        arInvoice.l(nLineItemId);
                        continue;
                    }
                    else if (sBehavior.ToUpper().Equals("UPDATE"))
                    {
                        if (sGroup == null)
                            sGroup = arInvoice.FA(nLineItemId);
                        if (sGroupId == null)
                            sGroupId = arInvoice.Fe(nLineItemId);
                        if (sName == null)
                            sName = arInvoice.FI(nLineItemId);
                        if (sId == null)
                            sId = arInvoice.FF(nLineItemId);
                    }
                    arInvoice.m(nLineItemId, sItemLineId);
                }
                else if (dM() == 0)
                {
                    arInvoice.cp();
                }

                isGroupLineAdd = false;
                isItemLineAdd = false;
                if (!(Hu.Fo(sGroup) && Hu.Fo(sGroupId)))
                {
                    isGroupLineAdd = true;
                }
                else if (!(Hu.Fo(sName) && Hu.Fo(sId)))
                {
                    isGroupLineAdd = false;
                }
                else
                {
                    if (!Hu.Fo(sLinkToTxnId))
                    {
                        isItemLineAdd = true;
                    }
                }
                if (!Hu.Fo(sQuantity))
                    arInvoice.h(nLineItemId, sQuantity);
                if (p(sUnitOfMeasure))
                    arInvoice.R(nLineItemId, sUnitOfMeasure);
                if (isItemLineAdd && dM() == 0)
                {
                    if (p(sLinkToTxnId))
                        arInvoice.xK(nLineItemId, sLinkToTxnId);

                    if (p(sLinkToTxnLineId))
                        arInvoice.xE(nLineItemId, sLinkToTxnLineId);

                    if (!Hu.Fo(sAmount))
                        arInvoice.W(nLineItemId, sAmount);
                }
                else if (isGroupLineAdd)
                {
                    if (!Hu.Fo(sGroup))
                        arInvoice.xa(nLineItemId, sGroup);
                    if (!Hu.Fo(sGroupId))
                        arInvoice.xC(nLineItemId, sGroupId);
                }
                else
                {
                    if (!Hu.Fo(sName))
                        arInvoice.Q(nLineItemId, sName);
                    if (!Hu.Fo(sId))
                        arInvoice.a(nLineItemId, sId);
                    if (p(sDescription))
                        arInvoice.l(nLineItemId, sDescription);
                    if (p(sClass))
                        arInvoice.J(nLineItemId, sClass);
                    if (p(sClassId))
                        arInvoice.Y(nLineItemId, sClassId);
                    if (p(sServiceDate))
                        arInvoice.xb(nLineItemId, n(sServiceDate));
                    if (p(sOverrideAccount))
                        arInvoice.xm(nLineItemId, sOverrideAccount);
                    if (p(sOverrideAccountId))
                        arInvoice.xf(nLineItemId, sOverrideAccountId);
                    if (!Hu.Fo(sAmount))
                        arInvoice.W(nLineItemId, sAmount);
                    if (p(sTaxCode))
                        arInvoice.xx(nLineItemId, sTaxCode);
                    if (p(sTaxCodeId))
                        arInvoice.xs(nLineItemId, sTaxCodeId);
                    if (p(sOther1))
                        arInvoice.xN(nLineItemId, sOther1);
                    if (p(sOther2))
                        arInvoice.xQ(nLineItemId, sOther2);
                    if (p(sInventorySiteId))
                        arInvoice.Ql("LineItems[" + nLineItemId + "].InventorySiteId=" + sInventorySiteId);
                    if (p(sInventorySiteName))
                        arInvoice.Ql("LineItems[" + nLineItemId + "].InventorySiteName=" + sInventorySiteName);
                    if (p(sSerialNumber))
                        arInvoice.Ql("LineItems[" + nLineItemId + "].SerialNumber=" + sSerialNumber);
                    if (p(sLotNumber))
                        arInvoice.Ql("LineItems[" + nLineItemId + "].LotNumber=" + sLotNumber);

                    if (!Hu.Fo(sRate))
                    {
                        arInvoice.t(nLineItemId, sRate);
                    }
                    else if (!Hu.Fo(sRatePercent))
                    {
                        arInvoice.D(nLineItemId, sRatePercent);
                    }
                    else if (!Hu.Fo(sPriceLevel))
                    {
                        arInvoice.g(nLineItemId, sPriceLevel);
                    }
                    else if (!Hu.Fo(sPriceLevelId))
                    {
                        arInvoice.i(nLineItemId, sPriceLevelId);
                    }

                    if (dM() == 1 && sBehavior.ToUpper().Equals("UPDATE") && Hu.Fo(sAmount))
                    {
                        //try to recalculate the amount if the item have been loaded
                        nRate = 0;
                        nQty = 0;

                        nRate = U(arInvoice.FR(nLineItemId));
                        nQty = U(arInvoice.FV(nLineItemId));
                        if (nRate >= 0 && nQty >= 0)
                        {
                            arInvoice.W(nLineItemId, J(nRate * nQty));
                        }
                    }
                }
            }
            if (dM() == 1)
            {
                for (i = 0; i < arrItemSD.S(); i++)
                {
                    qboItemLineCount = arInvoice.cs();
                    item = (ynE)arrItemSD.U(i);
                    sItemLineId = item.l();
                    if (sItemLineId.Equals("-1"))
                    {
                        arInvoice.cp();
                        arInvoice.f(qboItemLineCount, item.V());
                        continue;
                    }
                    if (!existingItemLineIds.Contains(sItemLineId))
                        continue;
                    sLineItemIdToDel = sLineItemIdToDel + sItemLineId + ",";
                    for (index = 0; index < qboItemLineCount; index++)
                    {
                        if (sItemLineId.Equals(arInvoice.B(index)))
                        {
                            arInvoice.f(index, item.V());
                            break;
                        }
                    }
                }

                if (dM() == 1 && !Hu.Fo(yVar.sw("deleteabsentlines")))
                {
                    sDeleteAbsentLines = yVar.sw("deleteabsentlines").ToLower();
                    if (sDeleteAbsentLines.Contains("invoicelineitems"))
                    {
                        for (index = 0; index < arrLineItemIds.Length; index++)
                        {
                            sItemLineIdLCase = arrLineItemIds[index];
                            if (("," + sLineItemIdToDel).IndexOf("," + sItemLineIdLCase + ",") == -1)
                                for (i = 0; i < arInvoice.cs(); i++)
                                    if (sItemLineIdLCase.Equals(arInvoice.B(i)))
                                    {
                                        arInvoice.l(i);
                                        break;
                                    }
                        }
                    }
                }

                if (arInvoice.cs() == 0)
                    throw new Hk("You may not delete the last Line Item in a Transaction. " + 
                        "If you need to delete the transaction, perform a delete using the Transaction Id.");
            }
         }

        protected internal void V(lF yVar, yWo arInvoice)
        {
            int numCustomField = yVar.sC("customfield_name");
            bool isSucceed = false;
            int i;
            string name;
            string value;

            if (numCustomField > 0)
            {
                arInvoice.QH(arInvoice.ct());
            }
            for (i = 0; i < numCustomField; i++)
            {
                name = yVar.sq("customfield_name", i);
                if (!Hu.Fo(name))
                {
                    value = yVar.sq("customfield_value", i);
                    value = (value != null) ? value : "";
                    arInvoice.xl(name, value);
                    isSucceed = true;
                }
            }

            if (isSucceed)
            {
                arInvoice.QH(arInvoice.ct());
            }
        }

        protected internal void l(lF yVar, yWo arInvoice)
        {
            X(yVar, arInvoice, "");
        }

        protected internal void X(lF yVar, yWo arInvoice, string qualifier)
        {
            try
            {
                n(yVar, arInvoice);
                string outputitem = yVar.sw("outputitem");
                if (!Hu.Fo(outputitem) && outputitem.Equals("lineitem"))
                {
                    OutputLineItems(yVar, arInvoice, true, qualifier);
                }
                else if (!Hu.Fo(outputitem) && outputitem.Equals("linkedtxn"))
                {
                    OutputLinkedTransactions(yVar, arInvoice, true, qualifier);
                }
                else
                {
                    OutputInvoice(yVar, arInvoice);
                    OutputLinkedTransactions(yVar, arInvoice, false, qualifier);
                    OutputLineItems(yVar, arInvoice, false, qualifier);
                    yVar.su("rows@next", qualifier);
                    yVar.dx();
                }
            }
            catch (System.Exception e)
            {
                throw new Hk(e);
            }
        }

        private void OutputInvoice(lF yVar, yWo arInvoice)
        {
            yVar.su("id", arInvoice.ct());
            yVar.su("referencenumber", arInvoice.cE());
            yVar.su("customername", arInvoice.a());
            yVar.su("customerid", arInvoice.Q());

            if (!Hu.Fo(arInvoice.pc()))
                    yVar.su("date", arInvoice.pc());
            if (!Hu.Fo(arInvoice.cN()))
                    yVar.su("shipdate", arInvoice.cN());
            if (!Hu.Fo(arInvoice.O()))
                    yVar.su("duedate", arInvoice.O());
            yVar.su("shipmethod", arInvoice.cO());
            yVar.su("shipmethodid", arInvoice.cx());
            yVar.su("terms", arInvoice.pK());
            yVar.su("termsid", arInvoice.cz());
            yVar.su("memo", arInvoice.cy());
            yVar.su("salesrep", arInvoice.cH());
            yVar.su("salesrepid", arInvoice.ca());
            yVar.su("class", arInvoice.Ql("ClassName"));
            yVar.su("classid", arInvoice.Ql("ClassId"));
            yVar.su("ponumber", arInvoice.cF());
            yVar.su("ispending", "" + arInvoice.W());
            yVar.su("ispaid", "" + arInvoice.m());
            yVar.su("account", arInvoice.R());
            yVar.su("accountid", arInvoice.p());
            yVar.su("istaxincluded", arInvoice.Ql("IsTaxIncluded"));
            yVar.su("suggesteddiscountamount", arInvoice.Ql("SuggestedDiscountAmount"));
            if (!Hu.Fo(arInvoice.Ql("SuggestedDiscountDate")))
                    yVar.su("suggesteddiscountdate", arInvoice.Ql("SuggestedDiscountDate"));

            yVar.su("exchangerate", arInvoice.Ql("ExchangeRate"));
            yVar.su("balanceinhomecurrency", arInvoice.Ql("BalanceInHomeCurrency"));
            yVar.su("currencyname", arInvoice.Ql("CurrencyName"));
            yVar.su("currencyid", arInvoice.Ql("CurrencyId"));
            yVar.su("fob", arInvoice.Ql("FOB"));
            yVar.su("linktotxnid", arInvoice.cl());
            yVar.su("includelinkedtxns", "" + arInvoice.B());
            if (!Hu.Fo(arInvoice.Ql("other")))
                    yVar.su("other", arInvoice.Ql("other"));
            if (arInvoice.V() == 0)
            {
                yVar.su("isfinancecharge", "NotSet");
            }
            else if (arInvoice.V() == 1)
            {
                yVar.su("isfinancecharge", "IsFinanceCharge");
            }
            else if (arInvoice.V() == 2)
            {
                yVar.su("isfinancecharge", "NotFinanceCharge");
            }
            
            p(yVar, "billing", arInvoice.g());
            p(yVar, "shipping", arInvoice.cj());

            double subTotal;
            double tax;
            subTotal = 0;
            tax = 0;

            if (!arInvoice.cV().Equals(""))
                subTotal = Hu.B(arInvoice.cV(), 0.0);

            if (!arInvoice.cI().Equals(""))
                tax = Hu.B(arInvoice.cI(), 0.0);

            yVar.su("amount", "" + (subTotal + tax));

            yVar.su("message", arInvoice.t());
            yVar.su("messageid", arInvoice.U());
            yVar.su("subtotal", arInvoice.cV());
            yVar.su("balance", arInvoice.l());
            yVar.su("tax", arInvoice.cI());
            yVar.su("taxitem", arInvoice.cm());
            yVar.su("taxitemid", arInvoice.cB());
            yVar.su("taxpercent", arInvoice.Ql("SalesTaxPercentage"));
            yVar.su("template", arInvoice.cW());
            yVar.su("templateid", arInvoice.cd());
            yVar.su("istobeprinted", "" + arInvoice.cK());
            yVar.su("appliedamount", arInvoice.c());
            yVar.su("customertaxcode", arInvoice.Ql("CustomerSalesTaxName"));
            yVar.su("customertaxcodeid", arInvoice.Ql("CustomerSalesTaxId"));
            yVar.su("txnnumber", arInvoice.Ql("TransactionNumber"));
            if (!Hu.Fo(arInvoice.Ql("TimeCreated")))
                    yVar.su("timecreated", arInvoice.Ql("TimeCreated"));
            if (!Hu.Fo(arInvoice.Ql("TimeModified")))
                    yVar.su("timemodified", arInvoice.Ql("TimeModified"));
            yVar.su("istobeemailed", "" + Hu.h(arInvoice.Ql("IsToBeEmailed"), false));
            yVar.su("editsequence", arInvoice.Ql("EditSequence"));

            int txnCount;
            int itemCount;
            txnCount = arInvoice.cR();
            yVar.su("transactioncount", "" + txnCount);

            itemCount = arInvoice.cs();
            yVar.su("itemcount", "" + itemCount);

            f(yVar, arInvoice.cQ());
        }

        private void OutputLinkedTransactions(lF yVar, yWo arInvoice, bool isAddId, string qualifier)
        {
            for (int i = 0; i < arInvoice.cR(); i++)
            {
                yVar.su("transactionid#", arInvoice.FZ(i));
                yVar.su("transactiondate#", arInvoice.FH(i));
                yVar.su("transactionlinktype#", arInvoice.FB(i));
                yVar.su("transactionreferencenumber#", arInvoice.Fu(i) ?? "");
                yVar.su("transactiontype#", arInvoice.QI(i) ?? "");
                yVar.su("transactionamount#", arInvoice.Fl(i));
                if (isAddId)
                {
                    OutputInvoice(yVar, arInvoice);
                    yVar.su("rows@next", qualifier);
                    yVar.dx();
                }
            }
        }

        private void OutputLineItems(lF yVar, yWo arInvoice, bool isAddId, string qualifier)
        {
            for (int i = 0; i < arInvoice.cs(); i++)
            {
                yVar.su("itemid#", arInvoice.FF(i));
                yVar.su("itemlineid#", arInvoice.B(i));
                yVar.su("itemname#", arInvoice.FI(i));
                yVar.su("itemgroup#", arInvoice.FA(i));
                yVar.su("itemgroupid#", arInvoice.Fe(i));
                yVar.su("itemquantity#", arInvoice.FV(i));
                string rate = arInvoice.FR(i);
                if (!Hu.Fo(rate) && rate.EndsWith("%"))
                {
                    rate = jz.i(rate, 0, rate.Length - 1);
                }
                yVar.su("itemrate#", rate);
                yVar.su("itemdescription#", arInvoice.FQ(i));
                yVar.su("itemtaxcode#", arInvoice.Fw(i));
                yVar.su("itemtaxcodeid#", arInvoice.Fc(i));
                yVar.su("itemunitofmeasure#", arInvoice.FX(i));
                yVar.su("itemratepercent#", arInvoice.FY(i));
                yVar.su("itemclass#", arInvoice.FJ(i));
                yVar.su("itemclassid#", arInvoice.Fo(i));
                if (!Hu.Fo(arInvoice.FS(i)))
                    yVar.su("itemservicedate#", arInvoice.FS(i));
                yVar.su("itemoverrideaccount#", arInvoice.FK(i));
                yVar.su("itemoverrideaccountid#", arInvoice.Fn(i));
                yVar.su("itemlinktotxnid#", arInvoice.Fd(i));
                yVar.su("itemlinktotxnlineid#", arInvoice.FM(i));
                yVar.su("itemother1#", arInvoice.FT(i));
                yVar.su("itemother2#", arInvoice.Fp(i));

                yVar.su("iteminventorysiteid#", arInvoice.Ql("LineItems[" + i + "].InventorySiteId"));
                yVar.su("iteminventorysitename#", arInvoice.Ql("LineItems[" + i + "].InventorySiteName"));
                yVar.su("itemserialnumber#", arInvoice.Ql("LineItems[" + i + "].SerialNumber"));
                yVar.su("itemlotnumber#", arInvoice.Ql("LineItems[" + i + "].LotNumber"));

                string itemgroup = arInvoice.FA(i);
                ynE item;
                if (!Hu.Fo(itemgroup))
                {
                    item = new ynE();
                    item.p(3);
                    item.xS(arInvoice.cU());
                    item.WQ(arInvoice.Z(i));
                    yVar.su("itemamount#", item.O());
                    yVar.su("itemcustomfields#", Q(yVar, arInvoice.Z(i), true));
                    if (isAddId)
                    {
                        OutputInvoice(yVar, arInvoice);
                        yVar.su("rows@next", qualifier);
                        yVar.dx();
                    }
                    for (int j = 0; j < item.D(); j++)
                    {
                        yVar.su("itemamount#", item.R(j));
                        yVar.su("itemid#", item.O(j));
                        yVar.su("itemlineid#", item.xQ(j));
                        yVar.su("itemname#", item.Z(j));
                        yVar.su("itemgroup#", item.p());
                        yVar.su("itemgroupid#", item.a());
                        yVar.su("itemquantity#", item.xR(j));
                        rate = item.xh(j);
                        if (!Hu.Fo(rate) && rate.EndsWith("%"))
                        {
                            rate = jz.i(rate, 0, rate.Length - 1);
                        }
                        yVar.su("itemrate#", rate);
                        yVar.su("itemdescription#", item.S(j));
                        yVar.su("itemtaxcode#", item.xJ(j));
                        yVar.su("itemunitofmeasure#", item.xB(j));
                        yVar.su("itemratepercent#", item.xt(j));
                        yVar.su("itemclass#", item.c(j));
                        yVar.su("itemclassid#", item.t(j));
                        yVar.su("itemservicedate#", item.xc(j));
                        yVar.su("itemoverrideaccount#", item.xD(j));
                        yVar.su("itemoverrideaccountid#", item.xm(j));
                        yVar.su("itemlinktotxnid#", arInvoice.Fd(i));
                        yVar.su("itemlinktotxnlineid#", arInvoice.FM(i));
                        yVar.su("itemother1#", item.xp(j));
                        yVar.su("itemother2#", item.xl(j));
                        yVar.su("itemcustomfields#", Y(yVar, item.D(j)));
                        if (isAddId)
                        {
                            OutputInvoice(yVar, arInvoice);
                            yVar.su("rows@next", qualifier);
                            yVar.dx();
                        }
                    }
                }
                else
                {
                    yVar.su("itemcustomfields#", Y(yVar, arInvoice.Z(i)));
                    yVar.su("itemamount#", arInvoice.Fg(i));
                    if (isAddId)
                    {
                        OutputInvoice(yVar, arInvoice);
                        yVar.su("rows@next", qualifier);
                        yVar.dx();
                    }
                }
            }
        }

        protected internal void e(lF yVar, yWo arInvoice)
        {
            string logFile = yVar.sw("logfile");
            if (!Hu.Fo(logFile))
            {
                string sLog = "";
                if (dM() == 1)
                {
                    sLog = sLog + "Update request:" + "\r\n" + arInvoice.cg() + "\r\n";
                }
                else if (dM() == 0)
                {
                    sLog = sLog + "Add request:" + "\r\n" + arInvoice.cg() + "\r\n";
                }
                else
                    sLog = sLog + Hu.Qn(this) + " request sent" + "\r\n";
                iA.p(logFile).c(2, "\r\n" +  sLog);
                
            }
        }

        protected internal void n(lF yVar, yWo arInvoice)
        {
            string logFile = yVar.sw("logfile");
            if (!Hu.Fo(logFile))
            {
                iA.p(logFile).c(2, "\r\n" + "Response:" + "\r\n" + arInvoice.cQ());
            }
        }

        static FDX()
        {
            bhz =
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
            Fyi.l("billing", "Invoice", "billing ") +
            Fyi.l("shipping", "Invoice", "shipping ") +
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
            Fyi.r +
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
            Fyi.bhr;
        }
    }
}

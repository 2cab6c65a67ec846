using System;
using System.Data.Common;

namespace rqo150v
{
    internal class QBVendorBuilder : QBBuilderBase
    {
        public static string InputInfo =
"<input name=accountnumber             desc='The account number for this vendor.'/>" +
"<input name=company                 desc='The name of the company.'/>" +
"<input name=contact                 desc='The name of the contact.'/>" +
"<input name=creditlimit             desc='The credit limit for this vendor. If it is equal to 0, there is no credit limit.'/>" +
"<input name=alternatecontact        desc='The name of the alternate contact.'/>" +
"<input name=phone                   desc='The telephone number of the vendor.'/>" +
"<input name=fax                     desc='The Fax number of the vendor.'/>" +
"<input name=isactive                desc='This boolean property indicates whether this vendor is currently enabled for use by QuickBooks.'/>" +
"<input name=alternatephone          desc='The alternate telephone number of the vendor.'/>" +
"<input name=firstname               desc='A first name.'/>" +
"<input name=middleinitial           desc='A middle initial.'/>" +
"<input name=lastname                desc='A last name.'/>" +
"<input name=salutation              desc='A saulutation such as Mr, Mrs.'/>" +
"<input name=email                   desc='The Email address of the vendor.'/>" +
"<input name=Cc                      desc='An additional email adress for a vendor.'/>" +
"<input name=notes                   desc='Notes on this vendor.'/>" +

QBBuilderBase.PrefixedAddressInputInfo("", "Vendor") + QBBuilderBase.PrefixedAddressInputInfo("Shipping", "Vendor") +

"<input name=eligiblefor1099         desc='Boolean indicating whether this vendor is eligible for 1099.'/>" +
"<input name=currencyname            desc='Name of the currency code used for this vendor. Requires QBXML Version 8.0 or higher.'/>" +
"<input name=currencyid              desc='Id of the currency code used for this vendor. Requires QBXML Version 8.0 or higher.'/>" +
"<input name=type                    desc='Type refers to a type of Vendor predefined within QuickBooks.'/>" +
"<input name=typeid                  desc='Type refers to a type of Vendor predefined within QuickBooks.'/>" +
"<input name=terms                   desc='A reference to terms of payment for this Customer or Vendor.'/>" +
"<input name=taxidentity             desc='The Federal Employer Identification Number (EIN); a string that identifies a 1099 recipient to the IRS. This property must be specified for Add operations if EligibleFor1099 is set to true.'/>" +
"<input name=salestaxcountry           desc='Identifies the country collecting applicable sales taxes. Only available in international editons of QuickBooks.'/>" +
"<input name=nameoncheck             desc='The name to be printed on checks.'/>";

        public static String OutputInfo =
"<output name=accountnumber            desc='The account number for this vendor.'/>" +
"<output name=id                       desc='The vendor ID.'/>" +
"<output name=name                     desc='The name of the vendor.'/>" +
"<output name=company                  desc='The company name of the vendor.'/>" +
"<output name=contact                  desc='The name of the contact.'/>" +
"<output name=creditlimit              desc='The credit limit for this vendor. If it is equal to 0, there is no credit limit.'/>" +
"<output name=alternatecontact               desc='The name of the alternate contact.'/>" +
"<output name=phone                    desc='The telephone number of the vendor.'/>" +
"<output name=fax                      desc='The Fax number of the vendor.'/>" +
"<output name=isactive                 desc='This property indicates whether this vendor is currently enabled for use by QuickBooks.'/>" +
"<output name=alternatephone                 desc='The alternate telephone number of the vendor.'/>" +
"<output name=firstname                desc='A first name.'/>" +
"<output name=middleinitial            desc='A middle initial.'/>" +
"<output name=lastname                 desc='A last name.'/>" +
"<output name=salutation               desc='A saulutation such as Mr, Mrs.'/>" +
"<output name=email                    desc='The Email address of the vendor.'/>" +
"<output name=Cc                       desc='An additional email adress for a vendor.'/>" +
"<output name=notes                    desc='Notes on this vendor.'/>" +

QBBuilderBase.PrefixedAddressOutputInfo("", "Vendor") + QBBuilderBase.PrefixedAddressOutputInfo("Shipping", "Vendor") +

"<output name=balance                  desc='Open balance for this vendor.'/>" +
"<output name=eligiblefor1099          desc='Whether this vendor is eligible for 1099.'/>" +
"<output name=currencyname             desc='Name of the currency code used for this vendor. Requires QBXML Version 8.0 or higher.'/>" +
"<output name=currencyid               desc='Id of the currency code used for this vendor. Requires QBXML Version 8.0 or higher.'/>" +
"<output name=vendortype               desc='VendorType refers to a type of Vendor predefined within QuickBooks.'/>" +
"<output name=terms                    desc='A reference to terms of payment for this Customer or Vendor.'/>" +
"<output name=taxidentity              desc='The Federal Employer Identification Number (EIN); a string that identifies a 1099 recipient to the IRS. This property must be specified for Add operations if EligibleFor1099 is set to true.'/>" +
"<output name=salestaxcountry             desc='Identifies the country collecting applicable sales taxes. Only available in international editons of QuickBooks.'/>" +
"<output name=nameoncheck              desc='The name to be printed on checks.'/>" +
"<output name=timecreated              desc='The time the vendor was created.'/>" +
"<output name=timemodified             desc='The time the vendor was modified.'/>" +
"<output name=editsequence             desc='An identifier for this copy of the object, used for versioning.'/>" +
    QBBuilderBase.CustomFieldOutputInfo;

        /// <summary>
        /// Copies each supplied input onto the request. A null value leaves its property untouched.
        /// Note that an empty string is still copied for most fields.
        /// </summary>
        protected internal void SetFields(IScriptContext dy, QBVendorComponent rt)
        {


            try
            {

                if (dy.GetInput("name") != null)
                {
                    rt.SetName(dy.GetInput("name"));
                }
                if (dy.GetInput("accountnumber") != null)
                {
                    rt.SetAccountNumber(dy.GetInput("accountnumber"));
                }
                if (dy.GetInput("company") != null)
                {
                    rt.SetCompany(dy.GetInput("company"));
                }
                if (dy.GetInput("contact") != null)
                {
                    rt.SetContact(dy.GetInput("contact"));
                }
                if (dy.GetInput("creditlimit") != null)
                {
                    rt.SetCreditLimit(dy.GetInput("creditlimit"));
                }
                if (dy.GetInput("alternatecontact") != null)
                {
                    rt.SetAlternateContact(dy.GetInput("alternatecontact"));
                }
                if (dy.GetInput("phone") != null)
                {
                    rt.SetPhone(dy.GetInput("phone"));
                }
                if (dy.GetInput("alternatephone") != null)
                {
                    rt.SetAlternatePhone(dy.GetInput("alternatephone"));
                }


                // These fields have no typed setter and go through the generic Option property bag as
                // "Key=value" strings. S reads them back by the same keys.
                if (dy.GetInput("firstname") != null)
                {
                    rt.Option("FirstName=" + dy.GetInput("firstname"));
                }
                if (dy.GetInput("middleinitial") != null)
                {
                    rt.Option("MiddleInitial=" + dy.GetInput("middleinitial"));
                }
                if (dy.GetInput("lastname") != null)
                {
                    rt.Option("LastName=" + dy.GetInput("lastname"));
                }
                if (dy.GetInput("salutation") != null)
                {
                    rt.Option("Salutation=" + dy.GetInput("salutation"));
                }



                if (dy.GetInput("fax") != null)
                {
                    rt.SetFax(dy.GetInput("fax"));
                }
                // Boolean inputs are skipped when empty as well as when null, so an empty value
                // never reaches the TextConverter.IsTrue conversion.
                if (!InputHelper.IsEmpty(dy.GetInput("isactive")))
                {
                    rt.SetIsActive(TextConverter.IsTrue(dy.GetInput("isactive")));
                }
                if (dy.GetInput("email") != null)
                {
                    rt.SetEmail(dy.GetInput("email"));
                }
                if (dy.GetInput("Cc") != null)
                {
                    rt.Option("Cc=" + dy.GetInput("Cc"));
                }
                if (dy.GetInput("notes") != null)
                {
                    rt.SetNotes(dy.GetInput("notes"));
                }
                if (!InputHelper.IsEmpty(dy.GetInput("eligiblefor1099")))
                {
                    rt.SetEligibleFor1099(TextConverter.IsTrue(dy.GetInput("eligiblefor1099")));
                }
                if (dy.GetInput("type") != null)
                {
                    rt.SetTypeName(dy.GetInput("type"));
                }

                if (dy.GetInput("typeid") != null)
                {
                    rt.SetTypeId(dy.GetInput("typeid"));
                }
                if (dy.GetInput("taxidentity") != null)
                {
                    rt.SetTaxIdentity(dy.GetInput("taxidentity"));
                }
                if (dy.GetInput("salestaxcountry") != null)
                {
                    rt.Option("SalesTaxCountry=" + dy.GetInput("salestaxcountry"));
                }
                if (dy.GetInput("terms") != null)
                {
                    rt.SetTermsName(dy.GetInput("terms"));
                }
                // termsid is read here but is not declared among the inputs in l.
                if (dy.GetInput("termsid") != null)
                {
                    rt.SetTermsId(dy.GetInput("termsid"));
                }
                if (dy.GetInput("nameoncheck") != null)
                {
                    rt.SetNameOnCheck(dy.GetInput("nameoncheck"));
                }
                // Currency fields are skipped when empty, not just when null, unlike most text
                // fields above.
                if (!InputHelper.IsEmpty(dy.GetInput("currencyname")))
                {
                    rt.Option("CurrencyName=" + dy.GetInput("currencyname"));
                }
                if (!InputHelper.IsEmpty(dy.GetInput("currencyid")))
                {
                    rt.Option("CurrencyId=" + dy.GetInput("currencyid"));
                }
                // Both addresses are always rebuilt from the current request value, even when no
                // address inputs were given. R merges the prefixed inputs, with "" for the billing
                // address and "Shipping" for the ship address.
                rt.SetAddress(MergeAddress(dy, "", rt.GetAddress()));
                rt.Option("ShipAddress=" + MergeAddress(dy, "Shipping", rt.Option("ShipAddress")));


            }
            catch (System.Exception eh)
            {
                throw new QBOperationException(eh);
            }
        }

        /// <summary>
        /// Sets custom fields only after the record exists. rt.Do() runs first in K, and rt.Dy()
        /// supplies the record id.
        /// </summary>
        protected internal void SetCustomFields(IScriptContext dy, QBVendorComponent rt)
        {
            // The count of customfield_name entries drives the loop. The values are looked up by
            // the same index, so the names and values must line up position by position.
            int lastSet = dy.GetInputCount("customfield_name");
            bool setCustomField = false;
            if (lastSet > 0)
            {
                // When any custom names are supplied, Read is called with the id before the values
                // are set.
                rt.Read(rt.GetId());
            }
            for (int i = 0; i < lastSet; i++)
            {
                String custom_name = dy.GetInputAt("customfield_name", i);
                // Unnamed entries are skipped, and their values are ignored even if present.
                if (!InputHelper.IsEmpty(custom_name))
                {
                    String custom_value = dy.GetInputAt("customfield_value", i);
                    // A missing value is sent as an empty string, which still sets the field.
                    custom_value = custom_value == null ? "" : custom_value;
                    rt.SetCustomField(custom_name, custom_value);
                    setCustomField = true;
                }
            }
            // Read runs again only if at least one field was actually set. For example, two blank
            // names give one call, not two.
            if (setCustomField)
            {
                rt.Read(rt.GetId());
            }
        }

        /// <summary>
        /// Logs the response, then copies the stored record back into the outputs and commits a
        /// single output row with EmitRow. Runs only after rt.Do() and the custom-field step.
        /// </summary>
        protected internal void ReturnResult(IScriptContext dy, QBVendorComponent rt)
        {


            LogResponse(dy, rt);

            dy.SetOutput("id", rt.GetId());
            dy.SetOutput("accountnumber", rt.GetAccountNumber());
            dy.SetOutput("company", rt.GetCompany());
            dy.SetOutput("contact", rt.GetContact());
            dy.SetOutput("creditlimit", rt.GetCreditLimit());
            dy.SetOutput("alternatecontact", rt.GetAlternateContact());
            dy.SetOutput("phone", rt.GetPhone());
            dy.SetOutput("fax", rt.GetFax());
            dy.SetOutput("isactive", InputHelper.FormatBool(rt.GetIsActive()));
            dy.SetOutput("alternatephone", rt.GetAlternatePhone());
            dy.SetOutput("firstname", rt.Option("FirstName"));
            dy.SetOutput("middleinitial", rt.Option("MiddleInitial"));
            dy.SetOutput("lastname", rt.Option("LastName"));
            dy.SetOutput("salutation", rt.Option("Salutation"));
            dy.SetOutput("notes", rt.GetNotes());
            dy.SetOutput("email", rt.GetEmail());

            // The output key is lowercase "cc", while the input key is "Cc".
            dy.SetOutput("cc", rt.Option("Cc"));
            // eligiblefor1099 is always output, as "True" or "False", even when the input was
            // never given.
            if (rt.GetEligibleFor1099())
            {
                dy.SetOutput("eligiblefor1099", "True");
            }
            else
            {
                dy.SetOutput("eligiblefor1099", "False");
            }
            // A null balance is output as an empty string rather than omitted.
            dy.SetOutput("balance", rt.GetBalance() ?? "");
            dy.SetOutput("nameoncheck", rt.GetNameOnCheck());
            dy.SetOutput("type", rt.GetTypeName());
            dy.SetOutput("typeid", rt.GetTypeId());
            dy.SetOutput("terms", rt.GetTermsName());
            dy.SetOutput("termsid", rt.GetTermsId());
            dy.SetOutput("taxidentity", rt.GetTaxIdentity());
            dy.SetOutput("salestaxcountry", rt.Option("SalesTaxCountry"));
            dy.SetOutput("currencyname", rt.Option("CurrencyName"));
            dy.SetOutput("currencyid", rt.Option("CurrencyId"));

            WriteAddress(dy, "", rt.GetAddress());
            WriteAddress(dy, "Shipping", rt.Option("ShipAddress"));

            // The name is taken from the stored record, not from the input, so the output shows
            // the name as it was saved.
            dy.SetOutput("name", rt.GetName());
            dy.SetOutput("editsequence", rt.Option("EditSequence"));
            // Time stamps are output only when present, so empty values do not overwrite the
            // output.
            if (!InputHelper.IsEmpty(rt.Option("TimeCreated")))
            {
                dy.SetOutput("timecreated", rt.Option("TimeCreated"));
            }
            if (!InputHelper.IsEmpty(rt.Option("TimeModified")))
            {
                dy.SetOutput("timemodified", rt.Option("TimeModified"));
            }
            // Custom fields are read back from the raw response text, not from the request.
            WriteCustomFields(dy, rt.GetResponse());

            dy.EmitRow();


        } // S



        /// <summary>
        /// Logs only when a logfile input is present. The label depends on Mode(): 1 means update and
        /// 0 means add. Any other value logs just the class name, without the request body.
        /// </summary>
        protected internal void LogRequest(IScriptContext dy, QBVendorComponent rt)
        {


            String logfile = dy.GetInput("logfile");
            if (!InputHelper.IsEmpty(logfile))
            {
                String rp = "";
                if (Mode() == BuilderMode.Update)
                {
                    rp = rp + "Update request:\r\n" + rt.GetRequestText() + "\r\n";
                }
                else if (Mode() == BuilderMode.Add)
                {
                    rp = rp + "Add request:\r\n" + rt.GetRequestText() + "\r\n";
                }
                else
                {
                    rp = rp + InputHelper.TypeName(this) + " request sent\r\n";
                }
                // The line starts with CRLF so that successive entries in the shared log file stay
                // separated.
                FileLog.Open(logfile).Write(2, "\r\n" + rp);
            }
        }

        /// <summary>
        /// Writes the raw response to the same logfile used by Q, under a "Response:" header.
        /// </summary>
        protected internal void LogResponse(IScriptContext dy, QBVendorComponent rt)
        {

            String logfile = dy.GetInput("logfile");
            if (!InputHelper.IsEmpty(logfile))
            {
                FileLog.Open(logfile).Write(2, "\r\nResponse:\r\n" + rt.GetResponse());
            }

        }



    }


}

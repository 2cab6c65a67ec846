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
        protected internal void SetFields(IScriptContext request, QBVendorComponent vendor)
        {


            try
            {

                if (request.GetInput("name") != null)
                {
                    vendor.SetName(request.GetInput("name"));
                }
                if (request.GetInput("accountnumber") != null)
                {
                    vendor.SetAccountNumber(request.GetInput("accountnumber"));
                }
                if (request.GetInput("company") != null)
                {
                    vendor.SetCompany(request.GetInput("company"));
                }
                if (request.GetInput("contact") != null)
                {
                    vendor.SetContact(request.GetInput("contact"));
                }
                if (request.GetInput("creditlimit") != null)
                {
                    vendor.SetCreditLimit(request.GetInput("creditlimit"));
                }
                if (request.GetInput("alternatecontact") != null)
                {
                    vendor.SetAlternateContact(request.GetInput("alternatecontact"));
                }
                if (request.GetInput("phone") != null)
                {
                    vendor.SetPhone(request.GetInput("phone"));
                }
                if (request.GetInput("alternatephone") != null)
                {
                    vendor.SetAlternatePhone(request.GetInput("alternatephone"));
                }


                // These fields have no typed setter and go through the generic Option property bag as
                // "Key=value" strings. S reads them back by the same keys.
                if (request.GetInput("firstname") != null)
                {
                    vendor.Option("FirstName=" + request.GetInput("firstname"));
                }
                if (request.GetInput("middleinitial") != null)
                {
                    vendor.Option("MiddleInitial=" + request.GetInput("middleinitial"));
                }
                if (request.GetInput("lastname") != null)
                {
                    vendor.Option("LastName=" + request.GetInput("lastname"));
                }
                if (request.GetInput("salutation") != null)
                {
                    vendor.Option("Salutation=" + request.GetInput("salutation"));
                }



                if (request.GetInput("fax") != null)
                {
                    vendor.SetFax(request.GetInput("fax"));
                }
                // Boolean inputs are skipped when empty as well as when null, so an empty value
                // never reaches the TextConverter.IsTrue conversion.
                if (!InputHelper.IsEmpty(request.GetInput("isactive")))
                {
                    vendor.SetIsActive(TextConverter.IsTrue(request.GetInput("isactive")));
                }
                if (request.GetInput("email") != null)
                {
                    vendor.SetEmail(request.GetInput("email"));
                }
                if (request.GetInput("Cc") != null)
                {
                    vendor.Option("Cc=" + request.GetInput("Cc"));
                }
                if (request.GetInput("notes") != null)
                {
                    vendor.SetNotes(request.GetInput("notes"));
                }
                if (!InputHelper.IsEmpty(request.GetInput("eligiblefor1099")))
                {
                    vendor.SetEligibleFor1099(TextConverter.IsTrue(request.GetInput("eligiblefor1099")));
                }
                if (request.GetInput("type") != null)
                {
                    vendor.SetTypeName(request.GetInput("type"));
                }

                if (request.GetInput("typeid") != null)
                {
                    vendor.SetTypeId(request.GetInput("typeid"));
                }
                if (request.GetInput("taxidentity") != null)
                {
                    vendor.SetTaxIdentity(request.GetInput("taxidentity"));
                }
                if (request.GetInput("salestaxcountry") != null)
                {
                    vendor.Option("SalesTaxCountry=" + request.GetInput("salestaxcountry"));
                }
                if (request.GetInput("terms") != null)
                {
                    vendor.SetTermsName(request.GetInput("terms"));
                }
                // termsid is read here but is not declared among the inputs in l.
                if (request.GetInput("termsid") != null)
                {
                    vendor.SetTermsId(request.GetInput("termsid"));
                }
                if (request.GetInput("nameoncheck") != null)
                {
                    vendor.SetNameOnCheck(request.GetInput("nameoncheck"));
                }
                // Currency fields are skipped when empty, not just when null, unlike most text
                // fields above.
                if (!InputHelper.IsEmpty(request.GetInput("currencyname")))
                {
                    vendor.Option("CurrencyName=" + request.GetInput("currencyname"));
                }
                if (!InputHelper.IsEmpty(request.GetInput("currencyid")))
                {
                    vendor.Option("CurrencyId=" + request.GetInput("currencyid"));
                }
                // Both addresses are always rebuilt from the current request value, even when no
                // address inputs were given. R merges the prefixed inputs, with "" for the billing
                // address and "Shipping" for the ship address.
                vendor.SetAddress(MergeAddress(request, "", vendor.GetAddress()));
                vendor.Option("ShipAddress=" + MergeAddress(request, "Shipping", vendor.Option("ShipAddress")));


            }
            catch (System.Exception ex)
            {
                throw new QBOperationException(ex);
            }
        }

        /// <summary>
        /// Sets custom fields only after the record exists. vendor.Do() runs first in K, and vendor.Dy()
        /// supplies the record id.
        /// </summary>
        protected internal void SetCustomFields(IScriptContext request, QBVendorComponent vendor)
        {
            // The count of customfield_name entries drives the loop. The values are looked up by
            // the same index, so the names and values must line up position by position.
            int customCount = request.GetInputCount("customfield_name");
            bool setCustomField = false;
            if (customCount > 0)
            {
                // When any custom names are supplied, Read is called with the id before the values
                // are set.
                vendor.Read(vendor.GetId());
            }
            for (int i = 0; i < customCount; i++)
            {
                String custom_name = request.GetInputAt("customfield_name", i);
                // Unnamed entries are skipped, and their values are ignored even if present.
                if (!InputHelper.IsEmpty(custom_name))
                {
                    String custom_value = request.GetInputAt("customfield_value", i);
                    // A missing value is sent as an empty string, which still sets the field.
                    custom_value = custom_value == null ? "" : custom_value;
                    vendor.SetCustomField(custom_name, custom_value);
                    setCustomField = true;
                }
            }
            // Read runs again only if at least one field was actually set. For example, two blank
            // names give one call, not two.
            if (setCustomField)
            {
                vendor.Read(vendor.GetId());
            }
        }

        /// <summary>
        /// Logs the response, then copies the stored record back into the outputs and commits a
        /// single output row with EmitRow. Runs only after vendor.Do() and the custom-field step.
        /// </summary>
        protected internal void ReturnResult(IScriptContext request, QBVendorComponent vendor)
        {


            LogResponse(request, vendor);

            request.SetOutput("id", vendor.GetId());
            request.SetOutput("accountnumber", vendor.GetAccountNumber());
            request.SetOutput("company", vendor.GetCompany());
            request.SetOutput("contact", vendor.GetContact());
            request.SetOutput("creditlimit", vendor.GetCreditLimit());
            request.SetOutput("alternatecontact", vendor.GetAlternateContact());
            request.SetOutput("phone", vendor.GetPhone());
            request.SetOutput("fax", vendor.GetFax());
            request.SetOutput("isactive", InputHelper.FormatBool(vendor.GetIsActive()));
            request.SetOutput("alternatephone", vendor.GetAlternatePhone());
            request.SetOutput("firstname", vendor.Option("FirstName"));
            request.SetOutput("middleinitial", vendor.Option("MiddleInitial"));
            request.SetOutput("lastname", vendor.Option("LastName"));
            request.SetOutput("salutation", vendor.Option("Salutation"));
            request.SetOutput("notes", vendor.GetNotes());
            request.SetOutput("email", vendor.GetEmail());

            // The output key is lowercase "cc", while the input key is "Cc".
            request.SetOutput("cc", vendor.Option("Cc"));
            // eligiblefor1099 is always output, as "True" or "False", even when the input was
            // never given.
            if (vendor.GetEligibleFor1099())
            {
                request.SetOutput("eligiblefor1099", "True");
            }
            else
            {
                request.SetOutput("eligiblefor1099", "False");
            }
            // A null balance is output as an empty string rather than omitted.
            request.SetOutput("balance", vendor.GetBalance() ?? "");
            request.SetOutput("nameoncheck", vendor.GetNameOnCheck());
            request.SetOutput("type", vendor.GetTypeName());
            request.SetOutput("typeid", vendor.GetTypeId());
            request.SetOutput("terms", vendor.GetTermsName());
            request.SetOutput("termsid", vendor.GetTermsId());
            request.SetOutput("taxidentity", vendor.GetTaxIdentity());
            request.SetOutput("salestaxcountry", vendor.Option("SalesTaxCountry"));
            request.SetOutput("currencyname", vendor.Option("CurrencyName"));
            request.SetOutput("currencyid", vendor.Option("CurrencyId"));

            WriteAddress(request, "", vendor.GetAddress());
            WriteAddress(request, "Shipping", vendor.Option("ShipAddress"));

            // The name is taken from the stored record, not from the input, so the output shows
            // the name as it was saved.
            request.SetOutput("name", vendor.GetName());
            request.SetOutput("editsequence", vendor.Option("EditSequence"));
            // Time stamps are output only when present, so empty values do not overwrite the
            // output.
            if (!InputHelper.IsEmpty(vendor.Option("TimeCreated")))
            {
                request.SetOutput("timecreated", vendor.Option("TimeCreated"));
            }
            if (!InputHelper.IsEmpty(vendor.Option("TimeModified")))
            {
                request.SetOutput("timemodified", vendor.Option("TimeModified"));
            }
            // Custom fields are read back from the raw response text, not from the request.
            WriteCustomFields(request, vendor.GetResponse());

            request.EmitRow();


        } // S



        /// <summary>
        /// Logs only when a logfile input is present. The label depends on Mode(): 1 means update and
        /// 0 means add. Any other value logs just the class name, without the request body.
        /// </summary>
        protected internal void LogRequest(IScriptContext request, QBVendorComponent vendor)
        {


            String logfile = request.GetInput("logfile");
            if (!InputHelper.IsEmpty(logfile))
            {
                String message = "";
                if (Mode() == BuilderMode.Update)
                {
                    message = message + "Update request:\r\n" + vendor.GetRequestText() + "\r\n";
                }
                else if (Mode() == BuilderMode.Add)
                {
                    message = message + "Add request:\r\n" + vendor.GetRequestText() + "\r\n";
                }
                else
                {
                    message = message + InputHelper.TypeName(this) + " request sent\r\n";
                }
                // The line starts with CRLF so that successive entries in the shared log file stay
                // separated.
                FileLog.Open(logfile).Write(IOLevels.QBXML, "\r\n" + message);
            }
        }

        /// <summary>
        /// Writes the raw response to the same logfile used by Q, under a "Response:" header.
        /// </summary>
        protected internal void LogResponse(IScriptContext request, QBVendorComponent vendor)
        {

            String logfile = request.GetInput("logfile");
            if (!InputHelper.IsEmpty(logfile))
            {
                FileLog.Open(logfile).Write(IOLevels.QBXML, "\r\nResponse:\r\n" + vendor.GetResponse());
            }

        }



    }


}

using System;
using System.Data.Common;

namespace rqo150v
{
    internal class FuR : Fyi
    {
        public static string l =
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

Fyi.Q("", "Vendor") + Fyi.Q("Shipping", "Vendor") +

"<input name=eligiblefor1099         desc='Boolean indicating whether this vendor is eligible for 1099.'/>" +
"<input name=currencyname            desc='Name of the currency code used for this vendor. Requires QBXML Version 8.0 or higher.'/>" +
"<input name=currencyid              desc='Id of the currency code used for this vendor. Requires QBXML Version 8.0 or higher.'/>" +
"<input name=type                    desc='Type refers to a type of Vendor predefined within QuickBooks.'/>" +
"<input name=typeid                  desc='Type refers to a type of Vendor predefined within QuickBooks.'/>" +
"<input name=terms                   desc='A reference to terms of payment for this Customer or Vendor.'/>" +
"<input name=taxidentity             desc='The Federal Employer Identification Number (EIN); a string that identifies a 1099 recipient to the IRS. This property must be specified for Add operations if EligibleFor1099 is set to true.'/>" +
"<input name=salestaxcountry           desc='Identifies the country collecting applicable sales taxes. Only available in international editons of QuickBooks.'/>" +
"<input name=nameoncheck             desc='The name to be printed on checks.'/>";

        public static String bie =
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

Fyi.O("", "Vendor") + Fyi.O("Shipping", "Vendor") +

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
    Fyi.bhr;

        /// <summary>
        /// Copies each supplied input onto the request. A null value leaves its property untouched.
        /// Note that an empty string is still copied for most fields.
        /// </summary>
        protected internal void Y(lF dy, ylk rt)
        {


            try
            {

                if (dy.sw("name") != null)
                {
                    rt.Gk(dy.sw("name"));
                }
                if (dy.sw("accountnumber") != null)
                {
                    rt.t(dy.sw("accountnumber"));
                }
                if (dy.sw("company") != null)
                {
                    rt.Q(dy.sw("company"));
                }
                if (dy.sw("contact") != null)
                {
                    rt.Y(dy.sw("contact"));
                }
                if (dy.sw("creditlimit") != null)
                {
                    rt.O(dy.sw("creditlimit"));
                }
                if (dy.sw("alternatecontact") != null)
                {
                    rt.k(dy.sw("alternatecontact"));
                }
                if (dy.sw("phone") != null)
                {
                    rt.V(dy.sw("phone"));
                }
                if (dy.sw("alternatephone") != null)
                {
                    rt.i(dy.sw("alternatephone"));
                }


                // These fields have no typed setter and go through the generic GY property bag as
                // "Key=value" strings. S reads them back by the same keys.
                if (dy.sw("firstname") != null)
                {
                    rt.GY("FirstName=" + dy.sw("firstname"));
                }
                if (dy.sw("middleinitial") != null)
                {
                    rt.GY("MiddleInitial=" + dy.sw("middleinitial"));
                }
                if (dy.sw("lastname") != null)
                {
                    rt.GY("LastName=" + dy.sw("lastname"));
                }
                if (dy.sw("salutation") != null)
                {
                    rt.GY("Salutation=" + dy.sw("salutation"));
                }



                if (dy.sw("fax") != null)
                {
                    rt.e(dy.sw("fax"));
                }
                // Boolean inputs are skipped when empty as well as when null, so an empty value
                // never reaches the ylo.e conversion.
                if (!Hu.Fo(dy.sw("isactive")))
                {
                    rt.a(ylo.e(dy.sw("isactive")));
                }
                if (dy.sw("email") != null)
                {
                    rt.S(dy.sw("email"));
                }
                if (dy.sw("Cc") != null)
                {
                    rt.GY("Cc=" + dy.sw("Cc"));
                }
                if (dy.sw("notes") != null)
                {
                    rt.D(dy.sw("notes"));
                }
                if (!Hu.Fo(dy.sw("eligiblefor1099")))
                {
                    rt.W(ylo.e(dy.sw("eligiblefor1099")));
                }
                if (dy.sw("type") != null)
                {
                    rt.GQ(dy.sw("type"));
                }

                if (dy.sw("typeid") != null)
                {
                    rt.Gi(dy.sw("typeid"));
                }
                if (dy.sw("taxidentity") != null)
                {
                    rt.Gt(dy.sw("taxidentity"));
                }
                if (dy.sw("salestaxcountry") != null)
                {
                    rt.GY("SalesTaxCountry=" + dy.sw("salestaxcountry"));
                }
                if (dy.sw("terms") != null)
                {
                    rt.Gh(dy.sw("terms"));
                }
                // termsid is read here but is not declared among the inputs in l.
                if (dy.sw("termsid") != null)
                {
                    rt.GP(dy.sw("termsid"));
                }
                if (dy.sw("nameoncheck") != null)
                {
                    rt.X(dy.sw("nameoncheck"));
                }
                // Currency fields are skipped when empty, not just when null, unlike most text
                // fields above.
                if (!Hu.Fo(dy.sw("currencyname")))
                {
                    rt.GY("CurrencyName=" + dy.sw("currencyname"));
                }
                if (!Hu.Fo(dy.sw("currencyid")))
                {
                    rt.GY("CurrencyId=" + dy.sw("currencyid"));
                }
                // Both addresses are always rebuilt from the current request value, even when no
                // address inputs were given. R merges the prefixed inputs, with "" for the billing
                // address and "Shipping" for the ship address.
                rt.h(R(dy, "", rt.D()));
                rt.GY("ShipAddress=" + R(dy, "Shipping", rt.GY("ShipAddress")));


            }
            catch (System.Exception eh)
            {
                throw new Hk(eh);
            }
        }

        /// <summary>
        /// Sets custom fields only after the record exists. rt.Do() runs first in K, and rt.Dy()
        /// supplies the record id.
        /// </summary>
        protected internal void D(lF dy, ylk rt)
        {
            // The count of customfield_name entries drives the loop. The values are looked up by
            // the same index, so the names and values must line up position by position.
            int lastSet = dy.sC("customfield_name");
            bool setCustomField = false;
            if (lastSet > 0)
            {
                // When any custom names are supplied, GO is called with the id before the values
                // are set.
                rt.GO(rt.Dy());
            }
            for (int i = 0; i < lastSet; i++)
            {
                String custom_name = dy.sq("customfield_name", i);
                // Unnamed entries are skipped, and their values are ignored even if present.
                if (!Hu.Fo(custom_name))
                {
                    String custom_value = dy.sq("customfield_value", i);
                    // A missing value is sent as an empty string, which still sets the field.
                    custom_value = custom_value == null ? "" : custom_value;
                    rt.S(custom_name, custom_value);
                    setCustomField = true;
                }
            }
            // GO runs again only if at least one field was actually set. For example, two blank
            // names give one call, not two.
            if (setCustomField)
            {
                rt.GO(rt.Dy());
            }
        }

        /// <summary>
        /// Logs the response, then copies the stored record back into the outputs and commits a
        /// single output row with dx. Runs only after rt.Do() and the custom-field step.
        /// </summary>
        protected internal void S(lF dy, ylk rt)
        {


            a(dy, rt);

            dy.su("id", rt.Dy());
            dy.su("accountnumber", rt.U());
            dy.su("company", rt.W());
            dy.su("contact", rt.k());
            dy.su("creditlimit", rt.B());
            dy.su("alternatecontact", rt.l());
            dy.su("phone", rt.DD());
            dy.su("fax", rt.R());
            dy.su("isactive", Hu.FX(rt.p()));
            dy.su("alternatephone", rt.c());
            dy.su("firstname", rt.GY("FirstName"));
            dy.su("middleinitial", rt.GY("MiddleInitial"));
            dy.su("lastname", rt.GY("LastName"));
            dy.su("salutation", rt.GY("Salutation"));
            dy.su("notes", rt.DU());
            dy.su("email", rt.m());

            // The output key is lowercase "cc", while the input key is "Cc".
            dy.su("cc", rt.GY("Cc"));
            // eligiblefor1099 is always output, as "True" or "False", even when the input was
            // never given.
            if (rt.g())
            {
                dy.su("eligiblefor1099", "True");
            }
            else
            {
                dy.su("eligiblefor1099", "False");
            }
            // A null balance is output as an empty string rather than omitted.
            dy.su("balance", rt.f() ?? "");
            dy.su("nameoncheck", rt.Z());
            dy.su("type", rt.Dk());
            dy.su("typeid", rt.Dv());
            dy.su("terms", rt.DW());
            dy.su("termsid", rt.Df());
            dy.su("taxidentity", rt.Dc());
            dy.su("salestaxcountry", rt.GY("SalesTaxCountry"));
            dy.su("currencyname", rt.GY("CurrencyName"));
            dy.su("currencyid", rt.GY("CurrencyId"));

            p(dy, "", rt.D());
            p(dy, "Shipping", rt.GY("ShipAddress"));

            // The name is taken from the stored record, not from the input, so the output shows
            // the name as it was saved.
            dy.su("name", rt.DT());
            dy.su("editsequence", rt.GY("EditSequence"));
            // Time stamps are output only when present, so empty values do not overwrite the
            // output.
            if (!Hu.Fo(rt.GY("TimeCreated")))
            {
                dy.su("timecreated", rt.GY("TimeCreated"));
            }
            if (!Hu.Fo(rt.GY("TimeModified")))
            {
                dy.su("timemodified", rt.GY("TimeModified"));
            }
            // Custom fields are read back from the raw response text, not from the request.
            f(dy, rt.Dl());

            dy.dx();


        } // S



        /// <summary>
        /// Logs only when a logfile input is present. The label depends on dM(): 1 means update and
        /// 0 means add. Any other value logs just the class name, without the request body.
        /// </summary>
        protected internal void Q(lF dy, ylk rt)
        {


            String logfile = dy.sw("logfile");
            if (!Hu.Fo(logfile))
            {
                String rp = "";
                if (dM() == 1)
                {
                    rp = rp + "Update request:\r\n" + rt.DA() + "\r\n";
                }
                else if (dM() == 0)
                {
                    rp = rp + "Add request:\r\n" + rt.DA() + "\r\n";
                }
                else
                {
                    rp = rp + Hu.Qn(this) + " request sent\r\n";
                }
                // The line starts with CRLF so that successive entries in the shared log file stay
                // separated.
                iA.p(logfile).c(2, "\r\n" + rp);
            }
        }

        /// <summary>
        /// Writes the raw response to the same logfile used by Q, under a "Response:" header.
        /// </summary>
        protected internal void a(lF dy, ylk rt)
        {

            String logfile = dy.sw("logfile");
            if (!Hu.Fo(logfile))
            {
                iA.p(logfile).c(2, "\r\nResponse:\r\n" + rt.Dl());
            }

        }



    }


}

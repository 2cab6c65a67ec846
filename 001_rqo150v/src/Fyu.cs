using System;
using System.Text;
using System.Security;

namespace rqo150v
{
    class Fyu : QBEntityBase, Dk, Fj
    {
        public void K(lF a)
        {
            context = a;
            request = a.dK();
            Hu.W(a.dd(), request, false);
            FFi.n(a, request);
            FFi.f(a, request);

            string user = request.dv("user");

            string mergetype = a.sw("Type");
            string fromid = a.sw("MergeFromId");
            string fromname = a.sw("MergeFromName");
            string toid = a.sw("MergeToId");
            string toname = a.sw("MergeToName");
            string version = request.dv("qbxmlversion");

            bool bShipToHandling = Hu.h(a.sw("OverwriteDuplicateShipToAddr"), false); 

            if (Hu.Fo(fromid) && Hu.Fo(fromname))
            {
                throw new Hk("Either the MergeFromId or MergeFromName must be specified.");
            }
            if (Hu.Fo(toid) && Hu.Fo(toname))
            {
                throw new Hk("Either the MergeToId or MergeToName must be specified.");
            }

            jn fromtype = setListType(mergetype, fromid, fromname);
            jn totype = setListType(mergetype, toid, toname);

            RD rd = new RD();
            rd.du("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            rd.du("<?qbxml version=\"" + version + "\"?>");
            rd.du("<QBXML><QBXMLMsgsRq onError=\"stopOnError\"><ListMergeRq>");
            rd.du("<ListMergeType>" + SecurityElement.Escape(mergetype) + "</ListMergeType>");
            rd.du("<MergeFrom><ListID>" + fromtype.W("id") + "</ListID><EditSequence>" + fromtype.W("editsequence") + "</EditSequence></MergeFrom>");
            rd.du("<MergeTo><ListID>" + totype.W("id") + "</ListID><EditSequence>" + totype.W("editsequence") + "</EditSequence></MergeTo>");
            if (Hu.n(jz.e(version, ".")[0], 0) > 8)
            {
                rd.du("<SameShipAddrOk>" + (bShipToHandling ? "1": "0") + "</SameShipAddrOk>");
            }
            rd.du("</ListMergeRq></QBXMLMsgsRq></QBXML>");
            request.dK("rawxml", rd.ToString());

            results.Clear();
            try
            {
                (a as ly).r(new FmP(), request, this);
                a.su("success", "True");
            }
            catch (Exception e3)
            {
                a.su("success", "False");
                a.su("errormessage", e3.GetBaseException().Message);
            }

            a.dx();
        }
        private jn setListType(string tabletype, string id, string name)
        {
            jn type = new jn();
            tu t = context.dK();
            Hu.W(request, t, false);
            if (!Hu.Fo(id))
            {
                t.dK("id", id);
            }
            if (!Hu.Fo(name))
            {
                t.dK("name", name);
            }
            string listid = "";
            string editsequence = "";
            tu[] accts = null;
            if (tabletype.ToLower().Equals("account"))
            {
                accts = (context as ly).so(new Fmo(), t);
            }
            else if (tabletype.ToLower().Equals("customer"))
            {
                accts = (context as ly).so(new FEv(), t);
            }
            else if (tabletype.ToLower().Equals("vendor"))
            {
                accts = (context as ly).so(new Fvk(), t);
            }
            if (accts == null || accts.Length == 0)
            {
                throw new Hk("Could not find " + tabletype + " with " + (Hu.Fo(id) ? "Name \'" + name + "\'." : "Id \'" + id + "\'."));
            }
            foreach (tu u in accts)
            {
                listid = u.dv("qb:id");
                editsequence = u.dv("qb:editsequence");
            }
            type.g("id", listid);
            type.g("editsequence", editsequence);

            return type;
        }

        public string o()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<rsb:info title='ListMerge' description='Merge two Accounts, Customers, or Vendors. Requires QBXML Version 7.0 or higher.' >");
            sb.Append("<input name='Type'                           required='true'      desc='The type of the object to be merged.' values='Account,Customer,Vendor'  />");
            sb.Append("<input name='MergeFromId'                    required='false'     desc='The Id of the object to be merged into another object. Either the name or Id must be specified for the From object.'  />");
            sb.Append("<input name='MergeFromName'                  required='false'     desc='The name of the object to be merged into another object. Either the name or Id must be specified for the From object.'  />");
            sb.Append("<input name='MergeToId'                      required='false'     desc='The Id of the object into which another object is merged. Either the name or Id must be specified for the To object.'  />");
            sb.Append("<input name='MergeToName'                    required='false'     desc='The name of the object into which another object is merged. Either the name or Id must be specified for the To object.'  />");
            sb.Append("<input name='OverwriteDuplicateShipToAddr'   required='false'     desc='If set to true, shipping addresses with the same name will be overwritten with the addresses in the object you are merging to.'  />");
            sb.Append("<output name='Success'       desc='Whether the two objects were successfully merged.'  />");
            sb.Append("<output name='ErrorMessage'  desc='The error message if there is a failure.'  />");
            sb.Append("</rsb:info>");
            return sb.ToString();
        }

        public void s(tu a)
        {
            ll temp = ((tE)a).l();

            results.Add(temp);
        }
    }
}

using System.Collections.Generic;

namespace rqo150v
{
    class QBXmlVersionLookup : IRowReceiver
    {
        private UntypedList rows = new UntypedList();

        public string GetSupportedVersion(IScriptContext a, AttributeItem c)
        {
            string maxresults = c.GetValue("maxresults");
            c.SetValue("maxresults", "");

            string qbxml = "<?xml version=\"1.0\" ?>" +
                            "<?qbxml version=\"6.0\"?>" +
                            "<QBXML>" +
                            "<QBXMLMsgsRq onError=\"stopOnError\">" +
                            "<HostQueryRq/>" +
                            "</QBXMLMsgsRq>" +
                            "</QBXML>";

            string prevtemplate = c.GetValue("rawxml");
            string prevoperation = c.GetValue("objecttype");
            c.SetValue("rawxml", qbxml);
            c.SetValue("objecttype", "List");

            (a as ScriptRunner).RunOperation(new FmP(), c, this);

            c.SetValue("rawxml", prevtemplate);
            c.SetValue("objecttype", prevoperation);
            c.SetValue("maxresults", maxresults);

            if (rows.Size() > 0)
            {
                AttributeItem t = (AttributeItem)rows.Get(0);
                int idx = t.CountValues("qb:supportedqbxmlversion");
                if (idx > 0)
                {
                    return t.GetValueAt("qb:supportedqbxmlversion", idx - 1);
                }
            }

            return "8.0";
        }
        public void ReceiveRow(AttributeItem a)
        {
            rows.Add(a);
        }
    }
}

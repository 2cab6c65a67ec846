using System.Collections.Generic;
using System.Collections;

namespace rqo150v
{
    /// <summary>
    /// Asks the host which qbXML versions it supports and takes the last one listed.
    /// </summary>
    class QBXmlVersionLookup : IRowReceiver
    {
        private ArrayList rows = new ArrayList();

        public string GetSupportedVersion(IScriptContext context, AttributeItem request)
        {
            // Maxresults is cleared so that it cannot limit the host query, and it is restored
            // afterwards.
            string maxresults = request.GetValue("maxresults");
            request.SetValue("maxresults", "");

            string qbxml = "<?xml version=\"1.0\" ?>" +
                            "<?qbxml version=\"6.0\"?>" +
                            "<QBXML>" +
                            "<QBXMLMsgsRq onError=\"stopOnError\">" +
                            "<HostQueryRq/>" +
                            "</QBXMLMsgsRq>" +
                            "</QBXML>";

            // Rawxml and objecttype are swapped for the host query and put back after the run, so
            // the caller's request keeps its own values.
            string prevtemplate = request.GetValue("rawxml");
            string prevoperation = request.GetValue("objecttype");
            request.SetValue("rawxml", qbxml);
            request.SetValue("objecttype", "List");

            (context as ScriptRunner).RunOperation(new FmP(), request, this);

            request.SetValue("rawxml", prevtemplate);
            request.SetValue("objecttype", prevoperation);
            request.SetValue("maxresults", maxresults);

            if (rows.Count > 0)
            {
                AttributeItem hostRow = (AttributeItem)rows[0];
                int versionCount = hostRow.CountValues("qb:supportedqbxmlversion");
                if (versionCount > 0)
                {
                    // The last listed version is used, not the first.
                    return hostRow.GetValueAt("qb:supportedqbxmlversion", versionCount - 1);
                }
            }

            // With no row or no listed version, 8.0 is returned.
            return "8.0";
        }
        public void ReceiveRow(AttributeItem row)
        {
            rows.Add(row);
        }
    }
}

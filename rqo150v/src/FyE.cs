/*
 * Tests connectivity: it builds a fresh request that holds only the connection settings and the
 * version value, then runs FWE inline on it.
 */
using System.Text;

namespace rqo150v
{
    class FyE : QBEntityBase, IQBOperation
    {
        public void Run(IScriptContext scriptContext)
        {
            // A new item is used instead of a copy of the script inputs, so only the two defaults
            // below reach FWE.
            request = scriptContext.NewItem();

            RequestDefaults.AddConnectionSettings(scriptContext, request);
            RequestDefaults.AddQBXmlVersion(scriptContext, request);

            (scriptContext as ScriptRunner).RunOperationInline(new FWE(), request);
        }

        public string GetDescription()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<rsb:info                     desc='Test the connection to see if we can communicate with QuickBooks.'>");
            sb.Append("<output name='success'        desc='Whether the test was successful or not.' />");
            sb.Append("</rsb:info>");
            return sb.ToString();
        }
    }
}

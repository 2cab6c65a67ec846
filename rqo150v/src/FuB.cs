using System;
using System.Data.Common;

namespace rqo150v
{
    internal class FuB : QBVendorBuilder, IQBOperation
    {
        /// <summary>
        /// Builds the vendor request from the caller's inputs, then either submits it or writes it
        /// to a file. Any exception, including the missing-name check, is rethrown wrapped in QBOperationException.
        /// </summary>
        public void Run(IScriptContext request)
        {
            QBVendorComponent vendor = new QBVendorComponent();
            try
            {
                ConnectVendor(request, vendor);

                // The name is the only required input. It is checked after ConnectVendor so the check sees
                // the inputs as ConnectVendor leaves them.
                if (InputHelper.IsEmpty(request.GetInput("name")))
                {
                    throw new QBOperationException("Vendor name is missing.");
                }
                // Q logs the request after Y has filled it, so the log shows the full request.
                SetFields(request, vendor);
                LogRequest(request, vendor);

                if (InputHelper.IsEmpty(request.GetInput("writetofile")))
                {
                    vendor.Add();
                    SetCustomFields(request, vendor);
                    ReturnResult(request, vendor);
                }
                else
                {
                    // In file mode nothing is sent and no custom fields or outputs are produced.
                    // The flag marks the request so the whole request is written.
                    vendor.Option("FullRequest=True");
                    WriteToFile(request, vendor.GetRequestText());
                }
            }
            catch (System.Exception ex)
            {
                throw new QBOperationException(ex);
            }
        }
        public string GetDescription()
        {

            StringBuffer sb = new StringBuffer();

            sb.Append("<rsb:info                   desc='Adds a Vendor in QuickBooks.'>");
            sb.Append(QBBuilderBase.WriteToFileInputInfo);
            sb.Append(QBBuilderBase.LogFileInputInfo);
            sb.Append(QBBuilderBase.QbxmlVersionInputInfo);

            sb.Append(@"<input name=name            desc='The name of the vendor.' required=true default=''/>");
            sb.Append("<input name='outputitem'         desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem,expenseitem,linkedtxn'/>");

            sb.Append(QBVendorBuilder.InputInfo);

            sb.Append(QBBuilderBase.CustomFieldInputInfo);

            sb.Append(QBVendorBuilder.OutputInfo);

            sb.Append("</rsb:info>");

            return sb.ToString();
        }
        /// <summary>
        /// A value of 0 marks this operation as an add. Q relies on it to label the logged request.
        /// </summary>
        protected internal override int Mode()
        {
            return 0;
        }

    }


}

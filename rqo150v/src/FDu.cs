/*
 * Adds a check through a QBCheckComponent, or writes its request text to a file instead of adding
 * it. Run connects, sets fields and logs the request, then branches on the writetofile input.
 * GetDescription assembles the descriptor markup from shared builder fragments.
 */
namespace rqo150v
{
    class FDu:QBCheckBuilder, IQBOperation
    {
        public void Run(IScriptContext request)
        {
            QBCheckComponent builder = new QBCheckComponent();
            this.ConnectCheck(request, builder);
            this.SetFields(request, builder);
            this.LogRequest(request, builder);
            // Any non-empty writetofile value skips the add.
            bool writeToFile = !InputHelper.IsEmpty(request.GetInput("writetofile"));
            if (!writeToFile)
            {
                builder.Add();
                // Custom fields are applied only after Add, then the result is returned.
                SetCustomFields(request, builder);
                ReturnResult(request, builder);
                return;
            }
            // The option is set before GetRequestText is read, so it applies to the text that is
            // written.
            builder.Option("FullRequest=True");
            WriteToFile(request, builder.GetRequestText());
        }
        public string GetDescription()
        {
            // Fragments are appended in order: general inputs, check inputs, custom fields, line
            // inputs, then outputs.
            StringBuffer info = new StringBuffer();
            info.Append("<rsb:info                   desc='Adds a Check in QuickBooks.'>");
            info.Append(QBBuilderBase.WriteToFileInputInfo);
            info.Append(QBBuilderBase.LogFileInputInfo);
            info.Append(QBBuilderBase.QbxmlVersionInputInfo);
            info.Append("<input name='outputitem'         desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem,expenseitem'/>");
            info.Append(InputInfo());
            info.Append(QBBuilderBase.CustomFieldInputInfo);
            info.Append(ItemLineInputInfo());
            info.Append(this.ExpenseLineInputInfo());
            info.Append(QBCheckBuilder.OutputInfo);
            info.Append(QBCheckBuilder.ItemLineOutputInfo);
            info.Append(QBCheckBuilder.ExpenseLineOutputInfo);
            info.Append("</rsb:info>");
            return info.ToString();
        }
        protected internal override int Mode()
        {
            return 0;
        }
    }
}

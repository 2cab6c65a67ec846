/*
 * Builds a credit card charge request from script inputs, logs it, then either submits it and
 * returns the result or writes the request text to a file. GetDescription assembles the markup
 * that describes the operation's inputs and outputs.
 */
namespace rqo150v
{
  class FDE:QBCreditCardChargeBuilder, IQBOperation
  {
    public void Run(IScriptContext input)
    {
      QBCreditCardChargeComponent request = new QBCreditCardChargeComponent();
      ConnectCreditCardCharge(input, request);
      SetFields(input, request);
      LogRequest(input, request);
      // An empty writetofile input submits the request; any value writes the text to a file
      // instead, so Add is skipped.
      if (InputHelper.IsEmpty(input.GetInput("writetofile"))) {
        request.Add();
        SetCustomFields(input, request);
        ReturnResult(input, request);
      }
      else {
        // This option is set before the request text is read.
        request.Option("FullRequest=True");
        WriteToFile(input, request.GetRequestText());
      }
    }

    public string GetDescription() {
	// Fragments are appended inside one rsb:info element, so the closing tag must come last.
	StringBuffer info = new StringBuffer();
	info.Append("<rsb:info             desc='Adds a Credit card charge in QuickBooks.'>");
	info.Append("<input name='outputitem'         desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem,expenseitem'/>");
	info.Append(QBBuilderBase.WriteToFileInputInfo);
	info.Append(QBBuilderBase.LogFileInputInfo);
	info.Append(QBBuilderBase.QbxmlVersionInputInfo);
	info.Append(InputInfo());
	info.Append(QBCreditCardChargeBuilder.OutputInfo);
	info.Append("</rsb:info>");
	return info.ToString();
	}
    protected internal override int Mode() {
	return 0;
    }
  }
}

/*
 * Adds a credit card credit in QuickBooks: Run links a QBCreditCardCreditComponent to the request,
 * fills in its fields and logs it, then either submits it or writes its request text to a file,
 * based on the writetofile input. GetDescription builds the rsb:info markup that lists this
 * operation's inputs and outputs.
 */
using System;
using System.Data.SqlTypes;


using rqo150v;

namespace rqo150v{
  /// <summary>
  /// 
	/// Adds a Credit card credit in QuickBooks.
	/// 
  /// </summary>	
	internal class FDq:QBCreditCardCreditBuilder, IQBOperation {
		public FDq() {
		}
		
		protected internal override int Mode() {
		  int mode = 0;
			
		return mode;
		}
		
		public void Run(IScriptContext request) {		
		  
			QBCreditCardCreditComponent credit = new QBCreditCardCreditComponent();
			ConnectCreditCardCredit(request, credit);
			
			SetFields(request, credit);
			LogRequest(request, credit);
			
			// An empty writetofile input means the credit is submitted through Add, while any
			// value writes the request text to a file instead and skips Add.
			if(InputHelper.IsEmpty(request.GetInput("writetofile"))){
			  credit.Add();
			  
			  // Custom fields are set only in the submit branch and only after Add has run.
			  SetCustomFields(request, credit);
			  
			  ReturnResult(request, credit);
			}else{
			  // This option is set before GetRequestText is read, so it affects the text that gets
			  // written.
			  credit.Option("FullRequest=True");
			  WriteToFile(request, credit.GetRequestText());
			}
		}
		
		
		
		public String GetDescription() {
		  StringBuffer info = new StringBuffer();
			info.Append("<rsb:info "
			        + "             desc='Adds a Credit card credit in QuickBooks.'>");
			
			info.Append(QBBuilderBase.WriteToFileInputInfo);
			info.Append(QBBuilderBase.LogFileInputInfo);
			
			// opción: "outputitem" (default="transaction")
			info.Append("<input name='outputitem'"
			        + "         desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.'"
			        + " default='transaction'"
			        + " values='transaction,lineitem,expenseitem'/>");
			
			info.Append(QBBuilderBase.QbxmlVersionInputInfo);
			info.Append(InputInfo());
			
			info.Append(QBCreditCardCreditBuilder.OutputInfo);
			info.Append("</rsb:info>");
			
			String description = info.ToString();
			
			return description;
		}
	}
}

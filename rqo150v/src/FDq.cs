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
		  int P = 0;
			
		return P;
		}
		
		public void Run(IScriptContext c) {		
		  
			QBCreditCardCreditComponent d = new QBCreditCardCreditComponent();
			ConnectCreditCardCredit(c, d);
			
			SetFields(c, d);
			LogRequest(c, d);
			
			// When writetofile is set, the request is built and sent, and results are written;
			// otherwise only the full request text is returned.
			if(InputHelper.IsEmpty(c.GetInput("writetofile"))){
			  d.Add();
			  
			  SetCustomFields(c, d);
			  
			  ReturnResult(c, d);
			}else{
			  // FullRequest=True is set before d.O() so the returned text covers the whole
			  // request.
			  d.Option("FullRequest=True");
			  WriteToFile(c, d.GetRequestText());
			}
		}
		
		
		
		/// <summary>
		/// Describes the inputs; outputitem picks whether each row is a transaction, line item or
		/// expense item.
		/// </summary>
		public String GetDescription() {
		  StringBuffer bs = new StringBuffer();
			bs.Append("<rsb:info "
			        + "             desc='Adds a Credit card credit in QuickBooks.'>");
			
			bs.Append(QBBuilderBase.WriteToFileInputInfo);
			bs.Append(QBBuilderBase.LogFileInputInfo);
			
			// opción: "outputitem" (default="transaction")
			bs.Append("<input name='outputitem'"
			        + "         desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.'"
			        + " default='transaction'"
			        + " values='transaction,lineitem,expenseitem'/>");
			
			bs.Append(QBBuilderBase.QbxmlVersionInputInfo);
			bs.Append(InputInfo());
			
			bs.Append(QBCreditCardCreditBuilder.OutputInfo);
			bs.Append("</rsb:info>");
			
			String X = bs.ToString();
			
			return X;
		}
	}
}

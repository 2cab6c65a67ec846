/*
 * Adds a ReceivePayment in QuickBooks: Run connects the component, sets the header from the inputs
 * and logs the request. It then either sends the add or, when writetofile is given, writes the
 * full request text instead. GetDescription returns the rsb:info markup listing inputs and
 * outputs.
 */
using System;
namespace rqo150v{
	internal class Fuq: QBReceivePaymentBuilder, IQBOperation{
		
		public string GetDescription(){
			StringBuffer info = new StringBuffer();
			info.Append("<rsb:info                   desc='Adds a ReceivePayment in QuickBooks.'>");
			info.Append(QBBuilderBase.WriteToFileInputInfo);
			info.Append(QBBuilderBase.LogFileInputInfo);
			info.Append(QBBuilderBase.QbxmlVersionInputInfo);
			info.Append("<input name='amount'        desc='The amount of the payment received from the Customer. This property is required.' />");
			info.Append("<input name='outputitem'         desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,applyto'/>");
			info.Append(InputInfo());
			info.Append(QBBuilderBase.CustomFieldInputInfo);
			info.Append(QBReceivePaymentBuilder.OutputInfo);
			info.Append("</rsb:info>");
			return info.ToString();
		}
		
		public void Run(IScriptContext request){
			QBReceivePaymentComponent payment = new QBReceivePaymentComponent();
			try{
				ConnectReceivePayment(request, payment);
				SetHeader(request, payment);
				LogRequest(request, payment);
				// An empty writetofile means send: Add, then custom fields, then a result carrying
				// the success message; otherwise the request is only serialized with
				// FullRequest=True.
				if(InputHelper.IsEmpty(request.GetInput("writetofile"))){
					payment.Add();
					SetCustomFields(request, payment);
					this.ReturnResult(request, payment, "Add ReceivePayment Success.");
				}else{
					payment.Option("FullRequest=True");
					WriteToFile(request, payment.GetRequestText());
				}
			}catch(System.Exception ex){
				throw new QBOperationException(ex);
			}
		}
		
		protected internal override int Mode(){
			return 0;
		}
	}
}

using System;
using System.Web;
using System.Windows.Forms;

namespace rqo150v {
	/// <summary>
	/// Add-deposit operation: mode 0 means every line in the request is added fresh.
	/// </summary>
	internal class FDt : QBDepositBuilder, IQBOperation {

		//This method is responsible for handling an individual request.
		public void Run(IScriptContext request) {
			QBDepositComponent deposit = new QBDepositComponent();
			this.ConnectDeposit(request, deposit);
			this.SetHeader(request, deposit);
			this.LogRequest(request, deposit);
			// Without writetofile the deposit is sent, custom fields are applied, and results are
			// written as rows; with it only the request text goes to WriteToFile.
			if (InputHelper.IsEmpty(request.GetInput("writetofile"))) {
				deposit.Add();
				this.SetCustomFields(request, deposit);
				this.ReturnResult(request, deposit);
			} else {
				deposit.Option("FullRequest=True");
				this.WriteToFile(request, deposit.GetRequestText());
			}
		}

		public string GetDescription() {
			StringBuffer info = new StringBuffer();
			info.Append("<rsb:info                   desc='Adds a Deposit in QuickBooks.'>");
			info.Append(QBBuilderBase.WriteToFileInputInfo);
			info.Append(QBBuilderBase.LogFileInputInfo);
			info.Append(QBBuilderBase.QbxmlVersionInputInfo);
			info.Append("<input name='outputitem'         desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem'/>");
			info.Append(this.InputInfo());
			info.Append(this.LineInputInfo());
			info.Append(QBDepositBuilder.OutputInfo);
			info.Append(QBBuilderBase.CustomFieldInputInfo);
			info.Append(QBDepositBuilder.LineOutputInfo);
			info.Append("</rsb:info>");
			return info.ToString();
		}

		protected internal override int Mode() {
			return 0;
		}
	}
}

using System;
using System.Text;

namespace rqo150v
{
	/// <summary>
	/// Tests the connection: opens a session on the company file and ends it.
	/// </summary>
	internal class FWE : IQBOperation
	{
		public void Run(IScriptContext context)
		{
			QBConnection connection = new QBConnection(null);
			connection.ApplyConnectionSettings(context.GetInputs());
			connection.OpenConnection();
			connection.CloseConnection();
			context.SetOutput("success", "True");
			context.EmitRow();
		}

		public string GetDescription()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<rsb:info desc='Opens and closes a session with the accounting package.'>");
			sb.Append("<output name='success' desc='Whether the test was successful.' />");
			sb.Append("</rsb:info>");
			return sb.ToString();
		}
	}
}

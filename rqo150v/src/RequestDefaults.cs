using System;
using System.Text;

namespace rqo150v
{
	/// <summary>
	/// What the generic operations put into every request item: the connection settings and the
	/// qbXML version the accounting package supports.
	/// </summary>
	internal static class RequestDefaults
	{
		// copies the connection settings (_connection) into the request, where it lacks them
		public static void AddConnectionSettings(IScriptContext context, AttributeItem request)
		{
			AttributeItem conn = ((ScriptLanguageService)context.GetService("language.service")).GetItem("_connection");
			foreach (string name in conn.GetNames())
			{
				if (request.CountValues(name) == 0)
				{
					request.SetValue(name, conn.GetValue(name));
				}
			}
		}

		// the qbXML version: as given, or the newest the accounting package supports
		public static void AddQBXmlVersion(IScriptContext context, AttributeItem request)
		{
			if (InputHelper.IsEmpty(request.GetValue("qbxmlversion")))
			{
				request.SetValue("qbxmlversion", new QBXmlVersionLookup().GetSupportedVersion(context, request));
			}
		}

		// the connection settings as a connection string
		public static string GetConnectionString(IScriptContext context)
		{
			AttributeItem conn = ((ScriptLanguageService)context.GetService("language.service")).GetItem("_connection");
			StringBuilder sb = new StringBuilder();
			foreach (string name in conn.GetNames())
			{
				sb.Append(name).Append("=").Append(conn.GetValue(name)).Append(";");
			}
			return sb.ToString();
		}

		// the pseudo columns: the inputs, echoed on every row
		public static void AddPseudoColumns(AttributeItem row, IScriptContext context)
		{
			InputHelper.CopyAttributes(context.GetInputs(), row, false);
		}
	}
}

using System;
using System.Text.RegularExpressions;

namespace rqo150v
{
	/// <summary>
	/// The start: "rqo150v.exe OPERATION [name=value ...]" runs one operation of the registry and
	/// prints each row as name=value lines, rows separated by a blank line. Connection settings
	/// (CompanyFile, QBPOS, ...) are given the same way; they are inputs too and go to the _connection item.
	/// "rqo150v.exe connector [port] APPNAME PASSWORD [name=value ...]" serves the remote connector RemoteConnectorServer
	/// for that application, the settings making its connection string, until stopped.
	/// </summary>
	internal class Program : IRowReceiver
	{
		private System.IO.TextWriter output;
		private bool wroteRow;

		public Program(System.IO.TextWriter output)
		{
			this.output = output;
		}

		public static int Main(string[] args)
		{
			if (args.Length == 0)
			{
				Console.Error.WriteLine("usage: rqo150v.exe OPERATION [name=value ...] | connector [port] APPNAME PASSWORD [name=value ...]");
				return 2;
			}
			try
			{
				if (args[0] == "connector")
				{
					int port = 0, at = args.Length > 1 && int.TryParse(args[1], out port) ? 2 : 1;
					if (args.Length < at + 2)
					{
						Console.Error.WriteLine("usage: rqo150v.exe connector [port] APPNAME PASSWORD [name=value ...]");
						return 2;
					}
					ConnectorOwner owner = new ConnectorOwner();
					RemoteConnectorServer server = new RemoteConnectorServer(owner, null);
					owner.Status += (id, message) => Console.WriteLine(message);
					server.AddApplication(args[at], args[at + 1], string.Join(" ", args, at + 2, args.Length - at - 2), 0);
					server.SetLocalPort(at == 2 ? port : 2080);
					server.SetSynchronous(true);
					server.SetListening(true);
					return 0;
				}
				new Program(Console.Out).Run(args);
				return 0;
			}
			catch (Exception e)
			{
				ComponentException code = e as ComponentException;
				Console.Error.WriteLine("error" + (code != null ? " " + code.Code() : "") + ": " + e.Message);
				return 1;
			}
		}

		public void Run(string[] args)
		{
			IQBOperation operation = QBEntityBase.operations.CreateOperation(args[0]);
			AttributeItem input = new OpenAttributeItem();
			SharedItems items = new SharedItems();
			AttributeItem connection = items.GetItem("_connection");
			AttributeItem query = items.GetItem("_query");
			for (int i = 1; i < args.Length; i++)
			{
				int eq = args[i].IndexOf('=');
				if (eq <= 0)
				{
					throw new QBOperationException("The argument " + args[i] + " is not of the form name=value.");
				}
				string name = args[i].Substring(0, eq);
				string value = args[i].Substring(eq + 1);
				if (Array.Exists(QBConnection.settings, s => s.Equals(name, StringComparison.OrdinalIgnoreCase)))
				{
					connection.SetValue(name, value);
				}
				else if (!Regex.IsMatch(operation.GetDescription(), "name\\s*=\\s*['\"]" + Regex.Escape(name.Split('#')[0]) + "#?['\"]", RegexOptions.IgnoreCase))
				{
					// an input the operation does not take itself: a column of the table it runs on
					query.SetValue("column#", name.Split('#')[0]);
				}
				input.SetValue(name, value);
			}
			// the settings as the connection string the operations read as conn
			string settings = string.Join(";", Array.ConvertAll(connection.GetNames(), n => n + "=" + connection.GetValue(n)));
			if (input.CountValues("conn") == 0 && settings.Length > 0)
			{
				input.SetValue("conn", settings);
			}
			// what the statement layer gives each run: the hash codes that key its caches
			connection.SetValue("_hashcode", settings.GetHashCode().ToString());
			query.SetValue("_hashcode", string.Join(" ", args).GetHashCode().ToString());
			// and the table the run is on
			query.SetValue("table", input.GetValue("tablename") ?? input.GetValue("entityname"));
			operation.Run(new ScriptRunner(input, items, this));
		}

		public void ReceiveRow(AttributeItem row)
		{
			if (wroteRow)
			{
				output.WriteLine();
			}
			wroteRow = true;
			foreach (string name in row.GetNames())
			{
				for (int i = 0; i < row.CountValues(name); i++)
				{
					output.WriteLine(name + "=" + row.GetValueAt(name, i));
				}
			}
		}
	}
}

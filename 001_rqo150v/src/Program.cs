using System;
using System.Text.RegularExpressions;

namespace rqo150v
{
	/// <summary>
	/// The start: "rqo150v.exe OPERATION [name=value ...]" runs one operation of the registry and
	/// prints each row as name=value lines, rows separated by a blank line. Connection settings
	/// (CompanyFile, QBPOS, ...) are given the same way; they are inputs too and go to the _connection item.
	/// "rqo150v.exe connector [port] APPNAME PASSWORD [name=value ...]" serves the remote connector FPH
	/// for that application, the settings making its connection string, until stopped.
	/// </summary>
	internal class Program : Fj
	{
		private System.IO.TextWriter a;
		private bool b;

		public Program(System.IO.TextWriter output)
		{
			a = output;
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
					FyR owner = new FyR();
					FPH server = new FPH(owner, null);
					owner.Status += (id, message) => Console.WriteLine(message);
					server.p(args[at], args[at + 1], string.Join(" ", args, at + 2, args.Length - at - 2), 0);
					server.xL(at == 2 ? port : 2080);
					server.l(true);
					server.xw(true);
					return 0;
				}
				new Program(Console.Out).Run(args);
				return 0;
			}
			catch (Exception e)
			{
				FHm code = e as FHm;
				Console.Error.WriteLine("error" + (code != null ? " " + code.S() : "") + ": " + e.Message);
				return 1;
			}
		}

		public void Run(string[] args)
		{
			Dk op = QBEntityBase.operations.k(args[0]);
			tu input = new tE();
			tk items = new tk();
			tu connection = items.a("_connection");
			tu query = items.a("_query");
			for (int i = 1; i < args.Length; i++)
			{
				int eq = args[i].IndexOf('=');
				if (eq <= 0)
				{
					throw new Hk("The argument " + args[i] + " is not of the form name=value.");
				}
				string name = args[i].Substring(0, eq);
				string value = args[i].Substring(eq + 1);
				if (Array.Exists(FRv.settings, s => s.Equals(name, StringComparison.OrdinalIgnoreCase)))
				{
					connection.dK(name, value);
				}
				else if (!Regex.IsMatch(op.o(), "name\\s*=\\s*['\"]" + Regex.Escape(name.Split('#')[0]) + "#?['\"]", RegexOptions.IgnoreCase))
				{
					// an input the operation does not take itself: a column of the table it runs on
					query.dK("column#", name.Split('#')[0]);
				}
				input.dK(name, value);
			}
			// the settings as the connection string the operations read as conn
			string settings = string.Join(";", Array.ConvertAll(connection.dq(), n => n + "=" + connection.dv(n)));
			if (input.ds("conn") == 0 && settings.Length > 0)
			{
				input.dK("conn", settings);
			}
			// what the statement layer gives each run: the hash codes that key its caches
			connection.dK("_hashcode", settings.GetHashCode().ToString());
			query.dK("_hashcode", string.Join(" ", args).GetHashCode().ToString());
			// and the table the run is on
			query.dK("table", input.dv("tablename") ?? input.dv("entityname"));
			op.K(new ly(input, items, this));
		}

		public void s(tu row)
		{
			if (b)
			{
				a.WriteLine();
			}
			b = true;
			foreach (string name in row.dq())
			{
				for (int i = 0; i < row.ds(name); i++)
				{
					a.WriteLine(name + "=" + row.db(name, i));
				}
			}
		}
	}
}

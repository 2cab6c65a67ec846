using System.Collections.Generic;
using System.IO;
using System.Linq;
using rqo150v;

namespace Security.Tests
{
	/// <summary>
	/// Runs the 001 start as the command line does, with a company file of the stand-in.
	/// </summary>
	internal static class QbCompany
	{
		// the rows an operation gives
		internal sealed class Rows : IRowReceiver
		{
			public List<AttributeItem> All = new List<AttributeItem>();

			public void ReceiveRow(AttributeItem a)
			{
				All.Add(a);
			}
		}

		// what the start prints for the arguments, with CompanyFile=file added when a file is given
		public static string Start(string file, params string[] args)
		{
			StringWriter output = new StringWriter();
			new Program(output).Run(file == null ? args : args.Concat(new[] { "CompanyFile=" + file }).ToArray());
			return output.ToString().Replace("\r\n", "\n");
		}

		// a list record as the company file keeps it
		public static string Named(string kind, string id, string name, string more = "")
		{
			return "<" + kind + "Ret><ListID>" + id + "</ListID><Name>" + name + "</Name><FullName>" + name + "</FullName>" + more + "</" + kind + "Ret>";
		}
	}
}

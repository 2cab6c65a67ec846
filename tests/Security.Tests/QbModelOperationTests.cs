using System;
using System.IO;
using rqo150v;
using Xunit;

namespace Security.Tests
{
	public class QbModelOperationTests : IDisposable
	{
		private readonly string file = Path.GetTempFileName();
		private readonly string request = Path.GetTempFileName();

		public void Dispose()
		{
			File.Delete(file);
			File.Delete(request);
		}

		private string Start(params string[] args)
		{
			StringWriter output = new StringWriter();
			string[] all = new string[args.Length + 1];
			args.CopyTo(all, 0);
			all[args.Length] = "CompanyFile=" + file;
			new Program(output).Run(all);
			return output.ToString().Replace("\r\n", "\n");
		}

		[Fact]
		public void AddCustomerWritesTheAddedCustomerBack()
		{
			string row = Start("qbAddCustomer", "QBXMLVersion=13.0", "name=Ann", "company=Ann Co", "phone=555-1", "billingline1=1 Main St", "billingcity=Springfield",
				"shiptoname#=Home", "shiptoaddr1#=2 Side St", "creditcardnumber=4111", "note#=first note");
			Assert.Matches("\nid=[0-9A-F]+-[0-9]+\n", row);
			Assert.Contains("\nname=Ann\n", row);
			Assert.Contains("\ncompany=Ann Co\n", row);
			Assert.Contains("\nphone=555-1\n", row);
			Assert.Contains("\nbillingline1=1 Main St\n", row);
			Assert.Contains("\nbillingcity=Springfield\n", row);
			Assert.Contains("\neditsequence=1\n", row);
			Assert.Contains("\nshiptoaddr1=2 Side St\n", row);
			Assert.Contains("\ncreditcardnumber=4111\n", row);
			Assert.Contains("\nnote=first note\n", row);

			Assert.Contains("Customer name is missing.", Assert.ThrowsAny<Exception>(() => Start("qbAddCustomer", "company=Nameless")).Message);
			Assert.Contains("12.0", Assert.ThrowsAny<Exception>(() => Start("qbAddCustomer", "name=Old", "shiptoname#=Home")).Message);

			Assert.Equal("", Start("qbAddCustomer", "name=Bob", "writetofile=" + request));
			Assert.Contains("<CustomerAddRq><CustomerAdd><Name>Bob</Name></CustomerAdd></CustomerAddRq>", File.ReadAllText(request));
			Assert.DoesNotContain("Bob", File.ReadAllText(file));
		}
	}
}

using System;
using System.Collections.Generic;
using System.Reflection;

namespace rqo150v
{
	/// <summary>
	/// The registry of operations: every operation class by its own name, and the entity
	/// operations by their qb names.
	/// </summary>
	internal class FyC
	{
		private static readonly Dictionary<string, string> names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
		{
			{ "qbAddCustomer", "FDl" },
			{ "qbAddVendor", "FuB" },
			{ "qbAddCreditCardCharge", "FDE" },
			{ "qbAddCreditCardCredit", "FDq" },
			{ "qbAddDeposit", "FDt" },
			{ "qbAddCheck", "FDu" },
			{ "qbAddPurchaseOrder", "FuE" },
			{ "qbAddReceivePayment", "Fuq" },
			{ "qbAddSalesReceipt", "Ful" },
			{ "qbAddItemReceipt", "ItemReceiptAdd" },
			{ "qbAddJournalEntry", "JournalEntryAdd" },
			{ "qbAddStatementCharge", "Fut" },
			{ "qbAddTimeTracking", "Fuj" },
			{ "qbUpdateCustomer", "CustomerUpdate" },
			{ "qbUpdateVendor", "VendorUpdate" },
			{ "qbUpdateTimeTracking", "TimeTrackingUpdate" },
			{ "qbUpdateStatementCharge", "StatementChargeUpdate" },
			{ "qbUpdateReceivePayment", "ReceivePaymentUpdate" },
			{ "qbUpdateDeposit", "DepositUpdate" },
			{ "qbUpdateJournalEntry", "JournalEntryUpdate" },
		};

		public Dk k(string name)
		{
			string cls;
			if (name == null || !names.TryGetValue(name, out cls))
			{
				cls = name;
			}
			Type t = cls == null ? null : typeof(FyC).Assembly.GetType("rqo150v." + cls, false, false);
			if (t == null || !typeof(Dk).IsAssignableFrom(t) || t.IsAbstract || t.GetConstructor(Type.EmptyTypes) == null)
			{
				throw new Hk("The operation " + name + " does not exist.");
			}
			return (Dk)Activator.CreateInstance(t);
		}
	}
}

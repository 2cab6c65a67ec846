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
			{ "qbUpdateSalesReceipt", "SalesReceiptUpdate" },
			{ "qbUpdatePurchaseOrder", "PurchaseOrderUpdate" },
			{ "qbUpdateCheck", "CheckUpdate" },
			{ "qbUpdateCreditCardCharge", "CreditCardChargeUpdate" },
			{ "qbUpdateCreditCardCredit", "CreditCardCreditUpdate" },
			{ "qbUpdateItemReceipt", "ItemReceiptUpdate" },
			{ "qbAddInvoice", "InvoiceAdd" },
			{ "qbUpdateInvoice", "InvoiceUpdate" },
			{ "qbAddCreditMemo", "CreditMemoAdd" },
			{ "qbUpdateCreditMemo", "CreditMemoUpdate" },
			{ "qbAddEstimate", "EstimateAdd" },
			{ "qbUpdateEstimate", "EstimateUpdate" },
			{ "qbAddSalesOrder", "SalesOrderAdd" },
			{ "qbUpdateSalesOrder", "SalesOrderUpdate" },
			{ "qbAddEmployee", "EmployeeAdd" },
			{ "qbUpdateEmployee", "EmployeeUpdate" },
		};

		public Dk k(string name)
		{
			Dk entityOp = b(name ?? "");
			if (entityOp != null)
			{
				return entityOp;
			}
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

		// the search, get and delete operations of an entity (qbSearch<Entity>, qbGet<Entity>,
		// qbDelete<Entity>) and of any kind (qbSearchEntities, qbGet, qbDelete, qbAdd, and the deleted rows)
		private static Dk b(string name)
		{
			if (a(name, "qbSearchDeletedEntities"))
			{
				return new QBSearchEntity("ListDeleted");
			}
			if (a(name, "qbSearchDeletedTransactions"))
			{
				return new QBSearchEntity("TxnDeleted");
			}
			if (a(name, "qbSearchEntities") || a(name, "qbGet"))
			{
				return new QBSearchEntity(null);
			}
			if (a(name, "qbDelete"))
			{
				return new QBDeleteEntity(null);
			}
			if (a(name, "qbAdd"))
			{
				return new QBAddEntity();
			}
			foreach (string verb in new string[] { "qbSearch", "qbGet", "qbDelete" })
			{
				if (name.StartsWith(verb, StringComparison.OrdinalIgnoreCase) && name.Length > verb.Length)
				{
					string entity = name.Substring(verb.Length);
					return verb == "qbDelete" ? new QBDeleteEntity(entity) : new QBSearchEntity(entity);
				}
			}
			return null;
		}

		private static bool a(string name, string other)
		{
			return name.Equals(other, StringComparison.OrdinalIgnoreCase);
		}
	}
}

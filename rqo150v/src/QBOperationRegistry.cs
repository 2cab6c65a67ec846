using System;
using System.Collections.Generic;
using System.Reflection;

namespace rqo150v
{
	/// <summary>
	/// The registry of operations: every operation class by its own name, and the entity
	/// operations by their qb names.
	/// </summary>
	internal class QBOperationRegistry
	{
		/// <summary>
		/// Maps operation names to class names in this namespace, ignoring case. A name not in the
		/// table is tried as a class name itself.
		/// </summary>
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

		public IQBOperation CreateOperation(string name)
		{
			// Entity operations are resolved first. Any name that starts with qbSearch, qbGet or
			// qbDelete and goes on further is taken there, so a table entry with such a prefix
			// would never be reached.
			IQBOperation entityOp = CreateEntityOperation(name ?? "");
			if (entityOp != null)
			{
				return entityOp;
			}
			string className;
			// An unmapped name is used directly as the class name.
			if (name == null || !names.TryGetValue(name, out className))
			{
				className = name;
			}
			// The class is looked up only in this assembly under "rqo150v.", matching case exactly
			// and returning null instead of throwing.
			Type type = className == null ? null : typeof(QBOperationRegistry).Assembly.GetType("rqo150v." + className, false, false);
			// The type must implement IQBOperation, must not be abstract, and must have a public
			// parameterless constructor. Every other case gives the same "does not exist" error.
			if (type == null || !typeof(IQBOperation).IsAssignableFrom(type) || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null)
			{
				throw new QBOperationException("The operation " + name + " does not exist.");
			}
			return (IQBOperation)Activator.CreateInstance(type);
		}

		// the search, get and delete operations of an entity (qbSearch<Entity>, qbGet<Entity>,
		// qbDelete<Entity>) and of any kind (qbSearchEntities, qbGet, qbDelete, qbAdd, and the deleted rows)
		private static IQBOperation CreateEntityOperation(string name)
		{
			if (SameName(name, "qbSearchDeletedEntities"))
			{
				return new QBSearchEntity("ListDeleted");
			}
			if (SameName(name, "qbSearchDeletedTransactions"))
			{
				return new QBSearchEntity("TxnDeleted");
			}
			// A bare qbGet searches entities of any kind, the same as qbSearchEntities.
			if (SameName(name, "qbSearchEntities") || SameName(name, "qbGet"))
			{
				return new QBSearchEntity(null);
			}
			if (SameName(name, "qbDelete"))
			{
				return new QBDeleteEntity(null);
			}
			if (SameName(name, "qbAdd"))
			{
				return new QBAddEntity();
			}
			foreach (string verb in new string[] { "qbSearch", "qbGet", "qbDelete" })
			{
				// The length check keeps bare verbs out of the loop. The entity part keeps the
				// caller's case: "qbGetInvoice" gives QBSearchEntity("Invoice").
				if (name.StartsWith(verb, StringComparison.OrdinalIgnoreCase) && name.Length > verb.Length)
				{
					string entity = name.Substring(verb.Length);
					return verb == "qbDelete" ? new QBDeleteEntity(entity) : new QBSearchEntity(entity);
				}
			}
			return null;
		}

		private static bool SameName(string name, string other)
		{
			// name is never null here, since CreateOperation passes name ?? "".
			return name.Equals(other, StringComparison.OrdinalIgnoreCase);
		}
	}
}

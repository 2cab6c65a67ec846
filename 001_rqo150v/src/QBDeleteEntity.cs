using System;

namespace rqo150v
{
	/// <summary>
	/// Deletes a record by its id with a ListDelRq or TxnDelRq sent through FmP, and emits what
	/// the response tells of the deletion. It is qbDelete&lt;Entity&gt;; without an entity of its
	/// own (qbDelete) the kind is the objectname input. The objecttype (KnownList, List,
	/// KnownTransaction, Transaction or Txn) says whether the record is of a list or a transaction.
	/// </summary>
	internal class QBDeleteEntity : Dk
	{
		private string entity;

		public QBDeleteEntity(string entity)
		{
			this.entity = entity;
		}

		public void K(lF a)
		{
			string kind = entity ?? a.sw("objectname");
			string type = a.sw("objecttype") ?? "";
			string id = a.sw("id");
			if (Hu.Fo(kind) || Hu.Fo(id))
			{
				throw new Hk("The entity and the Id must be specified to perform a delete.");
			}
			if (type.EndsWith("List"))
			{
				type = "List";
			}
			else if (type.EndsWith("Transaction") || type.Equals("Txn"))
			{
				type = "Txn";
			}
			else
			{
				throw new Hk("The object type " + type + " is neither a list nor a transaction.");
			}
			FRv connection = new FRv(null);
			connection.Ks(a.dd());
			tu input = a.dK();
			Hu.W(a.dd(), input, false);
			input.dK("rawxml", connection.k(3) + "<" + type + "DelRq><" + type + "DelType>" + FHg.k(kind) + "</" + type + "DelType><" + type + "ID>" + FHg.k(id) + "</" + type + "ID></" + type + "DelRq>" + connection.i());
			(a as ly).sr(new FmP(), input);
		}

		public string o()
		{
			RD info = new RD();
			info.du("<rsb:info desc='Deletes a record by its id.'>");
			info.du("<input name='id' desc='The ListID or TxnID of the record.' required='true' />");
			info.du("<input name='objecttype' desc='Whether the record is of a list or a transaction.' values='KnownList,List,KnownTransaction,Transaction,Txn' required='true' />");
			info.du("<input name='objectname' desc='The kind of record, when the operation names none.' />");
			info.du("<output name='qb:*' desc='The deletion: its type, the id and the time of deletion.' />");
			info.du("</rsb:info>");
			return info.ToString();
		}
	}
}

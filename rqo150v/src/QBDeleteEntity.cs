using System;

namespace rqo150v
{
	/// <summary>
	/// Deletes a record by its id with a ListDelRq or TxnDelRq sent through FmP, and emits what
	/// the response tells of the deletion. It is qbDelete&lt;Entity&gt;; without an entity of its
	/// own (qbDelete) the kind is the objectname input. The objecttype (KnownList, List,
	/// KnownTransaction, Transaction or Txn) says whether the record is of a list or a transaction.
	/// </summary>
	internal class QBDeleteEntity : IQBOperation
	{
		private string entity;

		public QBDeleteEntity(string entity)
		{
			this.entity = entity;
		}

		public void Run(IScriptContext context)
		{
			string kind = entity ?? context.GetInput("objectname");
			string type = context.GetInput("objecttype") ?? "";
			string id = context.GetInput("id");
			if (InputHelper.IsEmpty(kind) || InputHelper.IsEmpty(id))
			{
				throw new QBOperationException("The entity and the Id must be specified to perform a delete.");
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
				throw new QBOperationException("The object type " + type + " is neither a list nor a transaction.");
			}
			QBConnection connection = new QBConnection(null);
			connection.ApplyConnectionSettings(context.GetInputs());
			AttributeItem input = context.NewItem();
			InputHelper.CopyAttributes(context.GetInputs(), input, false);
			input.SetValue("rawxml", connection.EnvelopeStart(3) + "<" + type + "DelRq><" + type + "DelType>" + XmlPathDocument.Escape(kind) + "</" + type + "DelType><" + type + "ID>" + XmlPathDocument.Escape(id) + "</" + type + "ID></" + type + "DelRq>" + connection.EnvelopeEnd());
			(context as ScriptRunner).RunOperationInline(new FmP(), input);
		}

		public string GetDescription()
		{
			StringBuffer info = new StringBuffer();
			info.Append("<rsb:info desc='Deletes a record by its id.'>");
			info.Append("<input name='id' desc='The ListID or TxnID of the record.' required='true' />");
			info.Append("<input name='objecttype' desc='Whether the record is of a list or a transaction.' values='KnownList,List,KnownTransaction,Transaction,Txn' required='true' />");
			info.Append("<input name='objectname' desc='The kind of record, when the operation names none.' />");
			info.Append("<output name='qb:*' desc='The deletion: its type, the id and the time of deletion.' />");
			info.Append("</rsb:info>");
			return info.ToString();
		}
	}
}

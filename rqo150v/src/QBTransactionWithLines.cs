using System.Collections;

namespace rqo150v
{
	/// <summary>
	/// Base class for transactions that have expense lines and an optional line item collection
	/// reached through ItemLines.
	/// </summary>
	internal abstract class QBTransactionWithLines : QBTransactionModel
	{
		protected internal QBExpenseLineList expenseLines;

		public QBRefField template;

		public ArrayList ExpenseLines()
		{
			return this.expenseLines.Entries();
		}

		/// <summary>
		/// The default is no line item collection. Subclasses override this, and lookups by line
		/// item name then fail with error 303.
		/// </summary>
		public virtual ArrayList ItemLines()
		{
			return null;
		}

		public QBTransactionWithLines(object owner) : base(owner)
		{
		}

		protected internal override void LoadExtras(XmlPathDocument source)
		{
			base.LoadExtras(source);
		}

		internal override string LineField(string name, string subField, int index)
		{
			string result;
			QBAggregateField line;
			// Besides the fixed names, the element name of the field at ItemLineSlot is also accepted as a
			// line collection alias.
			string lineField = (this.ItemLineSlot() == -1 ? "" : this.slots[this.ItemLineSlot()].ElementName());
			bool flag = !TextHelper.EqualsIgnoreCase(name, "LineItem") && !TextHelper.EqualsIgnoreCase(name, "LineItems") && !TextHelper.EqualsIgnoreCase(name, "Items") && !TextHelper.EqualsIgnoreCase(name, "Item") && !TextHelper.EqualsIgnoreCase(name, lineField);
			if (!flag)
			{
				flag = !(this.ItemLines() == null);
				if (!flag)
				{
					throw new RequestException(303, "No LineItems collection present.");
				}
				// The index is passed to the collection as is and is not range-checked here.
				line = (QBAggregateField) this.ItemLines()[index];
				result = line.SubFieldValue(subField);
			}
			else
			{
				object[] parts = new object[] { "The field does not exist: ", name, ".", subField, "[", index, "]" };
				throw new RequestException(401, string.Concat(parts));
			}
			return result;
		}

		internal override void SetLineField(string name, string subField, string value, int index)
		{
			string lineField;
			QBAggregateField line;
			lineField = (this.ItemLineSlot() == -1 ? "" : this.slots[this.ItemLineSlot()].ElementName());
			bool flag = !TextHelper.EqualsIgnoreCase(name, "LineItem") && !TextHelper.EqualsIgnoreCase(name, "LineItems") && !TextHelper.EqualsIgnoreCase(name, "Items") && !TextHelper.EqualsIgnoreCase(name, "Item") && !TextHelper.EqualsIgnoreCase(name, lineField);
			if (!flag)
			{
				flag = !(this.ItemLines() == null);
				if (!flag)
				{
					throw new RequestException(303, "No LineItems collection present.");
				}
				line = (QBAggregateField) this.ItemLines()[index];
				line.SetSubFieldValue(subField, value);
			}
			else
			{
				object[] parts = new object[] { "The field does not exist: ", name, ".", subField, "[", index, "]" };
				throw new RequestException(401, string.Concat(parts));
			}
		}

		protected internal override string HandleSetting(ConfigSetting field)
		{
			int index;
			IExpenseLine line;
			string result;
			bool flag = !field.IsNamed("ExpenseLineAggregate");
			if (!flag)
			{
				index = field.Index();
				line = this.expenseLines.LineAt(index);
				// When no expense line exists at the index, both reads and writes return an empty
				// string and do nothing.
				flag = !(line == null);
				if (!flag)
				{
					result = "";
				}
				else
				{
					flag = !field.IsRead();
					if (!flag)
					{
						result = ((QBExpenseLine) line).LineXml(this);
					}
					else
					{
						((QBExpenseLine) line).LoadLineXml(field.Value());
						result = "";
					}
				}
			}
			else
			{
				result = base.HandleSetting(field);
			}
			return result;
		}
	}
}

using System.Collections.Generic;
using System.Collections;

namespace rqo150v
{
	/// <summary>
	/// An invoice, a credit memo or an estimate: the fields QBSalesTransactionBase gives sales transactions, with those of
	/// the kind, in the order of XxxAdd (the returned ones in the order of XxxRet), and the item lines.
	/// </summary>
	internal sealed class QBSalesTransaction : QBSalesTransactionBase
	{
		private readonly string kind;
		internal Lines lines;
		internal QBAggregateList linkTo;

		/// <summary>
		/// kind is null until this constructor body runs, so a CreateFields call made before this
		/// point returns early. The call below builds the fields once kind is known.
		/// </summary>
		public QBSalesTransaction(string kind) : base(null)
		{
			this.kind = kind;
			CreateFields();
		}

		internal override string EntityName()
		{
			return kind;
		}

		public override ArrayList ItemLines()
		{
			return lines.Entries();
		}

		protected internal override void CreateFields()
		{
			if (kind == null)
			{
				return;
			}
			base.CreateFields();
			// Kinds are matched by exact text. Any kind other than "Invoice" or "Estimate" takes
			// the shared layout, and CreditRemaining is added only for "CreditMemo".
			bool invoice = kind == "Invoice";
			bool estimate = kind == "Estimate";
			customer = new QBRefField(this, "", "Customer", "CustomerRef", 0, 1, 2);
			template = new QBRefField(this, "", "Template", "TemplateRef", 1, 1, 2);
			linkedTxns = new QBLinkedTxnList(this, "LinkedTxn", "", "LinkedTxn", "", 2, 2, 0);
			lines = new Lines(this, kind + "Line");
			linkTo = new QBAggregateList(this, "LinkToTxnID", "LinkToTxnID", "LinkToTxnID", "", 1, 2, 2);
			// List order becomes slot order, so each field must be added at the place its element
			// takes in the kind's sequence.
			List<QBField> fields = new List<QBField> { txnId, timeCreated, timeModified, editSequence, txnNumber, customer, classRef };
			if (!estimate)
			{
				fields.Add(new QBRefField(this, "", "ARAccount", "ARAccountRef", 1, 1, 2));
			}
			fields.AddRange(new QBField[] { template, txnDate, refNumber, billingAddress, shippingAddress });
			// Estimates take IsActive (default true) in the place where the other kinds take
			// IsPending (default false).
			fields.Add(estimate ? new QBBoolField(this, true, "IsActive", "IsActive", 1, 1, 2) : new QBBoolField(this, false, "IsPending", "IsPending", 1, 1, 2));
			if (invoice)
			{
				fields.Add(new QBOptionalBoolField(this, 0, "IsFinanceCharge", "IsFinanceCharge", 2, 2, 0));
			}
			fields.Add(new QBTextField(this, "", "PONumber", "PONumber", 1, 1, 2, 25));
			fields.AddRange(new QBField[] { new QBRefField(this, "", "Terms", "TermsRef", 1, 1, 2), dueDate, salesRep, fob });
			if (!estimate)
			{
				fields.AddRange(new QBField[] { shipDate, shipMethod });
			}
			fields.AddRange(new QBField[] { subtotal, itemSalesTax, salesTaxPercentage, salesTaxTotal });
			if (invoice)
			{
				fields.AddRange(new QBField[]
				{
					new QBMoneyField(this, "", "AppliedAmount", "AppliedAmount", 2, 2, 0),
					new QBMoneyField(this, "", "BalanceRemaining", "BalanceRemaining", 2, 2, 0)
				});
			}
			else
			{
				fields.Add(new QBMoneyField(this, "", "TotalAmount", "TotalAmount", 2, 2, 0));
			}
			if (kind == "CreditMemo")
			{
				fields.Add(new QBMoneyField(this, "", "CreditRemaining", "CreditRemaining", 2, 2, 0));
			}
			fields.AddRange(new QBField[] { currency, exchangeRate, new QBMoneyField(this, "", "BalanceInHomeCurrency", "BalanceRemainingInHomeCurrency", 2, 2, 0), memo, customerMessage });
			if (invoice)
			{
				fields.Add(new QBBoolField(this, false, "IsPaid", "IsPaid", 2, 2, 0));
			}
			if (!estimate)
			{
				fields.Add(isToBePrinted);
			}
			fields.AddRange(new QBField[] { isToBeEmailed, isTaxIncluded, customerSalesTaxCode });
			if (invoice)
			{
				fields.AddRange(new QBField[]
				{
					new QBMoneyField(this, "", "SuggestedDiscountAmount", "SuggestedDiscountAmount", 1, 1, 2),
					new QBDateField(this, "", "SuggestedDiscountDate", "SuggestedDiscountDate", 1, 1, 2)
				});
			}
			fields.Add(other);
			if (invoice)
			{
				fields.Add(linkTo);
			}
			fields.Add(linkedTxns);
			fields.Add(lines);
			slots = fields.ToArray();
			// slotCount must equal slots.Length after every rebuild.
			this.slotCount = slots.Length;
		}

		internal override string LineField(string name, string subField, int index)
		{
			// name is not used; the line is picked by index only. The cast throws if the entry is
			// not a QBAggregateField.
			return QBSalesComponent.Line((QBAggregateField) lines.Entries()[index], subField);
		}

		internal override void SetLineField(string name, string subField, string value, int index)
		{
			QBSalesComponent.Line((QBAggregateField) lines.Entries()[index], subField, value);
		}

		/// <summary>
		/// An item line of the kind's line element, with the markup of an estimate's line.
		/// </summary>
		internal sealed class Line : QBGroupedItemLine
		{
			public Line(string lineName, string xml)
			{
				this.NameLine(lineName, 1, 1, 2);
				this.SetRetElement(lineName + "Ret");
				SetGroupElement(lineName + "Group");
				SetGroupRetElement(lineName + "GroupRet");
				LoadXml(xml);
				// The XML text is kept as given, apart from what LoadXml parsed out of it.
				sourceXml = xml;
			}

			/// <summary>
			/// The markup of an estimate's line follows its tax code.
			/// </summary>
			protected internal override void CreateFields()
			{
				base.CreateFields();
				List<QBField> fields = new List<QBField>(subFields);
				// If salesTaxCode is not in subFields, IndexOf gives -1 and the markup fields are
				// inserted first. Their owner is null, unlike the transaction's fields.
				fields.InsertRange(fields.IndexOf(salesTaxCode) + 1, new QBField[]
				{
					new QBDecimalField(null, "", "MarkupRate", "MarkupRate", 1, 1, 2),
					new QBDecimalField(null, "", "MarkupRatePercent", "MarkupRatePercent", 1, 1, 2)
				});
				subFields = fields.ToArray();
				// subFieldCount must follow the array after the insert.
				subFieldCount = subFields.Length;
			}
		}

		/// <summary>
		/// The lines; a returned group line becomes a QBLineGroup (QBItemLineList).
		/// </summary>
		internal sealed class Lines : QBItemLineList
		{
			public Lines(object owner, string lineName) : base(owner, lineName, lineName + "Group", lineName + "Ret", lineName + "GroupRet", 1, 1, 2)
			{
			}

			public override void AddLine(string reference)
			{
				// reference is passed on as the line's XML, and the element name comes from the
				// list.
				Entries().Add(new Line(lineElement, reference));
			}
		}
	}
}

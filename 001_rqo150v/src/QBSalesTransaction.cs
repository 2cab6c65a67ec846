using System.Collections.Generic;

namespace rqo150v
{
	/// <summary>
	/// An invoice, a credit memo or an estimate: the fields FBt gives sales transactions, with those of
	/// the kind, in the order of XxxAdd (the returned ones in the order of XxxRet), and the item lines.
	/// </summary>
	internal sealed class QBSalesTransaction : FBt
	{
		private readonly string kind;
		internal Lines lines;
		internal QBAggregateList linkTo;

		public QBSalesTransaction(string kind) : base(null)
		{
			this.kind = kind;
			Kz();
		}

		internal override string KG()
		{
			return kind;
		}

		public override yFR xG()
		{
			return lines.f();
		}

		protected internal override void Kz()
		{
			if (kind == null)
			{
				return;
			}
			base.Kz();
			bool invoice = kind == "Invoice";
			bool estimate = kind == "Estimate";
			I = new FPD(this, "", "Customer", "CustomerRef", 0, 1, 2);
			f = new FPD(this, "", "Template", "TemplateRef", 1, 1, 2);
			bte = new FPm(this, "LinkedTxn", "", "LinkedTxn", "", 2, 2, 0);
			lines = new Lines(this, kind + "Line");
			linkTo = new QBAggregateList(this, "LinkToTxnID", "LinkToTxnID", "LinkToTxnID", "", 1, 2, 2);
			List<FRl> fields = new List<FRl> { w, r, b, v, D, I, d };
			if (!estimate)
			{
				fields.Add(new FPD(this, "", "ARAccount", "ARAccountRef", 1, 1, 2));
			}
			fields.AddRange(new FRl[] { f, bun, bum, s, bup });
			fields.Add(estimate ? new FPy(this, true, "IsActive", "IsActive", 1, 1, 2) : new FPy(this, false, "IsPending", "IsPending", 1, 1, 2));
			if (invoice)
			{
				fields.Add(new FPk(this, 0, "IsFinanceCharge", "IsFinanceCharge", 2, 2, 0));
			}
			fields.Add(new FSH(this, "", "PONumber", "PONumber", 1, 1, 2, 25));
			fields.AddRange(new FRl[] { new FPD(this, "", "Terms", "TermsRef", 1, 1, 2), buo, W, n });
			if (!estimate)
			{
				fields.AddRange(new FRl[] { c, buq });
			}
			fields.AddRange(new FRl[] { bus, bur, T, buu });
			if (invoice)
			{
				fields.AddRange(new FRl[]
				{
					new FXv(this, "", "AppliedAmount", "AppliedAmount", 2, 2, 0),
					new FXv(this, "", "BalanceRemaining", "BalanceRemaining", 2, 2, 0)
				});
			}
			else
			{
				fields.Add(new FXv(this, "", "TotalAmount", "TotalAmount", 2, 2, 0));
			}
			if (kind == "CreditMemo")
			{
				fields.Add(new FXv(this, "", "CreditRemaining", "CreditRemaining", 2, 2, 0));
			}
			fields.AddRange(new FRl[] { M, btf, new FXv(this, "", "BalanceInHomeCurrency", "BalanceRemainingInHomeCurrency", 2, 2, 0), H, V });
			if (invoice)
			{
				fields.Add(new FPy(this, false, "IsPaid", "IsPaid", 2, 2, 0));
			}
			if (!estimate)
			{
				fields.Add(but);
			}
			fields.AddRange(new FRl[] { u, j, A });
			if (invoice)
			{
				fields.AddRange(new FRl[]
				{
					new FXv(this, "", "SuggestedDiscountAmount", "SuggestedDiscountAmount", 1, 1, 2),
					new FSS(this, "", "SuggestedDiscountDate", "SuggestedDiscountDate", 1, 1, 2)
				});
			}
			fields.Add(bux);
			if (invoice)
			{
				fields.Add(linkTo);
			}
			fields.Add(bte);
			fields.Add(lines);
			K = fields.ToArray();
			((FRq) this).s = K.Length;
		}

		internal override string sK(string name, string subField, int index)
		{
			return QBSalesComponent.Line((FRC) lines.f()[index], subField);
		}

		internal override void y(string name, string subField, string value, int index)
		{
			QBSalesComponent.Line((FRC) lines.f()[index], subField, value);
		}

		/// <summary>
		/// An item line of the kind's line element, with the markup of an estimate's line.
		/// </summary>
		internal sealed class Line : FRR
		{
			public Line(string lineName, string xml)
			{
				this.g(lineName, 1, 1, 2);
				((FRg) this).S(lineName + "Ret");
				Q(lineName + "Group");
				g(lineName + "GroupRet");
				KG(xml);
				s = xml;
			}

			/// <summary>
			/// The markup of an estimate's line follows its tax code.
			/// </summary>
			protected internal override void xw()
			{
				base.xw();
				List<FRl> fields = new List<FRl>(bsj);
				fields.InsertRange(fields.IndexOf(O) + 1, new FRl[]
				{
					new FPF(null, "", "MarkupRate", "MarkupRate", 1, 1, 2),
					new FPF(null, "", "MarkupRatePercent", "MarkupRatePercent", 1, 1, 2)
				});
				bsj = fields.ToArray();
				J = bsj.Length;
			}
		}

		/// <summary>
		/// The lines; a returned group line becomes a QBLineGroup (FBl).
		/// </summary>
		internal sealed class Lines : FBl
		{
			public Lines(object owner, string lineName) : base(owner, lineName, lineName + "Group", lineName + "Ret", lineName + "GroupRet", 1, 1, 2)
			{
			}

			public override void xs(string reference)
			{
				f().Add(new Line(a, reference));
			}
		}
	}
}

namespace rqo150v
{
	/// <summary>
	/// The journal-entry component the journal-entry builders fill: the entry and its debit and credit
	/// lines by index.
	/// </summary>
	internal sealed class ynu : QBComponent
	{
		internal new QBJournalEntry entity;

		public ynu() : this(new QBJournalEntry(null))
		{
		}

		private ynu(QBJournalEntry entry) : base(entry)
		{
			entity = entry;
		}

		public string Vw(string setting)
		{
			return Setting(setting);
		}

		public void t()
		{
			entity.xs();
		}

		public void VG(string id)
		{
			entity.Get(id);
		}

		public string S()
		{
			return C("Id");
		}

		public void ii(string name, string value)
		{
			CustomField(name, value);
		}

		public string n()
		{
			return RequestText();
		}

		public string a()
		{
			return entity.lastResponse;
		}

		/// <summary>
		/// 0 not set, 1 an adjustment, 2 not an adjustment.
		/// </summary>
		public void V(int value)
		{
			entity.adjustment.m(value);
		}

		public int V()
		{
			return entity.adjustment.Q();
		}

		private QBJournalEntry.Line Line(int index)
		{
			return (QBJournalEntry.Line) entity.lines.f()[index];
		}

		/// <summary>
		/// The number of lines.
		/// </summary>
		public int J()
		{
			return entity.lines.f().Count;
		}

		/// <summary>
		/// Appends a line.
		/// </summary>
		public void l()
		{
			entity.lines.xs("");
		}

		/// <summary>
		/// Removes all lines.
		/// </summary>
		public void D()
		{
			entity.lines.f().Clear();
		}

		public void t(int index)
		{
			entity.lines.f().RemoveAt(index);
		}

		/// <summary>
		/// 0 debit, 1 credit.
		/// </summary>
		public void a(int index, int type)
		{
			Line(index).type = type;
		}

		public int Vr(int index)
		{
			return Line(index).type;
		}

		public void R(int index, int status)
		{
			Line(index).U("BillableStatus", status == 0 ? "" : Fvy.X(status));
		}

		public int J(int index)
		{
			string status = Line(index).Q("BillableStatus");
			return status.Length == 0 ? 0 : Fvy.U(status);
		}

		public void VA(string value)
		{
			C("RefNumber=" + value);
		}

		public string p()
		{
			return C("RefNumber");
		}

		public void VJ(string value)
		{
			C("TransactionDate=" + value);
		}

		public string k()
		{
			return C("TransactionDate");
		}

		public void e(int index, string value)
		{
			Line(index).U("LineId", value);
		}

		public string m(int index)
		{
			return Line(index).Q("LineId");
		}

		public void i(int index, string value)
		{
			Line(index).Reference("Account").i(value);
		}

		public string U(int index)
		{
			return Line(index).Reference("Account").W();
		}

		public void l(int index, string value)
		{
			Line(index).Reference("Account").l(value);
		}

		public string n(int index)
		{
			return Line(index).Reference("Account").D();
		}

		public void W(int index, string value)
		{
			Line(index).U("Memo", value);
		}

		public string VV(int index)
		{
			return Line(index).Q("Memo");
		}

		public void O(int index, string value)
		{
			Line(index).U("Amount", value);
		}

		public string l(int index)
		{
			return Line(index).Q("Amount");
		}

		public void g(int index, string value)
		{
			Line(index).Reference("Entity").i(value);
		}

		public string p(int index)
		{
			return Line(index).Reference("Entity").W();
		}

		public void t(int index, string value)
		{
			Line(index).Reference("Entity").l(value);
		}

		public string e(int index)
		{
			return Line(index).Reference("Entity").D();
		}

		public void S(int index, string value)
		{
			Line(index).Reference("Class").i(value);
		}

		public string h(int index)
		{
			return Line(index).Reference("Class").W();
		}

		public void D(int index, string value)
		{
			Line(index).Reference("Class").l(value);
		}

		public string Y(int index)
		{
			return Line(index).Reference("Class").D();
		}

		public void il(int index, string value)
		{
			Line(index).Reference("TaxItem").i(value);
		}

		public string Vn(int index)
		{
			return Line(index).Reference("TaxItem").W();
		}

		public void Z(int index, string value)
		{
			Line(index).Reference("TaxItem").l(value);
		}

		public string Vt(int index)
		{
			return Line(index).Reference("TaxItem").D();
		}
	}
}

namespace rqo150v
{
	/// <summary>
	/// Base class for transactions that have expense lines and an optional line item collection
	/// reached through xG.
	/// </summary>
	internal abstract class FRz : FRX
	{
		protected internal FHv s;

		public FPD f;

		public yFR p()
		{
			return this.s.f();
		}

		/// <summary>
		/// The default is no line item collection. Subclasses override this, and lookups by line
		/// item name then fail with error 303.
		/// </summary>
		public virtual yFR xG()
		{
			return null;
		}

		public FRz(object owner) : base(owner)
		{
		}

		protected internal override void Ko(FHg source)
		{
			base.Ko(source);
		}

		internal override string sK(string name, string subField, int index)
		{
			string result;
			FRC line;
			// Besides the fixed names, the element name of the field at xL is also accepted as a
			// line collection alias.
			string lineField = (this.xL() == -1 ? "" : this.K[this.xL()].PF());
			bool flag = !yDX.YN(name, "LineItem") && !yDX.YN(name, "LineItems") && !yDX.YN(name, "Items") && !yDX.YN(name, "Item") && !yDX.YN(name, lineField);
			if (!flag)
			{
				flag = !(this.xG() == null);
				if (!flag)
				{
					throw new FHE(303, "No LineItems collection present.");
				}
				// The index is passed to the collection as is and is not range-checked here.
				line = (FRC) this.xG().i(index);
				result = line.Q(subField);
			}
			else
			{
				object[] parts = new object[] { "The field does not exist: ", name, ".", subField, "[", index, "]" };
				throw new FHE(401, string.Concat(parts));
			}
			return result;
		}

		internal override void y(string name, string subField, string value, int index)
		{
			string lineField;
			FRC line;
			lineField = (this.xL() == -1 ? "" : this.K[this.xL()].PF());
			bool flag = !yDX.YN(name, "LineItem") && !yDX.YN(name, "LineItems") && !yDX.YN(name, "Items") && !yDX.YN(name, "Item") && !yDX.YN(name, lineField);
			if (!flag)
			{
				flag = !(this.xG() == null);
				if (!flag)
				{
					throw new FHE(303, "No LineItems collection present.");
				}
				line = (FRC) this.xG().i(index);
				line.U(subField, value);
			}
			else
			{
				object[] parts = new object[] { "The field does not exist: ", name, ".", subField, "[", index, "]" };
				throw new FHE(401, string.Concat(parts));
			}
		}

		protected internal override string KH(yDH field)
		{
			int index;
			FiA line;
			string result;
			bool flag = !field.f("ExpenseLineAggregate");
			if (!flag)
			{
				index = field.Q();
				line = this.s.U(index);
				// When no expense line exists at the index, both reads and writes return an empty
				// string and do nothing.
				flag = !(line == null);
				if (!flag)
				{
					result = "";
				}
				else
				{
					flag = !field.W();
					if (!flag)
					{
						result = ((FRt) line).e(this);
					}
					else
					{
						((FRt) line).B(field.l());
						result = "";
					}
				}
			}
			else
			{
				result = base.KH(field);
			}
			return result;
		}
	}
}

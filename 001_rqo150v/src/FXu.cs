using System;

namespace rqo150v
{
	/// <summary>
	/// Reference to an item sales tax, selectable by id or by full name.
	/// </summary>
	internal sealed class FXu : System.ICloneable
	{
		private FPD salesTaxRef;

		public FXu()
		{
			salesTaxRef = new FPD(null, "", "ItemSalesTax", "ItemSalesTaxRef", 0, 0, 2);
		}

		public FXu(string value) : this()
		{
			salesTaxRef.KG(value);
		}

		/// <summary>
		/// The copy has its own reference object with the original's id and name.
		/// </summary>
		public object Clone()
		{
			FXu copy = (FXu) MemberwiseClone();
			copy.salesTaxRef = new FPD(null, salesTaxRef.W(), "ItemSalesTax", "ItemSalesTaxRef", 0, 0, 2);
			copy.salesTaxRef.l(salesTaxRef.D());
			return copy;
		}

		public void f(string value)
		{
			salesTaxRef.i(value);
		}

		public void Q(string value)
		{
			salesTaxRef.l(value);
		}

		public string D()
		{
			return salesTaxRef.W();
		}

		public string Y()
		{
			return salesTaxRef.D();
		}

		public string Q()
		{
			return salesTaxRef.xy();
		}
	}
}

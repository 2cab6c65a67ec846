using System;

namespace rqo150v
{
	/// <summary>
	/// Reference to an item sales tax, selectable by id or by full name.
	/// </summary>
	internal sealed class QBItemSalesTaxRef : System.ICloneable
	{
		private QBRefField salesTaxRef;

		public QBItemSalesTaxRef()
		{
			salesTaxRef = new QBRefField(null, "", "ItemSalesTax", "ItemSalesTaxRef", 0, 0, 2);
		}

		public QBItemSalesTaxRef(string value) : this()
		{
			salesTaxRef.LoadXml(value);
		}

		/// <summary>
		/// The copy has its own reference object with the original's id and name.
		/// </summary>
		public object Clone()
		{
			QBItemSalesTaxRef copy = (QBItemSalesTaxRef) MemberwiseClone();
			copy.salesTaxRef = new QBRefField(null, salesTaxRef.FullName(), "ItemSalesTax", "ItemSalesTaxRef", 0, 0, 2);
			copy.salesTaxRef.SetListId(salesTaxRef.ListId());
			return copy;
		}

		public void SetFullName(string value)
		{
			salesTaxRef.SetFullName(value);
		}

		public void SetListId(string value)
		{
			salesTaxRef.SetListId(value);
		}

		public string FullName()
		{
			return salesTaxRef.FullName();
		}

		public string ListId()
		{
			return salesTaxRef.ListId();
		}

		public string ElementXml()
		{
			return salesTaxRef.ElementXml();
		}
	}
}

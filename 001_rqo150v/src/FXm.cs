using System;

namespace rqo150v
{
	internal sealed class FXm : System.ICloneable
	{
		private string startModifiedDate;
		private string endModifiedDate;
		private int activeStatus;
		private string nameFilter;
		private string nameStartsWith;
		private string nameContains;
		private string nameEndsWith;
		private string nameRangeFrom;
		private string amount;
		private string minAmount;
		private string maxAmount;
		private string fromTxnDate;
		private string toTxnDate;
		private string refNumber;
		private string refNumberStartsWith;
		private string refNumberContains;
		private string refNumberFrom;
		private string refNumberTo;
		private string accountListId;
		private string accountFullName;
		private string entityListId;
		private string entityFullName;
		private string currencyFilter;
		private string exactModifiedDate;
		private string txnId;
		private string additionalFilter;
		private string secondaryFilter;
		private int paidStatus;
		private int accountType = 0;
		private int itemType = 0;

		public FXm()
		{
			U();
		}

		/// <summary>
		/// Clone is shallow; all fields are strings or ints, so the copy is independent.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}

		/// <summary>
		/// Resets every filter to empty or zero, meaning no filter.
		/// </summary>
		public void U()
		{
			startModifiedDate = "";
			this.endModifiedDate = "";
			activeStatus = 0;
			nameFilter = "";
			nameStartsWith = "";
			nameContains = "";
			this.nameEndsWith = "";
			nameRangeFrom = "";
			this.amount = "";
			minAmount = "";
			maxAmount = "";
			fromTxnDate = "";
			toTxnDate = "";
			refNumber = "";
			refNumberStartsWith = "";
			refNumberContains = "";
			refNumberFrom = "";
			refNumberTo = "";
			accountListId = "";
			accountFullName = "";
			this.entityListId = "";
			this.entityFullName = "";
			paidStatus = 0;
			currencyFilter = "";
			itemType = 0;
			exactModifiedDate = "";
			txnId = "";
			accountType = 0;
			additionalFilter = "";
			secondaryFilter = "";
		}

		public void k(string value)
		{
			txnId = value;
		}

		/// <summary>
		/// A value already in "yyyy-MM-ddTHH:mm:ss" form (19 characters, 'T' at index 10) or with a
		/// zone offset such as "+05:00" (25 characters, ':' at index 22) is stored as given;
		/// anything else is reformatted. A null value throws on Length.
		/// </summary>
		public void U(string value)
		{
			bool needsFormat = value.Length != 19 || value[10] != 'T';
			if (needsFormat)
			{
				needsFormat = value.Length != 25 || value[10] != 'T' || value[22] != ':';
			}
			if (needsFormat)
			{
				exactModifiedDate = this.FormatDate(value);
			}
			else
			{
				exactModifiedDate = value;
			}
		}

		public void V(string value)
		{
			bool needsFormat = value.Length != 19 || value[10] != 'T';
			if (needsFormat)
			{
				needsFormat = value.Length != 25 || value[10] != 'T' || value[22] != ':';
			}
			if (needsFormat)
			{
				startModifiedDate = this.FormatDate(value);
			}
			else
			{
				startModifiedDate = value;
			}
		}

		public void l(string value)
		{
			bool needsFormat = value.Length != 19 || value[10] != 'T';
			if (needsFormat)
			{
				needsFormat = value.Length != 25 || value[10] != 'T' || value[22] != ':';
			}
			if (needsFormat)
			{
				this.endModifiedDate = this.FormatDate(value);
			}
			else
			{
				this.endModifiedDate = value;
			}
		}

		/// <summary>
		/// m and e reformat the date; n and h store it unchanged.
		/// </summary>
		public void m(string value)
		{
			toTxnDate = this.FormatDate(value);
		}

		public void e(string value)
		{
			fromTxnDate = this.FormatDate(value);
		}

		public void n(string value)
		{
			toTxnDate = value;
		}

		public void h(string value)
		{
			fromTxnDate = value;
		}

		/// <summary>
		/// Only 0 to 3 are accepted; anything else throws and keeps the previous value.
		/// </summary>
		public void J(int value)
		{
			bool isValid = value >= 0 && value <= 3;
			if (!isValid)
			{
				throw new FHE(104, "Illegal value for ActiveStatus");
			}
			activeStatus = value;
		}

		public void R(string value)
		{
			nameFilter = value;
		}

		public void a(string value)
		{
			nameStartsWith = value;
		}

		public void Z(string value)
		{
			nameContains = value;
		}

		public void Pk(string value)
		{
			this.nameEndsWith = value;
		}

		public void PP(string value)
		{
			nameRangeFrom = value;
		}

		public void PU(string value)
		{
			this.amount = FormatAmount(value);
		}

		public void PT(string value)
		{
			minAmount = FormatAmount(value);
		}

		public void Pw(string value)
		{
			maxAmount = FormatAmount(value);
		}

		public void Pq(string value)
		{
			refNumber = value;
		}

		public void Pd(string value)
		{
			refNumberStartsWith = value;
		}

		public void PC(string value)
		{
			refNumberContains = value;
		}

		public void Ps(string value)
		{
			refNumberFrom = value;
		}

		public void PV(string value)
		{
			refNumberTo = value;
		}

		/// <summary>
		/// List id and full name exclude each other: setting one clears the other.
		/// </summary>
		public void Pl(string value)
		{
			accountFullName = "";
			accountListId = value;
		}

		public void Pm(string value)
		{
			accountListId = "";
			accountFullName = value;
		}

		public void Pe(string value)
		{
			this.entityListId = value;
			this.entityFullName = "";
		}

		public void Pb(string value)
		{
			this.entityListId = "";
			this.entityFullName = value;
		}

		public void PG(int value)
		{
			bool isValid = value >= 0 && value <= 3;
			if (!isValid)
			{
				throw new FHE(104, "Illegal value for PaidStatus");
			}
			paidStatus = value;
		}

		public void Pn(string value)
		{
			currencyFilter = value;
		}

		/// <summary>
		/// Item type accepts 0 to 11 and throws FHm, not FHE like the other checks.
		/// </summary>
		public void Ph(int value)
		{
			bool isValid = value >= 0 && value < 12;
			if (!isValid)
			{
				throw new FHm(104, "Illegal value for ItemType.");
			}
			itemType = value;
		}

		public void PF(string value)
		{
			additionalFilter = value;
		}

		public void PI(string value)
		{
			secondaryFilter = value;
		}

		/// <summary>
		/// Account type accepts 0 to 16; 0 means no type and maps to an empty name in Ds.
		/// </summary>
		public void Py(int value)
		{
			bool isValid = value >= 0 && value < 17;
			if (!isValid)
			{
				throw new FHE(104, "Illegal value for this AccountType");
			}
			accountType = value;
		}

		public string D()
		{
			return startModifiedDate;
		}

		public string l()
		{
			return this.endModifiedDate;
		}

		public int c()
		{
			return activeStatus;
		}

		public string f()
		{
			return nameFilter;
		}

		public string W()
		{
			return nameStartsWith;
		}

		public string k()
		{
			return nameContains;
		}

		public string B()
		{
			return this.nameEndsWith;
		}

		public string g()
		{
			return nameRangeFrom;
		}

		public string m()
		{
			return this.amount;
		}

		public string R()
		{
			return minAmount;
		}

		public string p()
		{
			return maxAmount;
		}

		public string Z()
		{
			return fromTxnDate;
		}

		public string DU()
		{
			return toTxnDate;
		}

		public string DD()
		{
			return refNumber;
		}

		public string DA()
		{
			return refNumberStartsWith;
		}

		public string Dl()
		{
			return refNumberContains;
		}

		public string Dy()
		{
			return refNumberFrom;
		}

		public string Dc()
		{
			return refNumberTo;
		}

		public string Df()
		{
			return accountListId;
		}

		public string DW()
		{
			return accountFullName;
		}

		public string DT()
		{
			return this.entityListId;
		}

		public string Dv()
		{
			return this.entityFullName;
		}

		public int Dk()
		{
			return paidStatus;
		}

		public string Do()
		{
			return currencyFilter;
		}

		public int DE()
		{
			return itemType;
		}

		public string Dx()
		{
			return txnId;
		}

		public string DB()
		{
			return exactModifiedDate;
		}

		public int Dg()
		{
			return accountType;
		}

		public string Dj()
		{
			return additionalFilter;
		}

		public string DH()
		{
			return secondaryFilter;
		}

		private string FormatDate(string value)
		{
			FSS date = new FSS();
			date.KG(value);
			return date.Y();
		}

		private string FormatAmount(string value)
		{
			FXv amountValue = new FXv();
			amountValue.h(value);
			return amountValue.l();
		}

		/// <summary>
		/// Maps the account type code to its request name, for example 3 gives "Bank" and 16 gives
		/// "NonPosting".
		/// </summary>
		public string Ds()
		{
			string name;
			switch (this.Dg())
			{
			case 1:
				name = "AccountsPayable";
				break;
			case 2:
				name = "AccountsReceivable";
				break;
			case 3:
				name = "Bank";
				break;
			case 4:
				name = "CostOfGoodsSold";
				break;
			case 5:
				name = "CreditCard";
				break;
			case 6:
				name = "Equity";
				break;
			case 7:
				name = "Expense";
				break;
			case 8:
				name = "FixedAsset";
				break;
			case 9:
				name = "Income";
				break;
			case 10:
				name = "LongTermLiability";
				break;
			case 16:
				name = "NonPosting";
				break;
			case 11:
				name = "OtherAsset";
				break;
			case 12:
				name = "OtherCurrentAsset";
				break;
			case 13:
				name = "OtherCurrentLiability";
				break;
			case 14:
				name = "OtherExpense";
				break;
			case 15:
				name = "OtherIncome";
				break;
			default:
				name = "";
				break;
			}
			return name;
		}
	}
}

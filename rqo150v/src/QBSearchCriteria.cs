using System;

namespace rqo150v
{
	/// <summary>
	/// Query filters. An empty string or zero means the filter is not set, which is the state after
	/// construction and after Reset.
	/// </summary>
	internal sealed class QBSearchCriteria : System.ICloneable
	{
		private string fromModifiedDate;
		private string toModifiedDate;
		private int activeStatus;
		private string fromName;
		private string toName;
		private string nameContains;
		private string nameStartsWith;
		private string nameEndsWith;
		private string minTotalBalance;
		private string maxTotalBalance;
		private string totalBalance;
		private string fromTxnDate;
		private string toTxnDate;
		private string fromRefNumber;
		private string toRefNumber;
		private string refNumberContains;
		private string refNumberStartsWith;
		private string refNumberEndsWith;
		private string entityName;
		private string entityId;
		private string accountName;
		private string accountId;
		private string exactRefNumber;
		private string date;
		private string deletionType;
		private string currencyId;
		private string currencyName;
		private int paidStatus;
		private int accountType = 0;
		private int itemType = 0;

		public QBSearchCriteria()
		{
			Reset();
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
		public void Reset()
		{
			fromModifiedDate = "";
			this.toModifiedDate = "";
			activeStatus = 0;
			fromName = "";
			toName = "";
			nameContains = "";
			this.nameStartsWith = "";
			nameEndsWith = "";
			this.minTotalBalance = "";
			maxTotalBalance = "";
			totalBalance = "";
			fromTxnDate = "";
			toTxnDate = "";
			fromRefNumber = "";
			toRefNumber = "";
			refNumberContains = "";
			refNumberStartsWith = "";
			refNumberEndsWith = "";
			entityName = "";
			entityId = "";
			this.accountName = "";
			this.accountId = "";
			paidStatus = 0;
			exactRefNumber = "";
			itemType = 0;
			date = "";
			deletionType = "";
			accountType = 0;
			currencyId = "";
			currencyName = "";
		}

		public void SetDeletionType(string value)
		{
			deletionType = value;
		}

		/// <summary>
		/// A value already in "yyyy-MM-ddTHH:mm:ss" form (19 characters, 'T' at index 10) or with a
		/// zone offset such as "+05:00" (25 characters, ':' at index 22) is stored as given;
		/// anything else is reformatted. A null value throws on Length.
		/// </summary>
		public void SetDate(string value)
		{
			// The || short-circuits, so index 10 is read only when the length is 19, and indexes
			// 10 and 22 only when it is 25. Shorter values, the empty string included, reach
			// FormatDate without an index error.
			bool needsFormat = value.Length != 19 || value[10] != 'T';
			if (needsFormat)
			{
				needsFormat = value.Length != 25 || value[10] != 'T' || value[22] != ':';
			}
			if (needsFormat)
			{
				date = this.FormatDate(value);
			}
			else
			{
				date = value;
			}
		}

		public void SetFromModifiedDate(string value)
		{
			// Same test as SetDate: only a 19- or 25-character value of that shape is stored
			// unchanged.
			bool needsFormat = value.Length != 19 || value[10] != 'T';
			if (needsFormat)
			{
				needsFormat = value.Length != 25 || value[10] != 'T' || value[22] != ':';
			}
			if (needsFormat)
			{
				fromModifiedDate = this.FormatDate(value);
			}
			else
			{
				fromModifiedDate = value;
			}
		}

		public void SetToModifiedDate(string value)
		{
			// Same rule as SetFromModifiedDate.
			bool needsFormat = value.Length != 19 || value[10] != 'T';
			if (needsFormat)
			{
				needsFormat = value.Length != 25 || value[10] != 'T' || value[22] != ':';
			}
			if (needsFormat)
			{
				this.toModifiedDate = this.FormatDate(value);
			}
			else
			{
				this.toModifiedDate = value;
			}
		}

		/// <summary>
		/// m and e reformat the date; n and h store it unchanged.
		/// </summary>
		public void SetToTxnDate(string value)
		{
			toTxnDate = this.FormatDate(value);
		}

		public void SetFromTxnDate(string value)
		{
			fromTxnDate = this.FormatDate(value);
		}

		public void SetToTxnDateAsGiven(string value)
		{
			toTxnDate = value;
		}

		public void SetFromTxnDateAsGiven(string value)
		{
			fromTxnDate = value;
		}

		/// <summary>
		/// Only 0 to 3 are accepted; anything else throws and keeps the previous value.
		/// </summary>
		public void SetActiveStatus(int value)
		{
			bool isValid = value >= 0 && value <= 3;
			if (!isValid)
			{
				throw new RequestException(104, "Illegal value for ActiveStatus");
			}
			activeStatus = value;
		}

		public void SetFromName(string value)
		{
			fromName = value;
		}

		public void SetToName(string value)
		{
			toName = value;
		}

		public void SetNameContains(string value)
		{
			nameContains = value;
		}

		public void SetNameStartsWith(string value)
		{
			this.nameStartsWith = value;
		}

		public void SetNameEndsWith(string value)
		{
			nameEndsWith = value;
		}

		public void SetMinTotalBalance(string value)
		{
			// Balances are normalized by FormatAmount before they are stored, while the name and
			// ref-number filters are kept as given.
			this.minTotalBalance = FormatAmount(value);
		}

		public void SetMaxTotalBalance(string value)
		{
			maxTotalBalance = FormatAmount(value);
		}

		public void SetTotalBalance(string value)
		{
			totalBalance = FormatAmount(value);
		}

		public void SetFromRefNumber(string value)
		{
			fromRefNumber = value;
		}

		public void SetToRefNumber(string value)
		{
			toRefNumber = value;
		}

		public void SetRefNumberContains(string value)
		{
			refNumberContains = value;
		}

		public void SetRefNumberStartsWith(string value)
		{
			refNumberStartsWith = value;
		}

		public void SetRefNumberEndsWith(string value)
		{
			refNumberEndsWith = value;
		}

		/// <summary>
		/// List id and full name exclude each other: setting one clears the other.
		/// </summary>
		public void SetEntityFullName(string value)
		{
			// Clearing the id while setting the name keeps at most one of the two set. The account
			// setters follow the same rule.
			entityId = "";
			entityName = value;
		}

		public void SetEntityListId(string value)
		{
			entityName = "";
			entityId = value;
		}

		public void SetAccountFullName(string value)
		{
			this.accountName = value;
			this.accountId = "";
		}

		public void SetAccountListId(string value)
		{
			this.accountName = "";
			this.accountId = value;
		}

		public void SetPaidStatus(int value)
		{
			// The check runs before the assignment, so a rejected value leaves the previous paid
			// status in place.
			bool isValid = value >= 0 && value <= 3;
			if (!isValid)
			{
				throw new RequestException(104, "Illegal value for PaidStatus");
			}
			paidStatus = value;
		}

		public void SetRefNumber(string value)
		{
			exactRefNumber = value;
		}

		/// <summary>
		/// Item type accepts 0 to 11 and throws ComponentException, not RequestException like the other checks.
		/// </summary>
		public void SetItemType(int value)
		{
			bool isValid = value >= 0 && value < 12;
			if (!isValid)
			{
				throw new ComponentException(104, "Illegal value for ItemType.");
			}
			itemType = value;
		}

		public void SetCurrencyId(string value)
		{
			currencyId = value;
		}

		public void SetCurrencyName(string value)
		{
			currencyName = value;
		}

		/// <summary>
		/// Account type accepts 0 to 16; 0 means no type and maps to an empty name in AccountTypeName.
		/// </summary>
		public void SetAccountType(int value)
		{
			bool isValid = value >= 0 && value < 17;
			if (!isValid)
			{
				throw new RequestException(104, "Illegal value for this AccountType");
			}
			accountType = value;
		}

		public string FromModifiedDate()
		{
			return fromModifiedDate;
		}

		public string ToModifiedDate()
		{
			return this.toModifiedDate;
		}

		public int ActiveStatus()
		{
			return activeStatus;
		}

		public string FromName()
		{
			return fromName;
		}

		public string ToName()
		{
			return toName;
		}

		public string NameContains()
		{
			return nameContains;
		}

		public string NameStartsWith()
		{
			return this.nameStartsWith;
		}

		public string NameEndsWith()
		{
			return nameEndsWith;
		}

		public string MinTotalBalance()
		{
			return this.minTotalBalance;
		}

		public string MaxTotalBalance()
		{
			return maxTotalBalance;
		}

		public string TotalBalance()
		{
			return totalBalance;
		}

		public string FromTxnDate()
		{
			return fromTxnDate;
		}

		public string ToTxnDate()
		{
			return toTxnDate;
		}

		public string FromRefNumber()
		{
			return fromRefNumber;
		}

		public string ToRefNumber()
		{
			return toRefNumber;
		}

		public string RefNumberContains()
		{
			return refNumberContains;
		}

		public string RefNumberStartsWith()
		{
			return refNumberStartsWith;
		}

		public string RefNumberEndsWith()
		{
			return refNumberEndsWith;
		}

		public string EntityFullName()
		{
			return entityName;
		}

		public string EntityListId()
		{
			return entityId;
		}

		public string AccountFullName()
		{
			return this.accountName;
		}

		public string AccountListId()
		{
			return this.accountId;
		}

		public int PaidStatus()
		{
			return paidStatus;
		}

		public string RefNumber()
		{
			return exactRefNumber;
		}

		public int ItemType()
		{
			return itemType;
		}

		public string DeletionType()
		{
			return deletionType;
		}

		public string Date()
		{
			return date;
		}

		public int AccountType()
		{
			return accountType;
		}

		public string CurrencyId()
		{
			return currencyId;
		}

		public string CurrencyName()
		{
			return currencyName;
		}

		private string FormatDate(string value)
		{
			// A fresh QBDateField is used per call, so nothing carries over between dates. The
			// stored text is whatever that field gives back after loading the value.
			QBDateField date = new QBDateField();
			date.LoadXml(value);
			return date.Value();
		}

		private string FormatAmount(string value)
		{
			// Amounts are normalized the same way, through a fresh QBMoneyField on each call.
			QBMoneyField amountValue = new QBMoneyField();
			amountValue.SetValue(value);
			return amountValue.Value();
		}

		/// <summary>
		/// Maps the account type code to its request name, for example 3 gives "Bank" and 16 gives
		/// "NonPosting".
		/// </summary>
		public string AccountTypeName()
		{
			string name;
			// Cases run in name order, not code order, so 16 sits between 10 and 11. Code 0 is the
			// only value SetAccountType allows outside 1 to 16, and it falls to the default.
			switch (this.AccountType())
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

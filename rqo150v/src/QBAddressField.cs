namespace rqo150v
{
	/// <summary>
	/// An address aggregate (Addr1..Addr5, City, State, PostalCode, Country, Note) held as its inner XML.
	/// A block variant is only ever read.
	/// </summary>
	internal sealed class QBAddressField : QBField
	{
		private bool block;

		public QBAddressField(object owner, string initial, string propertyName, string xmlName, int addMode, int modMode) : this(owner, initial, propertyName, xmlName, addMode, modMode, 2)
		{
		}

		public QBAddressField(object owner, string initial, string propertyName, string xmlName, int addMode, int modMode, int queryMode) : base(owner, propertyName, xmlName, addMode, modMode, queryMode)
		{
			this.value = initial;
			this.isSet = initial.Length > 0;
		}

		public string AddressXml()
		{
			return value;
		}

		public void SetAddressXml(string xml)
		{
			if (block)
			{
				throw new RequestException(421, name + " is read-only.");
			}
			value = xml ?? "";
			isSet = value.Length > 0;
		}

		/// <summary>
		/// Marks the block variant: never sent, only loaded.
		/// </summary>
		public void SetReadOnly(bool readOnly)
		{
			block = readOnly;
			if (readOnly)
			{
				addMode = 2;
				modMode = 2;
			}
		}

		internal override string ValueXml()
		{
			return value;
		}

		internal override void LoadXml(string xml)
		{
			value = xml ?? "";
			isSet = value.Length > 0;
		}

		internal override void Text(string text)
		{
			SetAddressXml(text);
		}
	}
}

namespace rqo150v
{
	/// <summary>
	/// An address aggregate (Addr1..Addr5, City, State, PostalCode, Country, Note) held as its inner XML.
	/// A block variant is only ever read.
	/// </summary>
	internal sealed class FRB : FRl
	{
		private bool block;

		public FRB(object owner, string initial, string propertyName, string xmlName, int addMode, int modMode) : this(owner, initial, propertyName, xmlName, addMode, modMode, 2)
		{
		}

		public FRB(object owner, string initial, string propertyName, string xmlName, int addMode, int modMode, int queryMode) : base(owner, propertyName, xmlName, addMode, modMode, queryMode)
		{
			this.value = initial;
			this.isSet = initial.Length > 0;
		}

		public string SI()
		{
			return value;
		}

		public void bi(string xml)
		{
			if (block)
			{
				throw new FHE(421, name + " is read-only.");
			}
			value = xml ?? "";
			isSet = value.Length > 0;
		}

		/// <summary>
		/// Marks the block variant: never sent, only loaded.
		/// </summary>
		public void bQ(bool readOnly)
		{
			block = readOnly;
			if (readOnly)
			{
				addMode = 2;
				modMode = 2;
			}
		}

		internal override string xH()
		{
			return value;
		}

		internal override void KG(string xml)
		{
			value = xml ?? "";
			isSet = value.Length > 0;
		}

		internal override void Text(string text)
		{
			bi(text);
		}
	}
}

namespace rqo150v
{
	/// <summary>
	/// A text field, with an optional maximum length.
	/// </summary>
	internal sealed class FSH : FRl
	{
		public FSH(object owner, string initial, string propertyName, string xmlName, int addMode, int modMode) : this(owner, initial, propertyName, xmlName, addMode, modMode, 2, 0)
		{
		}

		public FSH(object owner, string initial, string propertyName, string xmlName, int addMode, int modMode, int queryMode) : this(owner, initial, propertyName, xmlName, addMode, modMode, queryMode, 0)
		{
		}

		public FSH(object owner, string initial, string propertyName, string xmlName, int addMode, int modMode, int queryMode, int maxLength) : base(owner, propertyName, xmlName, addMode, modMode, queryMode)
		{
			this.maxLength = maxLength;
			this.defaultValue = initial;
			this.value = initial;
		}

		public string Y()
		{
			return value;
		}

		public void S(string text)
		{
			xq(text);
		}

		/// <summary>
		/// The initial value; loading it clears the field.
		/// </summary>
		public string p()
		{
			return defaultValue;
		}
	}
}

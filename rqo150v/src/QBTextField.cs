namespace rqo150v
{
	/// <summary>
	/// A text field, with an optional maximum length.
	/// </summary>
	internal sealed class QBTextField : QBField
	{
		public QBTextField(object owner, string initial, string propertyName, string xmlName, int addMode, int modMode) : this(owner, initial, propertyName, xmlName, addMode, modMode, 2, 0)
		{
		}

		public QBTextField(object owner, string initial, string propertyName, string xmlName, int addMode, int modMode, int queryMode) : this(owner, initial, propertyName, xmlName, addMode, modMode, queryMode, 0)
		{
		}

		public QBTextField(object owner, string initial, string propertyName, string xmlName, int addMode, int modMode, int queryMode, int maxLength) : base(owner, propertyName, xmlName, addMode, modMode, queryMode)
		{
			this.maxLength = maxLength;
			this.defaultValue = initial;
			this.value = initial;
		}

		public string Value()
		{
			return value;
		}

		public void SetValue(string text)
		{
			Store(text);
		}

		/// <summary>
		/// The initial value; loading it clears the field.
		/// </summary>
		public string InitialValue()
		{
			return defaultValue;
		}
	}
}

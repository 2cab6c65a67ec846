namespace rqo150v
{
	/// <summary>
	/// A true/false field with a third state for not set: 0 not set, 1 true, 2 false.
	/// </summary>
	internal sealed class QBOptionalBoolField : QBField
	{
		private int state;

		public QBOptionalBoolField(object owner, int initial, string propertyName, string xmlName, int addMode, int modMode, int queryMode) : base(owner, propertyName, xmlName, addMode, modMode, queryMode)
		{
			// The initial state goes through SetState, so an initial value outside 0..2 throws in
			// the constructor.
			SetState(initial);
		}

		public int State()
		{
			return state;
		}

		public void SetState(int newState)
		{
			if (newState < 0 || newState > 2)
			{
				throw new RequestException(104, "Invalid value for " + name + ".");
			}
			state = newState;
			// The value text and isSet always follow the state. State 0 empties the value and
			// marks the field as not set.
			value = state == 1 ? "true" : (state == 2 ? "false" : "");
			isSet = state != 0;
		}

		internal override void LoadXml(string xml)
		{
			Text(System.Net.WebUtility.HtmlDecode(xml ?? ""));
		}

		internal override void Text(string text)
		{
			text = (text ?? "").Trim();
			// Any non-empty text other than "true" (in any case) becomes state 2, false. For
			// example, "yes" and "1" both read as false.
			SetState(text.Length == 0 ? 0 : (TextHelper.EqualsIgnoreCase(text, "true") ? 1 : 2));
		}
	}
}

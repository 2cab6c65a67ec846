using System.Xml;

namespace rqo150v
{
	/// <summary>
	/// An aggregate field made of sub-fields (subFields, J of them used). It is written as
	/// &lt;XxxAdd&gt;…&lt;/XxxAdd&gt;, or &lt;XxxMod&gt;…&lt;/XxxMod&gt; when L is 1, with each sub-field
	/// in slot order by its own mode.
	/// </summary>
	internal class QBAggregateField : QBField
	{
		protected internal QBField[] subFields = new QBField[0];
		protected internal int subFieldCount;
		/// <summary>
		/// Holds the kind last passed to RequestXml, because ElementXml takes no argument yet must
		/// choose Mod or Add tags and pass the kind on to each sub-field.
		/// </summary>
		protected internal int requestKind;

		public QBAggregateField(object parent, string propertyName, string xmlName, int addMode, int modMode, int queryMode) : base(parent, propertyName, xmlName, addMode, modMode, queryMode)
		{
		}

		public virtual string AddStartTag()
		{
			return "<" + element + "Add>";
		}

		public virtual string AddEndTag()
		{
			return "</" + element + "Add>";
		}

		public virtual string ModStartTag()
		{
			return "<" + element + "Mod>";
		}

		public virtual string ModEndTag()
		{
			return "</" + element + "Mod>";
		}

		/// <summary>
		/// Matches the property name or the element name without regard to case. The first match
		/// wins, empty slots are skipped, and an unknown name throws RequestException 401.
		/// </summary>
		protected internal QBField Field(string subField)
		{
			for (int index = 0; index < subFieldCount; index++)
			{
				QBField field = subFields[index];
				if (field != null && (TextHelper.EqualsIgnoreCase(field.name, subField) || TextHelper.EqualsIgnoreCase(field.element, subField)))
				{
					return field;
				}
			}
			throw new RequestException(401, "The field does not exist: " + element + "." + subField);
		}

		/// <summary>
		/// The value of a sub-field, by property or element name.
		/// </summary>
		public string SubFieldValue(string subField)
		{
			return Field(subField).Text();
		}

		public void SetSubFieldValue(string subField, string text)
		{
			Field(subField).Text(text);
		}

		internal override bool HasValue()
		{
			for (int index = 0; index < subFieldCount; index++)
			{
				if (subFields[index] != null && subFields[index].HasValue())
				{
					return true;
				}
			}
			return false;
		}

		internal override string RequestXml(int kind)
		{
			this.requestKind = kind;
			return base.RequestXml(kind);
		}

		/// <summary>
		/// An aggregate with no set sub-field writes nothing, not even the wrapper tags. Kind 1
		/// uses the Mod tags, and every other kind uses the Add tags.
		/// </summary>
		internal override string ElementXml()
		{
			if (!HasValue())
			{
				return "";
			}
			StringBuffer builder = new StringBuffer();
			builder.Append(requestKind == 1 ? ModStartTag() : AddStartTag());
			for (int index = 0; index < subFieldCount; index++)
			{
				if (subFields[index] != null)
				{
					builder.Append(subFields[index].RequestXml(requestKind));
				}
			}
			builder.Append(requestKind == 1 ? ModEndTag() : AddEndTag());
			return builder.ToString();
		}

		/// <summary>
		/// Loads each sub-field from the child element of its name.
		/// </summary>
		internal override void LoadXml(string xml)
		{
			XmlDocument document = new XmlDocument();
			try
			{
				// The fragment is wrapped in a dummy root so that several sibling elements can be
				// parsed, and null is read as empty. Parse errors surface as ComponentException
				// 105.
				document.LoadXml("<r>" + (xml ?? "") + "</r>");
			}
			catch (XmlException e)
			{
				throw new ComponentException(105, "Invalid XML: " + e.Message);
			}
			foreach (XmlNode child in document.DocumentElement.ChildNodes)
			{
				for (int index = 0; index < subFieldCount; index++)
				{
					// Element names match case-sensitively, unlike Field. Text nodes and unmatched
					// children are ignored.
					if (subFields[index] != null && child is XmlElement && subFields[index].element == child.Name)
					{
						subFields[index].LoadXml(child.InnerXml);
					}
				}
			}
		}

		internal override string Text()
		{
			return HasValue() ? ElementXml() : "";
		}
	}
}

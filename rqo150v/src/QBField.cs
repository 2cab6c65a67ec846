using System;
using System.Net;

namespace rqo150v
{
	/// <summary>
	/// One qbXML field of an entity or line: its property name, its element, its modes for add, modify
	/// and query (0 required, 1 optional, 2 not sent; 3 is decided by the owner's NH), the versions it
	/// needs and its maximum length. It writes itself as an element and loads itself from the inner XML
	/// of a response element.
	/// </summary>
	internal class QBField
	{
		protected internal object parent;
		protected internal string name;
		protected internal string element;
		protected internal int addMode;
		protected internal int modMode;
		protected internal int queryMode;
		protected internal int maxLength;
		protected internal string value = "";
		protected internal string defaultValue = "";
		protected internal bool isSet;
		protected internal string version = "";
		protected internal string version2 = "";
		protected internal bool conditional;

		public QBField(object owner, string propertyName, string xmlName, int addMode, int modMode, int queryMode)
		{
			this.parent = owner;
			this.name = propertyName;
			this.element = xmlName;
			this.addMode = addMode;
			this.modMode = modMode;
			this.queryMode = queryMode;
		}

		public string ElementName()
		{
			return element;
		}

		/// <summary>
		/// The lowest QBXMLVersion that knows the field.
		/// </summary>
		public void SetMinimumVersion(string minimum)
		{
			version = minimum;
		}

		/// <summary>
		/// A second version that also knows the field (a regional one such as CA3.0, or the US one).
		/// </summary>
		public void SetSecondVersion(string minimum)
		{
			version2 = minimum;
		}

		/// <summary>
		/// Marks the field version-conditional: it is left out of requests of a lower version and only
		/// refused there when a value has been set.
		/// </summary>
		public void MarkConditional()
		{
			conditional = true;
		}

		/// <summary>
		/// Sets the add mode.
		/// </summary>
		public void SetAddMode(int mode)
		{
			addMode = mode;
		}

		/// <summary>
		/// Clears the value.
		/// </summary>
		public void Clear()
		{
			value = defaultValue;
			isSet = false;
		}

		internal virtual bool HasValue()
		{
			return isSet;
		}

		internal virtual string ValueXml()
		{
			return WebUtility.HtmlEncode(value);
		}

		internal virtual string ElementXml()
		{
			return HasValue() ? "<" + element + ">" + ValueXml() + "</" + element + ">" : "";
		}

		/// <summary>
		/// Loads the value from the inner XML of the returned element.
		/// </summary>
		internal virtual void LoadXml(string xml)
		{
			Store(WebUtility.HtmlDecode(xml ?? ""));
		}

		/// <summary>
		/// The mode for kind (0 add, 1 modify, 2 query).
		/// </summary>
		internal int Mode(int kind)
		{
			return kind == 1 ? modMode : (kind == 2 ? queryMode : addMode);
		}

		/// <summary>
		/// The element for a request of the given kind: nothing when not sent, error 201 when required and unset.
		/// </summary>
		internal virtual string RequestXml(int kind)
		{
			return Emit(Mode(kind));
		}

		internal string Emit(int mode)
		{
			if (mode == 2)
			{
				return "";
			}
			if (mode == 0 && !HasValue())
			{
				throw new RequestException(201, "Required field " + name + " not specified.");
			}
			return ElementXml();
		}

		/// <summary>
		/// True when the field may be sent in a request of the version given.
		/// </summary>
		internal bool Knows(string requestVersion)
		{
			if (version.Length == 0)
			{
				return true;
			}
			return QBConnection.IsAtLeast(requestVersion, version) || (version2.Length > 0 && QBConnection.IsAtLeast(requestVersion, version2));
		}

		/// <summary>
		/// Stores a value, refusing one longer than the maximum length unless the owner has
		/// EnforceMaxLength off.
		/// </summary>
		public void Store(string text)
		{
			text = text ?? "";
			if (maxLength > 0 && text.Length > maxLength && Enforces())
			{
				throw new RequestException(104, "The value of " + name + " is longer than its maximum length of " + maxLength + ".");
			}
			value = text;
			isSet = text.Length > 0;
		}

		private bool Enforces()
		{
			object owner = parent;
			while (owner is QBField)
			{
				owner = ((QBField) owner).parent;
			}
			return !(owner is QBEntityModel) || ((QBEntityModel) owner).enforceMaxLength;
		}

		/// <summary>
		/// The value as text, for access by name.
		/// </summary>
		internal virtual string Text()
		{
			return value;
		}

		internal virtual void Text(string text)
		{
			Store(text);
		}
	}
}

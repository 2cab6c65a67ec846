using System.Collections.Generic;
using System.Xml;

namespace rqo150v
{
	/// <summary>
	/// An entity of the accounting package as a request component: its fields in slot order (K, s of
	/// them used), which is the order of the elements in the request. Add() adds it, Modify() modifies it;
	/// either sends an XxxAddRq/XxxModRq and loads the returned XxxRet back into the fields. Fields
	/// are read and written by name through HandleSetting.
	/// </summary>
	internal abstract class QBEntityModel : QBConnection
	{
		protected internal QBField[] slots = new QBField[0];
		protected internal int slotCount;
		internal bool enforceMaxLength = true;
		internal string includeRetElements = "";
		internal string lastRequest = "";
		internal string lastResponse = "";
		internal Dictionary<string, string> dataExt = new Dictionary<string, string>();

		public QBEntityModel(object owner) : base(owner)
		{
		}

		/// <summary>
		/// The entity name request and response elements are built from.
		/// </summary>
		internal abstract string EntityName();

		/// <summary>
		/// The add element ("" when the entity cannot be added).
		/// </summary>
		internal virtual string AddElement()
		{
			return EntityName() + "Add";
		}

		/// <summary>
		/// The modify element ("" when the entity cannot be modified).
		/// </summary>
		internal virtual string ModElement()
		{
			return EntityName() + "Mod";
		}

		/// <summary>
		/// The type named in a delete request ("" when the entity cannot be deleted).
		/// </summary>
		internal virtual string DeleteType()
		{
			return EntityName();
		}

		/// <summary>
		/// The query element ("" when the entity cannot be read by id).
		/// </summary>
		internal virtual string QueryElement()
		{
			return EntityName() + "Query";
		}

		/// <summary>
		/// The slot of the expense line collection, or -1.
		/// </summary>
		internal virtual int ExpenseLineSlot()
		{
			return -1;
		}

		/// <summary>
		/// The slot of the item line collection, or -1.
		/// </summary>
		internal virtual int ItemLineSlot()
		{
			return -1;
		}

		protected internal virtual void CreateFields()
		{
		}

		/// <summary>
		/// Checks made before a modify.
		/// </summary>
		protected internal virtual void CheckModify()
		{
		}

		/// <summary>
		/// The mode a slot has now; state is its own mode for the request.
		/// </summary>
		protected internal virtual int SlotMode(int index, int state)
		{
			return state;
		}

		/// <summary>
		/// Sets the qbXML version requests are made in.
		/// </summary>
		public virtual void SetVersion(string version)
		{
			versionSetting = version;
		}

		/// <summary>
		/// Reads what the fields do not hold from the returned record (the document's first element).
		/// </summary>
		protected internal virtual void LoadExtras(XmlPathDocument document)
		{
		}

		/// <summary>
		/// IncludeRetElement filters for a query.
		/// </summary>
		internal string IncludeRetElementFilter()
		{
			string filter = "";
			foreach (string element in includeRetElements.Split(','))
			{
				if (element.Trim().Length > 0)
				{
					filter += "<IncludeRetElement>" + XmlPathDocument.Escape(element.Trim()) + "</IncludeRetElement>";
				}
			}
			return filter;
		}

		/// <summary>
		/// The value of the custom field (DataExtRet) of that name in the last response.
		/// </summary>
		internal string CustomFieldValue(string fieldName)
		{
			string value;
			return dataExt.TryGetValue(fieldName, out value) ? value : "";
		}

		/// <summary>
		/// The fields for a request of the given kind (0 add, 1 modify) in slot order. A field the request's
		/// version does not know is left out; a version-conditional one that has a value is refused.
		/// </summary>
		internal string Body(int kind)
		{
			StringBuffer builder = new StringBuffer();
			string version = QBXMLVersion();
			for (int index = 0; index < slotCount; index++)
			{
				QBField field = slots[index];
				if (field == null)
				{
					continue;
				}
				if (!field.Knows(version))
				{
					if (field.conditional && field.HasValue())
					{
						throw new RequestException(752, "QBXMLVersion must be " + field.version + " or higher to use " + field.name + ".");
					}
					continue;
				}
				int mode = SlotMode(index, field.Mode(kind));
				if (field is QBAggregateField)
				{
					((QBAggregateField) field).requestKind = kind;
				}
				builder.Append(field is QBLineList ? field.RequestXml(kind) : field.Emit(mode == 3 ? 1 : mode));
			}
			return builder.ToString();
		}

		/// <summary>
		/// The whole request of the given kind, as it would be sent.
		/// </summary>
		internal string Request(int kind)
		{
			string element = kind == 1 ? ModElement() : AddElement();
			if (element.Length == 0)
			{
				throw new RequestException(421, (kind == 1 ? "Modifying " : "Adding ") + EntityName() + " is not supported.");
			}
			if (kind == 1)
			{
				CheckModify();
			}
			return EnvelopeStart(3) + "<" + element + "Rq><" + element + ">" + Body(kind) + "</" + element + "></" + element + "Rq>" + EnvelopeEnd();
		}

		/// <summary>
		/// Adds the entity and loads what comes back.
		/// </summary>
		public virtual void Add()
		{
			Send(Request(0), 3);
		}

		/// <summary>
		/// Modifies the entity and loads what comes back.
		/// </summary>
		public virtual void Modify()
		{
			Send(Request(1), 3);
		}

		/// <summary>
		/// Reads the entity of that id (ListID or TxnID, the element of slot 0), a transaction with its
		/// lines, and loads it.
		/// </summary>
		public void Get(string id)
		{
			string element = QueryElement();
			if (element.Length == 0 || slotCount == 0)
			{
				throw new RequestException(421, "Reading " + EntityName() + " by id is not supported.");
			}
			bool lines = false;
			for (int index = 0; index < slotCount; index++)
			{
				lines |= slots[index] is QBLineList && slots[0].element == "TxnID";
			}
			Send(EnvelopeStart(3) + "<" + element + "Rq><" + slots[0].element + ">" + XmlPathDocument.Escape(id) + "</" + slots[0].element + ">" + (lines ? "<IncludeLineItems>true</IncludeLineItems>" : "") + "<OwnerID>0</OwnerID></" + element + "Rq>" + EnvelopeEnd(), 3);
		}

		/// <summary>
		/// Sends a request and loads the record of the response. With onError 3 (stop on error) a
		/// status above 1 is thrown as a RequestException with the status code and message.
		/// </summary>
		protected internal void Send(string request, int onError)
		{
			lastRequest = request;
			lastResponse = SendRequest(request);
			XmlDocument document = new XmlDocument();
			try
			{
				document.LoadXml(lastResponse);
			}
			catch (XmlException e)
			{
				throw new ComponentException(105, "Invalid response: " + e.Message);
			}
			XmlElement messages = document.DocumentElement == null ? null : document.DocumentElement.FirstChild as XmlElement;
			XmlElement answer = messages == null ? null : messages.FirstChild as XmlElement;
			if (answer == null)
			{
				throw new ComponentException(105, "The response holds no answer.");
			}
			int status = ToNumber(answer.GetAttribute("statusCode"));
			if (status > 1 && onError == 3)
			{
				throw new RequestException(status, answer.GetAttribute("statusMessage"));
			}
			foreach (XmlNode record in answer.ChildNodes)
			{
				if (record is XmlElement && record.Name.EndsWith("Ret") && record.Name != "DataExtRet")
				{
					Load(record.OuterXml);
					break;
				}
			}
		}

		/// <summary>
		/// Loads the fields from a returned record: each slot from the element of its name, a line
		/// collection from its line elements, an aggregate also from XxxRet; then custom fields and LoadExtras.
		/// </summary>
		internal void Load(string recordXml)
		{
			XmlPathDocument document = new XmlPathDocument();
			document.Load(recordXml);
			dataExt.Clear();
			for (int index = 0; index < slotCount; index++)
			{
				if (slots[index] is QBLineList)
				{
					document.MoveTo("/[1]");
					((QBLineList) slots[index]).Load(document);
				}
			}
			document.MoveTo("/[1]");
			foreach (ParsedElement child in document.ChildElements())
			{
				if (child.Name() == "DataExtRet")
				{
					string fieldName = "";
					string fieldValue = "";
					foreach (ParsedElement part in child.Children())
					{
						if (part.Name() == "DataExtName")
						{
							fieldName = part.Text();
						}
						else if (part.Name() == "DataExtValue")
						{
							fieldValue = part.Text();
						}
					}
					dataExt[fieldName] = fieldValue;
					continue;
				}
				for (int index = 0; index < slotCount; index++)
				{
					if (slots[index] != null && !(slots[index] is QBLineList) && (slots[index].element == child.Name() || (slots[index] is QBAggregateField && slots[index].element + "Ret" == child.Name())))
					{
						slots[index].LoadXml(child.InnerXml());
						break;
					}
				}
			}
			document.MoveTo("/[1]");
			LoadExtras(document);
		}

		/// <summary>
		/// A sub-field of a line: the base entity has no line collections.
		/// </summary>
		internal virtual string LineField(string name, string subField, int index)
		{
			throw new RequestException(401, "The field does not exist: " + name + "." + subField + "[" + index + "]");
		}

		internal virtual void SetLineField(string name, string subField, string value, int index)
		{
			throw new RequestException(401, "The field does not exist: " + name + "." + subField + "[" + index + "]");
		}

		/// <summary>
		/// Settings and fields by name: EnforceMaxLength, QBXMLVersion (through SetVersion), IncludeRetElements,
		/// the property name of any slot (of a reference also
		/// name+"Id" for its ListID and name+"Name" for its FullName), "Lines[i].SubField" for line sub-fields; the rest goes to the
		/// connection settings.
		/// </summary>
		protected internal override string HandleSetting(ConfigSetting option)
		{
			if (option.IsNamed("EnforceMaxLength"))
			{
				if (option.IsRead())
				{
					return enforceMaxLength ? "True" : "False";
				}
				enforceMaxLength = option.BoolValue();
				return "";
			}
			if (option.IsNamed("QBXMLVersion") && !option.IsRead())
			{
				SetVersion(option.Value());
				return "";
			}
			if (option.IsNamed("IncludeRetElements"))
			{
				if (option.IsRead())
				{
					return includeRetElements;
				}
				includeRetElements = option.Value();
				return "";
			}
			for (int index = 0; index < slotCount; index++)
			{
				if (slots[index] != null && option.IsNamed(slots[index].name))
				{
					if (option.IsRead())
					{
						return slots[index].Text();
					}
					slots[index].Text(option.Value());
					return "";
				}
			}
			for (int index = 0; index < slotCount; index++)
			{
				QBRefField reference = slots[index] as QBRefField;
				if (reference != null && (option.IsNamed(reference.name + "Id") || option.IsNamed(reference.name + "Name")))
				{
					bool byId = option.IsNamed(reference.name + "Id");
					if (option.IsRead())
					{
						return byId ? reference.ListId() : reference.FullName();
					}
					// a reference set one way drops what it held the other way
					if (byId)
					{
						reference.SetFullName("");
						reference.SetListId(option.Value());
					}
					else
					{
						reference.SetListId("");
						reference.SetFullName(option.Value());
					}
					return "";
				}
			}
			int dot = option.Name().IndexOf('.');
			if (dot > 0 && option.Index() >= 0)
			{
				string lines = option.Name().Substring(0, dot);
				string subField = option.Name().Substring(dot + 1);
				if (option.IsRead())
				{
					return LineField(lines, subField, option.Index());
				}
				SetLineField(lines, subField, option.Value(), option.Index());
				return "";
			}
			return base.HandleSetting(option);
		}
	}
}

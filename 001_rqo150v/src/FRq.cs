using System.Collections.Generic;
using System.Xml;

namespace rqo150v
{
	/// <summary>
	/// An entity of the accounting package as a request component: its fields in slot order (K, s of
	/// them used), which is the order of the elements in the request. xs() adds it, xZ() modifies it;
	/// either sends an XxxAddRq/XxxModRq and loads the returned XxxRet back into the fields. Fields
	/// are read and written by name through KH.
	/// </summary>
	internal abstract class FRq : FRv
	{
		protected internal FRl[] K = new FRl[0];
		protected internal int s;
		internal bool enforceMaxLength = true;
		internal string includeRetElements = "";
		internal string lastRequest = "";
		internal string lastResponse = "";
		internal Dictionary<string, string> dataExt = new Dictionary<string, string>();

		public FRq(object owner) : base(owner)
		{
		}

		/// <summary>
		/// The entity name request and response elements are built from.
		/// </summary>
		internal abstract string KG();

		/// <summary>
		/// The add element ("" when the entity cannot be added).
		/// </summary>
		internal virtual string KF()
		{
			return KG() + "Add";
		}

		/// <summary>
		/// The modify element ("" when the entity cannot be modified).
		/// </summary>
		internal virtual string KE()
		{
			return KG() + "Mod";
		}

		/// <summary>
		/// The type named in a delete request ("" when the entity cannot be deleted).
		/// </summary>
		internal virtual string KM()
		{
			return KG();
		}

		/// <summary>
		/// The query element ("" when the entity cannot be read by id).
		/// </summary>
		internal virtual string KA()
		{
			return KG() + "Query";
		}

		/// <summary>
		/// The slot of the expense line collection, or -1.
		/// </summary>
		internal virtual int xj()
		{
			return -1;
		}

		/// <summary>
		/// The slot of the item line collection, or -1.
		/// </summary>
		internal virtual int xL()
		{
			return -1;
		}

		protected internal virtual void Kz()
		{
		}

		/// <summary>
		/// Checks made before a modify.
		/// </summary>
		protected internal virtual void xv()
		{
		}

		/// <summary>
		/// The mode a slot has now; state is its own mode for the request.
		/// </summary>
		protected internal virtual int NH(int index, int state)
		{
			return state;
		}

		/// <summary>
		/// Sets the qbXML version requests are made in.
		/// </summary>
		public virtual void Kq(string version)
		{
			bqp = version;
		}

		/// <summary>
		/// Reads what the fields do not hold from the returned record (the document's first element).
		/// </summary>
		protected internal virtual void Ko(FHg document)
		{
		}

		/// <summary>
		/// IncludeRetElement filters for a query.
		/// </summary>
		internal string e()
		{
			string filter = "";
			foreach (string element in includeRetElements.Split(','))
			{
				if (element.Trim().Length > 0)
				{
					filter += "<IncludeRetElement>" + FHg.k(element.Trim()) + "</IncludeRetElement>";
				}
			}
			return filter;
		}

		/// <summary>
		/// The value of the custom field (DataExtRet) of that name in the last response.
		/// </summary>
		internal string X(string fieldName)
		{
			string value;
			return dataExt.TryGetValue(fieldName, out value) ? value : "";
		}

		/// <summary>
		/// The fields for a request of kind L (0 add, 1 modify) in slot order. A field the request's
		/// version does not know is left out; a version-conditional one that has a value is refused.
		/// </summary>
		internal string Body(int L)
		{
			RD builder = new RD();
			string version = Kr();
			for (int index = 0; index < s; index++)
			{
				FRl field = K[index];
				if (field == null)
				{
					continue;
				}
				if (!field.Knows(version))
				{
					if (field.conditional && field.xT())
					{
						throw new FHE(752, "QBXMLVersion must be " + field.version + " or higher to use " + field.name + ".");
					}
					continue;
				}
				int mode = NH(index, field.Mode(L));
				if (field is FRC)
				{
					((FRC) field).L = L;
				}
				builder.du(field is FRi ? field.Z(L) : field.Emit(mode == 3 ? 1 : mode));
			}
			return builder.ToString();
		}

		/// <summary>
		/// The whole request of kind L, as it would be sent.
		/// </summary>
		internal string Request(int L)
		{
			string element = L == 1 ? KE() : KF();
			if (element.Length == 0)
			{
				throw new FHE(421, (L == 1 ? "Modifying " : "Adding ") + KG() + " is not supported.");
			}
			if (L == 1)
			{
				xv();
			}
			return k(3) + "<" + element + "Rq><" + element + ">" + Body(L) + "</" + element + "></" + element + "Rq>" + i();
		}

		/// <summary>
		/// Adds the entity and loads what comes back.
		/// </summary>
		public virtual void xs()
		{
			c(Request(0), 3);
		}

		/// <summary>
		/// Modifies the entity and loads what comes back.
		/// </summary>
		public virtual void xZ()
		{
			c(Request(1), 3);
		}

		/// <summary>
		/// Reads the entity of that id (ListID or TxnID, the element of slot 0), a transaction with its
		/// lines, and loads it.
		/// </summary>
		public void Get(string id)
		{
			string element = KA();
			if (element.Length == 0 || s == 0)
			{
				throw new FHE(421, "Reading " + KG() + " by id is not supported.");
			}
			bool lines = false;
			for (int index = 0; index < s; index++)
			{
				lines |= K[index] is FRi && K[0].element == "TxnID";
			}
			c(k(3) + "<" + element + "Rq><" + K[0].element + ">" + FHg.k(id) + "</" + K[0].element + ">" + (lines ? "<IncludeLineItems>true</IncludeLineItems>" : "") + "<OwnerID>0</OwnerID></" + element + "Rq>" + i(), 3);
		}

		/// <summary>
		/// Sends a request and loads the record of the response. With onError 3 (stop on error) a
		/// status above 1 is thrown as an FHE with the status code and message.
		/// </summary>
		protected internal void c(string request, int onError)
		{
			lastRequest = request;
			lastResponse = m(request);
			XmlDocument document = new XmlDocument();
			try
			{
				document.LoadXml(lastResponse);
			}
			catch (XmlException e)
			{
				throw new FHm(105, "Invalid response: " + e.Message);
			}
			XmlElement messages = document.DocumentElement == null ? null : document.DocumentElement.FirstChild as XmlElement;
			XmlElement answer = messages == null ? null : messages.FirstChild as XmlElement;
			if (answer == null)
			{
				throw new FHm(105, "The response holds no answer.");
			}
			int status = k(answer.GetAttribute("statusCode"));
			if (status > 1 && onError == 3)
			{
				throw new FHE(status, answer.GetAttribute("statusMessage"));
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
		/// collection from its line elements, an aggregate also from XxxRet; then custom fields and Ko.
		/// </summary>
		internal void Load(string recordXml)
		{
			FHg document = new FHg();
			document.Ni(recordXml);
			dataExt.Clear();
			for (int index = 0; index < s; index++)
			{
				if (K[index] is FRi)
				{
					document.Nk("/[1]");
					((FRi) K[index]).Load(document);
				}
			}
			document.Nk("/[1]");
			foreach (yut child in document.m())
			{
				if (child.Q() == "DataExtRet")
				{
					string fieldName = "";
					string fieldValue = "";
					foreach (yut part in child.R())
					{
						if (part.Q() == "DataExtName")
						{
							fieldName = part.J();
						}
						else if (part.Q() == "DataExtValue")
						{
							fieldValue = part.J();
						}
					}
					dataExt[fieldName] = fieldValue;
					continue;
				}
				for (int index = 0; index < s; index++)
				{
					if (K[index] != null && !(K[index] is FRi) && (K[index].element == child.Q() || (K[index] is FRC && K[index].element + "Ret" == child.Q())))
					{
						K[index].KG(child.S());
						break;
					}
				}
			}
			document.Nk("/[1]");
			Ko(document);
		}

		/// <summary>
		/// A sub-field of a line: the base entity has no line collections.
		/// </summary>
		internal virtual string sK(string name, string subField, int index)
		{
			throw new FHE(401, "The field does not exist: " + name + "." + subField + "[" + index + "]");
		}

		internal virtual void y(string name, string subField, string value, int index)
		{
			throw new FHE(401, "The field does not exist: " + name + "." + subField + "[" + index + "]");
		}

		/// <summary>
		/// Settings and fields by name: EnforceMaxLength, QBXMLVersion (through Kq), IncludeRetElements,
		/// the property name of any slot (of a reference also
		/// name+"Id" for its ListID and name+"Name" for its FullName), "Lines[i].SubField" for line sub-fields; the rest goes to the
		/// connection settings.
		/// </summary>
		protected internal override string KH(yDH option)
		{
			if (option.f("EnforceMaxLength"))
			{
				if (option.W())
				{
					return enforceMaxLength ? "True" : "False";
				}
				enforceMaxLength = option.D();
				return "";
			}
			if (option.f("QBXMLVersion") && !option.W())
			{
				Kq(option.l());
				return "";
			}
			if (option.f("IncludeRetElements"))
			{
				if (option.W())
				{
					return includeRetElements;
				}
				includeRetElements = option.l();
				return "";
			}
			for (int index = 0; index < s; index++)
			{
				if (K[index] != null && option.f(K[index].name))
				{
					if (option.W())
					{
						return K[index].Text();
					}
					K[index].Text(option.l());
					return "";
				}
			}
			for (int index = 0; index < s; index++)
			{
				FPD reference = K[index] as FPD;
				if (reference != null && (option.f(reference.name + "Id") || option.f(reference.name + "Name")))
				{
					bool byId = option.f(reference.name + "Id");
					if (option.W())
					{
						return byId ? reference.D() : reference.W();
					}
					// a reference set one way drops what it held the other way
					if (byId)
					{
						reference.i("");
						reference.l(option.l());
					}
					else
					{
						reference.l("");
						reference.i(option.l());
					}
					return "";
				}
			}
			int dot = option.O().IndexOf('.');
			if (dot > 0 && option.Q() >= 0)
			{
				string lines = option.O().Substring(0, dot);
				string subField = option.O().Substring(dot + 1);
				if (option.W())
				{
					return sK(lines, subField, option.Q());
				}
				y(lines, subField, option.l(), option.Q());
				return "";
			}
			return base.KH(option);
		}
	}
}

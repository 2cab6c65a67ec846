using System.Xml;

namespace rqo150v
{
	/// <summary>
	/// An aggregate field made of sub-fields (bsj, J of them used). It is written as
	/// &lt;XxxAdd&gt;…&lt;/XxxAdd&gt;, or &lt;XxxMod&gt;…&lt;/XxxMod&gt; when L is 1, with each sub-field
	/// in slot order by its own mode.
	/// </summary>
	internal class FRC : FRl
	{
		protected internal FRl[] bsj = new FRl[0];
		protected internal int J;
		protected internal int L;

		public FRC(object parent, string propertyName, string xmlName, int addMode, int modMode, int queryMode) : base(parent, propertyName, xmlName, addMode, modMode, queryMode)
		{
		}

		public virtual string xP()
		{
			return "<" + element + "Add>";
		}

		public virtual string xr()
		{
			return "</" + element + "Add>";
		}

		public virtual string xo()
		{
			return "<" + element + "Mod>";
		}

		public virtual string xC()
		{
			return "</" + element + "Mod>";
		}

		protected internal FRl Field(string subField)
		{
			for (int index = 0; index < J; index++)
			{
				FRl field = bsj[index];
				if (field != null && (yDX.YN(field.name, subField) || yDX.YN(field.element, subField)))
				{
					return field;
				}
			}
			throw new FHE(401, "The field does not exist: " + element + "." + subField);
		}

		/// <summary>
		/// The value of a sub-field, by property or element name.
		/// </summary>
		public string Q(string subField)
		{
			return Field(subField).Text();
		}

		public void U(string subField, string text)
		{
			Field(subField).Text(text);
		}

		internal override bool xT()
		{
			for (int index = 0; index < J; index++)
			{
				if (bsj[index] != null && bsj[index].xT())
				{
					return true;
				}
			}
			return false;
		}

		internal override string Z(int L)
		{
			this.L = L;
			return base.Z(L);
		}

		internal override string xy()
		{
			if (!xT())
			{
				return "";
			}
			RD builder = new RD();
			builder.du(L == 1 ? xo() : xP());
			for (int index = 0; index < J; index++)
			{
				if (bsj[index] != null)
				{
					builder.du(bsj[index].Z(L));
				}
			}
			builder.du(L == 1 ? xC() : xr());
			return builder.ToString();
		}

		/// <summary>
		/// Loads each sub-field from the child element of its name.
		/// </summary>
		internal override void KG(string xml)
		{
			XmlDocument document = new XmlDocument();
			try
			{
				document.LoadXml("<r>" + (xml ?? "") + "</r>");
			}
			catch (XmlException e)
			{
				throw new FHm(105, "Invalid XML: " + e.Message);
			}
			foreach (XmlNode child in document.DocumentElement.ChildNodes)
			{
				for (int index = 0; index < J; index++)
				{
					if (bsj[index] != null && child is XmlElement && bsj[index].element == child.Name)
					{
						bsj[index].KG(child.InnerXml);
					}
				}
			}
		}

		internal override string Text()
		{
			return xT() ? xy() : "";
		}
	}
}

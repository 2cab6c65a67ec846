using System.Xml;

namespace rqo150v
{
	/// <summary>
	/// An item-group line of a sales or purchase transaction, read from the XML of the returned group
	/// line (XxxLineGroupRet) with its member lines (XxxLineRet), changed member by member and given
	/// back as XML for the transaction to write. p(kind) names the transaction: 1 CreditMemo,
	/// 2 Estimate, 3 Invoice, 4 PurchaseOrder, 5 SalesOrder, 6 SalesReceipt.
	/// </summary>
	internal sealed class ItemGroupLineEditor
	{
		private static readonly string[] kinds = { "", "CreditMemo", "Estimate", "Invoice", "PurchaseOrder", "SalesOrder", "SalesReceipt" };
		private string kind = "";
		private string version = "";
		private XmlDocument document = new XmlDocument();

		public ItemGroupLineEditor()
		{
			document.LoadXml("<r/>");
		}

		public void SetKind(int kind)
		{
			this.kind = kinds[kind];
		}

		/// <summary>
		/// The qbXML version of the transaction the group belongs to.
		/// </summary>
		public void SetVersion(string version)
		{
			this.version = version;
		}

		/// <summary>
		/// Loads the group line from the inner XML of its returned element.
		/// </summary>
		public void Load(string xml)
		{
			document.LoadXml("<r>" + (xml ?? "") + "</r>");
		}

		/// <summary>
		/// The group line as XML, with its members as changed.
		/// </summary>
		public string ToXml()
		{
			return document.DocumentElement.InnerXml;
		}

		private XmlNodeList Members()
		{
			return document.DocumentElement.SelectNodes(kind + "LineRet");
		}

		private static string Text(XmlNode node, string path)
		{
			XmlNode value = node == null ? null : node.SelectSingleNode(path);
			return value == null ? "" : value.InnerText;
		}

		private string Text(int member, string path)
		{
			return Text(Members()[member], path);
		}

		/// <summary>
		/// The line id of the group, or -1 for a group not yet added.
		/// </summary>
		public string LineId()
		{
			string id = Text(document.DocumentElement, "TxnLineID");
			return id.Length == 0 ? "-1" : id;
		}

		public string ItemGroupName()
		{
			return Text(document.DocumentElement, "ItemGroupRef/FullName");
		}

		public string ItemGroupId()
		{
			return Text(document.DocumentElement, "ItemGroupRef/ListID");
		}

		/// <summary>
		/// The total amount of the group.
		/// </summary>
		public string TotalAmount()
		{
			return Text(document.DocumentElement, "TotalAmount");
		}

		/// <summary>
		/// The number of member lines.
		/// </summary>
		public int MemberCount()
		{
			return Members().Count;
		}

		/// <summary>
		/// The XML of a member line.
		/// </summary>
		public string MemberXml(int member)
		{
			return Members()[member].InnerXml;
		}

		/// <summary>
		/// The index of the member line of that line id, or -1.
		/// </summary>
		internal int Member(string lineId)
		{
			XmlNodeList members = Members();
			for (int index = 0; index < members.Count; index++)
			{
				if (Text(members[index], "TxnLineID") == lineId)
				{
					return index;
				}
			}
			return -1;
		}

		internal void Remove(int member)
		{
			XmlNode line = Members()[member];
			line.ParentNode.RemoveChild(line);
		}

		/// <summary>
		/// Sets an element ("Quantity", "ItemRef/FullName") of a member line, or of the group itself
		/// (member -1). Setting a reference's name or id drops the other part.
		/// </summary>
		internal void Set(int member, string path, string value)
		{
			XmlElement line = member < 0 ? document.DocumentElement : (XmlElement) Members()[member];
			string[] parts = path.Split('/');
			XmlElement target = line[parts[0]];
			if (target == null)
			{
				target = document.CreateElement(parts[0]);
				line.AppendChild(target);
			}
			if (parts.Length > 1)
			{
				target.RemoveAll();
				XmlElement part = document.CreateElement(parts[1]);
				target.AppendChild(part);
				target = part;
			}
			target.InnerText = value;
		}

		public string ItemId(int member)
		{
			return Text(member, "ItemRef/ListID");
		}

		public string ItemName(int member)
		{
			return Text(member, "ItemRef/FullName");
		}

		public string Amount(int member)
		{
			return Text(member, "Amount");
		}

		public string MemberLineId(int member)
		{
			return Text(member, "TxnLineID");
		}

		public string Quantity(int member)
		{
			return Text(member, "Quantity");
		}

		public string Rate(int member)
		{
			return Text(member, "Rate");
		}

		public string RatePercent(int member)
		{
			return Text(member, "RatePercent");
		}

		public string UnitOfMeasure(int member)
		{
			return Text(member, "UnitOfMeasure");
		}

		public string ClassName(int member)
		{
			return Text(member, "ClassRef/FullName");
		}

		public string ClassId(int member)
		{
			return Text(member, "ClassRef/ListID");
		}

		public string ServiceDate(int member)
		{
			return Text(member, "ServiceDate");
		}

		public string OverrideItemAccountName(int member)
		{
			return Text(member, "OverrideItemAccountRef/FullName");
		}

		public string OverrideItemAccountId(int member)
		{
			return Text(member, "OverrideItemAccountRef/ListID");
		}

		public string Description(int member)
		{
			return Text(member, "Desc");
		}

		public string SalesTaxCodeName(int member)
		{
			return Text(member, "SalesTaxCodeRef/FullName");
		}

		public string SalesTaxCodeId(int member)
		{
			return Text(member, "SalesTaxCodeRef/ListID");
		}

		public string Other1(int member)
		{
			return Text(member, "Other1");
		}

		public string Other2(int member)
		{
			return Text(member, "Other2");
		}

		public string CustomerName(int member)
		{
			return Text(member, "CustomerRef/FullName");
		}

		public string CustomerId(int member)
		{
			return Text(member, "CustomerRef/ListID");
		}

		/// <summary>
		/// Whether a member line is manually closed: 0 not set, 1 true, 2 false.
		/// </summary>
		public int IsManuallyClosed(int member)
		{
			string closed = Text(member, "IsManuallyClosed");
			return closed.Length == 0 ? 0 : (closed == "true" ? 1 : 2);
		}
	}
}

using System;
using System.Collections;

namespace rqo150v
{
	internal class QBItemLineList: QBLineList
	{
		internal QBItemLineList(System.Object parent, string propertyName, string propertyPrefix, string xmlName, string xmlPrefix, int addMode, int modMode, int queryMode):base(parent, propertyName, propertyPrefix, xmlName, xmlPrefix, addMode, modMode, queryMode)
		{
		}
		/// <summary>
		/// Each new entry is a grouped item line. It gets this list's element names for the line,
		/// the returned line, the group and the returned group, so it can read both plain and group
		/// lines.
		/// </summary>
		public override void AddLine(System.String reference)
		{
		    // ==================================
			// BOF: QBVector xs Method Code Gen
			// ==================================
			if (entries == null)
			{
				// The entry list is created on first use.
				entries = new ArrayList();
			}
			entries.Add(new QBGroupedItemLine(reference));
			((QBGroupedItemLine)entries[entries.Count - 1]).SetElement(lineElement);
			((QBGroupedItemLine)entries[entries.Count - 1]).SetRetElement(lineRetElement);
			((QBGroupedItemLine) entries[entries.Count - 1]).SetGroupElement(groupElement);
			((QBGroupedItemLine) entries[entries.Count - 1]).SetGroupRetElement(groupRetElement);
			// ==================================
			// EOF: QBVector xs Method Code Gen
			// ==================================
		}

		/// <summary>
		/// A returned group line becomes a QBLineGroup.
		/// </summary>
		internal override void Load(XmlPathDocument document)
		{
			// Loading replaces every earlier entry. Child elements that are neither returned lines
			// nor returned groups are skipped.
			Entries().Clear();
			foreach (ParsedElement child in document.ChildElements())
			{
				if (child.Name() == lineRetElement)
				{
					AddLine(child.InnerXml());
				}
				else if (groupRetElement.Length > 0 && child.Name() == groupRetElement)
				{
					// Group elements are matched only when the list has a group element name; an
					// empty name never matches here.
					Entries().Add(new QBLineGroup(this, child.InnerXml()));
				}
			}
		}
	}
}

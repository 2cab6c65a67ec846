using System.Collections;

namespace rqo150v
{
	/// <summary>
	/// A collection of lines (i): a is the line element, x the group-line element, p and I their
	/// elements in a response. AddLine(xml) adds one line made from the XML of a returned line; AddLine("") adds
	/// an empty one. The lines are written in order, each in the request's mode and under the
	/// collection's line element.
	/// </summary>
	internal abstract class QBLineList : QBField
	{
		protected internal string lineElement;
		protected internal string groupElement;
		protected internal string lineRetElement;
		protected internal string groupRetElement;
		protected internal ArrayList entries;

		public QBLineList(object owner, string lineName, string groupName, string lineRetName, string groupRetName, int addMode, int modMode, int queryMode) : base(owner, lineName, lineName, addMode, modMode, queryMode)
		{
			this.lineElement = lineName;
			this.groupElement = groupName;
			this.lineRetElement = lineRetName;
			this.groupRetElement = groupRetName;
		}

		public abstract void AddLine(string reference);

		public ArrayList Entries()
		{
			if (entries == null)
			{
				entries = new ArrayList();
			}
			return entries;
		}

		internal override bool HasValue()
		{
			return Entries().Count > 0;
		}

		internal override string RequestXml(int kind)
		{
			int mode = Mode(kind);
			if (mode == 2)
			{
				return "";
			}
			if (mode == 0 && !HasValue())
			{
				throw new RequestException(201, "Required field " + name + " not specified.");
			}
			StringBuffer builder = new StringBuffer();
			foreach (object line in Entries())
			{
				if (line is QBLine && lineElement.Length > 0)
				{
					((QBLine) line).SetElement(lineElement);
				}
				if (line is QBField)
				{
					builder.Append(((QBField) line).RequestXml(kind));
				}
			}
			return builder.ToString();
		}

		internal override string ElementXml()
		{
			return RequestXml(0);
		}

		internal override string Text()
		{
			return Entries().Count.ToString();
		}

		/// <summary>
		/// Replaces the lines with those under the current element of the document.
		/// </summary>
		internal virtual void Load(XmlPathDocument document)
		{
			Entries().Clear();
			foreach (ParsedElement child in document.ChildElements())
			{
				if (child.Name() == lineRetElement || (groupRetElement.Length > 0 && child.Name() == groupRetElement))
				{
					AddLine(child.InnerXml());
				}
			}
		}

		internal override void LoadXml(string xml)
		{
			AddLine(xml);
		}
	}
}

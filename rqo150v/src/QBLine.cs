namespace rqo150v
{
	/// <summary>
	/// One line of a line collection: an aggregate whose element names come from its collection, with
	/// its line ID (lineId). CreateFields() creates the fields.
	/// </summary>
	internal class QBLine : QBAggregateField
	{
		protected internal QBTextField lineId;
		protected internal QBField rate;
		protected internal string retElement = "";

		public QBLine() : base(null, "", "", 1, 1, 2)
		{
			CreateFields();
		}

		/// <summary>
		/// Names the line and sets its modes.
		/// </summary>
		public void NameLine(string lineName, int addMode, int modMode, int queryMode)
		{
			this.name = lineName;
			this.element = lineName;
			this.addMode = addMode;
			this.modMode = modMode;
			this.queryMode = queryMode;
		}

		public void SetElement(string lineElement)
		{
			this.element = lineElement;
		}

		public void SetRetElement(string retName)
		{
			this.retElement = retName;
		}

		public virtual string RetElement()
		{
			return retElement;
		}

		protected internal virtual void CreateFields()
		{
		}
	}
}

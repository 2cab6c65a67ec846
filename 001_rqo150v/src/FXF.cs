namespace rqo150v
{
	internal sealed class FXF : FBl
	{
		internal FXF(object owner, string lineName, string groupName, string lineRetName, string groupRetName, int addFlag, int modFlag, int retFlag) : base(owner, lineName, groupName, lineRetName, groupRetName, addFlag, modFlag, retFlag)
		{
		}

		/// <summary>
		/// The line list is created on first use, and each id adds a sales receipt line.
		/// </summary>
		public override void xs(string id)
		{
			bool isMissing = this.i == null;
			if (isMissing)
			{
				this.i = new yFR();
			}
			this.i.Add(new FXD(id));
		}
	}
}

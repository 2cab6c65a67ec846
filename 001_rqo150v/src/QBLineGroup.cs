namespace rqo150v
{
	/// <summary>
	/// An item-group line of a line collection: the group item, its quantity and unit of measure; as
	/// returned also its description, total and member lines. On add it is written as XxxGroupAdd; on
	/// modify as XxxGroupMod with its member lines as XxxMod lines. s keeps the XML it was loaded from.
	/// </summary>
	internal sealed class QBLineGroup : FRC
	{
		internal FPD group;
		internal FBl members;
		internal string s = "";

		public QBLineGroup(FRi lines, string xml) : base(lines, lines.x, lines.x, 1, 1, 2)
		{
			group = new FPD(this, "", "ItemGroup", "ItemGroupRef", 0, 1, 2);
			members = new FBl(this, lines.a, "", lines.p, "", 2, 1, 2);
			bsj = new FRl[]
			{
				new FSH(this, "", "LineId", "TxnLineID", 2, 0, 2),
				group,
				new FSH(this, "", "Description", "Desc", 2, 2, 2),
				new FPF(this, "", "Quantity", "Quantity", 1, 1, 2),
				new FSH(this, "", "UnitOfMeasure", "UnitOfMeasure", 1, 1, 2, 31),
				new FXv(this, "", "TotalAmount", "TotalAmount", 2, 2, 2),
				members
			};
			J = bsj.Length;
			KG(xml);
		}

		internal override void KG(string xml)
		{
			s = xml ?? "";
			base.KG(xml);
			FHg document = new FHg();
			document.Ni("<r>" + s + "</r>");
			document.Nk("/[1]");
			members.Load(document);
		}
	}
}

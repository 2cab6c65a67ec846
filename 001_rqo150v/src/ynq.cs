namespace rqo150v
{
	/// <summary>
	/// The search component: a query (FHy) of one kind (W: 1 Vendor, 2 Employee, 12 Customer, 101 a
	/// named other list), by name (xi and xf, the two ends of a name range), run by B(); its records
	/// are read by index as XML.
	/// </summary>
	internal sealed class ynq
	{
		internal FHy entity = new FHy(null, null);

		/// <summary>
		/// "Name=value" settings.
		/// </summary>
		public string VV(string setting)
		{
			return entity.KH(new yDH(setting));
		}

		/// <summary>
		/// The qbXML version of the searches, when one is given.
		/// </summary>
		public void U(string version)
		{
			if (!Hu.Fo(version))
			{
				VV("QBXMLVersion=" + version);
			}
		}

		/// <summary>
		/// The settings of a connection string ("Name=value;...").
		/// </summary>
		public void i(string connection)
		{
			foreach (string setting in connection.Split(';'))
			{
				if (setting.Trim().Length > 0)
				{
					VV(setting.Trim());
				}
			}
		}

		public void W(int kind)
		{
			entity.B(kind);
		}

		public void Vx(string kind)
		{
			entity.Y(kind);
		}

		public void xi(string name)
		{
			entity.h().R(name);
		}

		public void xf(string name)
		{
			entity.h().a(name);
		}

		public void B()
		{
			entity.mG();
		}

		public int t()
		{
			return entity.W() == null ? 0 : entity.W().Count;
		}

		public string Y(int index)
		{
			return ((FHu) entity.W()[index]).xml;
		}
	}
}

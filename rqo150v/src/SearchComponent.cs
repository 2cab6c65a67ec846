namespace rqo150v
{
	/// <summary>
	/// The search component: a query (QBQuery) of one kind (W: 1 Vendor, 2 Employee, 12 Customer, 101 a
	/// named other list), by name (xi and SetToName, the two ends of a name range), run by B(); its records
	/// are read by index as XML.
	/// </summary>
	internal sealed class SearchComponent
	{
		internal QBQuery entity = new QBQuery(null, null);

		/// <summary>
		/// "Name=value" settings.
		/// </summary>
		public string Config(string setting)
		{
			return entity.HandleSetting(new ConfigSetting(setting));
		}

		/// <summary>
		/// The qbXML version of the searches, when one is given.
		/// </summary>
		public void SetQBXMLVersion(string version)
		{
			if (!InputHelper.IsEmpty(version))
			{
				Config("QBXMLVersion=" + version);
			}
		}

		/// <summary>
		/// The settings of a connection string ("Name=value;...").
		/// </summary>
		public void ApplyConnectionString(string connection)
		{
			foreach (string setting in connection.Split(';'))
			{
				if (setting.Trim().Length > 0)
				{
					Config(setting.Trim());
				}
			}
		}

		public void SetQueryType(int kind)
		{
			entity.SetQueryType(kind);
		}

		public void SetQueryTypeName(string kind)
		{
			entity.SetQueryTypeName(kind);
		}

		public void SetFromName(string name)
		{
			entity.Criteria().SetFromName(name);
		}

		public void SetToName(string name)
		{
			entity.Criteria().SetToName(name);
		}

		public void Search()
		{
			entity.Search();
		}

		public int RecordCount()
		{
			return entity.Results() == null ? 0 : entity.Results().Count;
		}

		public string RecordXml(int index)
		{
			return ((SearchRecord) entity.Results()[index]).xml;
		}
	}
}

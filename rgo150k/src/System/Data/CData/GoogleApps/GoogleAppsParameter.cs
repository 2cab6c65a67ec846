using System.Data.Common;

namespace System.Data.CData.GoogleApps
{
	/// <summary>
	/// Defaults are a String type, Input direction and an empty name.
	/// </summary>
	public class GoogleAppsParameter : DbParameter, ICloneable
	{
		private DbType dbType = DbType.String;
		private ParameterDirection direction = ParameterDirection.Input;
		private string parameterName = "";
		private string sourceColumn = "";
		private object value;

		public GoogleAppsParameter()
		{
		}

		public GoogleAppsParameter(string parameterName, object value)
		{
			ParameterName = parameterName;
			Value = value;
		}

		public override DbType DbType
		{
			get { return dbType; }
			set { dbType = value; }
		}

		public override ParameterDirection Direction
		{
			get { return direction; }
			set { direction = value; }
		}

		public override bool IsNullable { get; set; }

		public override string ParameterName
		{
			get { return parameterName; }
			// Null names are stored as "", so GetUnprefixedName and name lookups never meet null.
			set { parameterName = value ?? ""; }
		}

		public override int Size { get; set; }

		public override string SourceColumn
		{
			get { return sourceColumn; }
			set { sourceColumn = value ?? ""; }
		}

		public override bool SourceColumnNullMapping { get; set; }

		public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;

		public override object Value
		{
			get { return value; }
			set { this.value = value; }
		}

		public override void ResetDbType()
		{
			dbType = DbType.String;
		}

		/// <summary>
		/// The name without its '@' prefix.
		/// </summary>
		public string GetUnprefixedName()
		{
			return parameterName.StartsWith("@") ? parameterName.Substring(1) : parameterName;
		}

		public GoogleAppsParameter Clone()
		{
			// MemberwiseClone is shallow: the clone shares the same Value object as the original.
			return (GoogleAppsParameter)MemberwiseClone();
		}

		object ICloneable.Clone()
		{
			return Clone();
		}
	}
}

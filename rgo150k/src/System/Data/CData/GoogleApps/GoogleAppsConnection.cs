using System.Data.Common;
using System.Text.RegularExpressions;

namespace System.Data.CData.GoogleApps
{
	public class GoogleAppsConnection : DbConnection
	{
		private GoogleAppsConnectionStringBuilder builder = new GoogleAppsConnectionStringBuilder();
		private ConnectionState state = ConnectionState.Closed;
		internal rgo150k.ConnectionSettings settings = new rgo150k.ConnectionSettings();

		public GoogleAppsConnection()
		{
		}

		public GoogleAppsConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		/// <summary>
		/// The properties go to the connection object under their names without spaces
		/// ("OAuth Access Token" as OAuthAccessToken), with the undocumented ones the builder kept.
		/// </summary>
		public override string ConnectionString
		{
			get { return builder.ConnectionString; }
			set
			{
				builder = new GoogleAppsConnectionStringBuilder(value);
				rgo150k.AttributeMap properties = new rgo150k.AttributeMap();
				foreach (string key in builder.Keys)
				{
					string text = Convert.ToString(builder[key]);
					if (!string.IsNullOrEmpty(text))
					{
						properties.Set(Regex.Replace(key, @"\s+", string.Empty), text);
					}
				}
				foreach (var entry in builder.UndocumentedProperties)
				{
					properties.Set(entry.Key, entry.Value);
				}
				settings.Properties = properties;
			}
		}

		public override string Database
		{
			get { return ""; }
		}

		public override string DataSource
		{
			get { return "GoogleApps"; }
		}

		public override string ServerVersion
		{
			get { return "1.0"; }
		}

		public override ConnectionState State
		{
			get { return state; }
		}

		public override void Open()
		{
			SetState(ConnectionState.Open);
		}

		public override void Close()
		{
			SetState(ConnectionState.Closed);
		}

		private void SetState(ConnectionState value)
		{
			ConnectionState old = state;
			state = value;
			if (old != value)
			{
				OnStateChange(new StateChangeEventArgs(old, value));
			}
		}

		public override void ChangeDatabase(string databaseName)
		{
			throw new NotSupportedException("The provider has no databases to change to.");
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			return new GoogleAppsTransaction(this, isolationLevel);
		}

		protected override DbCommand CreateDbCommand()
		{
			return new GoogleAppsCommand(null, this);
		}

		/// <summary>
		/// Whether command text that does not parse may run as one raw statement: it may not.
		/// </summary>
		internal bool AllowsRawStatements()
		{
			return false;
		}

		/// <summary>
		/// The licence check run before every execution. No licence is issued with this build, so
		/// it refuses every time.
		/// </summary>
		internal void CheckLicense()
		{
			throw rgo150k.vvH.x(402);
		}
	}
}

using System.Data.Common;

namespace System.Data.CData.GoogleApps
{
	/// <summary>
	/// Each statement takes effect on the service when it runs, so Commit has nothing left to do
	/// and Rollback cannot undo anything.
	/// </summary>
	public class GoogleAppsTransaction : DbTransaction
	{
		private GoogleAppsConnection connection;
		private IsolationLevel isolationLevel;

		internal GoogleAppsTransaction(GoogleAppsConnection connection, IsolationLevel isolationLevel)
		{
			this.connection = connection;
			this.isolationLevel = isolationLevel;
		}

		protected override DbConnection DbConnection
		{
			get { return connection; }
		}

		public override IsolationLevel IsolationLevel
		{
			get { return isolationLevel; }
		}

		public override void Commit()
		{
		}

		public override void Rollback()
		{
			throw new NotSupportedException("Statements already run cannot be rolled back.");
		}
	}
}

using System.Data.Common;

namespace System.Data.CData.GoogleApps
{
	public class GoogleAppsDataAdapter : DbDataAdapter
	{
		public event EventHandler<RowUpdatingEventArgs> RowUpdating;

		public GoogleAppsDataAdapter()
		{
		}

		public GoogleAppsDataAdapter(GoogleAppsCommand selectCommand)
		{
			SelectCommand = selectCommand;
		}

		protected override void OnRowUpdating(RowUpdatingEventArgs value)
		{
			// With no handler attached the event is null, so it is only raised when subscribed.
			if (RowUpdating != null)
			{
				RowUpdating(this, value);
			}
		}
	}
}

namespace QuataVik.Cloud.Client.Edge
{
	/// <summary>Подобласть API для работы с задачами восстановления резервных копий баз данных</summary>
	public class DatabaseRestoreJobRoutes : JobRoutes<DatabaseRestoreRequest, bool>
	{
		/// <summary>
		/// Restore jobs use the "api/DatabaseRestoreJob" base; the result type is bool.
		/// </summary>
		public DatabaseRestoreJobRoutes(EdgeClient client) : base(client, "api/DatabaseRestoreJob") 
		{ }

	}
}

namespace QuataVik.Cloud.Client.Edge
{
	/// <summary>Подобласть API для работы с задачами создания резервных копий баз данных</summary>
	public class DatabaseBackupJobRoutes: JobRoutes<DatabaseBackupRequest, DatabaseBackupResult>
	{
		/// <summary>
		/// Backup jobs go through the edge client with the "api/DatabaseBackupJob" base.
		/// </summary>
		public DatabaseBackupJobRoutes(EdgeClient client) : base(client, "api/DatabaseBackupJob")
		{ }

	}
}

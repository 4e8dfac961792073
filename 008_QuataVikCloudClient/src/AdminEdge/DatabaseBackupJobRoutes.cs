using QuataVik.Cloud.Client.Edge;

namespace QuataVik.Cloud.Client.AdminEdge
{
	/// <summary>Подобласть API для работы с задачами создания резервных копий баз данных</summary>
	public class DatabaseBackupJobRoutes: JobRoutes<DatabaseBackupRequest, DatabaseBackupResult>
	{
		/// <summary>
		/// Admin backup jobs use the admin client with the "api/AdminDatabaseBackupJob" route base.
		/// </summary>
		public DatabaseBackupJobRoutes(EdgeAdminClient client) : base(client, "api/AdminDatabaseBackupJob")
		{ }

	}
}

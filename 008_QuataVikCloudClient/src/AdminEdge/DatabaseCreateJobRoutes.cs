using QuataVik.Cloud.Client.Edge;

namespace QuataVik.Cloud.Client.AdminEdge
{
	/// <summary>Подобласть API для работы с задачами создания баз данных</summary>
	public class DatabaseCreateJobRoutes: JobRoutes<DatabaseCreateRequest, bool>
	{
		/// <summary>
		/// The route base is "api/AdminDatabaseBackupJob", the same as the admin backup routes.
		/// </summary>
		public DatabaseCreateJobRoutes(EdgeAdminClient client) : base(client, "api/AdminDatabaseBackupJob")
		{ }
	}
}

using QuataVik.Cloud.Client.Edge;

namespace QuataVik.Cloud.Client.AdminEdge
{
	/// <summary>Подобласть API для работы с задачами восстановления резервных копий баз данных</summary>
	public class DatabaseRestoreJobRoutes : JobRoutes<DatabaseRestoreRequest, bool>
	{
		/// <summary>
		/// Admin restore jobs post requests under the "api/AdminDatabaseRestoreJob" base.
		/// </summary>
		public DatabaseRestoreJobRoutes(EdgeAdminClient client) : base(client, "api/AdminDatabaseRestoreJob") 
		{ }

	}
}

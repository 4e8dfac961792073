namespace QuataVik.Cloud.Client.Edge
{
	/// <summary>Подобласть API для работы с задачами создания баз данных</summary>
	public class DatabaseCreateJobRoutes: JobRoutes<DatabaseCreateRequest, bool>
	{
		/// <summary>
		/// Create jobs use the "api/DatabaseCreateJob" base; the result type is bool.
		/// </summary>
		public DatabaseCreateJobRoutes(EdgeClient client) : base(client, "api/DatabaseCreateJob")
		{ }

	}
}

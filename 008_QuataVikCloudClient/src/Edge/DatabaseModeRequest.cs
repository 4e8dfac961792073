namespace QuataVik.Cloud.Client.Edge
{
	/// <summary>Запрос на переключение режима базы данных</summary>
	public class DatabaseModeRequest
	{
		/// <summary>Имя базы</summary>
		public string Database { get; set; }

		/// <summary>Однопользовательский режим</summary>
		public bool IsSingleUser { get; set; }
	}
}

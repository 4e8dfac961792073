namespace QuataVik.Cloud.Client.Edge
{
	/// <summary>Запрос на получение размера базы данных</summary>
	public class DBSizeRequest
	{
		/// <summary>Код сервера</summary>
		public int ServerId { get; set; }

		/// <summary>Имя базы</summary>
		public string Database { get; set; }

	}
}

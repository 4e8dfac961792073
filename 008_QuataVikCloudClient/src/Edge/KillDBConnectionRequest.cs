namespace QuataVik.Cloud.Client.Edge
{
	/// <summary>Запрос на закрытие соединения</summary>
	public class KillDBConnectionRequest
	{
		/// <summary>Имя базы данных</summary>
		public string Database { get; set; }

		/// <summary>Код соединения</summary>
		public int SPID { get; set; }

	}
}

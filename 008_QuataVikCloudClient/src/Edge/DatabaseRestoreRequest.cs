namespace QuataVik.Cloud.Client.Edge
{
	/// <summary>Запрос на восстановление базы данных из резервной копии</summary>
	public class DatabaseRestoreRequest
	{
		/// <summary>Имя базы</summary>
		public string Database { get; set; }

		/// <summary>Имя файла</summary>
		public string Filename { get; set; }
	}
}

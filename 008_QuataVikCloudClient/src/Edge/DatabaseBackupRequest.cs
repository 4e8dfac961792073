namespace QuataVik.Cloud.Client.Edge
{
	/// <summary>Запрос на создание резервной копии</summary>
	public class DatabaseBackupRequest
	{
		/// <summary>Имя базы</summary>
		public string Database { get; set; }

		/// <summary>Имя файла</summary>
		public string Filename { get; set; }

		/// <summary>Комментарий</summary>
		public string Comment { get; set; }

		/// <summary>Признак автоматического создания резервной копии</summary>
		public bool IsAutoBackup { get; set; }

		/// <summary>Это ежедневная резервная копия</summary>
		public bool IsDailyBackup { get; set; }

		/// <summary>Это ежемесячная резервная копия</summary>
		public bool IsMonthlyBackup { get; set; }

		/// <summary>Это ежегодная резервная копия</summary>
		public bool IsAnnualBackup { get; set; }

	}
}

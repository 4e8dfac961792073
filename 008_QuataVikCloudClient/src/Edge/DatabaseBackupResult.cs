namespace QuataVik.Cloud.Client.Edge
{
	/// <summary>Результат создания резервной копии</summary>
	public class DatabaseBackupResult
	{
		/// <summary>Имя файла</summary>
		public string Filename { get; set; }

	}
}

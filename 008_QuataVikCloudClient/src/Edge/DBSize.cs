namespace QuataVik.Cloud.Client.Edge
{
	/// <summary>Размер базы данных</summary>
	public class DBSize
	{
		/// <summary>Имя базы</summary>
		public string Database { get; set; }

		/// <summary>размер базы за вычетом свободного пространства, Мб</summary>
		public decimal CurrentSizeMB { get; set; }

		/// <summary>Свободное пространство в файлах базы данных, Мб</summary>
		public decimal FreeSpaceMB { get; set; }
	}
}

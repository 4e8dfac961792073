using Newtonsoft.Json;

namespace QuataVik.Cloud.Client.Edge
{
	/// <summary>Запрос сжатия</summary>
	public class CompressionRequest
	{
		/// <summary>Имя файла</summary>
		public string FileName { get; set; }

		/// <summary>Расширение</summary>
		public string Extension { get; set; }

		/// <summary>Код базы данных</summary>
		public int DbId { get; set; }

		/// <summary>Комментарий</summary>
		public string Comment { get; set; }
	}
}

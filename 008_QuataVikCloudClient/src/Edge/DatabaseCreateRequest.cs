namespace QuataVik.Cloud.Client.Edge
{
	/// <summary>Запрос на создание базы</summary>
	public class DatabaseCreateRequest
	{
		/// <summary>Код базы</summary>
		public int DbId { get; set; }

		/// <summary>Шаблон</summary>
		public string Template { get; set; }

	}
}

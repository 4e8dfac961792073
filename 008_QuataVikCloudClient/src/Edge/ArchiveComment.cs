namespace QuataVik.Cloud.Client.Edge
{
	/// <summary>Комментарий архива резервной копии</summary>
	public class ArchiveComment
	{
		/// <summary>Код базы данных</summary>
		public int DbId { get; set; }

		/// <summary>Имя базы данных</summary>
		public string DbName { get; set; }

		/// <summary>Версия базы данных</summary>
		public string DbVersion { get; set; }

		/// <summary>Размер базы данных</summary>
		public long UncompressedSize { get; set; }

		/// <summary>Текст комментария</summary>
		public string Comment { get; set; }

		/// <summary>Код пользователя</summary>
		public int UserId { get; set; }

		/// <summary>Имя пользователя</summary>
		public string UserName { get; set; }
	}
}

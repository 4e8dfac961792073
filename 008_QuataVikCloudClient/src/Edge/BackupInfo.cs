using System;

namespace QuataVik.Cloud.Client.Edge
{
	/// <summary>Информация о резервной копии</summary>
	public class BackupInfo
	{
		/// <summary>Код базы</summary>
		public int DbId { get; set; }

		/// <summary>Имя базы</summary>
		public string DbName { get; set; }

		/// <summary>Версия базы</summary>
		public string DbVersion { get; set; }

		/// <summary>Сжатый размер</summary>
		public long CompressedSize { get; set; }

		/// <summary>Разжатый размер</summary>
		public long UncompressedSize { get; set; }

		/// <summary>Коментарий</summary>
		public string Comment { get; set; }

		/// <summary>Дата создания</summary>
		public DateTime DateCreated { get; set; }

		/// <summary>Код пользователя</summary>
		public int UserId { get; set; }

		/// <summary>Имя пользователя</summary>
		public string UserName { get; set; }

		/// <summary>Имя файла</summary>
		public string FileName { get; set; }

	}
}

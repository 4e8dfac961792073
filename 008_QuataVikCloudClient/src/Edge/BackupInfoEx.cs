using System;

namespace QuataVik.Cloud.Client.Edge
{
	/// <summary>Информация о резервной копии</summary>
	public class BackupInfoEx
	{
		/// <summary>Код базы</summary>
		public int DbId { get; set; }

		/// <summary>Имя базы</summary>
		public string DbName { get; set; }

		/// <summary>Имя файла</summary>
		public string FileName { get; set; }

		/// <summary>Дата создания</summary>
		public DateTime DateCreated { get; set; }

		/// <summary>Версия базы</summary>
		public string DbVersion { get; set; }

		/// <summary>Размер базы</summary>
		public long DbSize { get; set; }

		/// <summary>Текст комментария</summary>
		public string Comment { get; set; }

		/// <summary>Имя создателя</summary>
		public string Creator { get; set; }

		/// <summary>Признак автоматического создания резервной копии</summary>
		public bool IsAutoBackup { get; set; }

		/// <summary>Создана ли резервная копия из под АСУ</summary>
		public bool CreatedByASUser { get; set; }

		/// <summary>Тип приложения</summary>
		public short Appliaction { get; set; }

		/// <summary>Режим восстановления базы</summary>
		public bool PSMode { get; set; }

		/// <summary>Длина сжатого файла</summary>
		public decimal FileLength { get; set; }

		/// <summary>Это ежедневная резервная копия</summary>
		public bool IsDailyBackup { get; set; }

		/// <summary>Это ежемесячная резервная копия</summary>
		public bool IsMonthlyBackup { get; set; }

		/// <summary>Это ежегодная резервная копия</summary>
		public bool IsAnnualBackup { get; set; }

	}
}

using Newtonsoft.Json;
using System;

namespace QuataVik.Cloud.Client.Edge
{
	/// <summary>Информация о подключениях к базе данных на MSSQL</summary>
	public class DBConnectionInfo
	{
		/// <summary>Название программы</summary>
		public string ProgramName { get; set; }

		/// <summary>Имя хоста</summary>
		public string HostName { get; set; }

		/// <summary>Код пользователя</summary>
		public int UserId { get; set; }

		/// <summary>Имя пользователя</summary>
		public string UserName { get; set; }

		/// <summary>Пользователь</summary>
		public string User { get; set; }

		/// <summary>Окно</summary>
		public string Window { get; set; }

		/// <summary>Операция</summary>
		public string Operation { get; set; }

		/// <summary>Дата входа</summary>
		[JsonConverter(typeof(LocalDateConverter))]
		public DateTime LoginTime { get; set; }

		/// <summary>Дата последнего запроса</summary>
		[JsonConverter(typeof(LocalDateConverter))]
		public DateTime LastTime { get; set; }

		/// <summary>Код соединения</summary>
		public short SPID { get; set; }

		/// <summary>Код блокирующего соединения</summary>
		public short Blocked { get; set; }

		/// <summary>Признак занято окно приложения (да, нет)</summary>
		public bool Locked { get; set; }

	}
}

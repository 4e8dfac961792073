using System.Collections.Generic;

namespace QuataVik.Cloud.Client.SM
{
	/// <summary>Запрос на отправку SMS</summary>
	public class SMSBatch
	{
		/// <summary>Имя отправителя</summary>
		public string SenderName { get; set; }

		/// <summary>Список сообщений.</summary>
		public List<SMSMessage> Messages { get; set; }
	}
}

using System;
using System.Collections.Generic;

namespace QuataVik.Cloud.Client.SM
{
	/// <summary>Сообщение</summary>
	public class SMSMessage
	{
		/// <summary>Объект сообщения</summary>
		public Guid ObjectId { get; set; }

		/// <summary>Сообщение</summary>
		public string Message { get; set; }

		/// <summary>Список телефонов</summary>
		public List<string> PhoneNumbers { get; set; }
	}
}

using System;

namespace QuataVik.Cloud.Client.SM
{
	/// <summary>Строка с данными по операциям SMS</summary>
	public class SMSDataRow
	{
		/// <summary>Код отправителя</summary>
		public int SenderId { get; set; }

		/// <summary>Имя отправителя</summary>
		public string SenderName { get; set; }

		/// <summary>Дата и время отправки</summary>
		public DateTime Date { get; set; }

		/// <summary>Объект сообщения</summary>
		public Guid ObjectId { get; set; }

		/// <summary>Сообщение</summary>
		public string Message { get; set; }

		/// <summary>Номер телефона</summary>
		public string PhoneNumber { get; set; }

		/// <summary>Код операций отправки</summary>
		public int Id { get; set; }

		/// <summary>Состояние операций отправки</summary>
		public string State { get; set; }

		/// <summary>Идентификатор в ASAP.SMS</summary>
		public string RefId { get; set; }

		/// <summary>Примечание</summary>
		public string Description { get; set; }
	}
}

using System;

namespace QuataVik.Cloud.Client.SM
{
	/// <summary>Запрос списка</summary>
	public class SMSQuery
	{

		/// <summary>Дата начала периода</summary>
		public string DateBegin { get; set; }

		/// <summary>Дата окончания периода</summary>
		public string DateEnd { get; set; }


		/// <summary>Объект</summary>
		public Guid? ObjectId { get; set; }

		/// <summary>Номер телефона</summary>
		public string PhoneNumber { get; set; }

		/// <summary>Состояние</summary>
		public String State { get; set; }
	}
}

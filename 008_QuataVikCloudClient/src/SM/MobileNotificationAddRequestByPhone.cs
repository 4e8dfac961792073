namespace QuataVik.Cloud.Client.SM
{
	/// <summary>Параметры запроса на отправку уведомления по номеру телефона</summary>
	public class MobileNotificationAddRequestByPhone
	{
		/// <summary>Канал отправки уведомления</summary>
		public MobileNotificationChannel Channel { get; set; }

		/// <summary>Телефон получателя</summary>
		public string Phone { get; set; } = "";

		/// <summary>Заголовок уведомления</summary>
		public string Title { get; set; } = "";

		/// <summary>Текст уведомления</summary>
		public string Text { get; set; } = "";
	}
}

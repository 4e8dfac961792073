using Newtonsoft.Json;
using System;

namespace QuataVik.Cloud.Client.SM
{
	/// <summary>Параметры создания уведомления</summary>
	public class MobileNotificationAddRequest
	{
		/// <summary>Код торговой точки</summary>
		public int? SalesPointId { get; set; }

		/// <summary>Код типа документа</summary>
		public DocumentType? DocType { get; set; }

		/// <summary>Идентификатор связанного документа</summary>
		public Guid? DocId { get; set; }

		/// <summary>Канал отправки уведомления</summary>
		public MobileNotificationChannel Channel { get; set; }

		/// <summary>Заголовок уведомления</summary>
		public string Title { get; set; } = "";

		/// <summary>Текст уведомления</summary>
		public string Text { get; set; } = "";

		/// <summary>Ссылка для перехода из уведомления</summary>
		public string Link { get; set; } = "";
	}
}

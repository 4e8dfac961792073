using Newtonsoft.Json;
using System;

namespace QuataVik.Cloud.Client.Discount
{
	/// <summary>Информация о карте</summary>
	public class CardInfo : CardCreateRequest
	{
		/// <summary>Код карты</summary>
		public int CardId { get; set; }

		/// <summary>Текущий бонусный баланс</summary>
		public decimal Balance { get; set; }

		/// <summary>Текущие сумма покупок</summary>
		public decimal PurchaseAmount { get; set; }
	}


	/// <summary>Запрос на создание новой карты</summary>
	public class CardCreateRequest
	{
		/// <summary>Номер дисконтной карты</summary>
		public string CardNumber { get; set; }

		/// <summary>Штрих-код</summary>
		public string BarCode { get; set; }

		/// <summary>Владелец карты / клиент</summary>
		public string CardHolder { get; set; }

		/// <summary>Пол. Заполняется значениями "M" или "F"</summary>
		public string Gender { get; set; }

		/// <summary>День рождения</summary>
		[JsonConverter(typeof(OnlyDateConverter))]
		public DateTime? BirthDate { get; set; }
		
		/// <summary>Телефон</summary>
		public string PhoneNumber { get; set; }

		/// <summary>Email</summary>
		public string Email { get; set; }

		/// <summary>Процент от суммы за одну покупку, начисляемый на бонусный счет</summary>
		public decimal BonusPercent { get; set; }

		/// <summary>Срок действия карты - начало</summary>
		public DateTime? ValidPeriodStart { get; set; }

		/// <summary>Срок действия карты - окончание</summary>
		public DateTime? ValidPeriodEnd { get; set; }

		/// <summary>Признак того, что карта выключена</summary>
		public bool Canceled { get; set; }

		/// <summary>Признак того, что карта синхронизирована</summary>
		public bool Synced { get; set; }

		/// <summary>Дата синхронизации</summary>
		public DateTime? SyncDate { get; set; }
	}

	/// <summary>Запрос на обновление карты</summary>
	public class CardUpdateRequest
	{
		/// <summary>Номер дисконтной карты</summary>
		public string CardNumber { get; set; }

		/// <summary>Штрих-код</summary>
		public string BarCode { get; set; }

		/// <summary>Владелец карты / клиент</summary>
		public string CardHolder { get; set; }

		/// <summary>Пол. Заполняется значениями "M" или "F"</summary>
		public string Gender { get; set; }

		/// <summary>День рождения</summary>
		[JsonConverter(typeof(OnlyDateConverter))]
		public DateTime? BirthDate { get; set; }

		/// <summary>Телефон</summary>
		public string PhoneNumber { get; set; }

		/// <summary>Email</summary>
		public string Email { get; set; }

		/// <summary>Процент от суммы за одну покупку, начисляемый на бонусный счет</summary>
		public decimal? BonusPercent { get; set; }

		/// <summary>Срок действия карты - начало</summary>
		public DateTime? ValidPeriodStart { get; set; }

		/// <summary>
		/// A fixed date of 1900-01-01, set per instance and unchangeable after construction.
		/// Newtonsoft.Json serializes public fields as well as properties, so "EmptyDate" is
		/// written into each update request. Unlike CardCreateRequest, the other members here are
		/// nullable, so a null leaves that field absent from the intent of the update.
		/// </summary>
		public readonly DateTime EmptyDate = new DateTime(1900, 01, 01);

		/// <summary>Срок действия карты - окончание</summary>
		public DateTime? ValidPeriodEnd { get; set; }

		/// <summary>Признак того, что карта выключена</summary>
		public bool? Canceled { get; set; }

		/// <summary>Признак того, что карта синхронизирована</summary>
		public bool? Synced { get; set; }
	}
}

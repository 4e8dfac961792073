using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace QuataVik.Cloud.Client.Discount
{
	/// <summary>Запрос на проведение операции по карте</summary>
	public class CardTransactionRequest
	{
		/// <summary>Номер дисконтной карты</summary>
		public string CardNumber { get; set; }

		/// <summary>Информация о документе</summary>
		public CardTransactionRequestDocInfo DocInfo { get; set; }

		/// <summary>Движения</summary>
		public List<CardTransactionRow> Rows { get; set; }
	}

	/// <summary>Информация о документе</summary>
	public class CardTransactionRequestDocInfo
	{
		/// <summary>Имя пользователя</summary>
		public string User { get; set; }

		/// <summary>Глобальный идентификатор документа</summary>
		public Guid ISN { get; set; }

		/// <summary>Дата документа</summary>
		[JsonConverter(typeof(OnlyDateConverter))]
		public DateTime Date { get; set; }

		/// <summary>Тип документа</summary>
		public DocType Type { get; set; }

		/// <summary>Номер документа</summary>
		public string Number { get; set; }

		/// <summary>Сумма документа</summary>
		public decimal Amount { get; set; }

		/// <summary>Код кассы</summary>
		public string CashCode { get; set; }

		/// <summary>Номер смены</summary>
		public string ShiftNumber { get; set; }

	}
}

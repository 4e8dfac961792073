using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace QuataVik.Cloud.Client.Discount
{
	/// <summary>Операция по бонусному счету</summary>
	public class CardTransaction
	{
		/// <summary>Глобальный идентификатор документа, основания операции</summary>
		public Guid ISN { get; set; }
		
		/// <summary>Номер карты</summary>
		public string CardNumber { get; set; }

		/// <summary>Дата операции</summary>
		public DateTime Date { get; set; }

		/// <summary>Признак удаленной операции</summary>
		public bool Deleted { get; set; }
		
		/// <summary>Информация о документе</summary>
		public CardTransactionDocInfo DocInfo { get; set; }
	
		/// <summary>Движения</summary>
		public List<CardTransactionRow> Rows { get; set; }
	}

	/// <summary>Информация о документе</summary>
	public class CardTransactionDocInfo
	{
		/// <summary>Код базы данных</summary>
		public int DbId { get; set; }

		/// <summary>Фингерпринт базы данных</summary>
		public string FingerPrint { get; set; }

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

	/// <summary>Движения</summary>
	public class CardTransactionRow
	{
		/// <summary>Операция: Начисление бонусов, Списание бонусов, Списание в блокировку</summary>
		public OpType Op { get; set; }

		/// <summary>Бонусная сумма</summary>
		public decimal Amount { get; set; }
	}
}

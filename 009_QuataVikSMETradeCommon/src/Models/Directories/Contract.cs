namespace QuataVik.SME.Trade.Common.Models.Directories
{
    /// <summary>
    /// Contract of a partner as edited in its own directory. Its fields mirror
    /// Partner.PartnerContractRow, so a field added here usually needs the same field there for
    /// values to carry across.
    /// </summary>
    public class Contract : TradeDirectory
    {
        #region Public Properties
        /// <summary>
        /// Id партнера.
        /// </summary> 
        public int PartID { get; set; }
        /// <summary>
        /// Код партнера.
        /// </summary>
        public string PartCode { get; set; }
        /// <summary>
        /// Наименование партнера.
        /// </summary>
        public string PartCaption { get; set; }
        /// <summary>
        /// Код валюты.
        /// </summary>
        public string CurrCode { get; set; }
        /// <summary>
        /// Код типа цены по договору.
        /// </summary>
        public string PriceType { get; set; }
        /// <summary>
        /// Наименование типа цены по договору.
        /// </summary>
        public string PriceTypeCaption { get; set; }
        /// <summary>
        /// Дата договора.
        /// </summary>
        public DateOnly? ContractDate { get; set; }
        /// <summary>
        /// Описание.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Накопительная скидка в процентах.
        /// </summary> 
        public decimal DiscountPercent { get; set; }
        /// <summary>
        /// Контролировать задолженность.
        /// </summary> 
        public bool ControlReceivables { get; set; }
        /// <summary>
        /// Максимально допустимая задолженность
        /// </summary> 
        public decimal ReceivablesLimit { get; set; }
        /// <summary>
        /// По умолчанию
        /// </summary>
        public bool IsDefault { get; set; }
        /// <summary>
        /// Лимит накопительной скидки
        /// </summary>
        public decimal Limit { get; set; }
        /// <summary>
        /// Номер дисконтной карточки
        /// </summary>
        public string DiscountCard { get; set; }
        /// <summary>
        /// Бонусная карточка
        /// </summary>
        public bool IsBonusCard { get; set; }
        /// <summary>
        /// Бонус в ₽
        /// </summary>
        public decimal Bonus { get; set; }
        /// <summary>
        /// Процент начисления бонусов
        /// </summary>
        public decimal Point { get; set; }
        /// <summary>
        /// Срок действия карточки - начало
        /// </summary>
        public DateOnly? BonusCardValidPeriodStart { get; set; }
        /// <summary>
        /// Срок действия карточки - окончание
        /// </summary>
        public DateOnly? BonusCardValidPeriodEnd { get; set; }
        /// <summary>
        /// Аннулирована
        /// </summary>
        public bool BonusCardCanceled { get; set; }
        /// <summary>
        /// Экспортирован в сервер дискон. карт
        /// </summary>
        public bool ExportedToDiscountServer { get; set; }
        #endregion
    }
}

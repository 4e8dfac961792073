using QuataVik.SME.Trade.Common.Models.Caches;

namespace QuataVik.SME.Trade.Common.Models.Directories;

/// <summary>
/// Интерфейс <code>Partner</code> определяет свойства, используемые
/// в справочнике <code>Партнеры</code>
/// </summary>
public class Partner : TradeDirectory
{
    #region Public Properties
    /// <summary>
    /// Полное название
    /// </summary>
    public string FullCaption { get; set; }
    /// <summary>
    /// Тип
    /// </summary>
    public string Type { get; set; }
    /// <summary>
    /// ИНН/TIN
    /// </summary>
    public string TaxCode { get; set; }
    /// <summary>
    /// Адрес
    /// </summary>
    public string Address { get; set; }
    /// <summary>
    /// Фактический адрес
    /// </summary>
    public string BusinessAddress { get; set; }
    /// <summary>
    /// Телефон
    /// </summary>
    public string Phone { get; set; }
    /// <summary>
    /// Электронная почта
    /// </summary>
    public string Email { get; set; }
    /// <summary>
    /// ФИО руководителя
    /// </summary>
    public string ManagerFIO { get; set; }
    /// <summary>
    /// Должность руководителя
    /// </summary>
    public string ManagerPost { get; set; }
    /// <summary>
    /// ФИО бухгалтера
    /// </summary>
    public string ChiefaccFIO { get; set; }
    /// <summary>
    /// Должность бухгалтера
    /// </summary>
    public string ChiefaccPost { get; set; }
    /// <summary>
    /// Идентификационный номер постановки на учет
    /// </summary>
    public string PartStateRegister { get; set; }
    /// <summary>
    /// Данные документа партнера:серия номер
    /// </summary>
    public string Passport { get; set; }
    /// <summary>
    /// Тип удостоверения личности
    /// </summary>
    public string IDDocType { get; set; }
    /// <summary>
    /// День рождения партнера
    /// </summary>
    public DateOnly? Birthday { get; set; }
    /// <summary>
    /// Пол партнера
    /// </summary>
    public string Sex { get; set; }
    /// <summary>
    /// Основное назаначение
    /// </summary>
    public string MainAIM { get; set; }
    /// <summary>
    /// Понестощий номер завора
    /// </summary>
    public string NextContractNumber { get; set; }
    /// <summary>
    /// Поставщик
    /// </summary>
    public bool Supplier { get; set; }
    /// <summary>
    /// Покупатель
    /// </summary>
    public bool Customer { get; set; }
    /// <summary>
    /// Иностранный партнер
    /// </summary>
    public bool Foreign { get; set; }
    /// <summary>
    /// B2BState
    /// </summary>
    public byte B2BState { get; set; }

    /// <summary>
    /// Statys при обмене с Б2В. Код сообщения.
    /// </summary>
    public byte B2BStatusCode { get; set; }
    /// <summary>
    /// Количество клиентских мест на сервере Б2В
    /// </summary>
    public int B2BUserCount { get; set; }
    /// <summary>
    /// Максимальное количество позиций товаров на сервере Б2В
    /// </summary>
    public int B2BProductCount { get; set; }
    /// <summary>
    /// Расчетный счет по умолчанию с которым работает 1С. Не мигрирует.
    /// </summary>
    public string DefaultSettlementAccount { get; set; }
    /// <summary>
    /// Договор по умолчанию с которым работает 1С. Не мигрирует. Редактирование осуществляется на форме документов.
    /// </summary>
    public string DefaultContractCode { get; set; }
    /// <summary>
    /// таблица договоров партнера
    /// </summary>
    public List<PartnerContractRow> PartnerContracts { get; set; } = new List<PartnerContractRow>();
    /// <summary>
    /// хешовая таблица сохраненных данных договоров
    /// для удаления строк таблицы
    /// </summary>
    public List<PartnerContractRow> OldContracts { get; set; } = new List<PartnerContractRow>();
    /// <summary>
    /// таблица расчетных счетов
    /// </summary>
    public List<PartnerSettlementAccount> SettlementAccounts { get; set; } = new List<PartnerSettlementAccount>();
    /// <summary>
    /// Business addresses of the partner; starts as an empty list, not null, like the other lists
    /// of this class.
    /// </summary>
    public List<PartnerBusinessAddressRow> PartnerBusinessAddresses { get; set; } = new List<PartnerBusinessAddressRow>();
    #endregion
    #region Public Types

    #region PartnerContractRow
    /// <summary>
    /// Договоры партнера
    /// </summary>
    public class PartnerContractRow
    {
        /// <summary>
        /// Код контракта
        /// </summary>
        public string Contract { get; set; }
        /// <summary>
        /// Наименование контракта
        /// </summary>
        public string Caption { get; set; }
        /// <summary>
        /// Код валюты контракта
        /// </summary>
        public string CurrCode { get; set; }
        /// <summary>
        /// Код типа цены контракта
        /// </summary>
        public string PriceType { get; set; }
        /// <summary>
        /// Накопительная скидка для контракта – Максимальная сумма
        /// </summary>
        public decimal Limit { get; set; }
        /// <summary>
        /// Накопительная скидка для контракта – Процент скидки
        /// </summary>        
        public decimal Percent { get; set; }
        /// <summary>
        /// Дисконтная карта
        /// </summary>        
        public string DiscountCard { get; set; }
        /// <summary>
        /// Бонусная карта
        /// </summary>
        public bool IsBonusCard { get; set; }
        /// <summary>
        /// Бонус для карты
        /// </summary>
        public decimal Bonus { get; set; }
        /// <summary>
        /// бонусы для карты (%)
        /// </summary>
        public decimal Point { get; set; }
        /// <summary>
        /// Контролировать дебиторку
        /// </summary>
        public bool ControlReceivables { get; set; }
        /// <summary>
        /// Максимально допустимая дебиторка
        /// </summary>
        public decimal ReceivablesLimit { get; set; }
        /// <summary>
        /// По умолчанию
        /// </summary>
        public bool IsDefault { get; set; }
        /// <summary>
        /// Дата
        /// </summary>
        public DateOnly? ContractDate { get; set; }
        /// <summary>
        /// Описание
        /// </summary>
        public string Description { get; set; }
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

        /// <summary>
        /// Eight-byte row version, kept as a public field rather than a property. It starts as
        /// eight zero bytes and must hold the stored value before an update can be checked against
        /// it. Because it is a field, System.Text.Json skips it by default unless IncludeFields is
        /// turned on, so it is lost in a round trip.
        /// </summary>
        public byte[] TS = new byte[8];
    }
    #endregion
    #region PartnerSettlementAccount
    /// <summary>
    /// Расчетные счета партнера
    /// </summary>
    public class PartnerSettlementAccount
    {
        /// <summary>
        /// Код расчетного счета
        /// </summary>
        public string SettlAccount { get; set; }
        /// <summary>
        /// Наименование расчетного счета
        /// </summary>
        public string Caption { get; set; }
        /// <summary>
        /// По умолчанию
        /// </summary>
        public bool IsDefault { get; set; }
    }
    #endregion
    #region PartnerBusinessAddress
    /// <summary>
    /// Фактические адреса партнера
    /// </summary>
    public class PartnerBusinessAddressRow
    {
        /// <summary>
        /// Наименование контактного лица
        /// </summary>
        public string Caption { get; set; }
        /// <summary>
        /// По умолчанию
        /// </summary>
        public bool IsDefault { get; set; }
    }
    #endregion
    #endregion
}

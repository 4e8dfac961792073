using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;
/// <summary>
/// Идентификаторы удаленного словаря
/// </summary>
[SmartEnumPartial(SmartEnumType.Base)]
[SmartEnumPartial(SmartEnumType.Trade)]
public class CacheIdSE : ASSmartEnum<CacheIdSE, short>
{
    /// <summary>
    /// Конструктор класса
    /// </summary>
    /// <param name="name">Имя элемента перечисления</param>
    /// <param name="caption">Метод получения текста элемента перечисления</param>
    /// <param name="value">Значение элемента перечисления</param>
    public CacheIdSE(string name, short value, Func<string> caption) : base(name, value, caption)
    {
    }

    /// <summary>
    /// Товары и услуги (id = 10001)
    /// </summary>
    public static readonly CacheIdSE Goods = new(nameof(Goods), 10001,
        () => Resources.MaterialOrService);

    /// <summary>
    /// Сотрудники (id = 10003)
    /// </summary>
    public static readonly CacheIdSE Employees = new(nameof(Employees), 10003,
        () => QuataVik.SME.Common.Resources.Employee);

    /// <summary>
    /// Партнеры (id = 10004)
    /// </summary>
    public static readonly CacheIdSE Partners = new(nameof(Partners), 10004,
        () => QuataVik.SME.Common.Resources.Partner);

    /// <summary>
    /// Расчетные счета (id = 10005)
    /// </summary>
    public static readonly CacheIdSE AccountInBank = new(nameof(AccountInBank), 10005,
        () => QuataVik.SME.Common.Resources.AccountInBank);

    /// <summary>
    /// Кассы (id = 10006)
    /// </summary>
    public static readonly CacheIdSE Cashes = new(nameof(Cashes), 10006,
        () => QuataVik.SME.Common.Resources.Cash);

    /// <summary>
    /// Единицы измерения (id = 10007)
    /// </summary>
    public static readonly CacheIdSE QntUnits = new(nameof(QntUnits), 10007,
        () => QuataVik.SME.Common.Resources.MeasureUnit);

    /// <summary>
    /// Склады (id = 10008)
    /// </summary>
    public static readonly CacheIdSE Storages = new(nameof(Storages), 10008,
        () => QuataVik.SME.Common.Resources.Storage);

    /// <summary>
    /// Группы справочника МЦ товаров и услуг (id = 10009)
    /// </summary>
    public static readonly CacheIdSE MTGroup = new(nameof(MTGroup), 10009,
        () => Resources.MTGroup);

    /// <summary>
    /// Свойства (id = 10010)
    /// </summary>
    public static readonly CacheIdSE Properties = new(nameof(Properties), 10010,
        () => Resources.Attribute);

    /// <summary>
    /// Группы справочника партнеров (id = 10011)
    /// </summary>
    public static readonly CacheIdSE PartnerGroup = new(nameof(PartnerGroup), 10011,
        () => QuataVik.SME.Common.Resources.PartnersGroup);

    /// <summary>
    /// Кассовая смена (id = 10014)
    /// </summary>
    public static readonly CacheIdSE CashierShift = new(nameof(CashierShift), 10014,
        () => Resources.CashierShift);

    /// <summary>
    /// Товары и услуги контрагентов (id = 10015)
    /// </summary>
    public static readonly CacheIdSE PartnerGoods = new(nameof(PartnerGoods), 10015,
        () => Resources.PartnersMTAndServices);

    /// <summary>
    /// Группы скидок (id = 10016)
    /// </summary>
    public static readonly CacheIdSE DiscountGroups = new(nameof(DiscountGroups), 10016,
        () => Resources.DiscountGroup);

    /// <summary>
    /// Скидки (id = 10017)
    /// </summary>
    public static readonly CacheIdSE Discounts = new(nameof(Discounts), 10017,
        () => Resources.Discount);
    
    /// <summary>
    /// Стандартные комментарии (id = 10022)
    /// </summary>
    public static readonly CacheIdSE StandardComments = new(nameof(StandardComments), 10022,
        () => QuataVik.SME.Common.Resources.Comment);
    
    /// <summary>
    /// Страны (id = 10023)
    /// </summary>
    public static readonly CacheIdSE Countries = new(nameof(Countries), 10023,
        () => QuataVik.SME.Common.Resources.Country);
    
    /// <summary>
    /// Производители (id = 10024)
    /// </summary>
    public static readonly CacheIdSE Producers = new(nameof(Producers), 10024,
        () => QuataVik.SME.Common.Resources.Producer);
    
    /// <summary>
    /// Группы сопутствующих товаров (id = 10025)
    /// </summary>
    public static readonly CacheIdSE SubstituteItemsGroups = new(nameof(SubstituteItemsGroups), 
        10025, () => Resources.SubstituteItemsGroup);
    
    /// <summary>
    /// Сегменты (id = 10026)
    /// </summary>
    public static readonly CacheIdSE Segments = new(nameof(Segments), 10026, 
        () => Resources.Segment);

    /// <summary>
    /// Списки значений свойств (id = 10028)
    /// </summary>
    public static readonly CacheIdSE PropertiesList = new(nameof(PropertiesList), 
        10028, () => Resources.PropertiesListsValues);
    
    /// <summary>
    /// Виды цен(id = 10029)
    /// </summary>
    public static readonly CacheIdSE PriceTypes = new(nameof(PriceTypes), 10029,
        () => QuataVik.SME.Common.Resources.PriceListType);

    /// <summary>
    /// Группы избранных материальных ценностей (id = 10030)
    /// </summary>
    public static readonly CacheIdSE MTFavoriteGroups = new(nameof(MTFavoriteGroups), 10030,
        () => Resources.Groups);

    /// <summary>
    /// Избранные материальных ценностей (id = 10031)
    /// </summary>
    public static readonly CacheIdSE MTFavorites = new(nameof(MTFavorites), 10031,
        () => Resources.MTFavorites);
    
    /// <summary>
    /// Таблица цен (id = 10032)
    /// </summary>
    public static readonly CacheIdSE CurrentPrices = new(nameof(CurrentPrices), 10032,
        () => Resources.CurrentPrices);
    
    /// <summary>
    /// Расширение товаров и услуг (id = 10033)
    /// </summary>
    public static readonly CacheIdSE GoodExtensions = new(nameof(GoodExtensions), 10033,
        () => Resources.MaterialOrService);
    
    /// <summary>
    /// Расширение партнеров (id = 10034)
    /// </summary>
    public static readonly CacheIdSE PartnerExtensions = new(nameof(PartnerExtensions), 
        10034, () => QuataVik.SME.Common.Resources.Partner);
    
    /// <summary>
    /// Валюты (id = 2)
    /// </summary>
    public static readonly CacheIdSE Currencies = new(nameof(Currencies), 2,
        () => QuataVik.SME.Common.Resources.Currency);

    /// <summary>
    /// Параметры (id = 4)
    /// </summary>
    public static readonly CacheIdSE Parameters = new(nameof(Parameters), 4,
        () => QuataVik.SME.Common.Resources.Parameter);

    /// <summary>
    /// Пользовательские параметры (id = 5)
    /// </summary>
    public static readonly CacheIdSE UserParameters = new(nameof(UserParameters), 5,
    () => QuataVik.SME.Common.Resources.UserParameter);

    /// <summary>
    /// Шаблоны печати (id = 7)
    /// </summary>
    public static readonly CacheIdSE Templates = new(nameof(Templates), 7,
        () => QuataVik.SME.Common.Resources.PrintTemplate);

    /// <summary>
    /// Пользователи (id = 8)
    /// </summary>
    public static readonly CacheIdSE Users = new(nameof(Users), 8,
        () => QuataVik.SME.Common.Resources.User);

    /// <summary>
    /// Доступы пользователей (id = 9)
    /// </summary>
    public static readonly CacheIdSE UserAccess = new(nameof(UserAccess), 9,
        () => QuataVik.SME.Common.Resources.UserAccess);

    /// <summary>
    /// Дерево (id = 10)
    /// </summary>
    public static readonly CacheIdSE Tree = new(nameof(Tree), 10,
        () => QuataVik.SME.Common.Resources.TreeDef);
    
    /// <summary>
    /// Банки (id = 108)
    /// </summary>
    public static readonly CacheIdSE Banks = new(nameof(Banks), 108,
        () => QuataVik.SME.Common.Resources.Bank);
    
    /// <summary>
    /// Классификаторы КПА (id = 109)
    /// </summary>
    public static readonly CacheIdSE CPAClassifiers = new(nameof(CPAClassifiers), 109,
        () => QuataVik.SME.Common.Resources.CPAClassification);
    
    /// <summary>
    /// Системные настройки (id = 200)
    /// </summary>
    public static readonly CacheIdSE SystemConfig = new(nameof(SystemConfig), 200,
        () => "SystemConfig");

    /// <summary>
    /// Строковые ресурсы (id = 110)
    /// </summary>
    public static readonly CacheIdSE StringResources = new(nameof(StringResources), 110,
        () => "StringResources");

    /// <summary>
    /// Расширения документов(id = 111)
    /// </summary>
    public static readonly CacheIdSE DocumentExtensions = new(nameof(DocumentExtensions), 
        111, () => "DocumentExtensions");
    
    /// <summary>
    /// Курсы валют (id = 112)
    /// </summary>
    public static readonly CacheIdSE CurrentExchangeRates = new(nameof(CurrentExchangeRates), 112,
        () => QuataVik.SME.Common.Resources.ExchangeRates);
}

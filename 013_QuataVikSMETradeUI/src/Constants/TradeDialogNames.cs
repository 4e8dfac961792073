namespace QuataVik.SME.Trade.UI.Constants
{
    /// <summary>
    /// Display names of the supported scale models.
    /// </summary>
    public class ScalesNames
    {
	    public const string MassaK = "Massa-K RL";
		public const string CasCL = "CAS CL";
		public const string DIGISM = "DIGI SM";
        public const string TMA = "TM-A";
		public const string Mertech = "Mertech M-ER 727";
	}

    /// <summary>
    /// Список имен диалогов
    /// </summary>
    public class TradeDialogNames
    {
		/// <summary>
		/// Поиск МТ покупателя
		/// </summary>
        public const string FindBuyerTouchDialog = "FindBuyerTouchDialog";

        /// <summary>
        /// Выбор группы партнера
        /// </summary>
        public const string PartnerGroupsTouchDialog = "PartnerGroupsTouchDialog";

        /// <summary>
        /// Выбор МЦ
        /// </summary>
        public const string MaterialSelectTouchDialog = "MaterialSelectTouchDialog";

        /// <summary>
        /// Выбор количество с единицой измерения
        /// </summary>
        public const string UnitSelectTouchDialog = "UnitSelectTouchDialog";

        /// <summary>
        /// Список отложек для возобновления
        /// </summary>        
        public const string DeferedDocsTouchDialog = "DeferedDocsTouchDialog";

        /// <summary>
        /// Выбор шаблона печати
        /// </summary>        
        public const string PrintTeplateSelectTouchDialog = "PrintTeplateSelectTouchDialog";

        /// <summary>
        /// Загрузить Прайслист
        /// </summary>
        public const string SalePriceLoadDialog = "SalePriceLoadDialog";

        /// <summary>
        /// Сохранять цен в МТ
        /// </summary>
        public const string SalePriceSaveDialog = "SalePriceSaveDialog";

		/// <summary>
		/// Выбор Подарочных товаров
		/// </summary>
		public const string SelectAndAddGiftGoods = "SelectAndAddGiftGoods";
	}

    /// <summary>
    /// Parameter names passed to dialogs; the value string is the lookup key, so changing it breaks
    /// callers that read it.
    /// </summary>
    public class TradeDialogParamNames
    {
        /// <summary>
        /// Показать связи
        /// </summary>
        public const string ShowLinks = "ShowLinks";

		/// <summary>
		/// Список суммируемых полей
		/// </summary>
		public const string SubTotalType = "SubTotalType";

		public const string AdditionalCaption = "AdditionalCaption";

		/// <summary>
		/// Код склада
		/// </summary>
		public const string Storage = "Storage";

		public const string IncludeVATInCost = "IncludeVATInCost";

		public const string PriceListType = "PriceListType";

		public const string RoundDegree = "RoundDegree";

		public const string RoundToUpper = "RoundToUpper";

		public const string Comment = "Comment";

		public const string Surplus = "Surplus";

		public const string Deficit = "Deficit";
	}

	/// <summary>
	/// Keys of stored user settings; changing a value orphans settings already saved under the old
	/// key.
	/// </summary>
	public class TradeRegistryKeys
    {
        /// <summary>
        /// Партнер
        /// </summary>
        public const string Partner = "Partner";

        public const string SearchBarCodeInProperty1 = "SearchBarCodeInProperty1";

        public const string ImmediatlyEditRow = "ImmediatlyEditRow";

        public const string DistributByFEFO = "DistributByFEFO";

        public const string ApplyLastPrice = "ApplyLastPrice";

        /// <summary>
        /// Использовать в диалоге добавления/редактирования покупателя краткий режим ввода (только печать чека)
        /// </summary>
        public const string UseBuyerAddOrEditQuickMode = "bUseBuyerAddOrEditQuickMode";

        /// <summary>
        /// Показывать шаги расчёта скидок в интерфейсе возврата, чека, заказа
        /// </summary>
        public const string ShowDiscCalcSteps = "ShowDiscCalcSteps";

        /// <summary>
		/// Размер отображаемой карточки МЦ
		/// </summary>
        public const string CardSize = "CardSize";

        public const string CloseAfterSelect = "CloseAfterSelect";

		public const string POS = "POS";

		/// <summary>
		/// Режим поиска товара в кассе при отправке со сканера
		/// </summary>
		public const string POSCodeSearchButtonMode = "POSCodeSearchButtonMode";

		/// <summary>
		/// Столбцы для вывода ценообразующих параметров
		/// </summary>
		public const string PriceFormationColumns = "PriceFormationColumns";

		/// <summary>
		/// Код точки продаж - привязывать к рабочей станции қассовый аппарат и принтер
		/// </summary>
		public const string StationId = "StationId";
	}
}

/*
 * Goods lookup for invoices showing availability and prices as of a date for one storage and price
 * type, optionally narrowed by LikeName or a substitute-items group. Constructor arguments become
 * public properties, which ApplyParametersToDataProvider copies into the provider's parameters.
 * showAvailability is the exception: it only hides the Quantity column and is not kept. Which
 * columns appear also depends on two settings from the parameters service and on whether this is
 * the filtered search view.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using QuataVik.SME.Trade.Common.Parameters;
using static QuataVik.SME.Core.UI.Settings;
using static QuataVik.SME.Trade.Client.Data.DropDowns.GoodsAvailabilityFilterForInvoices;

namespace QuataVik.SME.Trade.UI.DropDown
{
    public class GoodsAvailabilityFilterForInvoices : DropDownView<QuataVik.SME.Trade.Client.Data.DropDowns.GoodsAvailabilityFilterForInvoices.DataRow,
        QuataVik.SME.Trade.Client.Data.DropDowns.GoodsAvailabilityFilterForInvoices.Param>
    {
        /// <summary>
        /// The defaults differ from the general goods filter: here showAll and extendedView are
        /// true unless a caller passes false.
        /// </summary>
        public GoodsAvailabilityFilterForInvoices(DateOnly asOfDate, string storage, string priceType, bool retail,
            string likeName = "", string substituteItemsGroup = "", bool extendedView = true, bool isFilteredSearchView = false, bool showAvailability = true, bool showAll = true)
        {
            AsOfDate = asOfDate;
            Storage = storage;
            PriceType = priceType;
            Retail = retail;
            LikeName = likeName;
            SubstituteItemsGroup = substituteItemsGroup;
            ExtendedView = extendedView;
            IsFilteredSearchView = isFilteredSearchView;
            ShowAll = showAll;

            // The provider and its columns must exist before any column below is hidden by name.
            DataProvider = new QuataVik.SME.Trade.Client.Data.DropDowns.GoodsAvailabilityFilterForInvoices(TradeSettings.CreateTradeClient());
            FillColumnsFromDataProvider();
            if (!showAvailability)
                Columns["Quantity"].Visible = false;
            // The substitute group and barcode columns follow settings read from the parameters
            // service at construction time.
            if (!Core.UI.Settings.ParametersService.EnableSubstituteItems())
                Columns["SubstituteItemsGroup"].Visible = false;
            if (!Core.UI.Settings.ParametersService.ShowBarCodeInAvailList())
                Columns["BarCode"].Visible = false;

            // The filtered search view hides ItemType and SubstituteItemsGroup whatever the
            // settings say. For example, with substitute items enabled and isFilteredSearchView
            // true, SubstituteItemsGroup is still hidden.
            if (isFilteredSearchView)
            {
                Columns["ItemType"].Visible = false;
                Columns["SubstituteItemsGroup"].Visible = false;
            }
            // GroupPath is hidden in every case, and rows are then sorted by MTCode.
            Columns["GroupPath"].Visible = false;

            Columns.AddSorting("MTCode");
        }

        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.AsOfDate = AsOfDate;
            ParametersProvider.Storage = Storage;
            ParametersProvider.PriceType = PriceType;
            ParametersProvider.Retail = Retail;
            ParametersProvider.LikeName = LikeName;
            ParametersProvider.SubstituteItemsGroup = SubstituteItemsGroup;
            ParametersProvider.ExtendedView = ExtendedView;
            ParametersProvider.IsFilteredSearchView = IsFilteredSearchView;
            ParametersProvider.ShowAll = ShowAll;
        }

        /// <summary>
        /// Дата для отображения цен и остатков
        /// </summary>
        public DateOnly AsOfDate { get; set; }
        /// <summary>
        /// Склад выбранный с окна Накладная
        /// </summary>
        public string Storage { get; set; }
        /// <summary>
        /// Признак розничного документа
        /// </summary>
        public bool Retail { get; set; }
        /// <summary>
        /// Вид цены
        /// </summary>
        public string PriceType { get; set; }
        /// <summary>
        /// Название товара вводимое при подборе центр
        /// </summary>
        public string LikeName { get; set; }
        /// <summary>
        /// Флаг выпадающего списка Подбор по параметрам
        /// </summary>
        public bool IsFilteredSearchView { get; set; }
        public string SubstituteItemsGroup { get; set; }
        public bool ExtendedView { get; set; }
        public bool ShowAll { get; set; }

        /// <summary>
        /// Имя выпадающего списка подбора товаров на накладной по параметрам
        /// </summary>
        public override string Name => "GoodsWithAvailabilityAndPricesList";
        public override short ValueMemberLength()
        {
            return 20;
        }
        /// <summary>
        /// Entries are chosen by MTCode, up to 20 characters, with the row Caption as the comment.
        /// </summary>
        public override string ValueMember(int index)
        {
            return Data[index].MTCode;
        }
        public override string CommentMember(int index)
        {
            return Data[index].Caption;
        }
    }
}

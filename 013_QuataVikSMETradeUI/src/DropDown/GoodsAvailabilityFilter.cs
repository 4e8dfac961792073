/*
 * Goods lookup showing stock and prices as of a date for one storage, with options for services,
 * zero balances, a group, a price type and a code. The constructor stores these settings in public
 * properties, builds the provider on a new trade client, fills the columns and hides the technical
 * ones. ApplyParametersToDataProvider later copies every property into the provider's parameters,
 * so the query uses the values as they stand at that point. Rows are sorted and chosen by MTCode.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using QuataVik.SME.Trade.Common;
using static QuataVik.SME.Core.UI.Settings;
using static QuataVik.SME.Trade.Client.Data.DropDowns.GoodsAvailabilityFilter;

namespace QuataVik.SME.Trade.UI.DropDown
{
    public class GoodsAvailabilityFilter : DropDownView<QuataVik.SME.Trade.Client.Data.DropDowns.GoodsAvailabilityFilter.DataRow, QuataVik.SME.Trade.Client.Data.DropDowns.GoodsAvailabilityFilter.Param>
    {
        public GoodsAvailabilityFilter(DateOnly asOfDate, string storage, bool forRetail, bool includeServices = false, bool showAll = false, string group = "",
            string priceType = "", bool forGrid = true, bool applyDefaultDataViewDefinition = true, string mtCode = "")
        {
            AsOfDate = asOfDate;
            Storage = storage;
            ForRetail = forRetail;
            IncludeServices = includeServices;
            ShowAll = showAll;
            Group = group;
            PriceListType = priceType;
            MTCode = mtCode;

            // Columns can only be hidden by name after the provider exists and
            // FillColumnsFromDataProvider has created them, so this order must be kept.
            DataProvider = new QuataVik.SME.Trade.Client.Data.DropDowns.GoodsAvailabilityFilter(TradeSettings.CreateTradeClient());
            FillColumnsFromDataProvider();
            Columns["ItemType"].Visible = false;
            // The item type caption stays visible only when services are included. With the
            // default includeServices false, it is hidden.
            if (!includeServices)
                Columns["ItemTypeCaption"].Visible = false;
            Columns["MTID"].Visible = false;
            Columns["Unit"].Visible = false;
            Columns["VAT"].Visible = false;
            Columns["GroupPath"].Visible = false;
            // forGrid defaults to true, so Price is hidden unless a caller passes false.
            if (forGrid)
                Columns["Price"].Visible = false;

            Columns.AddSorting("MTCode");
        }
        /// <summary>
        /// Each property goes to the parameter of the same name. The group, priceType and mtCode
        /// arguments default to empty strings, which are passed on as they are.
        /// </summary>
        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.AsOfDate = AsOfDate;
            ParametersProvider.Storage = Storage;
            ParametersProvider.ForRetail = ForRetail;
            ParametersProvider.IncludeServices = IncludeServices;
            ParametersProvider.ShowAll = ShowAll;
            ParametersProvider.Group = Group;
            ParametersProvider.PriceListType = PriceListType;
            ParametersProvider.MTCode = MTCode;
        }
        /// <summary>
        /// Дата для отображения цен и остатков
        /// </summary>
        public DateOnly AsOfDate { get; set; }
        /// <summary>
        /// Склад выбранный с одного из окон Основные склады, расходная накладная или оказание услуг
        /// </summary>
        public string Storage { get; set; }
        /// <summary>
        /// обычный список или розничный
        /// </summary>
        public bool ForRetail { get; set; }
        /// <summary>
        /// Cписок с материалами и услугами
        /// </summary>
        public bool IncludeServices { get; set; }
        /// <summary>
        /// Если остатки равны 0 то отображаем (Расходные накладные, Оказание услуг,Накладная на платные услуги, Возвраты покупателей)
        /// </summary>
        public bool ShowAll { get; set; }
        /// <summary>
        /// Заголовок группы товаров
        /// </summary>
        public string Group { get; set; }
        /// <summary>
        /// Вид цен по которым отображаем прайс-лист
        /// </summary>
        public string PriceListType { get; set; }
        /// <summary>
        /// Код входящий в подстановочный список цен
        /// </summary>
        public string MTCode { get; set; }
        public override short ValueMemberLength()
        {
            return 20;
        }
        /// <summary>
        /// The value and the comment are both the item code, and the value can be up to 20
        /// characters.
        /// </summary>
        public override string ValueMember(int index)
        {
            return Data[index].MTCode;
        }
        public override string CommentMember(int index)
        {
            return Data[index].MTCode;
        }
        public override string Caption
        {
            get
            {
                // True gives the materials-and-services caption and false gives the goods caption,
                // in line with how the constructor treats the item type caption column.
                if (IncludeServices == true)
                    return Resources.MaterialsAndServices;
                else if (IncludeServices == false)
                    return Resources.Goods;
                else
                    return base.DataProvider.GetSchema().Caption;
            }
        }
    }
}

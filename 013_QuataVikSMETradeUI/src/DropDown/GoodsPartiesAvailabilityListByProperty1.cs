/*
 * Shows the good variants for the parties-by-property report, filtered by a storage, a bar code
 * and a date fixed at construction. ApplyParametersToDataProvider passes these into the provider's
 * party parameters, and the selected row's GoodCode becomes the value.
 */
using System;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using static QuataVik.SME.Trade.Client.Data.Reports.GoodsPartiesAvailibilityListByProperty1DataProvider;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Client.Data.Reports;

namespace QuataVik.SME.Trade.UI.DropDown
{
    /// <summary>
    /// Варианты номенклатуры, сформированные без документа,
    /// для отчета "Наличие партий по признакам"
    /// </summary>
    public class GoodsPartiesAvailabilityListByProperty1 : DropDownView<DataRow, Param>
    {
        /// <summary>
        /// Readonly, so the filter cannot change for the life of this view.
        /// </summary>
        private readonly string _storage;
        private readonly string _barCode;
        private readonly DateOnly _date;

        public GoodsPartiesAvailabilityListByProperty1(string storage, string barCode,
            DateOnly date)
        {
            _storage = storage;
            _barCode = barCode;
            _date = date;
            DataProvider = new GoodsPartiesAvailibilityListByProperty1DataProvider(TradeSettings.CreateTradeClient());
            FillColumnsFromDataProvider();
            Columns["GoodID"].Visible = false;
        }

        public override string Caption => Resources.MaterialsAndServices;

        public override string Name => "GoodsPartiesAvailibilityListByProperty1";

        public override string ValueMember(int index)
        {
            return Data[index].GoodCode;
        }

        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.PartiesStorage = _storage;
            // The bar code is sent as the first property value of the parties filter.
            ParametersProvider.PartiesProperty1Value = _barCode;
            ParametersProvider.PartiesDate = _date;
        }
    }
}

/*
 * Drop-down of documents tied to a cash-register check, filtered by check number, end date and
 * document type. These values are fixed at construction in readonly fields.
 * ApplyParametersToDataProvider copies all three into the provider parameters, so one instance
 * queries with the same filter every time.
 */
using System;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Common;
using Resources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.DropDown
{
    public class BaseECRCheckDocuments : DropDownView<BaseECRCheckDocumentsDataProvider.DataRow, BaseECRCheckDocumentsDataProvider.Param>
    {
        private readonly string _eCRCheckNum;
        private readonly DateOnly _endDate;
        private readonly string _docType;
        public BaseECRCheckDocuments(string eCRCheckNum, DateOnly endDate, string docType)
            : base()
        {
            _eCRCheckNum = eCRCheckNum;
            _endDate = endDate;
            _docType = docType;
            // The provider gets its own trade client created through TradeSettings.
            DataProvider = new BaseECRCheckDocumentsDataProvider(TradeSettings.CreateTradeClient());
            FillColumnsFromDataProvider();

            // ISN is loaded but hidden; rows sort by DocDate, then DocNum.
            Columns["ISN"].Visible = false;
            Columns.AddSorting("DocDate", true);
            Columns.AddSorting("DocNum", false);
        }

        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.EcrCheckNum = _eCRCheckNum;
            ParametersProvider.EndDate = _endDate;
            ParametersProvider.DocType = _docType;
        }
    }
}

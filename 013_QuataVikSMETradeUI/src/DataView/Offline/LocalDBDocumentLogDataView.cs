/*
 * Shows the change log of one local-database document, filtered by its ISN. The constructor sets
 * the provider, stores the ISN as a parameter, loads the document once to build a fixed caption
 * from its type, number and date, and fills the columns. ApplyParametersToDataProvider later
 * passes the ISN to the provider.
 */
using System;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.UI.DataViewDataProvider.Offline;
using Resources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView.Offline
{
    public class LocalDBDocumentLogDataView : DataView<LocalDBDocumentLogDataProvider.DataRow,
        LocalDBDocumentLogDataProvider.Param>
    {
        private readonly string _caption;

        public LocalDBDocumentLogDataView(Guid isn)
        {
            DataProvider = new LocalDBDocumentLogDataProvider();
            AddParameter("ISN", Resources.DocumentISN, isn);

            // The caption is built only here, so later changes to the document do not show in it;
            // if Load returns null, reading POType throws and the view is not created.
            var doc = Settings.LocalDBDocumentService.Load(isn);
            string documentType = DocumentHelpers.ConfigureDocumentDescription(SME.Common.Constants.Common.DocumentDescriptionMode.Default,
                Common.SmartEnums.DocumentTypeSE.FromValue(doc.POType).Caption, doc.DocNum, doc.DocDate, 0, 0);
            _caption = string.Format(Resources.DocumentLogCaption, documentType);

            FillColumnsFromDataProvider();
        }

        public override string Name => "LocalDocumentLog";
        public override string Caption => _caption;

        public Guid ISN => (Guid)Parameters["ISN"].Value!;

        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.ISN = ISN;
        }
    }
}

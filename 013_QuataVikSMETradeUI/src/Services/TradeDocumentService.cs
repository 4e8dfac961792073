/*
 * Trade-side document service that sends API calls through the trade client and changes document
 * states in a single data-processing request. ChangeDocState wraps the document ids, target state
 * and entry-regeneration flag into a request model and runs the TradeChangeDocumentsState
 * operation. It copies each reported failure into the error viewer, keyed by document id, and
 * returns how many documents succeeded.
 */
using System.Collections.Generic;
using QuataVik.SME.Client;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DPR;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Core.UI.Services;

namespace QuataVik.SME.Trade.UI.Services
{
    public class TradeDocumentService : DocumentService
    {
        /// <summary>
        /// Используется подключение клиента к сервису сделок
        /// </summary>
        protected override ApiClient Client => TradeSettings.CreateTradeClient();

        public override int ChangeDocState(List<System.Guid> isns, byte state, bool regenerateEntries, EnumerateErrorsReportViewer errorRepViewer)
        {
            DocumentChangeStateRequestModel model = new DocumentChangeStateRequestModel
            {
                DocISNs = isns,
                State = state,
                RegenerateEntries = regenerateEntries
            };

            var dprRequestModel = DataProcessingRequestHelper.Execute<DocumentChangeStateRequestModel, DocumentEditFieldsResponseModel>(DPRType.Other, "TradeChangeDocumentsState", model, 1, 0);

            // The error viewer is used only when the response lists exceptions, so a fully
            // successful run adds nothing to it.
            if (dprRequestModel.Exceptions != null && dprRequestModel.Exceptions.Count != 0)
            {
                foreach (var item in dprRequestModel.Exceptions)
                {
                    errorRepViewer.AddError(item.Exception.Message, item.DocISN);
                }
            }

            return dprRequestModel.SuccessCount;
        }
    }
}

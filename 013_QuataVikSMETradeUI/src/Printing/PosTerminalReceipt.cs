/*
 * Print model for a payment-terminal receipt whose text and header image arrive ready-made on the
 * source element. ConstructTemplate copies both and builds company details from the parameters
 * service. InitXtraReportDataSource then gives the report a one-item list of this model and
 * returns the element's caption as the document number.
 */
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Core.UI.Printing;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Common;
using QuataVik.SME.Trade.Common.Models.PrintableElements;
using System.ComponentModel;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing
{
    [PrintModel(PrintTemplateDocumentTypeSE.PosTerminalReceiptConst)]
    public class PosTerminalReceipt : TradeDocumentPrintWrapper
    {
        private readonly Common.Models.PrintableElements.PosTerminalReceipt _doc;

        public PosTerminalReceipt()
        { }

        public PosTerminalReceipt(Common.Models.PrintableElements.PosTerminalReceipt doc, TemplatesCacheRow template)
            : base(template)
        {
            _doc = doc;
        }

        public override DocumentPrintWrapper ConstructTemplate()
        {
            // Company details come from the shared parameters service on each call, not from the
            // receipt element.
            this.Company = new CompanyRequisites(Settings.ParametersService);
            this.HeaderImage = _doc.HeaderImage;
            this.Receipt = _doc.Receipt;
            return this;
        }


        public override string InitXtraReportDataSource(ref object dataSource)
        {
            var documentNumber = string.Empty;
            var list = new BindingList<PosTerminalReceipt>();
            if (this != null)
            {
                var r1 = this;
                list.Add(r1);
                // The source receipt's caption serves as the document number shown for the print
                // job.
                documentNumber = r1._doc.Caption;
            }
            dataSource = list;
            return documentNumber;
        }

        #region Properties
        [PrintDataMember("Company")]
        public CompanyRequisites Company { get; set; }

        /// <summary>
        /// Raw image bytes, bound under the template field named for the pole display header.
        /// </summary>
        [PrintDataMember("PoleDisplayOptionsHeader")]
        public byte[] HeaderImage { get; set; }

        [PrintDataMember("Check")]
        public string Receipt { get; set; }
        #endregion
    }
}

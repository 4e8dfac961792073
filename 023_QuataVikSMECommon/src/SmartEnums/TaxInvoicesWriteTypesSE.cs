/*
 * Defines the electronic and paper export forms for tax invoices, with string values "1" and "2".
 * Each caption comes from the resource of the same name as the member.
 */
using Ardalis.SmartEnum;

namespace QuataVik.SME.Common.SmartEnums
{
    [SmartEnumProviderSupport(1, "TaxInvoiceExportForm")]
    public class TaxInvoicesWriteTypesSE(
        string name,
        string value,
        Func<string> captionDelegate)
        : ASSmartEnum<TaxInvoicesWriteTypesSE, string>(name, value, captionDelegate)
    {
        /// <summary>
        /// The instances below take their values from these constants, so changing a constant
        /// changes both. The constants also work in switch labels and attribute arguments.
        /// </summary>
        public const string TaxInvExportFormElectronicConst = "1";

        public const string TaxInvExportFormPaperConst = "2";

        public static readonly TaxInvoicesWriteTypesSE TaxInvExportFormElectronic = new(
            nameof(TaxInvExportFormElectronic),
            TaxInvExportFormElectronicConst,
            () => Resources.TaxInvExportFormElectronic
        );

        public static readonly TaxInvoicesWriteTypesSE TaxInvExportFormPaper = new(
            nameof(TaxInvExportFormPaper),
            TaxInvExportFormPaperConst,
            () => Resources.TaxInvExportFormPaper
        );
    }
}

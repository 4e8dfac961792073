/*
 * Defines the approved and pending approval states, with string values "1" and "2" and resource
 * captions.
 */
using Ardalis.SmartEnum;

namespace QuataVik.SME.Common.SmartEnums
{
    [SmartEnumProviderSupport(1, "InvalidationTypeName")]
    public class TaxInvoiceApprovalStateSE(
        string name,
        string value,
        Func<string> captionDelegate)
        : ASSmartEnum<TaxInvoiceApprovalStateSE, string>(name, value, captionDelegate)
    {
        /// <summary>
        /// The const copies of the values can appear where a constant is required, such as switch
        /// case labels or attribute arguments, which the static readonly instances cannot.
        /// </summary>
        public const string ApprovedConst = "1";

        public const string PendingConst = "2";

        public static readonly TaxInvoiceApprovalStateSE Approved = new(
            nameof(Approved),
            ApprovedConst,
            () => Resources.Confirmed
        );

        public static readonly TaxInvoiceApprovalStateSE Pending = new(
            nameof(Pending),
            PendingConst,
            () => Resources.EinvStatusForConfirm
        );
    }
}

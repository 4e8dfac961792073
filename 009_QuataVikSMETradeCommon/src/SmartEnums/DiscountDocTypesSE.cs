/*
 * Defines two document types as short-valued smart enums, MTInvoice as 1 and MTBill as 2; with no
 * constant mirrors, a switch over raw values has to use the literal numbers.
 */
#nullable disable
using QuataVik.SME.Common.SmartEnums;
using System;

namespace QuataVik.SME.Trade.Common.SmartEnums
{
    [SmartEnumProviderSupport(1, "DocumentTypes")]
    public class DiscountDocTypesSE : ASSmartEnum<DiscountDocTypesSE, short>
    {
        public static readonly DiscountDocTypesSE MTInvoice = new DiscountDocTypesSE("MTInvoice", 1, () => { return Resources.DocInvoice; });
        public static readonly DiscountDocTypesSE MTBill = new DiscountDocTypesSE("MTBill", 2, () => { return Resources.DocMTBill; });

        public DiscountDocTypesSE(string name, short value, Func<string> captionDelegate) : base(name, value, captionDelegate)
        {
        }
    }
}

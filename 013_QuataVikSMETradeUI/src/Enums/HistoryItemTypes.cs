/*
 * History item kinds, numbered explicitly from 10101 to 10108, covering incoming B2B documents and
 * several exchange and synchronisation operations.
 */
namespace QuataVik.SME.Trade.UI.Enums
{
    public enum HistoryItemTypes
    {
        IncomingB2BInvoiceForPayment = 10101,
        IncomingB2BWayBill =10102,
        IncomingB2BPurchaseOrder=10103,
        IncomingB2BReconciliationStatement=10104,
        DataExchange=10105,
        UpdatePartnersStatisticsFromb2b=10106,
        DiscountServerCardsSync=10107,
        ProductsRemsSync=10108
    }
}

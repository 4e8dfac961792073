/*
 * Holds one read-only receipt line of item code, name, quantity, price and sum. It is built from
 * either an invoice specification row or a return-from-customer specification row. Both
 * constructors copy the same five fields, taking Sum from the row's Summa. Amounts are stored as
 * nullable decimals.
 */
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Documents;

namespace QuataVik.SME.Trade.UI.Models
{
	public class MTBillReceiptRowItem
	{
		public string ItemCode { get; }

		public string ItemName { get; }

		public decimal? Quantity { get; }

		public decimal? Price { get; }

		public decimal? Sum { get; }


		public MTBillReceiptRowItem(MTInvoiceBase.MTInvoiceSpecificationRow mTInvoiceSpecificationRow)
		{
			ItemCode = mTInvoiceSpecificationRow.ItemCode;
			ItemName = mTInvoiceSpecificationRow.ItemName;
			Quantity = mTInvoiceSpecificationRow.Quantity;
			Price = mTInvoiceSpecificationRow.Price;
			Sum = mTInvoiceSpecificationRow.Summa;
		}

		public MTBillReceiptRowItem(MTReturnFromCustomerBase.MTRetFromCustSpecificationRow mTRetFromCustSpecificationRow)
		{
			ItemCode = mTRetFromCustSpecificationRow.ItemCode;
			ItemName = mTRetFromCustSpecificationRow.ItemName;
			Quantity = mTRetFromCustSpecificationRow.Quantity;
			Price = mTRetFromCustSpecificationRow.Price;
			Sum = mTRetFromCustSpecificationRow.Summa;
		}
	}
}

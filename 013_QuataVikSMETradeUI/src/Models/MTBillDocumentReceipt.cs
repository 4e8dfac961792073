/*
 * Flattens an MTBill, an MTBillReturn or an MTReturnFromCustomer into one receipt model. The model
 * holds payment sums, the cashier, buyer and consultant names, the buyer's discount card and the
 * live rows. Each constructor passes the document to the base class, copies its sums and ECR check
 * number, and resolves the card and names through the cache services. It then walks the document's
 * rows, skipping deleted ones and totalling their discounts into DiscountSum. The parameterless
 * constructor sets nothing.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common.Models.Documents;
using System.Collections.Generic;
using static QuataVik.SME.Trade.Common.Models.Documents.MTBill;
using static QuataVik.SME.Trade.Common.Models.Documents.MTBillReturn;
using static QuataVik.SME.Trade.Common.Models.Documents.MTInvoiceBase;
using static QuataVik.SME.Trade.Common.Models.Documents.MTReturnFromCustomer;
using static QuataVik.SME.Trade.Common.Models.Documents.MTReturnFromCustomerBase;

namespace QuataVik.SME.Trade.UI.Models
{
  public class MTBillDocumentReceipt : BaseMTBillDocumentReceipt
  {
    public decimal? CreditSum { get; set; }
    public decimal? ChangeSum { get; set; }
    public decimal? DiscountSum { get; set; }
    public decimal? CashSum { get; set; }
    public decimal? NonCashSum { get; set; }
    public decimal? PrePaymentSum { get; set; }
    public string BuyerName { get; set; }
    public string ECRCheckNumber { get; set; }
    public string CashierName { get; set; }
    public string SalesConsultantName { get; set; }
    public List<MTBillReceiptRowItem> MTList { get; set; }

    public MTBillDocumentReceipt(MTBill mTBill) : base(mTBill)
    {
      CashSum = mTBill.SummaCash;
      NonCashSum = mTBill.SummaPlCard;
      PrePaymentSum = mTBill.SummaPrePayment;
      CreditSum = mTBill.SummaCredit;
      ChangeSum = mTBill.SummaChange;
      ECRCheckNumber = mTBill.ECRCheckNum;
      // A PartnerID of -1 skips the card lookup. Otherwise the card is looked up only when the
      // contract group has a non-blank code. If the contract or its card is not found,
      // BuyerCardCode gets null.
      if (mTBill.PartnerID != -1)
      {
        var cardSQL = mTBill.PartnerContractGroup?.ContractCode ?? string.Empty;
        if (!string.IsNullOrWhiteSpace(cardSQL))
          BuyerCardCode = TradeSettings.TradeCacheService.Partner.GetContract(mTBill.PartnerID, cardSQL)?.DiscountCard;
      }
      BuyerName = mTBill.BuyerName;
      // With no OwnerID, or when the user cache returns no user or no description, the cashier
      // name is an empty string rather than null.
      CashierName = mTBill.OwnerID.HasValue ? Settings.CoreCacheService.User.GetItem(mTBill.OwnerID.Value)?.Description ?? string.Empty : string.Empty;
      if (!string.IsNullOrWhiteSpace(mTBill.SalesConsultant))
      {
        // SalesConsultantName stays null when the consultant code is blank or the employee cache
        // does not find it.
        SalesConsultantName = TradeSettings.TradeCacheService.Employee.GetItem(mTBill.SalesConsultant)?.Caption;
      }

      List<MTBillReceiptRowItem> listItems = new List<MTBillReceiptRowItem>();
      decimal TotalDiscounts = 0;
      // Deleted rows are left out of both the receipt rows and the discount total. For example,
      // live rows with discounts 2.50 and 1.00 plus a deleted row with 4.00 give a DiscountSum of
      // 3.50.
      foreach (MTInvoiceSpecificationRow mt in mTBill.MTList)
      {
        if (!mt.IsDeleted)
        {
          var rowItem = new MTBillReceiptRowItem(mt);
          listItems.Add(rowItem);

          TotalDiscounts += mt.DiscountSumma;
        }
      }
      MTList = listItems;
      DiscountSum = TotalDiscounts;
    }

    public MTBillDocumentReceipt(MTBillReturn mTBillReturn) : base(mTBillReturn)
    {
      // For a bill return, the cash, card and prepayment amounts come from the ECR return-by
      // fields. BuyerName is not set by this constructor.
      CashSum = mTBillReturn.ECRReturnByCashSum;
      NonCashSum = mTBillReturn.ECRReturnByCardSum;
      PrePaymentSum = mTBillReturn.ECRReturnByPrePaymentSum;
      CreditSum = mTBillReturn.SummaCredit;
      ChangeSum = mTBillReturn.SummaChange;
      ECRCheckNumber = mTBillReturn.ECRCheckNum;
      if (mTBillReturn.PartnerID != -1)
      {
        var cardSQL = mTBillReturn.PartnerContractGroup?.ContractCode ?? string.Empty;
        if (!string.IsNullOrWhiteSpace(cardSQL))
          BuyerCardCode = TradeSettings.TradeCacheService.Partner.GetContract(mTBillReturn.PartnerID, cardSQL)?.DiscountCard;
      }
      CashierName = mTBillReturn.OwnerID.HasValue ? Settings.CoreCacheService.User.GetItem(mTBillReturn.OwnerID.Value)?.Description ?? string.Empty : string.Empty;
      if (!string.IsNullOrWhiteSpace(mTBillReturn.SalesConsultant))
      {
        SalesConsultantName = TradeSettings.TradeCacheService.Employee.GetItem(mTBillReturn.SalesConsultant)?.Caption;
      }

      List<MTBillReceiptRowItem> listItems = new List<MTBillReceiptRowItem>();
      decimal TotalDiscounts = 0;
      foreach (var mTRet in mTBillReturn.MTList)
      {
        // On these rows IsDeleted and DiscountSumma are nullable. A row whose IsDeleted is null
        // counts as live, and a null discount adds 0 to the total.
        if (mTRet.IsDeleted != true)
        {
          var rowItem = new MTBillReceiptRowItem(mTRet);
          listItems.Add(rowItem);

          TotalDiscounts += mTRet.DiscountSumma ?? 0;
        }
      }
      MTList = listItems;
      DiscountSum = TotalDiscounts;
    }

    public MTBillDocumentReceipt(MTReturnFromCustomer mTReturnFromCustomer) : base(mTReturnFromCustomer)
    {
      // CreditSum and ChangeSum are not copied for a customer return, so they stay null.
      CashSum = mTReturnFromCustomer.ECRReturnByCashSum;
      NonCashSum = mTReturnFromCustomer.ECRReturnByCardSum;
      PrePaymentSum = mTReturnFromCustomer.ECRReturnByPrePaymentSum;
      ECRCheckNumber = mTReturnFromCustomer.ECRCheckNum;
      if (mTReturnFromCustomer.PartnerID != -1)
      {
        var cardSQL = mTReturnFromCustomer.PartnerContractGroup?.ContractCode ?? string.Empty;
        if (!string.IsNullOrWhiteSpace(cardSQL))
          BuyerCardCode = TradeSettings.TradeCacheService.Partner.GetContract(mTReturnFromCustomer.PartnerID, cardSQL)?.DiscountCard;
      }
      BuyerName = mTReturnFromCustomer.BuyerName;

      CashierName = mTReturnFromCustomer.OwnerID.HasValue ? Settings.CoreCacheService.User.GetItem(mTReturnFromCustomer.OwnerID.Value)?.Description ?? string.Empty : string.Empty;
      if (!string.IsNullOrWhiteSpace(mTReturnFromCustomer.SalesConsultant))
      {
        SalesConsultantName = TradeSettings.TradeCacheService.Employee.GetItem(mTReturnFromCustomer.SalesConsultant)?.Caption;
      }

      List<MTBillReceiptRowItem> listItems = new List<MTBillReceiptRowItem>();
      decimal TotalDiscounts = 0;
      foreach (var mTRet in mTReturnFromCustomer.MTList)
      {
        if (mTRet.IsDeleted != true)
        {
          var rowItem = new MTBillReceiptRowItem(mTRet);
          listItems.Add(rowItem);

          TotalDiscounts += mTRet.DiscountSumma ?? 0;
        }
      }
      MTList = listItems;
      DiscountSum = TotalDiscounts;
    }

    /// <summary>
    /// MTList and every other property declared in this class stay null.
    /// </summary>
    public MTBillDocumentReceipt()
    {
    }
  }
}

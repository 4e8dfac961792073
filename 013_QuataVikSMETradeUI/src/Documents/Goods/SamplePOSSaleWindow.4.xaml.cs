/*
 * Builds sale and return documents from the point-of-sale window's current state and switches the
 * window between sale and return mode. FillMTBillDocumentCommonFields copies header values from
 * window fields and on-screen text boxes into an MTBill, then rebuilds its rows from
 * _materialsRowsList. Each return path first gets a document, either new or loaded by
 * _deferredISN, from the local database when offline or from the document service when online. It
 * then hands that document to its common-fields method, which overwrites the header and rows. Both
 * return kinds turn rows into return rows through FillMTRetFromCustSpecificationRow.
 * OnReturnButtonClick needs an open cashier shift and an empty row list before it changes mode.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Models.PrintableElements;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Grid;
using System;
using System.Windows.Controls;
using System.Windows.Media;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods;

public partial class SamplePOSSaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable
{
    /// <summary>
    /// Fills the MTBill the caller passes in, new or loaded, and returns that same instance. Header
    /// values come from window fields and from the text of the total, discount and payment
    /// controls. Rows are rebuilt from every entry in _materialsRowsList, including rows flagged
    /// IsDeleted.
    /// </summary>
    private MTBill FillMTBillDocumentCommonFields(MTBill mtBillDocument)
    {
        mtBillDocument.PrintTemplateDocumentType = 18;
        mtBillDocument.IsDeferred = _isDeferred;
        mtBillDocument.DocNum = SamplePOSSaleHeader.TB_SaleNum.Text;
        mtBillDocument.ECRCheckNum = _ecrCheckNum;
        // DocDate is set only when the status bar shows a time; otherwise the document keeps the
        // date it already had. Convert.ToDateTime parses with the current culture and throws
        // FormatException on text it cannot read.
        if (!string.IsNullOrWhiteSpace(StatusBar.TB_Time.Text))
        {
            mtBillDocument.DocDate = Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly();
        }

        // Both sale and base-sale return pass the VAT type through VATAndRetailVATMapping, but the
        // return-from-customer document stores _vatType unmapped.
        mtBillDocument.VATType = _vatType.VATAndRetailVATMapping();
        mtBillDocument.CurrCode = _currCode;
        mtBillDocument.Storage = _defaultStorage;
        mtBillDocument.CashDesk = _defaultCash;
        mtBillDocument.CashierShiftNumber = _currentShiftNum;
        mtBillDocument.PartnerContractGroup.PartnerCode = _partnerCode;
        mtBillDocument.PartnerContractGroup.ContractCode = _contract;
        mtBillDocument.PrePaymentECRCheckNum = _prePaymentECRCheckNum;
        mtBillDocument.PrintPartnerTinOnCheck = !string.IsNullOrWhiteSpace(_partnerTaxCode);
        mtBillDocument.PrepaymentGroup.PartnerCode = _prepaymentPartnerCode;
        mtBillDocument.PrepaymentGroup.ContractCode = _prepaymentContractCode;
        mtBillDocument.SalesConsultant = _saleConsultantCode;
        // The Convert.ToDecimal calls parse the displayed text with the current culture, so these
        // controls must hold numeric text when this runs. Empty or non-numeric text throws
        // FormatException.
        mtBillDocument.Discount = Convert.ToDecimal(_modernPOSSaleDiscountInfoUserControl.TB_DiscountPercent.Text);
        mtBillDocument.BankAcquiring.PartnerCode = _bankAcquiringPartner;
        mtBillDocument.BankAcquiring.ContractCode = _bankAcquiringContract;
        mtBillDocument.NonCashPaymentMethod = _nonCashPaymentMethod;
        mtBillDocument.PaymentId = _nonCashPaymentId;
        mtBillDocument.PaymentAccepted = _paymentAccepted;
        mtBillDocument.POSTerminalType = _posTerminalType;
        mtBillDocument.ECRCRN = _ecrCRN;
        mtBillDocument.Summ = Convert.ToDecimal(_modernPOSSaleTotalUserControl.TB_Total.Text);
        mtBillDocument.SummaCash = Convert.ToDecimal(_modernPOSSalePaymentMehtodsPadUserControl.TB_Cash.Text);
        mtBillDocument.SummaPlCard = Convert.ToDecimal(_modernPOSSalePaymentMehtodsPadUserControl.TB_NoCash.Text);
        mtBillDocument.SummaChange = Convert.ToDecimal(_modernPOSSaleTotalUserControl.TB_MustPay.Text);
        mtBillDocument.SumFromRound = _sumFromRound;
        // With no card amount, the acquiring partner, contract, terminal type and non-cash method
        // are blanked even if the window fields still hold earlier values. PaymentId and
        // PaymentAccepted keep what was set above.
        if (mtBillDocument.SummaPlCard == 0)
        {
            mtBillDocument.BankAcquiring.PartnerCode = "";
            mtBillDocument.BankAcquiring.ContractCode = "";
            mtBillDocument.POSTerminalType = "";
            mtBillDocument.NonCashPaymentMethod = 0;
        }
        // Credit, bonus, prepayment, added-bonus and VAT totals are forced to zero here and are
        // not taken from window state.
        mtBillDocument.SummaCredit = 0;
        mtBillDocument.SummaPayByBonus = 0;
        mtBillDocument.SummaPrePayment = 0;
        mtBillDocument.SumAddedBonus = 0;
        mtBillDocument.SummVAT = 0;
        mtBillDocument.Comment = "";
        mtBillDocument.Owner = Settings.LoginService.UserName;
        mtBillDocument.MaxRowID = _maxRowID;
        mtBillDocument.SalesConsultant = _saleConsultantCode;
        // Clearing first makes the row list match _materialsRowsList exactly, so a loaded deferred
        // document cannot keep old rows beside the new ones. For example, a deferred document with
        // 3 rows and a window holding 2 rows ends with 2.
        mtBillDocument.MTList.Clear();
        foreach (SaleRow item in _materialsRowsList)
        {
            MTBill.MTInvoiceSpecificationRow mtBillDocumentItem = new()
            {
                ItemType = item.ItemType,
                Storage = item.Storage,
                ItemCode = item.ItemCode,
                ItemID = item.ItemID,
                ItemName = item.ItemName,
                UnitCode = item.UnitCode,
                UnitBrief = item.UnitBrief,
                Quantity = item.Quantity,
                Price = item.Price,
                Discount = item.Discount,
                DiscountPrice = item.DiscountPrice,
                UsedBonus = item.UsedBonus,
                AccumulatedBonus = item.AccumulatedBonus,
                Summa = item.Summa,
                DiscountSumma = item.DiscountSumma,
                BeginSumma = item.BeginSumma,
                BarCode = item.BarCode,
                VAT = item.VAT,
                RowID = item.RowID,
                IsPartySelected = item.IsPartySelected,
                RowDescription = item.RowDescription,
                IsDeleted = item.IsDeleted,
                IsGift = item.IsGift,
                IsStorageRequired = item.IsStorageRequired,
                MarkingList = item.MarkingList,
                IsRowMarkable = item.IsRowMarkable
            };
            mtBillDocument.MTList.Add(mtBillDocumentItem);
        }
        // The discount log replaces the document's list only when the calculator has one. When it
        // is null, the document keeps whatever DiscountLogsList it already had.
        if (_discountsCalculator.Log != null)
        {
            mtBillDocument.DiscountLogsList = _discountsCalculator.Log;
        }
        return mtBillDocument;
    }

    /// <summary>
    /// An empty _deferredISN means a new document is created: by OfflineModeHelper when offline, or
    /// by the document service online. Otherwise the deferred document is loaded by that id from
    /// the matching store, and every field is then refilled below.
    /// </summary>
    private MTBillReturn FillMTBillReturnDocument()
    {
        MTBillReturn mTBillReturnDocument;
        if (Settings.IsOffline)
        {
            if (_deferredISN == Guid.Empty)
            {
                mTBillReturnDocument = OfflineModeHelper.CreateOfflineModeMTBillReturnDocument();
            }
            else
            {
                mTBillReturnDocument = Settings.LocalDBDocumentService.Load<MTBillReturn>(_deferredISN);
            }
        }
        else
        {
            if (_deferredISN == Guid.Empty)
            {
                mTBillReturnDocument = Settings.DocumentService.Create<MTBillReturn>(DocumentTypeSE.MTBillReturn.Value);
            }
            else
            {
                mTBillReturnDocument = Settings.DocumentService.Load<MTBillReturn>(_deferredISN, DocumentTypeSE.MTBillReturn.Value, true);
            }
        }
        return FillMTBillReturnDocumentCommonFields(mTBillReturnDocument);
    }

    /// <summary>
    /// A return against a sale records _baseDocISN and copies the base sale's ECR check number. The
    /// full MTBill is loaded from the local database when offline, or from the document service
    /// online. _baseDocISN must therefore identify a sale that the current store can load.
    /// </summary>
    private MTBillReturn FillMTBillReturnDocumentCommonFields(MTBillReturn mTBillReturnDocument)
    {
        mTBillReturnDocument.PrintTemplateDocumentType = 38;
        mTBillReturnDocument.IsDeferred = _isDeferred;
        mTBillReturnDocument.BaseISN = _baseDocISN;
        if (Settings.IsOffline)
        {
            mTBillReturnDocument.ECRBaseCheckNum = Settings.LocalDBDocumentService.Load<MTBill>(_baseDocISN).ECRCheckNum;
        }
        else
        {
            mTBillReturnDocument.ECRBaseCheckNum = Settings.DocumentService.Load<MTBill>(_baseDocISN, DocumentTypeSE.MTBill.Value, true, true).ECRCheckNum;
        }
        mTBillReturnDocument.DocNum = SamplePOSSaleHeader.TB_SaleNum.Text;
        mTBillReturnDocument.ECRCheckNum = _ecrCheckNum;
        if (!string.IsNullOrWhiteSpace(StatusBar.TB_Time.Text))
        {
            mTBillReturnDocument.DocDate = Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly();
        }

        mTBillReturnDocument.PriceType = _priceListType;
        mTBillReturnDocument.VATType = _vatType.VATAndRetailVATMapping();
        mTBillReturnDocument.CurrCode = _currCode;
        mTBillReturnDocument.Storage = _defaultStorage;
        mTBillReturnDocument.CashDesk = _defaultCash;
        mTBillReturnDocument.CashierShiftNumber = _currentShiftNum;
        mTBillReturnDocument.PartnerContractGroup.PartnerCode = _partnerCode;
        mTBillReturnDocument.PartnerContractGroup.ContractCode = _contract;
        mTBillReturnDocument.SalesConsultant = _defaultSalesConsultant;
        mTBillReturnDocument.Summ = Convert.ToDecimal(_modernPOSSaleTotalUserControl.TB_Total.Text);
        mTBillReturnDocument.SumFromRound = _sumFromRound;
        mTBillReturnDocument.PrePaymentECRCheckNum = _prePaymentECRCheckNum;
        // Cash refund is the cash pad amount minus the must-pay figure, so cash 50.00 with
        // must-pay 5.00 gives 45.00. Card refund is the non-cash pad amount as entered, and
        // prepayment refund is always zero.
        mTBillReturnDocument.ECRReturnByCashSum = Convert.ToDecimal(_modernPOSSalePaymentMehtodsPadUserControl.TB_Cash.Text) - Convert.ToDecimal(_modernPOSSaleTotalUserControl.TB_MustPay.Text);
        mTBillReturnDocument.ECRReturnByCardSum = Convert.ToDecimal(_modernPOSSalePaymentMehtodsPadUserControl.TB_NoCash.Text);
        mTBillReturnDocument.ECRReturnByPrePaymentSum = 0;
        mTBillReturnDocument.BankAcquiring.PartnerCode = _bankAcquiringPartner;
        mTBillReturnDocument.BankAcquiring.ContractCode = _bankAcquiringContract;
        mTBillReturnDocument.PaymentRefundAccepted = PaymentRefundAccepted;
        mTBillReturnDocument.POSTerminalType = _posTerminalType;
        mTBillReturnDocument.NonCashPaymentMethod = _nonCashPaymentMethod;
        mTBillReturnDocument.SummVAT = 0;
        mTBillReturnDocument.Comment = "";
        mTBillReturnDocument.Owner = Settings.LoginService.UserName;
        // Unlike the return-from-customer path, every row is copied here whatever its IsDeleted
        // flag. MaxRowID is assigned after the rows.
        mTBillReturnDocument.MTList.Clear();
        foreach (SaleRow item in _materialsRowsList)
        {
            mTBillReturnDocument.MTList.Add(FillMTRetFromCustSpecificationRow(item));
        }
        mTBillReturnDocument.MaxRowID = _maxRowID;
        return mTBillReturnDocument;

    }

    /// <summary>
    /// Uses the same create-or-load choice as FillMTBillReturnDocument, but for a
    /// return-from-customer document. documentState is only passed on, where it decides whether
    /// deleted rows are kept.
    /// </summary>
    private MTReturnFromCustomer FillRetFromCustomerDocument(byte documentState)
    {
        MTReturnFromCustomer mTReturnFromCustomerDocument;
        if (Settings.IsOffline)
        {
            if (_deferredISN == Guid.Empty)
            {
                mTReturnFromCustomerDocument = OfflineModeHelper.CreateOfflineModeMTReturnFromCustomerDocument();
            }
            else
            {
                mTReturnFromCustomerDocument = Settings.LocalDBDocumentService.Load<MTReturnFromCustomer>(_deferredISN);
            }
        }
        else
        {
            if (_deferredISN == Guid.Empty)
            {
                mTReturnFromCustomerDocument = Settings.DocumentService.Create<MTReturnFromCustomer>(DocumentTypeSE.MTReturnFromCustomer.Value);
            }
            else
            {
                mTReturnFromCustomerDocument = Settings.DocumentService.Load<MTReturnFromCustomer>(_deferredISN, DocumentTypeSE.MTReturnFromCustomer.Value, true);
            }
        }
        return FillRetFromCustomerDocumentCommonFields(mTReturnFromCustomerDocument, documentState);
    }

    /// <summary>
    /// Sets no base document or base check number. The VAT type is stored unmapped, and the POS
    /// terminal type and non-cash payment method are not assigned.
    /// </summary>
    private MTReturnFromCustomer FillRetFromCustomerDocumentCommonFields(MTReturnFromCustomer mTReturnFromCustomerDocument, byte documentState)
    {
        mTReturnFromCustomerDocument.IsDeferred = _isDeferred;
        mTReturnFromCustomerDocument.DocNum = SamplePOSSaleHeader.TB_SaleNum.Text;
        if (!string.IsNullOrWhiteSpace(StatusBar.TB_Time.Text))
        {
            mTReturnFromCustomerDocument.DocDate = Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly();
        }

        mTReturnFromCustomerDocument.PrintTemplateDocumentType = 15;
        mTReturnFromCustomerDocument.ECRCheckNum = _ecrCheckNum;
        mTReturnFromCustomerDocument.PriceType = _priceListType;
        mTReturnFromCustomerDocument.VATType = _vatType;
        mTReturnFromCustomerDocument.CurrCode = _currCode;
        mTReturnFromCustomerDocument.Storage = _defaultStorage;
        mTReturnFromCustomerDocument.CashDesk = _defaultCash;
        mTReturnFromCustomerDocument.CashierShiftNumber = _currentShiftNum;
        mTReturnFromCustomerDocument.PartnerContractGroup.PartnerCode = _partnerCode;
        mTReturnFromCustomerDocument.PartnerContractGroup.ContractCode = _contract;
        mTReturnFromCustomerDocument.SalesConsultant = _defaultSalesConsultant;
        mTReturnFromCustomerDocument.Summ = Convert.ToDecimal(_modernPOSSaleTotalUserControl.TB_Total.Text);
        mTReturnFromCustomerDocument.SumFromRound = _sumFromRound;
        mTReturnFromCustomerDocument.ECRReturnByCashSum = Convert.ToDecimal(_modernPOSSalePaymentMehtodsPadUserControl.TB_Cash.Text) - Convert.ToDecimal(_modernPOSSaleTotalUserControl.TB_MustPay.Text);
        mTReturnFromCustomerDocument.ECRReturnByCardSum = Convert.ToDecimal(_modernPOSSalePaymentMehtodsPadUserControl.TB_NoCash.Text);
        mTReturnFromCustomerDocument.ECRReturnByPrePaymentSum = 0;
        mTReturnFromCustomerDocument.BankAcquiring.PartnerCode = _bankAcquiringPartner;
        mTReturnFromCustomerDocument.BankAcquiring.ContractCode = _bankAcquiringContract;
        mTReturnFromCustomerDocument.PaymentRefundAccepted = PaymentRefundAccepted;
        mTReturnFromCustomerDocument.SummVAT = 0;
        mTReturnFromCustomerDocument.Comment = "";
        mTReturnFromCustomerDocument.Owner = Settings.LoginService.UserName;
        mTReturnFromCustomerDocument.MTList.Clear();
        foreach (SaleRow item in _materialsRowsList)
        {
            // A Draft state keeps every row, deleted ones included; any other state keeps only
            // rows not flagged IsDeleted. For example, 4 rows with 1 deleted give 4 rows as Draft
            // and 3 otherwise.
            if (!item.IsDeleted || documentState == DocumentStateSE.Draft.Value)
            {
                mTReturnFromCustomerDocument.MTList.Add(FillMTRetFromCustSpecificationRow(item));
            }
        }
        mTReturnFromCustomerDocument.MaxRowID = _maxRowID;
        return mTReturnFromCustomerDocument;
    }

    /// <summary>
    /// Builds a return row from a sale row. Price takes the discounted price and BeginPrice keeps
    /// the original, so price 100 with discount price 90 becomes BeginPrice 100 and Price 90.
    /// </summary>
    private static MTReturnFromCustomer.MTRetFromCustSpecificationRow FillMTRetFromCustSpecificationRow(SaleRow saleRow)
    {
        MTReturnFromCustomer.MTRetFromCustSpecificationRow mtRetFromCustSpCaptureRow = new()
        {
            ItemType = saleRow.ItemType,
            UnitCode = saleRow.UnitCode,
            UnitBrief = saleRow.UnitBrief,
            ItemID = saleRow.ItemID,
            ItemCode = saleRow.ItemCode,
            ItemName = saleRow.ItemName,
            Quantity = saleRow.Quantity,
            Discount = saleRow.Discount,
            Summa = saleRow.Summa,
            BeginSumma = saleRow.BeginSumma,
            BeginPrice = saleRow.Price,
            DiscountPrice = saleRow.DiscountPrice,
            Price = saleRow.DiscountPrice,
            VAT = saleRow.VAT,
            UsedBonus = saleRow.UsedBonus,
            AccumulatedBonus = saleRow.AccumulatedBonus,
            IsDeleted = saleRow.IsDeleted,
            IsGift = saleRow.IsGift,
            IsStorageRequired = saleRow.IsStorageRequired,
            RowDescription = saleRow.RowDescription,
            BarCode = saleRow.BarCode,
            RowID = saleRow.RowID,
            MarkingList = saleRow.MarkingList,
            IsRowMarkable = saleRow.IsRowMarkable
        };
        // Storage is copied only for goods; other item types leave the row's Storage at its
        // initial value.
        if (saleRow.ItemType == ItemTypesSE.Goods.Value)
        {
            mtRetFromCustSpCaptureRow.Storage = saleRow.Storage;
        }
        return mtRetFromCustSpCaptureRow;
    }

    /// <summary>
    /// Toggles between sale and return mode. It does nothing unless ValidateIsCashierShiftOpen
    /// passes, and it throws ASException while rows are still present.
    /// </summary>
    private void OnReturnButtonClick()
    {
        if (!ValidateIsCashierShiftOpen())
        {
            return;
        }
        // Any row blocks the switch, deleted or not, and the message depends on which mode the
        // window is leaving. The user has to store or defer the current document first.
        if (_materialsRowsList.Count > 0)
        {
            if (_docIsSale)
            {
                throw new ASException(TradeResources.BeforReturnStoreOrDefer);
            }
            else
            {
                throw new ASException(TradeResources.BeforSaleStoreOrDefer);
            }
        }
        // From sale mode, MakeReturnDocument runs directly when the parameter allows POS returns.
        // Otherwise it runs only after a UserAuthenticationDialogWindow for that permission closes
        // with true; any other result leaves the window in sale mode.
        if (_docIsSale)
        {
            if (Settings.ParametersService.AllowPOSRecordReturnFromCustomer())
            {
                MakeReturnDocument();
            }
            else
            {
                UserAuthenticationDialogWindow userAuthenticationDialogWindow = new(this, Definitions.AllowPOSRecordReturnFromCustomer.Id);
                if (userAuthenticationDialogWindow.ShowDialog().Value)
                {
                    MakeReturnDocument();
                }
            }
        }
        else
        {
            // Going back to sale mode refreshes _ecrCRN from the default cash desk's cache row. If
            // there is no default cash desk or no cached row for it, _ecrCRN keeps its previous
            // value.
            if (!string.IsNullOrWhiteSpace(_defaultCash))
            {
                CashCacheRow defaultCashCacheRow = TradeSettings.TradeCacheService.Cash.GetItem(_defaultCash);
                if (defaultCashCacheRow is not null)
                {
                    _ecrCRN = defaultCashCacheRow.ECRCrn;
                }
            }
            // The document type changes to MTBill before the totals panel and sale-number caption
            // are restyled. Colors are chosen for the dark or light theme, and the base-document
            // text is cleared.
            _docType = DocumentTypeSE.MTBill;
            ((Control)_modernPOSSaleTotalUserControl.SamplePOSTotalsControl).Background = Settings.IsDarkTheme ? (SolidColorBrush)new BrushConverter().ConvertFrom("#49504b") : (SolidColorBrush)new BrushConverter().ConvertFrom("#def0e0");
            SamplePOSSaleHeader.TB_SaleNumCaption.Text = TradeResources.SaleNumber + " ";
            SamplePOSSaleHeader.TB_SaleNumCaption.Foreground = Settings.IsDarkTheme ? (SolidColorBrush)new BrushConverter().ConvertFrom("#4fad77") : (SolidColorBrush)new BrushConverter().ConvertFrom("#217346");
            SamplePOSSaleHeader.TB_SaleNum.Foreground = SamplePOSSaleHeader.TB_SaleNumCaption.Foreground;
            SamplePOSSaleHeader.TB_BaseDoc.Text = "";
            // When SetNextDocumentNumber runs, _docType is already MTBill, but _docIsSale stays
            // false until the last line of this branch.
            SetNextDocumentNumber();
            // The button caption changes back to the return wording because the window is now in
            // sale mode.
            _saleTouchModeButtonsPadUserControl.ButtonReturnCaption.Text = TradeResources.ReturnWord;
            _docIsSale = true;
        }
    }
}

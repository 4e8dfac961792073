/*
 * Runs the cash-register (ECR) receipt and card-terminal payment steps of the goods bill window.
 * ECRPreliminaryChecksAndInitalization validates the document, the cash desk settings and the
 * payment split, saves the document when needed and sets up _ecr. TryGetECRDepartments and
 * CreateECRItemsForGoodsMode turn the non-deleted specification rows into receipt items and copy
 * the bonus-adjusted amounts into _clonedBill at the same row index. PayWithPOSTerminalIfChosen
 * fills poscrn, which ConfirmPOSTerminalPaymentIfDone and CancelPOSTerminalPaymentIfDone then take
 * to record or reverse the card payment through a partial field update of the stored document.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Models;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Layout.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using static QuataVik.ECRConnector.Utilities;
using Ardalis.SmartEnum;
using CommunityToolkit.Mvvm.Messaging;
using DevExpress.Xpf.Grid;
using Microsoft.Extensions.DependencyInjection;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using DocumentStateSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentStateSE;

namespace QuataVik.SME.Trade.UI.Documents.Goods;

public partial class MTBillWindow : MTInvoiceBaseWindow<MTBill>
{
    #region Methods

    /// <summary>
    /// Returns false after a message for problems the user can correct, and throws ASException when
    /// the date differs from the server date or the cash row is null; _ecr is usable only when it
    /// returns true.
    /// </summary>
    private bool ECRPreliminaryChecksAndInitalization(CashCacheRow cashRow)
    {
        // A bill whose row count is zero or less stops here without any message.
        if (CalcMTBillListRowCount(false) <= 0)
            return false;
        // The date is compared with the server's date, not the local clock, so a receipt is only
        // printed for a document dated today.
        if (_date.EditValue != TradeSettings.CreateTradeClient().CommonServices.GetServerDate().ToDateOnly())
            throw new ASException(SME.Common.Resources.DocDateNotCurrent);
        if (cashRow == null)
            throw new ASException(SME.Common.Resources.ValidEmptyCash);
        if (string.IsNullOrWhiteSpace(cashRow.ECROperator) || string.IsNullOrWhiteSpace(cashRow.ECROperatorPassword))
        {
            MessageBox.Show(string.Format(Trade.Common.Resources.ValidateECROperatorOrECROperatorPin, _cashDesk.Code), SME.Common.Resources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
            return false;
        }
        // A non-numeric operator is reported as an ECR initialisation failure rather than a
        // settings error.
        if (!cashRow.ECROperator.IsNumeric())
        {
            MessageBox.Show(SME.Common.Resources.ECRInitFailed, SME.Common.Resources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
            return false;
        }
        if (State == DocumentStateSE.Deleted)
        {
            MessageBox.Show(SME.Common.Resources.MustBeSaveDocBeforePrintECRCheck, SME.Common.Resources.PrintECRCheck, MessageBoxButton.OK, MessageBoxImage.Information);
            return false;
        }
        // An unsaved, changed or draft document is saved first so the receipt matches the stored
        // document; if the save fails, nothing is printed.
        if (!StoredInDb || IsChanged || State == DocumentStateSE.Draft)
        {
            if (!SaveDocument(false))
                return false;
        }

        // Underpayment is checked only while an automatic discount mode is on.
        if (_anyAutoDiscountModeIsEnabled && IsUnderpaid())
        {
            MessageBox.Show(SME.Common.Resources.PaymentsSmallerThanTotal, Settings.ProgramName, MessageBoxButton.OK,
                MessageBoxImage.Error);
            return false;
        }

        // Printing the partner TIN forces non-cash payment. With credit printed as partial
        // payment, only cash and bonus must be zero; otherwise credit must be zero too. The same
        // rule is repeated for OnlyNonCash desks and for WithLimit desks whose total exceeds
        // 300000, so a WithLimit total of 250000 skips it and 350000 with cash 1000 is rejected.
        if (_printPartnerTinOnCheck.IsChecked == true)
        {
            if (ParametersExtensions.ECRCheckPrintCreditAsPartial(Settings.ParametersService))
            {
	            if (_summaCash.Value != 0 || _summaPayByBonus.Value != 0)
                {
                    MessageBox.Show(SME.Common.Resources.PayOnlyNonCash, Settings.ProgramName, MessageBoxButton.OK,
                        MessageBoxImage.Error);
                    return false;
                }
            }
            else if (_summaCash.Value != 0 || _summaCredit.Value != 0 || _summaPayByBonus.Value != 0)
            {
                MessageBox.Show(SME.Common.Resources.PayOnlyNonCash, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
        }
        else
        {
            var cashLimitsType = cashRow.CashSummLimitType;
            if (cashLimitsType == CashLimitsSE.OnlyNonCash)
            {
                if (ParametersExtensions.ECRCheckPrintCreditAsPartial(Settings.ParametersService))
                {
	                if (_summaCash.Value != 0 || _summaPayByBonus.Value != 0)
                    {
                        MessageBox.Show(SME.Common.Resources.PayOnlyNonCash, Settings.ProgramName, MessageBoxButton.OK,
                            MessageBoxImage.Error);
                        return false;
                    }
                }
                else if (_summaCash.Value != 0 || _summaCredit.Value != 0 || _summaPayByBonus.Value != 0)
                {
                    MessageBox.Show(SME.Common.Resources.PayOnlyNonCash, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }
            }
            else if (cashLimitsType == CashLimitsSE.WithLimit && _summa.Value > 300000)
            {
                if (ParametersExtensions.ECRCheckPrintCreditAsPartial(Settings.ParametersService))
                {
	                if (_summaCash.Value != 0 || _summaPayByBonus.Value != 0)
                    {
                        MessageBox.Show(SME.Common.Resources.PayOnlyNonCash, Settings.ProgramName, MessageBoxButton.OK,
                            MessageBoxImage.Error);
                        return false;
                    }
                }
                else if (_summaCash.Value != 0 || _summaCredit.Value != 0 || _summaPayByBonus.Value != 0)
                {
                    MessageBox.Show(SME.Common.Resources.PayOnlyNonCash, Settings.ProgramName, MessageBoxButton.OK,
                        MessageBoxImage.Error);
                    return false;
                }
            }
        }

        // InitECR replaces _ecr through the ref argument, so a null afterwards is the only sign
        // that initialisation failed.
        ECRHelpers.InitECR(ref _ecr, _cashDesk.Code);
        if (_ecr == null)
        {
            MessageBox.Show(SME.Common.Resources.ECRInitFailed, SME.Common.Resources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Scans the non-deleted rows, stopping once both VAT and non-VAT rows are seen. The VAT
    /// department is required only for a document with VAT that has a VAT row; the non-VAT
    /// department is required when any row lacks VAT or the document is without VAT. A ref argument
    /// that is not required keeps its incoming value. Example: a document without VAT whose rows
    /// all carry VAT needs only the non-VAT department.
    /// </summary>
    private bool TryGetECRDepartments(CashCacheRow cashRow, bool isDocumentWithVAT, ref string departmentWithVAT, ref string departmentWithoutVAT)
    {
        bool isAnyWithVAT = false, isAnyWithoutVAT = false;
        foreach (MTBill.MTInvoiceSpecificationRow row in PO.MTList)
        {
            if (row.IsDeleted)
                continue;
            isAnyWithVAT = isAnyWithVAT || row.VAT.Value;
            isAnyWithoutVAT = isAnyWithoutVAT || !row.VAT.Value;

            if (isAnyWithVAT && isAnyWithoutVAT)
                break;
        }

        if (isAnyWithVAT && isDocumentWithVAT)
        {
            if (string.IsNullOrWhiteSpace(cashRow.ECRDepWithVAT))
            {
                MessageBox.Show(string.Format(Trade.Common.Resources.ECRDepWithVATNotSet, cashRow.ECRDepWithVAT, cashRow.ECROperator), SME.Common.Resources.PrintECRCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
            // The department is later passed to Convert.ToInt32 when items are built, so it must
            // be numeric here.
            if (!cashRow.ECRDepWithVAT.IsNumeric())
            {
                MessageBox.Show(string.Format(SME.Common.Resources.ECRInitFailed), SME.Common.Resources.PrintECRCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
            departmentWithVAT = cashRow.ECRDepWithVAT;
        }

        if (isAnyWithoutVAT || !isDocumentWithVAT)
        {
	        if (string.IsNullOrWhiteSpace(cashRow.ECRDepWithOutVAT))
            {
                MessageBox.Show(string.Format(Trade.Common.Resources.ECRDepWithOutVATNotSet, cashRow.ECRDepWithOutVAT, cashRow.ECROperator), SME.Common.Resources.PrintECRCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
            if (!cashRow.ECRDepWithOutVAT.IsNumeric())
            {
                MessageBox.Show(string.Format(SME.Common.Resources.ECRInitFailed), SME.Common.Resources.PrintECRCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
            departmentWithoutVAT = cashRow.ECRDepWithOutVAT;
        }

        return true;
    }

    /// <summary>
    /// Returns null when the TIN checkbox is not checked, an empty string when the partner is not
    /// in the cache, and otherwise the partner's TaxCode.
    /// </summary>
    private string GetPartnerTin()
    {
        if (_printPartnerTinOnCheck.IsChecked != true)
            return null;
        var partnerTin = "";
        PartnerCacheRow partnerRow = TradeSettings.TradeCacheService.Partner.GetItem(this._partCode, false);
        if (partnerRow != null)
        {
            partnerTin = partnerRow.TaxCode;
        }

        return partnerTin;
    }

    /// <summary>
    /// Builds one Item per non-deleted row and also writes the amounts used into _clonedBill.MTList
    /// at the same index i, so the clone must hold the rows at the same positions as PO.MTList.
    /// Throws ASException when a material is missing from the cache, its CPA code is empty, or
    /// marking codes do not match the quantity.
    /// </summary>
    private List<Item> CreateECRItemsForGoodsMode(bool isDocumentWithVAT, string departmentWithVAT, string departmentWithoutVAT)
    {
        var items = new List<Item>();
        for (var i = 0; i < PO.MTList.Count; i++)
        {
            var row = PO.MTList[i];
            if (row.IsDeleted)
                continue;
            // A row goes to the VAT department only when both the row and the document are with
            // VAT; otherwise it goes to the non-VAT department.
            var item = new Item
                {
                    dep = Convert.ToInt32(row.VAT.Value && isDocumentWithVAT ? departmentWithVAT : departmentWithoutVAT),
                    qty = row.Quantity
                };

            var discountPrice = row.DiscountPrice;
            var discount = row.Discount;
            var summa = row.Summa;
            var discountSumma = row.DiscountSumma;
            // In DiscountAndPrePayment mode the accumulated bonus is moved into the discount.
            // Example: Price 100, DiscountPrice 90, Quantity 2, Summa 180, DiscountSumma 20,
            // AccumulatedBonus 10 give discountPrice 85, discount 15, summa 170 and discountSumma
            // 30.
            if (ParametersExtensions.ECRCheckPrintBonusType(Settings.ParametersService) == PrintBonusTypesSE.DiscountAndPrePayment)
            {
                discountPrice = ((row.DiscountPrice - row.AccumulatedBonus/row.Quantity).RoundAs(2));
                discount = 100 - ((discountPrice / row.Price) * 100).RoundAs(2); 
                summa = (row.Summa - row.AccumulatedBonus).RoundAs(2);
                discountSumma = (row.DiscountSumma + row.AccumulatedBonus).RoundAs(2);
            }
            // The adjusted values go into the cloned bill; the rows of PO keep their own amounts.
            _clonedBill.MTList[i].DiscountPrice = discountPrice;
            _clonedBill.MTList[i].Discount = discount;
            _clonedBill.MTList[i].Summa = summa;
            _clonedBill.MTList[i].DiscountSumma = discountSumma;
            // With discount printing on, the item carries the full price and the discount is sent
            // separately in the form the parameter chooses; a zero discount sum sends no discount.
            if (ParametersExtensions.PrintECRCheckDiscount(Settings.ParametersService))
            {

                item.price = row.Price;

                if (discountSumma != 0)
                {
                    string discountParam = ParametersExtensions.ECRDiscountType(Settings.ParametersService);
                    if (discountParam == ECRRowDiscountTypesSE.Percent)
                    {
                        item.discount = discount;
                        item.discountType = 1;
                    }
                    else if (discountParam == ECRRowDiscountTypesSE.Price)
                    {
                        // Per-unit discount: the unit price comes from discountPrice when changing
                        // it is allowed or the quantity is zero, otherwise from summa / quantity.
                        // Example: Price 100, summa 170, quantity 2 gives 100 - 85 = 15.
                        item.discount = row.Price - (ParametersExtensions.AllowChangeDiscountPrice(Settings.ParametersService) || row.Quantity == 0 ? discountPrice : (summa / row.Quantity).RoundAs(2));
                        item.discountType = 2;
                    }
                    else
                    {
                        // Any other parameter value sends the whole row discount sum.
                        item.discount = discountSumma;
                        item.discountType = 4;
                    }
                }
            }
            else if (ParametersExtensions.AllowChangeDiscountPrice(Settings.ParametersService) || row.Quantity == 0)
            {
                item.price = discountPrice;
            }
            else
            {
                // Dividing the row sum by the quantity, rounded to 2 places, keeps the printed
                // price in line with the row total. Example: summa 170 and quantity 2 give 85.
                item.price = (summa / row.Quantity).RoundAs(2);
            }

            // The material must be in the cache, as its code, name, CPA code and marking flags
            // feed the item.
            var materialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(row.ItemCode, false);
            if (materialCacheRow == null)
                throw new ASException(string.Format(Trade.Common.Resources.NotInMaterials, (object)row.ItemCode));
            item.productCode = ECRHelpers.GetItemCode(ParametersExtensions.ASECRCheckItemCode(Settings.ParametersService), materialCacheRow);
            item.productName = ECRHelpers.GetItemName(ParametersExtensions.ASECRCheckItemName(Settings.ParametersService), materialCacheRow, row.ItemName);

            // CPA
            item.adgCode = materialCacheRow.CPACode;

	        // An empty CPA code throws, so no item is sent without one.
	        if (string.IsNullOrWhiteSpace(item.adgCode))
                throw new ASException(string.Format(SME.Common.Resources.FieldIsEmpty, SME.Common.Resources.CPAClassification));
            // If the numerical code is entered
            if (materialCacheRow.CPACode.Replace(".", "").Length == materialCacheRow.CPACode.Length)
            {
                // Codes without dots are cut to their first 4 characters and dotted codes to their
                // first 5; shorter codes stay whole. Example: "12345678" becomes "1234" and
                // "12.34.56" becomes "12.34".
                if (materialCacheRow.CPACode.Length >= 4)
                    item.adgCode = materialCacheRow.CPACode.Substring(0, 4);
            }
            // Otherwise - alphanumeric
            else if (materialCacheRow.CPACode.Length >= 5)
                item.adgCode = materialCacheRow.CPACode.Substring(0, 5);
            item.unit = row.UnitBrief;

            // Marking
            if (_useMarking && !materialCacheRow.IsWeight && materialCacheRow.CheckMarking && row.MarkingList.Count != row.Quantity)
            {
                // Marking only blocks the receipt when marking is on, the item is not weighed, it
                // needs checking, its code count differs from the quantity (e.g. 2 codes for
                // quantity 3) and IsGoodMarkable confirms it.
                if (MarkingHelpers.IsGoodMarkable(row.ItemCode, _useMarking, row.MarkingList.Count != 0, _date.EditValue.Value, out _))
                    throw new ASException(string.Format(Trade.Common.Resources.MarkingHasMismatch, row.ItemCode));
            }

            items.Add(item);
        }
        return items;
    }

    /// <summary>
    /// Returns null when there is no card amount or the terminal type is neither "2" nor "4". For
    /// an already accepted payment on those types, no new purchase is made and the stored payment
    /// is reused; otherwise "2" purchases through Arcus2Helpers and "4" through TorviLiaHelper,
    /// which alone sets poscrn.
    /// </summary>
    private PosTerminalResponse PayWithPOSTerminalIfChosen(ref long poscrn)
    {
        if (_summaPlCard.Value == 0)
            return null;

        if (PO.PaymentAccepted && PO.POSTerminalType.InList("2", "4"))
        {
            // PaymentId is stored with a caption prefix by UpdatePaymentId, so the text after the
            // first colon is taken back: "X: 123" gives "123"; an id without a colon is used as
            // is.
            return new PosTerminalResponse(PO.PaymentId.Contains(':') ? PO.PaymentId.Substring(PO.PaymentId.IndexOf(':') + 1).Trim() : PO.PaymentId, PO.POSTerminalID);
        }

        if (PO.POSTerminalType == "2")
        {
            return Arcus2Helpers.CheckAndPurchase(PO.POSTerminalID, _summaPlCard.Value);
        }

        if (PO.POSTerminalType == "4")
        {
            return TorviLiaHelper.Purchase(out poscrn, PO.POSTerminalAddress, _summaPlCard.Value);
        }

        return null;
    }

    /// <summary>
    /// Does nothing for a null response, an empty RRN or a terminal type other than "2" or "4".
    /// Only a payment not yet accepted is recorded; the terminal id is kept only when
    /// savePaymentInfo is true and the CRN only for type "4".
    /// </summary>
    private void ConfirmPOSTerminalPaymentIfDone(PosTerminalResponse posTerminalResponse, bool savePaymentInfo = false, long posCRN = 0)
    {
        if (posTerminalResponse == null || string.IsNullOrWhiteSpace(posTerminalResponse.RRN) || (PO.POSTerminalType != "2" && PO.POSTerminalType != "4"))
            return;
        if (!PO.PaymentAccepted)
            UpdatePaymentId(posTerminalResponse.RRN, savePaymentInfo ? posTerminalResponse.TerminalId : "", PO.POSTerminalType == "4" ? posCRN : 0);
    }

    /// <summary>
    /// For types "2" and "4" the user is asked first; answering No keeps the card payment and
    /// records it with its terminal id and CRN instead of cancelling.
    /// </summary>
    private void CancelPOSTerminalPaymentIfDone(PosTerminalResponse posTerminalResponse, long poscrn)
    {
        if (posTerminalResponse == null || string.IsNullOrWhiteSpace(posTerminalResponse.RRN))
            return;
        var savePaymentData = false;
        if (PO.POSTerminalType.InList("2", "4"))
        {
            if (MessageBox.Show(Trade.Common.Resources.CancelPaymentQuestion, Settings.ProgramName, MessageBoxButton.YesNo,
                    MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.No)
            {
                ConfirmPOSTerminalPaymentIfDone(posTerminalResponse, true, poscrn);
                return;
            }
            savePaymentData = true;
        }
        if (PO.POSTerminalType == "2")
        {
            Arcus2Helpers.Cancel(PO.POSTerminalID, _summaPlCard.Value, posTerminalResponse.RRN);
        }
        else if (PO.POSTerminalType == "4")
        {
            // Without a CRN from the purchase, the stored PO.POSCRN is parsed; a value that fails
            // to parse leaves poscrn at 0.
            if (poscrn == 0 && !string.IsNullOrWhiteSpace(PO.POSCRN))
                long.TryParse(PO.POSCRN, out poscrn);
            TorviLiaHelper.Cancel(poscrn, PO.POSTerminalAddress);
        }
        else if (savePaymentData && PO.PaymentAccepted)
        {
            UpdatePaymentInfoIfCancelled();
        }
    }

    /// <summary>
    /// Sets the control, _paymentAccepted and PO, then stores only PaymentId and PaymentAccepted
    /// through EditFields, skipping grids, validation and access checks and not regenerating
    /// entries. The returned value replaces PO.TS, the controls are reloaded and IsChanged is
    /// cleared so this write does not leave the window marked as edited. Errors go to
    /// Settings.ErrorHandler instead of being thrown.
    /// </summary>
    private void UpdatePaymentId(string paymentId, string posTerminalId = "", long posCRN = 0)
    {
        try
        {
            // The short caption of a known terminal type is put in front, giving text such as
            // "caption: RRN"; an unknown type gets no prefix.
            string caption = POSTerminalTypesSE.TryFromValue(PO.POSTerminalType, out var posTerminalTypeSE) ? posTerminalTypeSE.CaptionShort + ": " : "";
            _nonCashPaymentId.Text = caption + paymentId;
            _paymentAccepted = true;
            PO.PaymentId = _nonCashPaymentId.Text;
            PO.PaymentAccepted = true;
            if (!string.IsNullOrWhiteSpace(posTerminalId))
                PO.POSTerminalID = posTerminalId;
            if (posCRN != 0)
                PO.POSCRN = posCRN.ToString();
            var fields = new List<PropertyWithValue>
            {
                new("PaymentId", PO.PaymentId),
                new("PaymentAccepted", PO.PaymentAccepted.ToString())
            };
            var request = new StoreRequest() { IsDataChanged = true };
            request.LogComment = _nonCashPaymentId.Text;
            request.WithoutGrids = true;
            request.WithoutValidation = true;
            request.WithoutAccessCheck = true;
            request.RegenerateEntries = false;
            PO.TS = Settings.DocumentService.EditFields(PO.ISN, fields, request);
            LoadDataToControls();
            IsChanged = false;
            UpdateDataViewPanel(this.DVPID);
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex, true);
        }
    }

    /// <summary>
    /// Clears the payment id, the accepted flag, the terminal id and the CRN in the control, the
    /// field and PO, and stores all four fields with the same reduced request as UpdatePaymentId.
    /// The log comment names the non-cash payment method, or stays empty before the colon when the
    /// method value is unknown.
    /// </summary>
    private void UpdatePaymentInfoIfCancelled()
    {
        try
        {
            _nonCashPaymentId.Text = "";
            _paymentAccepted = false;
            PO.PaymentId = _nonCashPaymentId.Text;
            PO.PaymentAccepted = _paymentAccepted;
            PO.POSTerminalID = "";
            PO.POSCRN = "";

            var fields = new List<PropertyWithValue>
            {
                new("PaymentId", PO.PaymentId),
                new("PaymentAccepted", PO.PaymentAccepted.ToString()),
                new("POSTerminalID", PO.POSTerminalID),
                new("POSCRN", PO.POSCRN)
            };
            var request = new StoreRequest() { IsDataChanged = true };
            var nonCashPaymentCaption = NonCashPaymentMethodsSE.TryFromValue(PO.NonCashPaymentMethod, out var nonCashPaymentMethodsSE) ? nonCashPaymentMethodsSE.Caption : "";
            request.LogComment = $"{nonCashPaymentCaption}: {Trade.Common.Resources.IsCanceled}";
            request.WithoutGrids = true;
            request.WithoutValidation = true;
            request.WithoutAccessCheck = true;
            request.RegenerateEntries = false;
            PO.TS = Settings.DocumentService.EditFields(POISN(), fields, request);
            LoadDataToControls();
            IsChanged = false;
            UpdateDataViewPanel(this.DVPID);
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex, true);
        }
    }

    /// <summary>
    /// A null row is ignored. A markable item gets a status from its code count against its
    /// quantity, any other item an empty status; IsRowMarkable takes the out flag in both cases.
    /// </summary>
    private void ChangeMarkingStatus(MTBillSpecificationRow row)
    {
        if (row == null)
            return;
        if (MarkingHelpers.IsGoodMarkable(row.ItemCode, _useMarking, row.MarkingList.Count != 0, this._date.EditValue.Value, out var mustCheckWhenAddingQuantity))
        {
            row.MarkingStatus = MarkingHelper.GetMarkingStatus(row.MarkingList.Count, row.Quantity);
        }
        else
        {
            row.MarkingStatus = "";
        }
        row.IsRowMarkable = mustCheckWhenAddingQuantity;
    }

    /// <summary>
    /// Shows msg as an information box with a single OK button, which is also the default result.
    /// </summary>
    private void ShowShowMessageOnDiscount(string msg)
    {
        MessageBox.Show(msg, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information,
            MessageBoxResult.OK);
    }
    #endregion

}

/*
 * Reopens a saved sale or customer-return document as an editable draft, and prepares the fiscal
 * receipt for the ECR. Reopening loads the document from the local DB when offline or from the
 * server otherwise, stores it back as a Draft and loads it into the window. If a bonus card is
 * involved, it also drops the document's discount-server transaction. Receipt preparation runs
 * ECRPreliminaryChecksAndInitialization first (row, date, cash-register and return-sum checks,
 * then _ecr initialisation), then GetECRDepartments, then CreateECRItemsForGoodsMode. The shared
 * state is _materialsRowsList, _clonedBill, _ecr, _docIsSale and _baseDocISN.
 */
using static QuataVik.ECRConnector.Utilities;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.SmartEnums;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.Documents.Goods;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Services;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Windows;
using System.Windows.Threading;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using QuataVik.SME.Common.Models;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods;

/// <summary>
/// Логика взаимодействия для SaleWindow.xaml
/// </summary>
public partial class SaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable
{
    /// <summary>
    /// Отложенная загрузка документа по его ISN - вызов метода создания черновика на основе данного смарт-документа и перезагрузка созданного смарт-документа-черновика
    /// Причина отложенности - сперва должно отработать событие IsVisibleChanged окна редактирования документа
    /// </summary>
    /// <param name="docISN"></param>
    private void MakeDocumentDraftAndReloadIt(Guid docISN)
    {
        // _docIsSale picks the branch. The sale branch works on MTBill and the return branch on
        // MTBillReturn; the two mirror each other step for step.
        if (_docIsSale)
        {
            // существующий документ продажи (не новый документ)
            var toLoad = Settings.IsOffline ? Settings.LocalDBDocumentService.Load<MTBill>(docISN) :
                Settings.DocumentService.Load<MTBill>(docISN, DocumentTypeSE.MTBill.Value, true, false);
            // A null load means the ISN was not found, so nothing is re-stored or loaded into the
            // window.
            if (toLoad is not null)
            {
                if (Settings.IsOffline)
                {
                    // Offline, the draft is written to the local DB marked NotSent; the result is
                    // not reassigned, so toLoad stays the instance loaded above.
                    Settings.LocalDBDocumentService.Store(toLoad, new StoreRequest { State = DocumentStateSE.Draft, WithoutAccessCheck = true },
                        false, LocalDBDocumentSyncStateSE.NotSent);
                }
                else
                {
                    // Online, StoreAndLoad replaces toLoad with the copy the server returns after
                    // storing, so the window shows the server's stored values.
                    toLoad = Settings.DocumentService.StoreAndLoad(toLoad, new StoreRequest { State = DocumentStateSE.Draft, WithoutAccessCheck = true }, null);
                }
                // The original ISN is recorded in _deferredISN before the document is pushed into
                // the window.
                _deferredISN = docISN;
                LoadMTBillDocument(toLoad);
            }

            // Если был использован бонусный счёт, то
            // удаляем из БД сервера дисконтов неподтверждённую транзакцию (и связанные с ней записи), его использованные списанные бонусы будут возвращены на бонусный счёт
            // и назначаем новый TransactionISN документу, чтобы при широкополосном подключении записался запрос в БД сервера дисконтов
            // вместо UpdateAccountTransaction выполнится AddNewAccountTransaction
            var contractRow = TradeSettings.TradeCacheService.Partner.GetContract(toLoad.PartnerID, _contract);
            // A PartnerID of -1 skips the bonus handling. All five conditions must hold: a
            // partner, a found contract, a bonus card, a non-blank card number and the
            // discount-server connection flag.
            if (toLoad.PartnerID != -1 && contractRow is not null && contractRow.IsBonusCard
                && !string.IsNullOrWhiteSpace(contractRow.DiscountCard)
                && _connectTob2bquatavikDiscountServer)
            {
                // The deletion needs the old TransactionISN, so it must run before the field is
                // cleared on the next line.
                DiscountServerService.DeleteTransactionsByISN(toLoad.TransactionISN);

                // The in-memory document and the stored field are both set to Guid.Empty, so the
                // window copy and the server copy agree.
                toLoad.TransactionISN = Guid.Empty;
                const int valCount = 1;
                // Only this one property is changed, sent as its string form, instead of storing
                // the whole document again.
                var valuesToChange = new List<PropertyWithValue>(valCount)
                {
                    new("TransactionISN", toLoad.TransactionISN.ToString())
                };
                // The TS returned by EditFields is copied back so the window holds the timestamp
                // of the edited record for later saves.
                toLoad.TS = Settings.DocumentService.EditFields(toLoad.ISN, valuesToChange,
                    new StoreRequest { State = DocumentStateSE.Draft, WithoutAccessCheck = true, LogComment = TradeResources.DeleteFromDiscountServer });
            }
        }
        else // возврат от покупателя
        {
            // существующий документ возврата от покупателя (не новый документ)
            var toLoad = Settings.IsOffline ? Settings.LocalDBDocumentService.Load<MTBillReturn>(docISN) :
                Settings.DocumentService.Load<MTBillReturn>(docISN, DocumentTypeSE.MTBillReturn.Value, true, false);
            // Same not-found rule as the sale branch: a missing return document is neither stored
            // nor loaded.
            if (toLoad is not null)
            {
                if (Settings.IsOffline)
                {
                    // Offline return drafts are also marked NotSent in the local DB.
                    Settings.LocalDBDocumentService.Store(toLoad, new StoreRequest { State = DocumentStateSE.Draft, WithoutAccessCheck = true },
                        false, LocalDBDocumentSyncStateSE.NotSent);
                }
                else
                {
                    // Online, the return document is replaced by the server's stored copy.
                    toLoad = Settings.DocumentService.StoreAndLoad(toLoad, new StoreRequest { State = DocumentStateSE.Draft, WithoutAccessCheck = true }, null);
                }
                // The original ISN is recorded before the return is loaded into its window.
                _deferredISN = docISN;
                LoadMTReturnFromCustomerDocument(toLoad);
            }

            // Если был использован бонусный счёт, то
            // удаляем из БД сервера дисконтов неподтверждённую транзакцию (и связанные с ней записи), его использованные списанные бонусы будут возвращены на бонусный счёт
            // и назначаем новый TransactionISN документу, чтобы при широкополосном подключении записался запрос в БД сервера дисконтов
            // вместо UpdateAccountTransaction выполнится AddNewAccountTransaction
            var contractRow = TradeSettings.TradeCacheService.Partner.GetContract(toLoad.PartnerID, _contract);
            // Same five conditions as the sale branch, checked against the return document's
            // partner.
            if (toLoad.PartnerID != -1 && contractRow is not null && contractRow.IsBonusCard
                && !string.IsNullOrWhiteSpace(contractRow.DiscountCard)
                && _connectTob2bquatavikDiscountServer)
            {
                // The old transaction is deleted before its ISN is overwritten.
                DiscountServerService.DeleteTransactionsByISN(toLoad.TransactionISN);

                // Cleared in memory and then persisted through EditFields below.
                toLoad.TransactionISN = Guid.Empty;
                const int valCount = 1;
                var valuesToChange = new List<PropertyWithValue>(valCount)
                {
                    new("TransactionISN", toLoad.TransactionISN.ToString())
                };
                // The refreshed TS keeps the window copy matched to the stored record.
                toLoad.TS = Settings.DocumentService.EditFields(toLoad.ISN, valuesToChange,
                    new StoreRequest { State = DocumentStateSE.Draft, WithoutAccessCheck = true, LogComment = TradeResources.DeleteFromDiscountServer });
            }
        }
    }

    /// <summary>
    /// Есть ли готовые к печати чека данные
    /// </summary>
    /// <param name="cashesCacheRow"></param>
    /// <param name="prepaymentCheck"></param>
    /// <param name="baseDocECRCRN"></param>
    /// <returns></returns>
    private bool ECRPreliminaryChecksAndInitialization(CashCacheRow cashesCacheRow, bool prepaymentCheck = false, string baseDocECRCRN = "")
    {
        // With no active rows, or for a return without a base document, this returns false
        // silently. A prepayment check skips both conditions.
        if (!prepaymentCheck && (CalcMTBillListRowCount(false) <= 0 || (!_docIsSale && _baseDocISN == Guid.Empty)))
        {
            return false;
        }

        // Null-conditional reads because the null check on the cash row comes only after the date
        // check.
        var ecrOp = cashesCacheRow?.ECROperator;
        var ecrOpPass = cashesCacheRow?.ECROperatorPassword;

        // проверка текущей даты документа, сверяем с сервером
        if (Settings.IsOffline)
        {
            // The status bar time must fall on today. It is checked against the local clock
            // offline and the server date online, and a mismatch throws instead of returning
            // false.
            if (StatusBar.TB_Time.Text.ToDateOnly() != DateTime.Now.ToDateOnly())
            {
                throw new ASException(SME.Common.Resources.DocDateNotCurrent);
            }
        }
        else if (StatusBar.TB_Time.Text.ToDateOnly() != TradeSettings.CreateTradeClient().CommonServices.GetServerDate().ToDateOnly())
        {
            throw new ASException(SME.Common.Resources.DocDateNotCurrent);
        }

        // A missing cash row throws, unlike the operator problems below, which show a message and
        // return false.
        if (cashesCacheRow is null)
        {
            throw new ASException(SME.Common.Resources.ValidEmptyCash);
        }

        // Both operator and password are required; the message names the cash code. The title is
        // the print-check text for a sale or prepayment and the return-check text otherwise.
        if (string.IsNullOrWhiteSpace(ecrOp) || string.IsNullOrWhiteSpace(ecrOpPass))
        {
            MessageBox.Show(string.Format(TradeResources.ValidateECROperatorOrECROperatorPin, cashesCacheRow.Code),
                prepaymentCheck || _docIsSale ? SME.Common.Resources.PrintECRCheck : SME.Common.Resources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
            return false;
        }

        // The operator value must be numeric, or initialisation is reported as failed.
        if (!ecrOp.IsNumeric())
        {
            MessageBox.Show(SME.Common.Resources.ECRInitFailed, prepaymentCheck || _docIsSale ? SME.Common.Resources.PrintECRCheck : SME.Common.Resources.ECRReturnCheck,
                MessageBoxButton.OK, MessageBoxImage.Information);
            return false;
        }
        // Return documents also have their payment split validated against the base sale.
        if (!_docIsSale && !IsValidReturnSums())
        {
            return false;
        }

        // A return that is not a prepayment needs an ECR CRN from either the base document or the
        // cash row; if both are blank it throws.
        if (!prepaymentCheck && !_docIsSale && string.IsNullOrWhiteSpace(baseDocECRCRN) && string.IsNullOrWhiteSpace(cashesCacheRow.ECRCrn))
        {
            throw new ASException(string.Format(SME.Common.Resources.FieldIsEmpty, SME.Common.Resources.ECRCrn));
        }

        // The device is initialised from _defaultCash, not from the cash row passed in; a null
        // _ecr afterwards means failure.
        ECRHelpers.InitECR(ref _ecr, _defaultCash);
        if (_ecr is null)
        {
            MessageBox.Show(SME.Common.Resources.ECRInitFailed, prepaymentCheck || _docIsSale ? SME.Common.Resources.PrintECRCheck : SME.Common.Resources.ECRReturnCheck,
                MessageBoxButton.OK, MessageBoxImage.Information);
            return false;
        }

        // True means every check passed and _ecr is ready to print.
        return true;
    }

    /// <summary>
    /// Проверка корректности введённой суммы возврата по одному из видов оплаты
    /// </summary>
    /// <returns></returns>
    private bool IsValidReturnSums()
    {
        // Values are parsed from the totals panel text; text that is not a number throws instead
        // of returning false.
        var cashCardReturnSum = Convert.ToDecimal(TotalInfo.TB_NoCash.Text);
        // The cash return is the cash entered minus the amount due: Cash 5000 with MustPay 1000
        // counts as 4000.
        var cashReturnSum = Convert.ToDecimal(TotalInfo.TB_Cash.Text) - Convert.ToDecimal(TotalInfo.TB_MustPay.Text);
        var prePaymentReturnSum = Convert.ToDecimal(TotalInfo.TB_FromPrePay.Text);
        var crediterReturnSum = Convert.ToDecimal(TotalInfo.TB_CreditSale.Text);
        // The base sale is reloaded so each payment kind can be compared with what was actually
        // paid.
        var baseDoc = Settings.IsOffline ? Settings.LocalDBDocumentService.Load<MTBill>(_baseDocISN) :
            Settings.DocumentService.Load<MTBill>(_baseDocISN, DocumentTypeSE.MTBill.Value, true, false);
        var usedBonusSumm = 0M;
        // Used bonuses count toward the total only when a bonus print type is configured;
        // otherwise they add 0.
        if (!string.IsNullOrWhiteSpace(Common.Parameters.ParametersExtensions.ECRCheckPrintBonusType(Settings.ParametersService)))
        {
            usedBonusSumm = CalcUsedBonusSumm();
        }
        // For example, card 2000 plus cash 3000 plus bonus, credit and prepayment at 0 gives 5000.
        // The sum must equal TB_Total exactly.
        var allReturnSum = cashCardReturnSum + cashReturnSum + usedBonusSumm + crediterReturnSum + prePaymentReturnSum;
        // An all-zero split gets its own message before the less-than check would catch it.
        if (allReturnSum == decimal.Zero)
        {
            MessageBox.Show(TradeResources.ReturnSumsNotSet, SME.Common.Resources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
            return false;
        }

        // Too little and too much are reported separately, so only an exact match passes.
        if (allReturnSum < Convert.ToDecimal(TotalInfo.TB_Total.Text))
        {
            MessageBox.Show(TradeResources.ReturnSumLessThanTotalSum, SME.Common.Resources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
            return false;
        }

        if (allReturnSum > Convert.ToDecimal(TotalInfo.TB_Total.Text))
        {
            MessageBox.Show(TradeResources.ReturnSumGreaterThanTotalSum, SME.Common.Resources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
            return false;
        }

        // Each payment kind is capped by the same kind in the base sale. Used bonuses have no such
        // cap.
        if (cashCardReturnSum > baseDoc.SummaPlCard)
        {
            MessageBox.Show(TradeResources.ReturnByCardSumGreaterThanBaseDocByCardSum, SME.Common.Resources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
            return false;
        }

        if (prePaymentReturnSum > baseDoc.SummaPrePayment)
        {
            MessageBox.Show(TradeResources.ReturnByPrePaymentSumGreaterThanBaseDocByPrePaymentSum, SME.Common.Resources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
            return false;
        }

        // The cash cap uses the net cash from above, not the raw cash text.
        if (cashReturnSum > baseDoc.SummaCash)
        {
            MessageBox.Show(TradeResources.ReturnByCashSumGreaterThanBaseDocByCashSum, SME.Common.Resources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
            return false;
        }

        if (crediterReturnSum > baseDoc.SummaCredit)
        {
            MessageBox.Show(TradeResources.ReturnByCreditSumGreaterThanBaseDocByCreditSum, SME.Common.Resources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Получение кодов отделов для печати ФР
    /// </summary>
    /// <param name="cashesCacheRow"></param>
    /// <param name="isDocumentWithVAT"></param>
    /// <returns>Кортеж dep, depWOVat</returns>
    /// <exception cref="ASException"></exception>
    private (string mainDeptName, string servicesDeptName) GetECRDepartments(CashCacheRow cashesCacheRow, bool isDocumentWithVAT)
    {
        var hasWithVATItems = false;
        var hasWithOutVATItems = false;
        var dep = "";
        var depWOVat = "";

        // Deleted rows are ignored. The scan stops once both VAT and non-VAT rows are found, and a
        // null VAT flag throws.
        foreach (var item in _materialsRowsList)
        {
            if (!item.IsDeleted)
            {
                hasWithVATItems = hasWithVATItems || item.VAT!.Value;
                hasWithOutVATItems = hasWithOutVATItems || !item.VAT!.Value;

                if (hasWithVATItems && hasWithOutVATItems)
                {
                    break;
                }
            }
        }

        // The with-VAT department is needed only when the document is with VAT and has at least
        // one VAT row.
        if (hasWithVATItems && isDocumentWithVAT)
        {
            if (string.IsNullOrWhiteSpace(cashesCacheRow.ECRDepWithVAT))
            {
                throw new ASException(TradeResources.ECRDepWithVATNotSet);
            }

            if (!cashesCacheRow.ECRDepWithVAT.IsNumeric())
            {
                throw new ASException(SME.Common.Resources.ECRInitFailed);
            }

            dep = cashesCacheRow.ECRDepWithVAT;
        }

        // The without-VAT department is needed for any non-VAT row, or for every row when the
        // document is without VAT.
        if (hasWithOutVATItems || !isDocumentWithVAT)
        {
            if (string.IsNullOrWhiteSpace(cashesCacheRow.ECRDepWithOutVAT))
            {
                throw new ASException(TradeResources.ECRDepWithOutVATNotSet);
            }

            if (!cashesCacheRow.ECRDepWithOutVAT.IsNumeric())
            {
                throw new ASException(SME.Common.Resources.ECRInitFailed);
            }

            depWOVat = cashesCacheRow.ECRDepWithOutVAT;
        }

        // An unneeded code stays "". For example, a non-VAT document with only VAT rows returns
        // ("", its without-VAT code).
        return (dep, depWOVat);
    }

    /// <summary>
    /// Создание списка товаров для ФР
    /// </summary>
    /// <param name="isDocumentWithVAT"></param>
    /// <param name="departmentWithVAT"></param>
    /// <param name="departmentWithoutVAT"></param>
    /// <returns></returns>
    private List<Item> CreateECRItemsForGoodsMode(bool isDocumentWithVAT, string departmentWithVAT, string departmentWithoutVAT)
    {
        var ecrItems = new List<Item>();
        // An index loop is used because i also addresses _clonedBill.MTList, which must line up
        // with _materialsRowsList row for row.
        for (var i = 0; i < _materialsRowsList.Count; i++)
        {
            var material = _materialsRowsList[i];
            if (!material.IsDeleted)
            {
                // The department chosen here is always one GetECRDepartments filled for the same
                // VAT case, so the Int32 conversion never gets an empty code from it.
                var item = new Item
                {
                    dep = Convert.ToInt32(material.VAT!.Value && isDocumentWithVAT ? departmentWithVAT : departmentWithoutVAT),
                    qty = material.Quantity
                };

                var price = material.DiscountPrice;
                var discount = material.Discount;
                var summa = material.Summa;
                var discountSumma = material.DiscountSumma;
                // In DiscountAndPrePayment mode the accumulated bonus is folded into the discount.
                // Example: Price 1000, DiscountPrice 900, Quantity 2, Summa 1800, DiscountSumma
                // 200, bonus 100 gives price 850, discount 15, summa 1700, discountSumma 300.
                if (Common.Parameters.ParametersExtensions.ECRCheckPrintBonusType(Settings.ParametersService) ==
                    PrintBonusTypesSE.DiscountAndPrePayment.Value)
                {
                    price = (material.DiscountPrice - material.AccumulatedBonus / material.Quantity).RoundAs(2);
                    discount = 100M - (price / material.Price * 100M).RoundAs(2);
                    summa = (material.Summa - material.AccumulatedBonus).RoundAs(2);
                    discountSumma = (material.DiscountSumma + material.AccumulatedBonus).RoundAs(2);
                }
                // The adjusted values go into the cloned bill at the same index; deleted rows keep
                // their cloned values.
                _clonedBill.MTList[i].DiscountPrice = price;
                _clonedBill.MTList[i].Discount = discount;
                _clonedBill.MTList[i].Summa = summa;
                _clonedBill.MTList[i].DiscountSumma = discountSumma;

                // When discounts are printed, the item carries the list price plus a discount. A
                // zero discount sum leaves the discount unset.
                if (Common.Parameters.ParametersExtensions.PrintECRCheckDiscount(Settings.ParametersService))
                {
                    item.price = material.Price;
                    if (discountSumma != decimal.Zero)
                    {
                        if (Common.Parameters.ParametersExtensions.ECRDiscountType(Settings.ParametersService) == ECRRowDiscountTypesSE.Percent.Value)
                        {
                            // Percent mode sends the row discount percentage with type 1.
                            item.discount = discount;
                            item.discountType = 1;
                        }
                        else if (Common.Parameters.ParametersExtensions.ECRDiscountType(Settings.ParametersService) == ECRRowDiscountTypesSE.Price.Value)
                        {
                            // Price mode sends a per-unit price difference with type 2. It uses
                            // the discounted price when changing discount prices is allowed or the
                            // quantity is zero, else a price computed from summa and quantity.
                            item.discount = material.Price - (Common.Parameters.ParametersExtensions.AllowChangeDiscountPrice(Settings.ParametersService) || material.Quantity == decimal.Zero
                                ? price : PriceHelper.CalculatePrice(summa, material.Quantity));
                            item.discountType = 2;
                        }
                        else
                        {
                            // Any other mode sends the whole row discount amount with type 4.
                            item.discount = discountSumma;
                            item.discountType = 4;
                        }
                    }
                }
                else
                {
                    // Without printed discounts the item price is already discounted. With a fixed
                    // discount price and nonzero quantity it is summa per unit rounded, such as
                    // 1700 / 2 = 850.
                    if (Common.Parameters.ParametersExtensions.AllowChangeDiscountPrice(Settings.ParametersService) || material.Quantity == decimal.Zero)
                    {
                        item.price = price;
                    }
                    else
                    {
                        item.price = (summa / material.Quantity).RoundAs(2);
                    }
                }

                // Every row's item must exist in the material cache, or the whole item list fails.
                var m = TradeSettings.TradeCacheService.Material.GetItem(material.ItemCode)
                        ?? throw new ASException(string.Format(Common.Resources.NotInMaterials, material.ItemCode));
                item.productCode = ECRHelpers.GetItemCode(Common.Parameters.ParametersExtensions.ASECRCheckItemCode(Settings.ParametersService), m).Trim();
                item.productName = ECRHelpers.GetItemName(Common.Parameters.ParametersExtensions.ASECRCheckItemName(Settings.ParametersService), m, material.ItemName).Trim();
                item.adgCode = m.CPACode;
                // The CPA code is required; a blank one throws.
                if (string.IsNullOrWhiteSpace(item.adgCode))
                {
                    throw new ASException(string.Format(SME.Common.Resources.FieldIsEmpty, SME.Common.Resources.CPAClassification));
                }

                // An undotted code is cut to 4 characters ("123456" becomes "1234") and a dotted
                // one to 5 ("12.34.56" becomes "12.34"). Shorter codes are kept whole.
                if (m.CPACode.Replace(".", "").Length == m.CPACode.Length)
                {
                    if (m.CPACode.Length >= 4)
                    {
                        item.adgCode = m.CPACode.Substring(0, 4);
                    }
                }
                else
                {
                    if (m.CPACode.Length >= 5)
                    {
                        item.adgCode = m.CPACode.Substring(0, 5);
                    }
                }

                item.unit = material.UnitBrief.Trim();

                // A marked, non-weight item whose mark count differs from its quantity, for
                // example 2 marks for 3 units, throws when IsGoodMarkable confirms marking applies
                // on the status bar date.
                if (_useMarking && !m.IsWeight && m.CheckMarking && material.MarkingList.Count != material.Quantity &&
                    MarkingHelpers.IsGoodMarkable(material.ItemCode, _useMarking, material.MarkingList.Count != 0, Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly(), out _))
                {
                    throw new ASException(string.Format(Common.Resources.MarkingHasMismatch, material.ItemCode));
                }

                // Items are added in row order for non-deleted rows only.
                ecrItems.Add(item);
            }
        }

        return ecrItems;
    }

}

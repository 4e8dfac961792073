/*
 * Reverts a saved sale or customer-return document to draft and reloads it into the POS window,
 * and prepares a fiscal receipt for the cash register (ECR). ECRPreliminaryChecksAndInitialization
 * is the gate: it checks the document date, the cash row's operator settings and, for returns, the
 * entered sums against the base sale, then initializes the shared _ecr connector.
 * CreatePrintRequest then resolves the VAT departments through GetECRDepartments, turns each
 * non-deleted row of _materialsRowsList into a receipt item through CreateECRItemsForGoodsMode,
 * and adds payment amounts and the payment system. The item builder also writes adjusted row
 * values into _clonedBill.MTList at the same index, so the two lists must line up by position.
 */
using static QuataVik.SME.Common.Constants.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Core.UI.SmartEnums;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using System;
using System.Collections.Generic;
using System.Windows;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using Parameters = QuataVik.SME.Trade.Common.Parameters;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class SamplePOSSaleWindow : Base.BasePOSSaleWindow, IScanable, IMagneticCardReadable
    {
        #region Methods

        #region Document

        /// <summary>
        /// Заставляет отображать документ зайти в черновик и загружает его снова
        /// </summary>
        private void MakeDocumentDraftAndReloadIt(Guid docISN)
        {
            // _docIsSale picks the document kind, a sale (MTBill) or a return from a customer
            // (MTBillReturn); both branches follow the same steps: load, store as draft, reload,
            // then discount-server cleanup.
            if (this._docIsSale)
            {
                Common.Models.Documents.MTBill mTBill;
                // Offline the document comes from the local database; online it is loaded from the
                // document service by ISN and type code.
                if (Settings.IsOffline)

                    mTBill = Settings.LocalDBDocumentService.Load<Common.Models.Documents.MTBill>(docISN);
                else

                    mTBill = Settings.DocumentService.Load<Common.Models.Documents.MTBill>(docISN, (short)Common.SmartEnums.DocumentTypeSE.MTBill, true, false);

                if (mTBill != null)
                {
                    // Both paths store the document with state Draft and without access check.
                    // Offline, the local copy is also flagged NotSent for later sync. Online,
                    // StoreAndLoad returns the stored copy, which replaces mTBill so the window
                    // shows the service's version.
                    if (Settings.IsOffline)
                        Settings.LocalDBDocumentService.Store(mTBill, new StoreRequest()
                        {
                            State = Common.SmartEnums.DocumentStateSE.Draft.Value,
                            WithoutAccessCheck = true
                        }, false, LocalDBDocumentSyncStateSE.NotSent);
                    else
                        mTBill = Settings.DocumentService.StoreAndLoad(mTBill, new StoreRequest()
                        {
                            State = Common.SmartEnums.DocumentStateSE.Draft.Value,
                            WithoutAccessCheck = true
                        }, null);

                    // The ISN is recorded in _deferredISN before the window is refilled from the
                    // document.
                    this._deferredISN = docISN;
                    this.LoadMTBillDocument(mTBill);
                }

                // The bonus-card cleanup runs only when the document's partner is not -1, that
                // partner's contract is a bonus-card contract with a discount card number, and the
                // discount server connection is enabled.
                PartnerCacheRow.ContractRow row = TradeSettings.TradeCacheService.Partner.GetContract(mTBill.PartnerID, this._contract, false);
                if (mTBill.PartnerID != -1 && row != null && row.IsBonusCard && !string.IsNullOrWhiteSpace(row.DiscountCard) && this._connectTob2bquatavikDiscountServer)
                {
                    // Transactions booked on the discount server under the document's
                    // TransactionISN are deleted. The field is then reset to Guid.Empty and saved
                    // with EditFields under a log comment, and the timestamp it returns is kept in
                    // TS.
                    global::QuataVik.SME.Trade.UI.Services.DiscountServerService.DeleteTransactionsByISN(mTBill.TransactionISN);
                    mTBill.TransactionISN = Guid.Empty;
                    List<PropertyWithValue> properties = [new PropertyWithValue("TransactionISN", mTBill.TransactionISN.ToString())];
                    mTBill.TS = Settings.DocumentService.EditFields(mTBill.ISN, properties, new StoreRequest()
                    {
                        State = Common.SmartEnums.DocumentStateSE.Draft.Value,
                        WithoutAccessCheck = true,
                        LogComment = Common.Resources.DeleteFromDiscountServer
                    }, null);
                    return;
                }
            }
            else
            {
                // Mirrors the sale branch for a return document, loading from the local database
                // offline or from the document service online.
                Common.Models.Documents.MTBillReturn mTBillReturn;
                if (Settings.IsOffline)
                    mTBillReturn = Settings.LocalDBDocumentService.Load<Common.Models.Documents.MTBillReturn>(docISN);
                else

                    mTBillReturn = Settings.DocumentService.Load<Common.Models.Documents.MTBillReturn>(docISN, (short)DocumentTypeSE.MTBillReturn, true, false);

                if (mTBillReturn != null)
                {
                    // Same draft store as for a sale: NotSent sync state offline, and online
                    // StoreAndLoad replaces the variable.
                    if (Settings.IsOffline)
                        Settings.LocalDBDocumentService.Store(mTBillReturn, new StoreRequest()
                        {
                            State = DocumentStateSE.Draft.Value,
                            WithoutAccessCheck = true
                        }, false, LocalDBDocumentSyncStateSE.NotSent);
                    else
                        mTBillReturn = Settings.DocumentService.StoreAndLoad(mTBillReturn, new StoreRequest()
                        {
                            State = DocumentStateSE.Draft.Value,
                            WithoutAccessCheck = true
                        }, null);

                    this._deferredISN = docISN;
                    this.LoadMTReturnFromCustomerDocument(mTBillReturn);
                }
                // Same discount-server cleanup as for a sale, keyed on the return's partner,
                // contract and TransactionISN.
                PartnerCacheRow.ContractRow row2 = TradeSettings.TradeCacheService.Partner.GetContract(mTBillReturn.PartnerID, this._contract, false);
                if (mTBillReturn.PartnerID != -1 && row2 != null && row2.IsBonusCard && !string.IsNullOrWhiteSpace(row2.DiscountCard) && this._connectTob2bquatavikDiscountServer)
                {
                    global::QuataVik.SME.Trade.UI.Services.DiscountServerService.DeleteTransactionsByISN(mTBillReturn.TransactionISN);
                    mTBillReturn.TransactionISN = Guid.Empty;
                    List<PropertyWithValue> properties2 = [new PropertyWithValue("TransactionISN", mTBillReturn.TransactionISN.ToString())];
                    mTBillReturn.TS = Settings.DocumentService.EditFields(mTBillReturn.ISN, properties2, new StoreRequest()
                    {
                        State = DocumentStateSE.Draft.Value,
                        WithoutAccessCheck = true,
                        LogComment = Common.Resources.DeleteFromDiscountServer
                    }, null);
                }
            }
        }

        #endregion

        #region ECR

        /// <summary>
        /// Выполняет предварительные проверки перед печатью ЭККа
        /// </summary>
        private bool ECRPreliminaryChecksAndInitialization(CashCacheRow cashesCacheRow, bool prepaymentCheck = false, string baseDocECRCRN = "")
        {
            // Outside the prepayment case, an empty document or a return with no base document ISN
            // makes the method return false with no message.
            if (!prepaymentCheck)
            {
                if (CalcMTBillListRowCount(false) <= 0 || (!this._docIsSale && this._baseDocISN == Guid.Empty))
                {
                    return false;
                }
            }
            // Null-conditional reads let these run before the null check on the cash row below.
            string eCROperator = cashesCacheRow?.ECROperator;
            string eCROperatorPassword = cashesCacheRow?.ECROperatorPassword;
            // The date shown in the status bar must be today, by the local clock when offline and
            // by the server date when online; otherwise an exception stops printing.
            if (Settings.IsOffline)
            {
                if (this.StatusBar.TB_Time.Text.ToDateOnly() != DateExtension.ToDateOnly(DateTime.Now))
                {
                    throw new ASException(SME.Common.Resources.DocDateNotCurrent);
                }
            }
            else if (this.StatusBar.TB_Time.Text.ToDateOnly() != DateExtension.ToDateOnly(TradeSettings.CreateTradeClient().CommonServices.GetServerDate()))
            {
                throw new ASException(SME.Common.Resources.DocDateNotCurrent);
            }

            // Failures differ in kind: a missing cash row, wrong date or missing CRN throw
            // ASException, while operator and connector problems show a message and return false.
            if (cashesCacheRow == null)
            {
                throw new ASException(SME.Common.Resources.ValidEmptyCash);
            }
            if (string.IsNullOrWhiteSpace(eCROperator) || string.IsNullOrWhiteSpace(eCROperatorPassword))
            {
                // The caption is the print-check title for a sale or a prepayment and the
                // return-check title otherwise; the same choice repeats below.
                MessageBox.Show(string.Format(SME.Trade.Common.Resources.ValidateECROperatorOrECROperatorPin, cashesCacheRow.Code), prepaymentCheck || this._docIsSale ? SME.Common.Resources.PrintECRCheck : SME.Common.Resources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
            if (!eCROperator.IsNumeric())
            {
                MessageBox.Show(SME.Common.Resources.ECRInitFailed, prepaymentCheck || this._docIsSale ? SME.Common.Resources.PrintECRCheck : SME.Common.Resources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
            // For returns, the entered payment sums must match the total and fit within the base
            // sale, as checked by IsValidReturnSums.
            if (!this._docIsSale && !this.IsValidReturnSums())
            {
                return false;
            }
            // A return receipt needs a CRN, either from the base document or from the cash row;
            // prepayment receipts skip this check.
            if (!prepaymentCheck && !this._docIsSale && string.IsNullOrWhiteSpace(baseDocECRCRN) && string.IsNullOrWhiteSpace(cashesCacheRow.ECRCrn))
            {
                throw new ASException(string.Format(SME.Common.Resources.FieldIsEmpty, SME.Common.Resources.ECRCrn));
            }

            // The connector is initialized from _defaultCash, not from the cashesCacheRow
            // argument, and written back by reference; a null result means initialization failed.
            Helpers.ECRHelpers.InitECR(ref this._ecr, this._defaultCash);
            if (this._ecr == null)
            {
                MessageBox.Show(SME.Common.Resources.ECRInitFailed, prepaymentCheck || this._docIsSale ? SME.Common.Resources.PrintECRCheck : SME.Common.Resources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Проверяет суммы возврата относительно сумм базового документа при печати возврата
        /// </summary>
        private bool IsValidReturnSums()
        {
            // The card sum comes straight from the non-cash box. The cash sum is the cash box
            // minus the must-pay amount, so 10000 in cash with 2000 must-pay counts as 8000.
            decimal summaPlCardValue = Convert.ToDecimal(this._modernPOSSalePaymentMehtodsPadUserControl.TB_NoCash.Text);
            decimal summaCashValue = Convert.ToDecimal(this._modernPOSSalePaymentMehtodsPadUserControl.TB_Cash.Text) - Convert.ToDecimal(this._modernPOSSaleTotalUserControl.TB_MustPay.Text);
            // The prepayment share is fixed at zero here, so the total checked below is the card
            // sum plus that cash value.
            decimal summaPrePaymentValue = 0m;
            Common.Models.Documents.MTBill mTBill;
            // The base sale is loaded so each payment kind can be compared against what it
            // recorded.
            if (Settings.IsOffline)
                mTBill = Settings.LocalDBDocumentService.Load<Common.Models.Documents.MTBill>(this._baseDocISN);
            else

                mTBill = Settings.DocumentService.Load<Common.Models.Documents.MTBill>(this._baseDocISN, (short)DocumentTypeSE.MTBill, true, false);

            decimal num = summaPlCardValue + summaCashValue + summaPrePaymentValue;
            // The sum must equal the document total exactly, and zero, less or more each give
            // their own message. For a total of 5000, card 3000 plus cash 2000 passes, while card
            // 3000 plus cash 1500 is rejected as less.
            if (num == 0m)
            {
                MessageBox.Show(SME.Trade.Common.Resources.ReturnSumsNotSet, SME.Common.Resources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
            if (num < Convert.ToDecimal(this._modernPOSSaleTotalUserControl.TB_Total.Text))
            {
                MessageBox.Show(SME.Trade.Common.Resources.ReturnSumLessThanTotalSum, SME.Common.Resources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
            if (num > Convert.ToDecimal(this._modernPOSSaleTotalUserControl.TB_Total.Text))
            {
                MessageBox.Show(SME.Trade.Common.Resources.ReturnSumGreaterThanTotalSum, SME.Common.Resources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
            decimal? num2 = mTBill.SummaPlCard;
            // This is a lifted comparison with a nullable: it fails only when the base sale has a
            // card sum and the return's card sum exceeds it, so a null base sum lets any amount
            // through. Example: base card 4000 and return card 4500 give the message.
            if (summaPlCardValue > num2.GetValueOrDefault() & num2.HasValue)
            {
                MessageBox.Show(SME.Trade.Common.Resources.ReturnByCardSumGreaterThanBaseDocByCardSum, SME.Common.Resources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
            decimal num3 = summaPrePaymentValue;
            num2 = mTBill.SummaPrePayment;
            // The same rule applies to the prepayment sum here and to the cash sum below.
            if (num3 > num2.GetValueOrDefault() & num2.HasValue)
            {
                MessageBox.Show(SME.Trade.Common.Resources.ReturnByPrePaymentSumGreaterThanBaseDocByPrePaymentSum, SME.Common.Resources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
            decimal num4 = summaCashValue;
            num2 = mTBill.SummaCash;
            if (num4 > num2.GetValueOrDefault() & num2.HasValue)
            {
                MessageBox.Show(SME.Trade.Common.Resources.ReturnByCashSumGreaterThanBaseDocByCashSum, SME.Common.Resources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Получает департаменты ЭККа для документов с НДС и без
        /// </summary>
        private (string departmentWithVAT, string departmentWithoutVAT) GetECRDepartments(CashCacheRow cashesCacheRow, bool isDocumentWithVAT)
        {
            // The loop notes whether any non-deleted row has VAT and whether any has none, and
            // stops early once both are seen.
            bool itemsWithVAT = false;
            bool itemsWithoutVAT = false;
            string departmentWithVAT = "";
            string departmentWithoutVAT = "";

            foreach (SaleRow row in this._materialsRowsList)
            {
                if (!row.IsDeleted)
                {
                    itemsWithVAT = itemsWithVAT || row.VAT.Value;
                    itemsWithoutVAT = itemsWithoutVAT || !row.VAT.Value;
                    if (itemsWithVAT & itemsWithoutVAT) break;
                }
            }

            // The with-VAT department is required and used only when some row has VAT and the
            // document itself is with VAT; it must be set and numeric.
            if (itemsWithVAT && isDocumentWithVAT)
            {
                if (string.IsNullOrWhiteSpace(cashesCacheRow.ECRDepWithVAT))
                {
                    throw new ASException(SME.Trade.Common.Resources.ECRDepWithVATNotSet);
                }
                if (!cashesCacheRow.ECRDepWithVAT.IsNumeric())
                {
                    throw new ASException(SME.Common.Resources.ECRInitFailed);
                }
                departmentWithVAT = cashesCacheRow.ECRDepWithVAT;
            }
            // The without-VAT department is required when some row lacks VAT or the document is
            // not with VAT. Example: a document not with VAT whose rows all carry VAT needs only
            // this department and returns an empty with-VAT one. These two rules cover exactly the
            // cases chosen per row when items are built, so the department converted there is
            // never empty.
            if (itemsWithoutVAT || !isDocumentWithVAT)
            {
                if (string.IsNullOrWhiteSpace(cashesCacheRow.ECRDepWithOutVAT))
                {
                    throw new ASException(SME.Trade.Common.Resources.ECRDepWithOutVATNotSet);
                }
                if (!cashesCacheRow.ECRDepWithOutVAT.IsNumeric())
                {
                    throw new ASException(SME.Common.Resources.ECRInitFailed);
                }
                departmentWithoutVAT = cashesCacheRow.ECRDepWithOutVAT;
            }
            return (departmentWithVAT, departmentWithoutVAT);
        }

        /// <summary>
        /// Создает список элементов ЭККа
        /// </summary>
        private List<ECRConnector.Utilities.Item> CreateECRItemsForGoodsMode(bool isDocumentWithVAT, string departmentWithVAT, string departmentWithoutVAT)
        {
            List<ECRConnector.Utilities.Item> itemsList = new List<ECRConnector.Utilities.Item>();
            ECRConnector.Utilities.Item item;

            for (int i = 0; i < this._materialsRowsList.Count; i++)
            {
                SaleRow saleRow = this._materialsRowsList[i];
                if (!saleRow.IsDeleted)
                {
                    // A row goes to the with-VAT department only when both the row and the
                    // document carry VAT; otherwise it goes to the without-VAT one.
                    item = new ECRConnector.Utilities.Item()
                    {
                        dep = Convert.ToInt32(saleRow.VAT.Value & isDocumentWithVAT ? departmentWithVAT : departmentWithoutVAT),
                        qty = saleRow.Quantity
                    };

                    var discountPrice = saleRow.DiscountPrice;
                    var discount = saleRow.Discount;
                    var summa = saleRow.Summa;
                    var discountSumma = saleRow.DiscountSumma;

                    // With the DiscountAndPrePayment bonus print type, the row's accumulated bonus
                    // is folded into its discount. Example: Price 1200, DiscountPrice 1000,
                    // quantity 3, bonus 300, Summa 3000 and DiscountSumma 600 give a unit price of
                    // 900, a discount of 25 percent, a summa of 2700 and a discount sum of 900.
                    if (QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ECRCheckPrintBonusType(Settings.ParametersService) == PrintBonusTypesSE.DiscountAndPrePayment.Value)
                    {
                        discountPrice = (saleRow.DiscountPrice - saleRow.AccumulatedBonus / saleRow.Quantity).RoundAs(2);
                        discount = 100 - (discountPrice / saleRow.Price * 100).RoundAs(2);
                        summa = (saleRow.Summa - saleRow.AccumulatedBonus).RoundAs(2);
                        discountSumma = (saleRow.DiscountSumma + saleRow.AccumulatedBonus).RoundAs(2);
                    }

                    // The adjusted values are copied into the cloned bill's row at the same index
                    // i; cloned rows matching deleted entries are left as they were.
                    this._clonedBill.MTList[i].DiscountPrice = discountPrice;
                    this._clonedBill.MTList[i].Discount = discount;
                    this._clonedBill.MTList[i].Summa = summa;
                    this._clonedBill.MTList[i].DiscountSumma = discountSumma;

                    // When discounts are printed, the item carries the full list price and the
                    // discount separately, in the form named by the ECR discount type setting.
                    if (QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.PrintECRCheckDiscount(Settings.ParametersService))
                    {
                        item.price = saleRow.Price;
                        if (discountSumma != 0)
                        {
                            // Code 1 goes with the Percent setting and sends the percentage; code
                            // 2 goes with the Price setting and sends the per-unit price
                            // reduction; code 4 goes with any other setting and sends the discount
                            // sum. No discount is set when the discount sum is zero.
                            if (QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ECRDiscountType(Settings.ParametersService) == ECRRowDiscountTypesSE.Percent.Value)
                            {
                                item.discount = discount;
                                item.discountType = 1;
                            }
                            else if (QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ECRDiscountType(Settings.ParametersService) == ECRRowDiscountTypesSE.Price.Value)
                            {
                                // The reduced unit price is the discount price when it may be
                                // edited or the quantity is zero; otherwise PriceHelper derives it
                                // from the row sum and quantity. Example: a price of 1200 and a
                                // unit price of 900 give a discount of 300.
                                item.discount = saleRow.Price - (QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.AllowChangeDiscountPrice(Settings.ParametersService) || saleRow.Quantity == 0 ? discountPrice :
                                    Helpers.PriceHelper.CalculatePrice(summa, saleRow.Quantity));
                                item.discountType = 2;
                            }
                            else
                            {
                                item.discount = discountSumma;
                                item.discountType = 4;
                            }
                        }
                    }
                    else
                    {
                        // Without printed discounts, the item price is already net: either the
                        // discount price, or the row sum divided by quantity and rounded to two
                        // places, so 2700 over 3 gives 900.
                        if (QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.AllowChangeDiscountPrice(Settings.ParametersService) || saleRow.Quantity == 0)
                        {
                            item.price = discountPrice;
                        }
                        else
                        {
                            item.price = (summa / saleRow.Quantity).RoundAs(2);
                        }
                    }

                    // Every row must exist in the material cache; otherwise the exception names
                    // its item code.
                    var materialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(saleRow.ItemCode, false) ?? throw new ASException(string.Format(SME.Trade.Common.Resources.NotInMaterials, saleRow.ItemCode));
                    item.productCode = Helpers.ECRHelpers.GetItemCode(Settings.ParametersService.ASECRCheckItemCode(), materialCacheRow).Trim();
                    item.productName = Helpers.ECRHelpers.GetItemName(Settings.ParametersService.ASECRCheckItemName(), materialCacheRow, saleRow.ItemName).Trim();
                    item.adgCode = materialCacheRow.CPACode;

                    // A CPA code is required and is then shortened: without dots to its first four
                    // characters, with dots to its first five. For example, 123456 becomes 1234
                    // and 12.34.56 becomes 12.34, while shorter codes are sent whole.
                    if (string.IsNullOrWhiteSpace(item.adgCode))
                    {
                        throw new ASException(string.Format(SME.Common.Resources.FieldIsEmpty, SME.Common.Resources.CPAClassification));
                    }
                    if (materialCacheRow.CPACode.Replace(".", "").Length == materialCacheRow.CPACode.Length)
                    {
                        if (materialCacheRow.CPACode.Length >= 4)
                        {
                            item.adgCode = materialCacheRow.CPACode.Substring(0, 4);
                        }
                    }
                    else if (materialCacheRow.CPACode.Length >= 5)
                    {
                        item.adgCode = materialCacheRow.CPACode.Substring(0, 5);
                    }

                    item.unit = saleRow.UnitBrief.Trim();

                    // Marking is checked only when marking is in use and the material is tracked
                    // by piece rather than by weight and is set to check marking.
                    if (this._useMarking && !materialCacheRow.IsWeight && materialCacheRow.CheckMarking)
                    {
                        // The receipt fails when the scanned mark count differs from the quantity
                        // and MarkingHelpers reports the good as markable on the status-bar date;
                        // the call is told whether any marks were scanned.
                        if (saleRow.MarkingList.Count != saleRow.Quantity &&
                            Helpers.MarkingHelpers.IsGoodMarkable(saleRow.ItemCode, this._useMarking, saleRow.MarkingList.Count != 0, Convert.ToDateTime(this.StatusBar.TB_Time.Text).ToDateOnly(), out _))
                        {
                            throw new ASException(string.Format(SME.Trade.Common.Resources.MarkingHasMismatch, saleRow.ItemCode));
                        }
                    }

                    itemsList.Add(item);
                }
            }

            return itemsList;
        }

        /// <summary>
        /// Создает запрос на печать документа ЭККа
        /// </summary>
        private ECRConnector.Utilities.PrintReceiptRequest CreatePrintRequest(CashCacheRow cashesCacheRow)
        {
            string departmentWithVAT = "";
            string departmentWithoutVAT = "";
            // The document counts as with VAT for three of the VAT types, and this flag drives the
            // department choice for every item.
            bool isDocumentWithVAT = _vatType.InList([
                VatTypesSE.CostWithInVAT.Value,
                VatTypesSE.CostWithVAT.Value,
                VatTypesSE.CostWithInVATRetail.Value]);

            // The amounts come from fields filled earlier in the window, not from the text boxes
            // used by the return-sum check.
            decimal summaCashValue = this._summaCashValue;
            decimal summaPlCardValue = this._summaPlCardValue;

            if (QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ECRCheckPrintBonusType(Settings.ParametersService) == PrintBonusTypesSE.Cash.Value)
            {
                summaCashValue += 0m;
            }

            (departmentWithVAT, departmentWithoutVAT) = this.GetECRDepartments(cashesCacheRow, isDocumentWithVAT);
            // Departments are resolved first so the item builder can convert the chosen department
            // to a number. Both steps may throw ASException for missing settings, materials, CPA
            // codes or marks.
            List<ECRConnector.Utilities.Item> itemsList = this.CreateECRItemsForGoodsMode(isDocumentWithVAT, departmentWithVAT, departmentWithoutVAT);

            // A payment system is sent only when the terminal type is ECRPOS. It comes from the
            // selected non-cash method if one was chosen, else from the ECRPOS default; for other
            // terminal types useExtPOS is set instead.
            int? paymentSystem = null;
            if (this._posTerminalType == POSTerminalTypesSE.ECRPOS.Value)
            {
                paymentSystem = Helpers.NonCashPaymentHelpers.GetECRPaymentSystem((NonCashPaymentType)(this._nonCashPaymentMethodSelected ? this._nonCashPaymentMethod : this._nonCashPaymentMethodForECRPOS));
            }

            // Cash and card sums are passed as doubles, with partial and prepayment amounts at
            // zero, and the receipt's eMarks list comes from CreateECREMarksList.
            return new ECRConnector.Utilities.PrintReceiptRequest
            {
                mode = 2,
                paidAmount = Convert.ToDouble(summaCashValue),
                partialAmount = 0,
                prePaymentAmount = 0,
                paidAmountCard = Convert.ToDouble(summaPlCardValue),
                useExtPOS = this._posTerminalType != POSTerminalTypesSE.ECRPOS.Value,
                PaymentSystem = paymentSystem,
                partnerTin = this._partnerTaxCode,
                items = itemsList,
                eMarks = this.CreateECREMarksList(),
            };
        }

        #endregion

        #endregion
    }
}

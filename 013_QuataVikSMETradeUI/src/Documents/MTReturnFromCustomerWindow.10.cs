/*
 * Validates, builds and finishes a return receipt on a cash register (ECR) for a customer-return
 * document, and defines the row type of its specification grid.
 * ECRPreliminaryChecksAndInitalization returns false, or throws, before anything is printed, and
 * initialises _ecr last. RefundPOSTerminalIfChosen may refund the card part on a POS terminal. Its
 * response is what CreateReturnRequest takes to add the RRN and terminal id to the request. After
 * a check is printed, UpdateDocAndWindowAfterCheckPrint stores its number and locks the window.
 * The flag PO.PaymentRefundAccepted is shared state: once set, a later refund call returns early.
 */
using System;

using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows;
using QuataVik.ECRConnector;
using static QuataVik.ECRConnector.Utilities;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.SmartEnums;

using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Enums;

using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Models;
using CommunityToolkit.Mvvm.ComponentModel;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using DocumentStateSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentStateSE;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents
{
    public partial class MTReturnFromCustomerWindow : TradeDocumentWindow<MTReturnFromCustomer>
    {
        #region Methods

        /// <summary>
        /// Problems the user can fix show a message and return false; a wrong date, a missing cash
        /// row or a missing CRN throw ASException instead. Saving comes only after every check
        /// passes, and the ECR is initialised last, so a failed check neither stores the document
        /// nor opens the register.
        /// </summary>
        private bool ECRPreliminaryChecksAndInitalization(CashCacheRow cashRow,string baseDocECRCRN)
        {
            // The document date is compared with the server's date as a DateOnly, not with the
            // local clock.
            if (_date.EditValue != TradeSettings.CreateTradeClient().CommonServices.GetServerDate().ToDateOnly())
                throw new ASException(CommonResources.DocDateNotCurrent);

            if (cashRow == null)
                throw new ASException(CommonResources.ValidEmptyCash);

            // A return receipt needs the number of the base receipt it reverses; an empty field
            // stops here with an information message.
            if (string.IsNullOrWhiteSpace(_baseECRCheckNum.Text))
            {
                MessageBox.Show(CommonResources.BaseDocNeedsForECRC, Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            if (!IsValidReturnSums())
                return false;
            
            // Both the operator and the password must be non-blank; the message names the cash
            // desk by its code.
            if (string.IsNullOrWhiteSpace(cashRow.ECROperator) || string.IsNullOrWhiteSpace(cashRow.ECROperatorPassword))
            {
                MessageBox.Show(string.Format(Common.Resources.ValidateECROperatorOrECROperatorPin, _cashDesk.Code), CommonResources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
            
            // A non-numeric operator is reported with the same message as a failed ECR init.
            if (!cashRow.ECROperator.IsNumeric())
            {
                MessageBox.Show(CommonResources.ECRInitFailed, CommonResources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            // A CRN may come from either the base document or the cash row, matching the fallback
            // in CreateReturnRequest; only when both are blank is this an error.
            if (string.IsNullOrWhiteSpace(baseDocECRCRN) && string.IsNullOrWhiteSpace(cashRow.ECRCrn))
                throw new ASException(string.Format(CommonResources.FieldIsEmpty, CommonResources.ECRCrn));

            if (State == DocumentStateSE.Deleted)
            {
                MessageBox.Show(CommonResources.MustBeSaveDocBeforePrintECRCheck, CommonResources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            // Unsaved, changed or draft documents are saved first; if that save fails, no receipt
            // is attempted.
            if (!StoredInDb || IsChanged || State == DocumentStateSE.Draft)
            {
                if (!SaveDocument(false))
                    return false;
            }

            // InitECR takes _ecr by ref and may leave it null, which is checked next.
            ECRHelpers.InitECR(ref _ecr, _cashDesk.Code);

            if (_ecr == null)
            {
                MessageBox.Show(CommonResources.ECRInitFailed, CommonResources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks the amounts split by payment method. Card, cash and prepayment, plus the used
        /// bonus when the print bonus type is Cash, must sum to exactly _returnECRTotalSum. Card,
        /// prepayment and cash must each stay within the matching amount of the base receipt.
        /// Example: total 100, card 60, cash 30, bonus 10 gives 100 and passes, unless the base
        /// card sum is 50, when the card check fails. The bonus has no cap against the base
        /// receipt.
        /// </summary>
        private bool IsValidReturnSums()
        {
            decimal returnByCardSum = _ecrReturnByCardSum.Value;
            decimal returnByCashSum = _ecrReturnByCashSum.Value;
            decimal returnByPrepaymentSum = _ecrReturnByPrePaymentSum.Value;
            // The bonus stays 0 unless the parameter selects Cash, so under other settings it does
            // not count toward the total.
            decimal usedBonusSumm = 0m;

            if (Settings.ParametersService.ECRCheckPrintBonusType() == PrintBonusTypesSE.Cash.Value)
            {
                usedBonusSumm = CalcUsedBonusSumm();
            }

            // The zero check comes first, so an empty split gets its own message rather than "less
            // than total".
            if (returnByCardSum + returnByCashSum + usedBonusSumm + returnByPrepaymentSum == 0)
            {
                MessageBox.Show(Common.Resources.ReturnSumsNotSet, CommonResources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            if (returnByCardSum + returnByCashSum + usedBonusSumm + returnByPrepaymentSum < _returnECRTotalSum.Value)
            {
                MessageBox.Show(Common.Resources.ReturnSumLessThanTotalSum, CommonResources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            if (returnByCardSum + returnByCashSum + usedBonusSumm + returnByPrepaymentSum > _returnECRTotalSum.Value)
            {
                MessageBox.Show(Common.Resources.ReturnSumGreaterThanTotalSum, CommonResources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            if (returnByCardSum > _baseECRByCardSum.Value)
            {
                MessageBox.Show(Common.Resources.ReturnByCardSumGreaterThanBaseDocByCardSum, CommonResources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            if (returnByPrepaymentSum > _baseECRByPrePaymentSum.Value)
            {
                MessageBox.Show(Common.Resources.ReturnByPrePaymentSumGreaterThanBaseDocByPrePaymentSum, CommonResources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            if (returnByCashSum > _baseECRByCashSum.Value)
            {
                MessageBox.Show(Common.Resources.ReturnByCashSumGreaterThanBaseDocByCashSum, CommonResources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each specification row becomes a return item. Its position comes from the base receipt's
        /// row numbers, looked up by RowID, with the quantity taken from the row.
        /// </summary>
        private PrintReturnReceiptRequest CreateReturnRequest(CashCacheRow cashRow, PosTerminalResponse posTerminalResponse)
        {
            var returns = new List<ReturnItem>();

            // Maps a row ID to its row number on the base receipt, built from _baseDocList; each
            // row's RowID is looked up here.
            var ecrRowIdDictionary = ECRHelpers.GetECRRowNumByRowIdDictionary(_baseDocList);

            foreach (MTReturnFromCustomerBase.MTRetFromCustSpecificationRow row in PO.MTList)
            {
                var item = new ReturnItem();

                item.rpid = ecrRowIdDictionary[row.RowID.Value];
                // The quantity is decimal on the row but double in the request.
                item.quantity = (double)row.Quantity.Value; //количество

                returns.Add(item);
            }

            var result = new PrintReturnReceiptRequest();

            var baseDocInvoice = (MTBill)_baseDocument;

            // The crn is set only when the base document exists and is an MTBill. Its own CRN is
            // preferred, and the cash row's CRN is used when it is blank; otherwise crn keeps its
            // default.
            if (_baseDocument != null)
            {
                if (_baseDocument.POType == DocumentTypeSE.MTBill)
                {
                    string baseDocECRCRN = baseDocInvoice.ECRCRN;
                    if (string.IsNullOrWhiteSpace(baseDocECRCRN))
                    {
                        result.crn = cashRow.ECRCrn;
                    }
                    else
                    {
                        result.crn = baseDocECRCRN;
                    }
                }
            }

            result.returnTicketId = Convert.ToInt32(PO.ECRBaseCheckNum);
            result.cardAmountForReturn = _ecrReturnByCardSum.Value;
            // The bonus paid is added to the cash amount, so it is returned as cash: cash 30 with
            // bonus 10 sends 40.
            result.cashAmountForReturn = _ecrReturnByCashSum.Value + PO.SummaPayByBonus;
            result.prePaymentAmountForReturn = _ecrReturnByPrePaymentSum.Value;
            result.returnItemList = returns;

            // The RRN is sent only when the terminal returned one, and the terminal id only
            // together with it.
            if (posTerminalResponse != null && !string.IsNullOrWhiteSpace(posTerminalResponse.RRN))
            {
                result.rrn = posTerminalResponse.RRN;

                if (!string.IsNullOrWhiteSpace(posTerminalResponse.TerminalId))
                {
                    result.terminalId = posTerminalResponse.TerminalId;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null when the base document is not an MTBill or a refund was already accepted.
        /// The flag set by UpdatePaymentStatus makes a second call do nothing.
        /// </summary>
        private PosTerminalResponse RefundPOSTerminalIfChosen()
        {
            PosTerminalResponse result = null;

            if (_baseDocument.POType != DocumentTypeSE.MTBill || PO.PaymentRefundAccepted)
            {
                return result;
            }

            var baseDoc = _baseDocument as MTBill;

            // The payment id keeps only the text after the first colon, trimmed: "a: 77" gives
            // "77" and "77" gives "77". A blank id gives "".
            string transReference = string.IsNullOrWhiteSpace(baseDoc.PaymentId) ? "" : baseDoc.PaymentId.Contains(':') ? baseDoc.PaymentId.Split(':')[1].Trim() : baseDoc.PaymentId.Trim();

            // Only terminal type "2" triggers a card refund of _ecrReturnByCardSum against the
            // base card sum; other types return null.
            if (baseDoc.POSTerminalType == "2")
            {
                result = Arcus2Helpers.CheckAndRefund(baseDoc.POSTerminalID, _ecrReturnByCardSum.Value, baseDoc.SummaPlCard.Value, transReference);
            }
            // Runs for every MTBill that reaches this line, whether or not a terminal refund was
            // made.
            UpdatePaymentStatus();

            return result;
        }

        /// <summary>
        /// Stores only PaymentRefundAccepted, without grids, validation, access check or entry
        /// regeneration. The TS that EditFields returns replaces PO.TS for later stores. Errors go
        /// to ErrorHandler and are not rethrown, so the flag stays true in memory even if the store
        /// fails.
        /// </summary>
        private void UpdatePaymentStatus()
        {
            try
            {
                PO.PaymentRefundAccepted = true;
                List<PropertyWithValue> props = new()
                {
                    new PropertyWithValue("PaymentRefundAccepted", PO.PaymentRefundAccepted.ToString()),
                };
                var request = new StoreRequest() { IsDataChanged = true };
                request.LogComment = CommonResources.IsRefunded;
                request.WithoutGrids = true;
                request.WithoutValidation = true;
                request.WithoutAccessCheck = true;
                request.RegenerateEntries = false;

                PO.TS = Settings.DocumentService.EditFields(PO.ISN, props, request, PO.TS);

                LoadDataToControls();
                IsChanged = false;
                UpdateDataViewPanel(DVPID);
            }
            catch (Exception err)
            {
                Settings.ErrorHandler(err, true);
            }
        }

        /// <summary>
        /// Writes the printed check number to the control and the document, then stores it through
        /// ChangeDocECRCheckInfo and takes the returned TS. It then reloads the controls and locks
        /// the cash desk and acquiring fields, so the printed receipt cannot be moved to another
        /// register or contract.
        /// </summary>
        private void UpdateDocAndWindowAfterCheckPrint(string checkNumber)
        {
            try
            {
                _returnECRCheckNum.Text = checkNumber;
                PO.ECRReturnCheckNum = checkNumber;

                List<PropertyWithValue> props = new()
                {
                   new PropertyWithValue("ECRReturnCheckNum", PO.ECRReturnCheckNum),
                };

                PO.TS = ECRHelpers.ChangeDocECRCheckInfo(checkNumber, string.Empty, POISN(), props, PO.TS);

                LoadDataToControls();
                // Cleared after the reload so the window does not count the values just stored as
                // unsaved edits.
                IsChanged = false;
                _cashDesk.IsReadOnly = true;
                _bankAcquiringContainer.PartnerCode.IsReadOnly = true;
                _bankAcquiringContainer.Contract.IsReadOnly = true;

                SetControlsReadonly();

                UpdateDataViewPanel(DVPID);

                // When the PrintECRCheckAndNew parameter is on, the window switches to Edit mode
                // and opens a new document right away.
                if(Settings.ParametersService.PrintECRCheckAndNew())
                {
                    _viewMode = WindowViewMode.Edit;
                    OnNewAfterSaveUpper();
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        public partial class MTRetFromCustSpecificationRow : DocumentGridRow, ISaleRow
        {
            #region Props

            /// <summary>
            /// Each attributed field gets a generated public property with change notification,
            /// named from the field (barCode becomes BarCode, vAT becomes VAT). The code reads
            /// these by the generated names, such as DealType.
            /// </summary>
            [ObservableProperty]
            string barCode;

            [ObservableProperty]
            string itemName;

            [ObservableProperty]
            string unitBrief;

            [ObservableProperty]
            short rowNum;

            [ObservableProperty]
            int rowID;

            [ObservableProperty]
            decimal quantity;

            [ObservableProperty]
            decimal price;

            [ObservableProperty]
            decimal discount;

            [ObservableProperty]
            decimal discountPrice;

            [ObservableProperty]
            decimal summa;

            [ObservableProperty]
            decimal discountSumma;

            [ObservableProperty]
            decimal beginPrice;

            [ObservableProperty]
            decimal beginSumma;

            [ObservableProperty]
            decimal costPrice;

            [ObservableProperty]
            decimal costPriceVAT;

            [ObservableProperty]
            decimal currCostPrice;

            [ObservableProperty]
            string vATCodeForConvert;

            [ObservableProperty]
            int baseRowID;

            [ObservableProperty]
            string rowDescription;

            [ObservableProperty]
            bool isStorageRequired;

            [ObservableProperty]
            bool mDeleted;

            [ObservableProperty]
            bool isGift;

            [ObservableProperty]
            bool deleted;

            [ObservableProperty]
            bool gift;

            [ObservableProperty]
            DateOnly? useLife;

            [ObservableProperty]
            string country;

            [ObservableProperty]
            string producer;

            [ObservableProperty]
            string property1;

            [ObservableProperty]
            string property2;

            [ObservableProperty]
            Guid partyBase;

            [ObservableProperty]
            int partyRow;

            [ObservableProperty]
            string fullName;

            [ObservableProperty]
            string producerCaption;

            [ObservableProperty]
            string property1Caption;

            [ObservableProperty]
            string property2Caption;

            [ObservableProperty]
            decimal usedBonus;

            [ObservableProperty]
            decimal accumulatedBonus;

            [ObservableProperty]
            bool isDeleted;

            [ObservableProperty]
            string markingStatus;

            [ObservableProperty]
            bool? isPartySelected;

            [ObservableProperty]
            bool isRowMarkable;

            /// <summary>
            /// Defaults: text fields start empty, ItemID is -1 and VAT is false.
            /// </summary>
            [ObservableProperty]
            string itemType = string.Empty;

            [ObservableProperty]
            string storage = string.Empty;

            [ObservableProperty]
            int itemID = -1;

            [ObservableProperty]
            string itemCode = string.Empty;

            [ObservableProperty]
            string unitCode = string.Empty;

            [ObservableProperty]
            bool? vAT = false;

            [ObservableProperty]
            string dealType = string.Empty;

            /// <summary>
            /// A set, so adding the same marking code twice keeps one entry.
            /// </summary>
            [ObservableProperty]
            HashSet<string> markingList = new();

            /// <summary>
            /// Not observable itself and computed on each read. It is empty when DealType is blank
            /// or there is no window. A VATType of "3" or "4" selects the AccDealTypesSE caption,
            /// and any other value selects InvoiceDealTypesSE. DealType must convert to a short
            /// that the chosen enum defines, because SmartEnum.FromValue throws for an unknown
            /// value. Example: VATType "3" and DealType "1" give the AccDealTypesSE caption for 1.
            /// </summary>
            public string DealTypeCaption
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(DealType) || DocWindow is null)
                    {
                        return string.Empty;
                    }
                    if (Convert.ToString(DocWindow.GetControlValue("VATType")).InList("3", "4"))
                    {
                        return Ardalis.SmartEnum.SmartEnum<AccDealTypesSE, short>.FromValue(Convert.ToInt16(DealType)).Caption;
                    }

                    return Ardalis.SmartEnum.SmartEnum<InvoiceDealTypesSE, short>.FromValue(Convert.ToInt16(DealType)).Caption;
                }
            }

            #endregion
            public MTRetFromCustSpecificationRow() : base() { }

            public MTRetFromCustSpecificationRow(MTReturnFromCustomerWindow docWindow) : base(docWindow)
            { }
        }
    }
}

/*
 * Opens and closes the cashier shift of the default cash desk set in parameters, and reports which
 * shift is open. Opening and closing both read the server date and the desk's AMD cash remainder.
 * They ask the user to confirm with that sum shown, then create or load the CashierShift directory
 * record, stamp its start or end date, store it without an access check and show a toast with a
 * history entry. GetOpenCashierShiftNumber and GetOpenCashierShiftBeginDate query the server when
 * online and cache the answer in LocalDBService, which is their only source when offline.
 */
using System;
using CommonResources = QuataVik.SME.Common.Resources;
using Resources = QuataVik.SME.Trade.Common.Resources;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using QuataVik.SME.Trade.Common.Models.Caches;
using System.Windows;
using QuataVik.SME.Core.UI;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common.SmartEnums;
using Ardalis.SmartEnum;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Trade.Client.Routes;

namespace QuataVik.SME.Trade.UI.Helpers
{
    public class CashierShiftHelper
    {
        /// <summary>
        /// Returns true only when the user confirms and the record is stored. Answering No returns
        /// false. Any exception goes to Settings.ErrorHandler and also returns false.
        /// </summary>
        public static bool OpenCashierShift()
        {
            try
            {
                string cashDesk = Settings.ParametersService.DefaultCash();
                // An empty or whitespace default desk stops here, before any server call.
                if (string.IsNullOrWhiteSpace(cashDesk))
                {
                    throw new ASException(Resources.FillDefaultCashDeskForOpeningCashierShift);
                }
                // The server date, not the local clock, supplies both the remainder date and the
                // shift's StartDate.
                DateTime date = TradeSettings.CreateTradeClient().CommonServices.GetServerDate();
                // SummNcc of this remainder is both the sum shown in the prompt and the shift's
                // InitialRemain.
                SummCurrSummNccPair currATM = TradeSettings.CreateTradeClient().CommonServices.GetAccRem(Common.CommonConst.AccountingsTypes.Cash, cashDesk, -1, "AMD", date.ToDateOnly());
                // The last argument makes No the default answer of the confirmation.
                if (MessageBox.Show("\r\n" + Resources.ConfirmCashierShiftOpening
                                + "\r\n\r\n" + string.Format(Resources.CashInCashierShiftInCashDesk, cashDesk, currATM.SummNcc.CurrencyFormat()) + " " + CommonResources.DramWordSmallLetter
                    , Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    CashCacheRow cashDb = TradeSettings.TradeCacheService.Cash.GetItem(cashDesk, true);
                    // The desk must have a next shift number configured; the error names it as
                    // "desk - caption".
                    if (string.IsNullOrWhiteSpace(cashDb.NextCashierShiftNum))
                    {
                        throw new ASException(string.Format(Resources.FillCashierShiftNextNumber, cashDesk + " - " + cashDb.Caption));
                    }
                    var cashierShift = Settings.DirectoryService.Create<Common.Models.Directories.CashierShift>(DirectoryTypeSE.CashierShift.Value);
                    cashierShift.CashDesk = cashDesk;
                    cashierShift.ShiftNumber = cashDb.NextCashierShiftNum;
                    cashierShift.StartDate = date;
                    cashierShift.InitialRemain = currATM.SummNcc;
                    // Stored with WithoutAccessCheck set, so the user's directory rights are not
                    // checked for this record.
                    Settings.DirectoryService.Store(cashierShift, new() { WithoutAccessCheck = true }, false);
                    // The history entry copies the toast's caption and text, so the notification
                    // history repeats what the toast showed.
                    var notification = new Core.UI.ToastNotificationViewModel
                    {
                        Caption = Resources.CashierShift,
                        HistoryItem = new(Core.UI.StandartWindow.HistoryItem.ItemCategory.Common),
                        Image = ImageService.GetImage("accept_32.svg"),
                        Text = string.Format(Resources.CashierShiftWasOpenedSuccessfully, cashierShift.CashDesk + " - " + cashDb.Caption
                        , cashierShift.ShiftNumber),
                    };
                    notification.HistoryItem.Icon = "accept_16.svg";
                    notification.HistoryItem.Type = 101;
                    notification.HistoryItem.Description = notification.Caption;
                    notification.HistoryItem.Details = notification.Text;
                    // The call is not awaited, so true is returned without waiting for the toast.
                    Settings.HostingEnvironment.ShowNotificationAsync(notification);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
                return false;
            }
        }

        /// <summary>
        /// Mirrors OpenCashierShift, including the same error text for a missing default desk. It
        /// prompts with the end-of-shift remainder and returns true only after the record is
        /// stored.
        /// </summary>
        public static bool CloseCashierShift()
        {
            try
            {
                string cashDesk = Settings.ParametersService.DefaultCash();
                if (string.IsNullOrWhiteSpace(cashDesk))
                {
                    throw new ASException(Resources.FillDefaultCashDeskForOpeningCashierShift);
                }
                DateTime date = TradeSettings.CreateTradeClient().CommonServices.GetServerDate();
                SummCurrSummNccPair currATM = TradeSettings.CreateTradeClient().CommonServices.GetAccRem(Common.CommonConst.AccountingsTypes.Cash, cashDesk, -1, "AMD", date.ToDateOnly());
                if (MessageBox.Show("\r\n" + Resources.ConfirmCashierShiftClosing
                                + "\r\n\r\n" + string.Format(Resources.CashInEndOfCashierShiftInCashDesk, cashDesk, currATM.SummNcc.CurrencyFormat()) + " " + CommonResources.DramWordSmallLetter
                    , Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    // An online call also rewrites the locally cached open shift number as a side
                    // effect.
                    var cashierShiftNumber = GetOpenCashierShiftNumber();
                    CashCacheRow cash = TradeSettings.TradeCacheService.Cash.GetItem(cashDesk, true);
                    if (string.IsNullOrWhiteSpace(cashierShiftNumber))
                    {
                        throw new ASException(string.Format(Resources.CashierShiftNotExistWithDefaultCashdesk, cashDesk + " - " + cash.Caption));
                    }
                    // The postponed-document check runs only when that parameter is on. It then
                    // asks the server about postponed sale documents for this desk and shift.
                    if (Settings.ParametersService.NotAllowCloseCashierShiftWhenHavePostponedDocs() &&
                        TradeSettings.CreateTradeClient().CommonServices.ExistPostponedSaleDocsWithCashierShift(cashDesk, cashierShiftNumber))
                    {
                        throw new ASException(Resources.ExistPostponedSaleDocs);
                    }
                    // The directory key is the JSON form of RowKey(desk, shift number), for
                    // example the desk code and shift number serialized as one JSON object.
                    string key = System.Text.Json.JsonSerializer.Serialize(new CashierShiftCacheRow.RowKey(cashDesk, cashierShiftNumber));
                    Common.Models.Directories.CashierShift cashierShift = Settings.DirectoryService.Load<Common.Models.Directories.CashierShift>(DirectoryTypeSE.CashierShift.Value, key, true);
                    // Only EndDate is changed; the start date and initial remain loaded with the
                    // record are stored back as they were.
                    cashierShift.EndDate = date;
                    Settings.DirectoryService.Store(cashierShift, new() { WithoutAccessCheck = true }, false);
                    var notification = new Core.UI.ToastNotificationViewModel
                    {
                        Caption = Resources.CashierShift,
                        HistoryItem = new(Core.UI.StandartWindow.HistoryItem.ItemCategory.Common),
                        Image = ImageService.GetImage("accept_32.svg"),
                        Text = string.Format(Resources.CashierShiftWasClosedSuccessfully, cashierShift.CashDesk + " - " + cash.Caption
                        , cashierShift.ShiftNumber),
                    };
                    notification.HistoryItem.Icon = "accept_16.svg";
                    notification.HistoryItem.Type = 101;
                    notification.HistoryItem.Description = notification.Caption;
                    notification.HistoryItem.Details = notification.Text;
                    Settings.HostingEnvironment.ShowNotificationAsync(notification);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
                return false;
            }
        }

        public static bool ExistsOpenedCashierShift()
        {
            var currentShiftNumber = GetOpenCashierShiftNumber();
            // Null, empty or whitespace all count as no open shift.
            return !string.IsNullOrWhiteSpace(currentShiftNumber);
        }

        public static string GetOpenCashierShiftNumber()
        {
            if (Settings.IsOffline)
            {
                // Offline, the last number cached by an online call is returned; it may be null if
                // none was cached.
                return TradeSettings.LocalDBService.OpenCashierShiftNumber;
            }
            var result = TradeSettings.CreateTradeClient().CommonServices.GetOpenCashierShiftNumberByCashDesk(Settings.ParametersService.DefaultCash());
            // The result is cached even when it is null or empty, so a later offline call also
            // sees no open shift.
            TradeSettings.LocalDBService.OpenCashierShiftNumber = result;
            return result;
        }

        public static DateTime? GetOpenCashierShiftBeginDate(string currentShiftNum)
        {
            if (Settings.IsOffline)
            {
                return TradeSettings.LocalDBService.OpenCashierShiftBeginDate;
            }
            // The cache key pairs the default desk with the given shift number.
            var cashierShift = TradeSettings.TradeCacheService.CashierShift.GetItem(
                new CashierShiftCacheRow.RowKey(Settings.ParametersService.DefaultCash(), currentShiftNum), false);
            // A missing cache item gives null rather than an exception, and that null is cached
            // like a real date.
            var result = cashierShift?.StartDate;
            TradeSettings.LocalDBService.OpenCashierShiftBeginDate = result;
            return result;
        }
    }
}

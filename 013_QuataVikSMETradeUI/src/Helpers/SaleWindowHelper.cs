/*
 * Holds sale-window helpers that read a value online and mirror it into the local database, so
 * offline mode can answer from the last stored copy. It also holds the event argument classes and
 * enums the quick-launch panel and sale window use for buttons, print modes and focused fields.
 */
using System;
using System.Collections.Generic;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Core.UI;

namespace QuataVik.SME.Trade.UI.Helpers;

public static class SaleWindowHelper
{
    /// <summary>
    /// Offline, returns the flag saved by the last online call; online, looks up the default
    /// storage in the trade cache and stores the answer for later offline use.
    /// </summary>
    public static bool IsDefaultStorageRetail()
    {
        if (Settings.IsOffline)
        {
            return TradeSettings.LocalDBService.IsDefaultStorageRetail;
        }
        
        var storage = TradeSettings.TradeCacheService.Storage.GetItem(Settings.ParametersService.DefaultStorage());
        
        // A storage missing from the cache counts as non-retail.
        var isDefaultStorageRetail = storage?.Retail ?? false;
        TradeSettings.LocalDBService.IsDefaultStorageRetail = isDefaultStorageRetail;
        
        return isDefaultStorageRetail;
    }

    /// <summary>
    /// Online, asks the document service for the next number of this type at the default cash desk
    /// and records it locally; offline, the local database supplies the number instead.
    /// </summary>
    public static KeyValuePair<string, DocNumOfferSource> GetNextDocumentNumberAndRefreshOfflineIfNeeded(DocumentTypeSE docType)
    {
        if (Settings.IsOffline)
        {
            return TradeSettings.LocalDBService.GetNextDocumentNumber(docType);
        }

        var nextDocNumber = Settings.DocumentService.GetNextDocNum((short)docType,
            Settings.ParametersService.DefaultCash());
    
        TradeSettings.LocalDBService.SetNextDocumentNumber(docType, nextDocNumber);

        return nextDocNumber;
    }

    /// <summary>
    /// Turns null, empty or whitespace text from the getter into null, so only text with visible
    /// characters is returned.
    /// </summary>
    public static string? TooltipOrNull(Func<string> getter)
    {
        var value = getter.Invoke();
        return !string.IsNullOrWhiteSpace(value) ? value : null;
    }

    #region EventArgs

    /// <summary>
    /// Параметры события нажатия кнопок панели быстрого запуска
    /// </summary>
    public class ButtonClickEventArgs : EventArgs
    {
        public ButtonCommands ButtonCommand;
        /// <summary>
        /// Base arguments that name which quick-launch button was pressed; the derived classes add
        /// the button text or print settings.
        /// </summary>
        public ButtonClickEventArgs(ButtonCommands buttonCommand)
        {
            ButtonCommand = buttonCommand;
        }
    }

    /// <summary>
    /// Параметры события нажатия кнопок панели быстрого запуска (цифровая кнопка)
    /// </summary>
    public class ButtonNumericClickEventArgs : ButtonClickEventArgs
    {
        /// <summary>
        /// Текст именованной кнопки
        /// </summary>
        public string ButtonText;
        /// <summary>
        /// Digit buttons use this overload, which always tags the event as Numeric; the other
        /// overload lets any command carry text.
        /// </summary>
        public ButtonNumericClickEventArgs(string buttonText): base(ButtonCommands.Numeric)
        {
            ButtonText = buttonText;
        }

        public ButtonNumericClickEventArgs(ButtonCommands buttonCommand, string buttonText) : base(buttonCommand)
        {
            ButtonText = buttonText;
        }
    }

    /// <summary>
    /// Параметры события нажатия кнопок панели быстрого запуска (кнопка печати)
    /// </summary>
    public class PrintButtonClickEventArgs : ButtonClickEventArgs
    {
        /// <summary>
        /// Шаблон печати документа
        /// </summary>
        public string PrintTemplate;
        /// <summary>
        /// количество копий
        /// </summary>
        public short PrintCopies;

        /// <summary>
        /// Always tagged as Print, carrying the chosen template and copy count.
        /// </summary>
        public PrintButtonClickEventArgs(string template, short copies) : base(ButtonCommands.Print)
        {
            PrintTemplate = template;
            PrintCopies = copies;
        }
    }
    #endregion

    /// <summary>
    /// Members have no explicit values, so they number from zero in declared order; inserting or
    /// reordering members changes the value of every member after it.
    /// </summary>
    public enum ButtonCommands
    {
        Exit,
        Print,
        PrintWithCount,
        PrintCheck,

        Return,
        Defer,
        Continue,
        Save,
        Card,
        UseBonus,
        AddToBonus,
        ClearBonus,
        Code,
        BarCode,
        QTY,
        Price,
        DeleteRow,
        BackSpace,
        CompleteAmount,

        C,
        Numeric,
        ClearPayment,
        NotCash,
        Cash,
        MTFavorites,
        SelectMT,
        FocusOnInputField,
        FromPrePay,
        CreditSale,
        Other,
        SaleConsultant,
        PrePayECR,
        PrePayRetECR,
        TaxCode,
        FindBuyer,
        LastECRCheck,
        CashIn,
        CashOut,
        NewBuyer,
        Discount,
        QtyPlus,
        QtyMinus,
        QtyUnit,
        EMarkReceipt,
        SalesDocumentsHistory,
    }

    public enum PrintMode
    {
        Cash = 1,
        ByCard = 2
    }

    /// <summary>
    /// Stored as a byte, with None as zero meaning no field has focus.
    /// </summary>
    public enum CurrentFocusedField : byte
    {
        None = 0,
        Quantity = 1,
        SalePrice = 2,
        SaleSumm = 3,
        Marking = 4
    }

    public enum CurrentFocusedDiscountControlField : byte
    {
        None = 0,
        DiscountPercent = 1,
        DiscountSumm = 2,
        DiscountedSumm = 3
    }
}

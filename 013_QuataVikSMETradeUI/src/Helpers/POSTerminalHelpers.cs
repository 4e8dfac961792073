/*
 * Turns a cash desk's POS terminal settings into captions, codes and numbered list items for the
 * UI. Device codes are strings. A smart enum maps a code to its caption, and a switch maps a
 * caption back to a code. GetPOSInfoByCashDesk reads the desk from the trade cache and wraps each
 * qualifying non-cash entry in a POSAcquiringInfoAsListItem, whose ToString builds its label from
 * the partner cache. IsActivePOSTerminal reads the same cache to see whether the desk has a device
 * with code "2" or "4".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Helpers
{
    public class POSTerminalHelpers
    {
        /// <summary>
        /// Any code the smart enum does not recognise gives the None caption instead of an
        /// exception.
        /// </summary>
        public static string GetPOSTerminalTypeCaptionByCode(string code)
        {
            if (POSTerminalTypesSE.TryFromValue(code, out POSTerminalTypesSE posType))
            {
                return posType.Caption;
            }

            return POSTerminalTypesSE.None.Caption;
        }

        public static string GetPOSTerminalTypeCodeByCaption(string caption)
        {
            // Reverses the caption lookup for the listed devices. The first case needs a when
            // guard because a resource value is not a compile-time constant, and any caption that
            // does not match falls through to "0".
            switch (caption)
            {
                case var _ when caption == QuataVik.SME.Trade.Common.Resources.ECRPOS:
                    return "1";
                case "ARCUS 2 POS (Ingenico/SUNMI)":
                    return "2";
                case "Ixvotra Pay POS (Feitian)":
                    return "4";
                default:
                    return "0";
            }
        }

        /// <summary>
        /// Read-only snapshot of one non-cash entry of a cash desk plus its 1-based position in the
        /// list. The entry's ECRPaymentMethod is exposed as NonCashPaymentMethod.
        /// </summary>
        public class POSAcquiringInfoAsListItem
        {
            public string Caption { get; private set; }
            public string Device { get; private set; }
            public string Partner { get; private set; }
            public string Contract { get; private set; }
            public int Index { get; private set; }
            public string POSTerminalID { get; private set; }
            public string POSTerminalAddress { get; private set; }
            public short NonCashPaymentMethod { get; private set; }

            public POSAcquiringInfoAsListItem(CashCacheRow.NonCashInfo cashInfo, int index)
            {
                Caption = cashInfo.Caption;
                Device = cashInfo.Device;
                Partner = cashInfo.Partner;
                Contract = cashInfo.Contract;
                POSTerminalID = cashInfo.POSTerminalID;
                POSTerminalAddress = cashInfo.POSTerminalAddress;
                NonCashPaymentMethod = cashInfo.ECRPaymentMethod;
                Index = index;
            }

            public override string ToString()
            {
                var code = "";

                // If the partner code is not in the partner cache, the label is an empty string.
                var partner = TradeSettings.TradeCacheService.Partner.GetItem(Partner, false);
                if (partner is not null)
                {
                    // Device holds a terminal type code, so an unknown code gives the None
                    // caption. The parenthesised suffix is left off only when that caption is
                    // blank.
                    var partnerCaption = GetPOSTerminalTypeCaptionByCode(Device);

                    // Example: index 2, empty Caption, partner "Bank", device "4" gives "2. Bank
                    // (Ixvotra Pay POS (Feitian))".
                    code = Index.ToString() + ". " + (string.IsNullOrWhiteSpace(Caption) ? partner.Caption : Caption) + (!string.IsNullOrWhiteSpace(partnerCaption) ? " (" + partnerCaption + ")" : "");
                }

                return code;
            }
        }

        /// <summary>
        /// Returns an empty list, never null, when no cached cash desk has the given code.
        /// </summary>
        public static IEnumerable<POSAcquiringInfoAsListItem> GetPOSInfoByCashDesk(string cashDesk)
        {
            var result = new List<POSAcquiringInfoAsListItem>();

            var cash = TradeSettings.TradeCacheService.Cash.GetList().FirstOrDefault(x => x.Code == cashDesk);
            if (cash is null)
            {
                return result;
            }

            // Only dictionary keys 5 to 8 are read, always in that order. An entry with a blank
            // Partner is skipped and does not use up a number. Example: keys 5 and 7 blank, 6 and
            // 8 filled gives items numbered 1 and 2.
            var index = 1;
            if (cash.NonCashInfoDict.TryGetValue(5, out var arca1CashInfo) && !string.IsNullOrWhiteSpace(arca1CashInfo.Partner))
            {
                result.Add(new POSAcquiringInfoAsListItem(arca1CashInfo, index));
                index += 1;
            }
            if (cash.NonCashInfoDict.TryGetValue(6, out var arca2CashInfo) && !string.IsNullOrWhiteSpace(arca2CashInfo.Partner))
            {
                result.Add(new POSAcquiringInfoAsListItem(arca2CashInfo, index));
                index += 1;
            }
            if (cash.NonCashInfoDict.TryGetValue(7, out var ameria1CashInfo) && !string.IsNullOrWhiteSpace(ameria1CashInfo.Partner))
            {
                result.Add(new POSAcquiringInfoAsListItem(ameria1CashInfo, index));
                index += 1;
            }
            if (cash.NonCashInfoDict.TryGetValue(8, out var ameria2CashInfo) && !string.IsNullOrWhiteSpace(ameria2CashInfo.Partner))
            {
                result.Add(new POSAcquiringInfoAsListItem(ameria2CashInfo, index));
                index += 1;
            }

            return result;
        }

        public static bool IsActivePOSTerminal(string cashDesk)
        {
            var cash = TradeSettings.TradeCacheService.Cash.GetList().FirstOrDefault(x => x.Code == cashDesk);
            if (cash is null)
            {
                return false;
            }

            // Scans every entry of NonCashInfoList, not just keys 5 to 8. It is false when the
            // desk code is not in the cache.
            return cash.NonCashInfoList.Any(x => x.Device == "2" || x.Device == "4");
        }
    }
}

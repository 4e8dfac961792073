/*
 * Turns one terminal row into a tab-separated line of barcode, name, price and code for a
 * CipherLab terminal, priced by the handler's price type, chosen unit and date.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI;
using System.Linq;
using System.Text;
using static QuataVik.SME.Common.Extensions.StringExtensions;

namespace QuataVik.SME.Trade.UI.Devices.Terminal
{
    public class CipherLabHandler : TerminalHandler
    {
        public override string Brand => TerminalTypesSE.CipherLab.Name;
        public override bool SerializationImplemented => true;

        protected override string Serialize(TerminalRow sourceRow)
        {
            // _alternativeUnit decides which unit drives both the price request and the barcode
            // lookup.
            var qntUnit = _alternativeUnit ? sourceRow.AlternativeUnit : sourceRow.Unit;
            var price = TradeSettings.CreateTradeClient().CommonServices.GetPrice(_priceType, sourceRow.Id, qntUnit, _date.ToDateOnly());
            // A null barcode triggers one cache lookup; the result, or "" when none is found, is
            // stored on the row so later calls skip the lookup.
            if (sourceRow.BarCode == null)
            {
                var barCode = TradeSettings.TradeCacheService.Material.GetBarCode(sourceRow.Id, qntUnit);
                sourceRow.BarCode = barCode?.BarCode ?? "";
            }
            // Rows without a barcode yield an empty string instead of a line.
            if (!string.IsNullOrWhiteSpace(sourceRow.BarCode))
            {
                StringBuilder sb = new StringBuilder();
                // Field order is barcode, name, price, code, each separated by a tab; name and
                // code are trimmed and passed through TranslitArmenian.
                sb.Append(sourceRow.BarCode.Mid(1, 20)).Append("\t")
                .Append(sourceRow.Name.Trim().TranslitArmenian().Mid(1, 50)).Append("\t")
                .Append(price.Price.NumberFormat(16, 2).Mid(1, 10)).Append("\t")
                .Append(sourceRow.Code.Trim().TranslitArmenian().Mid(1, 20));
                return sb.ToString();
            }
            else
                return string.Empty;
        }
    }
}

/*
 * Writes and reads Honeywell terminal files. Serialize turns a row into one semicolon-separated
 * record starting with "P", priced by the handler's price type, chosen unit and date. Deserialize
 * reads a file line by line and turns each non-blank line into a row holding only a barcode and a
 * quantity.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace QuataVik.SME.Trade.UI.Devices.Terminal
{
    public class HoneywellHandler : TerminalHandler
    {
        public override string Brand => TerminalTypesSE.Honeywell.Name;
        public override bool SerializationImplemented => true;
        public override bool DeserializationImplemented => true;
        /// <summary>
        /// Lets the open dialog offer .dat or .txt files.
        /// </summary>
        public override string FilesFilter { get => "Dat Files (*.dat)|*.dat|Text Files (*.txt)|*.txt"; }

        protected override string Serialize(TerminalRow sourceRow)
        {
            // _alternativeUnit picks the unit used for both the price and the barcode lookup.
            var qntUnit = _alternativeUnit ? sourceRow.AlternativeUnit : sourceRow.Unit;
            var price = TradeSettings.CreateTradeClient().CommonServices.GetPrice(_priceType, sourceRow.Id, qntUnit, _date.ToDateOnly());

            // A null barcode means not yet looked up; storing "" when nothing is found keeps later
            // calls from repeating the lookup.
            if (sourceRow.BarCode == null)
            {
                var barCode = TradeSettings.TradeCacheService.Material.GetBarCode(sourceRow.Id, qntUnit);
                sourceRow.BarCode = barCode?.BarCode ?? "";
            }
            if (!string.IsNullOrWhiteSpace(sourceRow.BarCode))
            {
                StringBuilder sb = new StringBuilder();
                // Produces P;barcode;name;price;quantity followed by three empty fields, e.g.
                // "P;123;Milk;<price>;<qty>;;;". Rows without a barcode return an empty string
                // instead.
                sb.Append("P").Append(";")
                .Append(sourceRow.BarCode.Mid(1, 64)).Append(";")
                .Append(sourceRow.Name.Trim().Mid(1, 128)).Append(";")
                .Append(price.Price.NumberFormat(16, 2)).Append(";")
                .Append(sourceRow.Quantity.Value.NumberFormat(16, 3)).Append(";")
                .Append(";").Append(";");
                return sb.ToString();
            }
            else
                return string.Empty;
        }

        public override IEnumerable<TerminalRow> Deserialize(string fileName)
        {
            // Blank lines are skipped and not counted, so a blank second line makes the third file
            // line number 2.
            int lineNumber = 1;
            List<TerminalRow> rows = [];
            using (StreamReader sr = new StreamReader(fileName))
            {
                while (sr.Peek() != -1)
                {
                    var line = sr.ReadLine();
                    if(!string.IsNullOrWhiteSpace(line))
                    {
                        var rowDeserialized = DeserializeLine(line);
                        // Only parsed rows receive a LineNumber, but every non-blank line advances
                        // the counter.
                        if (rowDeserialized != null)
                        {
                            rowDeserialized.LineNumber = lineNumber;
                        }
                        rows.Add(rowDeserialized);
                        lineNumber++;
                    }
                }
            } 
            return rows;

        }

        private TerminalRow DeserializeLine(string line)
        {
            var parts = line.Split(";");
            // Accepts only lines with exactly three ';'-separated parts and ignores the first:
            // "X;4600123;2.5" gives barcode "4600123" and quantity 2.5, while any other part count
            // returns null.
            if (parts.Length == 3)
            {
                var recievedTerminalRow = new TerminalRow()
                {
                    BarCode = parts[1].Trim(),
                };
                // decimal.TryParse follows the current culture; an unparsable quantity leaves
                // Quantity unset and the row is still returned.
                if (decimal.TryParse(parts[2], out decimal quantity))
                    recievedTerminalRow.Quantity = quantity.RoundAs(3);
                return recievedTerminalRow;
            }
            return null;
        }

    }
}

/*
 * Exports a list of goods to a file for an electronic scale. Export stores the goods, prices and
 * the naming and code options in protected properties, takes the target path from its argument or
 * a save dialog, and builds the text as header, then one line per good from the subclass's
 * SerializeGood, then footer. It writes that text in the format chosen by ExportedFileExtension.
 * Subclasses must supply ScaleType and SerializeGood and may override the extension, header,
 * footer, body and writer. The lookup helpers read the stored state, so they give meaningful
 * results only while an Export call is running.
 */
using QuataVik.ElScaleConnector;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using Excel = Microsoft.Office.Interop.Excel;
using System.Xml;
using System.Xml.Serialization;
using System.Data;
using QuataVik.SME.Trade.UI.DropDown;
using System.Reflection;
using QuataVik.SME.Trade.UI.CustomUIElements;

namespace QuataVik.SME.Trade.UI.Devices
{
    public abstract class ElScaleExportExtensionHandler
    {
        /// <summary>
        /// Price rows passed to Export, read only through GetPriceByGoodIDAndUnit.
        /// </summary>
        private List<PricesDataProvider.DataRow> Prices { get; set; }
        protected List<MaterialCacheRow> Goods { get; set; }
        protected string NameInterpretation { get; set; }
        protected string WeightItemUnit { get; set; }
        protected string WeightItemPrefix { get; set; }
        protected string PieceItemUnit { get; set; }
        protected string PieceItemPrefix { get; set; }
        protected string ExportedFileFullPath { get; set; }
        protected string ExportNextCode { get; set; }
        public abstract string ScaleType { get; }
        /// <summary>
        /// The extension feeds both the save dialog filter and the writer choice in WriteToFile, so
        /// an override must be one of .txt, .xls, .xlsx or .xml.
        /// </summary>
        public virtual string ExportedFileExtension => ".txt";
        public virtual string ExportedFileDescription => "Text Documents";
        public virtual string ExportedFileName => "ExportedForScale";
        /// <summary>
        /// Returns false without writing when neither the argument nor the dialog gives a non-blank
        /// path; a non-empty filePath skips the dialog. All properties are assigned before the path
        /// check, so they hold this call's values even when it ends early.
        /// </summary>
        public bool Export(IExtensionUIComponents uiCompontents, List<MaterialCacheRow> goods, List<PricesDataProvider.DataRow> prices, string nameInterpretation, string weightItemUnit, string weightItemPrefix, string pieceItemUnit, string pieceItemPrefix, string exportNextCode, string filePath = "")
        {
            Goods = goods;
            Prices = prices;
            NameInterpretation = nameInterpretation;
            WeightItemUnit = weightItemUnit;
            WeightItemPrefix = weightItemPrefix;
            PieceItemUnit = pieceItemUnit;
            PieceItemPrefix = pieceItemPrefix;
            ExportNextCode = exportNextCode;
            if (string.IsNullOrEmpty(filePath))
            {
                ExportedFileFullPath = uiCompontents.ShowSaveFileDialog(ExportedFileExtension, $"{ExportedFileDescription}|*{ExportedFileExtension}", ExportedFileName);
            }
            else
            {
                ExportedFileFullPath = filePath;
            }
            if (string.IsNullOrWhiteSpace(ExportedFileFullPath))
            {
                return false;
            }
            // The whole file text is built in memory as header, body, footer, in that order,
            // before anything is written.
            var serialized = AddHeader() + AddBody() + AddFooter();
            WriteToFile(serialized);
            return true;
        }
        protected virtual string AddHeader()
        {
            return string.Empty;
        }
        protected virtual string AddFooter()
        {
            return string.Empty;
        }
        /// <summary>
        /// Each good becomes one line ending in a newline, in Goods order; an empty Goods list
        /// gives an empty body.
        /// </summary>
        protected virtual string AddBody()
        {
            StringBuilder sb = new StringBuilder();
            foreach (var good in Goods)
            {
                sb.AppendLine(SerializeGood(good));
            }
            return sb.ToString();
        }
        /// <summary>
        /// Any other extension throws NotImplementedException, after the text has already been
        /// built.
        /// </summary>
        protected virtual void WriteToFile(string serialized)
        {
            switch (ExportedFileExtension)
            {
                case ".txt":
                    WriteToText(serialized);
                    break;
                case ".xls":
                case ".xlsx":
                    WriteToExcel(serialized);
                    break;
                case ".xml":
                    WriteToXML(serialized);
                    break;
                default:
                    throw new NotImplementedException();
            }
        }
        private void WriteToText(string serialized)
        {
            using StreamWriter streamingWriter = File.CreateText(ExportedFileFullPath);
            streamingWriter.Write(serialized);
        }
        private void WriteToExcel(string serialized)
        {
            // Text reaches Excel through the clipboard: cells are set to text format ("@") before
            // the paste so values keep their typed form, and the clipboard is cleared before and
            // after, so its earlier contents are lost.
            var xlApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
            Excel.Workbook xlWorkBook = xlApp.Workbooks.Add();
            Excel.Worksheet xlWorkSheet = (Excel.Worksheet)xlWorkBook.Worksheets.Add();
            xlWorkSheet.Name = "PLU";
            xlWorkSheet.Cells.NumberFormat = "@";
            Clipboard.Clear();
            Clipboard.SetText(serialized);
            xlWorkSheet.Paste(Type.Missing, Type.Missing);
            Clipboard.Clear();
            xlWorkSheet.Columns.AutoFit();
            // Bolds row 1 from column 1 to the last used column, treating the first pasted line as
            // a header.
            Excel.Range headerRng = xlWorkSheet.Range[xlWorkSheet.Cells[1, 1], xlWorkSheet.Cells[1, xlWorkSheet.UsedRange.Columns.Count]];
            headerRng.Font.Bold = true;
            // Any existing file at the path is removed before SaveAs writes the new one.
            if (File.Exists(ExportedFileFullPath))
            {
                File.Delete(ExportedFileFullPath);
            }
            // Saved as xlExcel8, the Excel 97-2003 workbook format, whatever extension was chosen.
            xlWorkSheet.SaveAs(ExportedFileFullPath, Excel.XlFileFormat.xlExcel8);
            xlWorkBook.Close();
            xlApp.Quit();
        }
        private void WriteToXML(string serialized)
        {
            using (FileStream fs = new(ExportedFileFullPath, FileMode.Create))
            {
                var xws = new XmlWriterSettings()
                {
                    Encoding = Encoding.UTF8,
                    NamespaceHandling = NamespaceHandling.OmitDuplicates,
                    Indent = true,
                    OmitXmlDeclaration = false
                };
                using XmlWriter xw = XmlWriter.Create(fs, xws);
                XmlDocument doc = new XmlDocument();
                // serialized must be one well-formed XML document; LoadXml throws otherwise, after
                // FileMode.Create has already created the file.
                doc.LoadXml(serialized);
                // Adds a declaration with version 1.0, encoding UTF-8 and standalone "no" ahead of
                // the root element.
                doc.InsertBefore(doc.CreateXmlDeclaration("1.0", "UTF-8", "no"), doc.DocumentElement);
                doc.Save(xw);
            }
        }
        protected decimal GetPriceByGoodIDAndUnit(int goodID, string unit)
        {
            // When several rows match, the last one wins. QntUnit is trimmed but unit is not, so a
            // row with "kg  " matches "kg" but never "kg ". No match gives 0.
            var record = Prices.LastOrDefault(p => p.MTID == goodID && p.QntUnit.Trim().Equals(unit));
            if (record is null)
                return decimal.Zero;
            return record.Price;
        }
        protected string GetBarCodeByGoodIDAndUnit(int goodId, string unit)
        {
            // Reads the material cache for this good and unit; an empty string is returned when no
            // barcode is found.
            var record = TradeSettings.TradeCacheService.Material.GetBarCode(goodId, unit);
            if (record != null)
                return record.BarCode;
            return string.Empty;
        }
        protected string GetPLUCode(MaterialCacheRow good)
        {
            // "2" gives PLUCode as text (1234 becomes "1234") or an empty string when PLUCode is
            // null; "3" gives the barcode for the good's own unit; any other value, null included,
            // gives MTCode.
            switch (ExportNextCode)
            {
                default:
                    {
                        return good.MTCode;
                    }
                case "2":
                    {
                        if (good.PLUCode.HasValue)
                            return good.PLUCode.Value.ToString();
                        break;
                    }
                case "3":
                    {
                        return GetBarCodeByGoodIDAndUnit(good.Id, good.Unit);
                    }
            }
            return string.Empty;
        }
        protected string GetCaption(MaterialCacheRow good)
        {
            // "1" selects Caption, "2" FullCaption, and any other value, null included,
            // Description.
            switch (NameInterpretation)
            {
                case "1":
                    return good.Caption;
                case "2":
                    return good.FullCaption;
                default:
                    return good.Description;
            }
        }
        /// <summary>
        /// Produces the body line for one good; called once per good by AddBody.
        /// </summary>
        protected abstract string SerializeGood(MaterialCacheRow good);
    }
}

/*
 * Exports data to Excel through stored templates. Each method gathers values into an array and
 * downloads the default print template for its report type. It writes the template to a temporary
 * file, opens that file read-only in a new Excel instance and runs the template's Import macro
 * with the array and the header values. Alerts stay off during the macro run and are turned back
 * on afterwards, then the window is maximized and shown. The wait cursor set at the start is
 * cleared on every exit path. ExportPrice returns whether the export happened, while
 * ExportDiscountsDeclarationToExel reports failures through the shared error handler.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Trade.Client;
using static QuataVik.SME.Trade.Client.Data.Directories.Goods;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Helpers;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Resources = QuataVik.SME.Common.Resources;
using PrintTemplateDocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.PrintTemplateDocumentTypeSE;

namespace QuataVik.SME.Trade.UI.DataView.Reports
{
    public class ExcelReports
    {
        public static bool ExportPrice(DateOnly date, string type, string group, string mtCode, string itemsShowMode, string priceType, bool showAvailables)
        {
            try
            {
                // Column indexes of the fixed fields; columns from 9 onward hold one price column
                // per selected price type.
                const int colName = 0;
                const int colQntUnit = 1;
                const int colMTCode = 2;
                const int colDescr = 3;
                const int colFullCaption = 4;
                const int colGroup = 5;
                const int colCountry = 6;
                const int colProducer = 7;
                const int colBarCode = 8;

                // Positions in the titles array that the macro receives together with the data.
                const int titleCompanyName = 0;
                const int titleCompanyAddress = 1;
                const int titleCompanyTelephone = 2;
                const int titleDate = 3;
                const int titlePriceList = 4;

                Mouse.OverrideCursor = Cursors.Wait;

                Application excel = new ApplicationClass();
                Microsoft.Office.Interop.Excel.Workbook? eWorkBook;
                string[] titles = new string[5];
                // Price types chosen by the caller; their count widens the grid. With two types
                // selected, fieldCount is 11 and the grid gets 12 columns.
                List<string> cacheColumns = priceType.SplitSelected();
                int fieldCount = 9 + cacheColumns.Count;
                object[,] nums;
                MaterialCacheRow? material = TradeSettings.TradeCacheService.Material.GetItem(mtCode, false);
                // Captions for the price-list columns, keyed by price type, used only for the
                // header row.
                var priceTypesForColumns = PriceHelper.GetPriceTypesForPriceListColumns("");

                PriceListDataProvider.Param param = new PriceListDataProvider.Param()
                {
                    PriceListDate = date,
                    Type = type,
                    Group = group,
                    MTCode = mtCode,
                    ItemsShowMode = itemsShowMode,
                    PriceTypes = priceType,
                    ShowAvailables = showAvailables,
                };
                // An empty result returns false with the cursor restored, before any template is
                // fetched or workbook opened.
                var data = new PriceListDataProvider(TradeSettings.CreateTradeClient()).GetRows(param, false);
                if (data.Count == 0)
                {
                    Mouse.OverrideCursor = null;
                    return false;
                }
                // The first index is the column and the second is the row. Row 0 holds the
                // headers, so data row i goes to grid row i + 1.
                nums = new object[fieldCount + 1, data.Count + 1];

                //заполняем заголовки колонок
                nums[colName, 0] = Resources.Name;
                nums[colQntUnit, 0] = Common.Resources.QntUnit;
                nums[colMTCode, 0] = Resources.Code;
                nums[colDescr, 0] = Resources.Specification;
                nums[colFullCaption, 0] = Resources.FullCaption;
                nums[colGroup, 0] = Resources.Group;
                nums[colCountry, 0] = Resources.Country;
                nums[colProducer, 0] = Resources.Producer;
                nums[colBarCode, 0] = Resources.BarCode;
                // The header position advances for every selected type, and a type without a
                // caption leaves its header cell empty.
                int sgciColumn0count = 9;
                foreach (string pt in cacheColumns)
                {
                    if (priceTypesForColumns.TryGetValue(pt, out var caption))
                    {
                        nums[sgciColumn0count, 0] = caption;
                    }
                    sgciColumn0count++;
                }

                // Maps each price type code to its position in a row's Values. Codes are sorted
                // and the nth one (counting from 0) gets 2n + 1, so sorted codes A, B and C map to
                // 1, 3 and 5.
                var nameToNumDict = TradeSettings.TradeCacheService.PriceType.GetList()
                                       .OrderBy(p => p.Code)
                                       .Select((pt, idx) => new { Code = pt.Code, Index = idx })
                                       .ToDictionary(x => x.Code, x => x.Index * 2 + 1);

                //заполняем данными
                for (int i = 0; i < data.Count; i++)
                {
                    nums[colName, i + 1] = data[i].Caption;
                    nums[colQntUnit, i + 1] = data[i].UnitCaption;
                    nums[colMTCode, i + 1] = data[i].MTCode;
                    nums[colDescr, i + 1] = data[i].Descr;
                    nums[colFullCaption, i + 1] = data[i].FullCaption;
                    nums[colGroup, i + 1] = data[i].Group;
                    nums[colCountry, i + 1] = data[i].Country;
                    nums[colProducer, i + 1] = data[i].Producer;
                    nums[colBarCode, i + 1] = data[i].BarCode;
                    // The column counter restarts at 9 for each row and advances only for codes
                    // found in the map; a code missing from the map writes no cell.
                    sgciColumn0count = 9;
                    foreach (string pt in cacheColumns)
                    {
                        if (nameToNumDict.TryGetValue(pt, out int cellIndex))
                        {
                            nums[sgciColumn0count, i + 1] = data[i].Values[cellIndex];
                            sgciColumn0count++;
                        }
                    }
                }

                //заполняем реквезиты для шапки
                titles[titleCompanyName] = Settings.ParametersService.CompanyName();
                // Company name, address and phone fill the first three title slots from the
                // parameters service, followed by the date and the price-list caption.
                titles[titleCompanyAddress] = Settings.ParametersService.CompanyAddress();
                titles[titleCompanyTelephone] = Settings.ParametersService.PhoneNumber();
                titles[titleDate] = date.ToDateTime().DateToSymbol(false, true);
                titles[titlePriceList] = Resources.PriceList;

                // выгружаем файл
                string tmpFileName = "Prices_" + date.FormatDDMMYY().Replace("/", "");
                // Slashes are stripped from the formatted date so that it can be part of the temp
                // file name prefix.
                string sFileName = Settings.GetTempFileNameByPrephix(tmpFileName, ".tmp");

                // Downloads the default price-list template as bytes. The document-type value is
                // parsed to short, so a non-numeric value throws and ends in the catch below.
                byte[] templateFile = Settings.CreateApiClient().TemplateRoutes.ExportFile(Settings.CoreCacheService.Template.GetDefaultPrintTemplate(short.Parse(PrintTemplateDocumentTypeSE.PriceList.Value), false).Name, PrintTemplateTypeSE.Doc.Value);

                // The template is written to the temp file and opened from there; the third
                // argument to Workbooks.Open opens it read-only.
                System.IO.File.WriteAllBytes(sFileName, templateFile);


                // выводим в новый документ
                eWorkBook = excel.Workbooks.Open(sFileName, Type.Missing, true, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                // Alerts are suppressed while the workbook's ModCommon.Import macro receives the
                // grid and the five titles.
                eWorkBook.Application.DisplayAlerts = false;
                eWorkBook.Application.Run(eWorkBook.Name + "!ModCommon.Import", nums, titles);

                eWorkBook.Application.DisplayAlerts = true;
                // Excel becomes visible only after the macro has filled the workbook.
                eWorkBook.Application.ActiveWindow.WindowState = XlWindowState.xlMaximized;
                eWorkBook.Application.Visible = true;
                Mouse.OverrideCursor = null;
                return true;
            }
            catch
            {
                // Any failure, including one from Excel or from the template download, clears the
                // cursor and returns false without reporting the error.
                Mouse.OverrideCursor = null;
                return false;
            }
        }

        /// <summary>
        /// Fills one row per selected item with its name, its formatted discount, and the same
        /// period start and end dates. The grid then goes, with the company name and tax code, to
        /// the discounts-declaration template's modCommon.Import macro.
        /// </summary>
        public static void ExportDiscountsDeclarationToExel(DateOnly dateBegin, DateOnly dateEnd, List<DataRow> selectedGoods)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // Unlike ExportPrice, this grid is row-first: the first index is the item and the
                // second is one of the four columns below.
                string[,] reportData = new string[selectedGoods.Count, 4];
                
                int NameCol = 0;
                int PriceCol = 1;
                int DateBeginCol = 2;
                int DateEndCol = 3;

                for (int i = 0; i < selectedGoods.Count; i++)
                {
                    reportData[i, NameCol] = selectedGoods[i].Name;
                    reportData[i, PriceCol] = selectedGoods[i].Discount.CurrencyFormat(6, 2);
                    reportData[i, DateBeginCol] = dateBegin.FormatDDMMYY();
                    reportData[i, DateEndCol] = dateEnd.FormatDDMMYY();
                }

                Application excel = new ApplicationClass();

                // The temp file prefix uses today's date, not the period dates.
                string tmpFileName = "DiscountsDeclaration_" + DateTime.Now.FormatDDMMYY().Replace("/", "");
                string sFileName = Settings.GetTempFileNameByPrephix(tmpFileName, ".tmp");

                byte[] templateFile = Settings.CreateApiClient().TemplateRoutes.ExportFile(Settings.CoreCacheService.Template.GetDefaultPrintTemplate(short.Parse(PrintTemplateDocumentTypeSE.DiscountsDeclaration.Value), false).Name, PrintTemplateTypeSE.Doc.Value);

                System.IO.File.WriteAllBytes(sFileName, templateFile);

                Microsoft.Office.Interop.Excel.Workbook? eWorkBook;

                // выводим в новый документ
                eWorkBook = excel.Workbooks.Open(sFileName, Type.Missing, true, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                eWorkBook.Application.DisplayAlerts = false;
                // The macro receives three arguments: the grid, the company name and the tax code.
                eWorkBook.Application.Run(eWorkBook.Name + "!modCommon.Import", reportData, Settings.ParametersService.CompanyName(), Settings.ParametersService.TaxCode());

                eWorkBook.Application.DisplayAlerts = true;
                eWorkBook.Application.ActiveWindow.WindowState = XlWindowState.xlMaximized;
                eWorkBook.Application.Visible = true;
                Mouse.OverrideCursor = null;
            }
            catch (Exception ex)
            {
                // On an error the cursor is cleared first, and the exception then goes to the
                // shared error handler.
                Mouse.OverrideCursor = null;
                Settings.ErrorHandler(ex, true);
            }
        }
    }
}

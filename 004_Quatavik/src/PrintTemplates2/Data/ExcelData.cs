/*
 * Holds what ExcelDataExporter writes: the data as a DataTable, the workbook settings, and
 * per-column options keyed by column name. The constructor replaces all three default instances,
 * so null arguments stay null.
 */
using System.Collections.Generic;
using System.Data;

namespace Quatavik.PrintTemplates2.Data
{
    public class ExcelData
    {
        public ExcelSettings Settings { get; } = new ExcelSettings();

        public DataTable Data { get; } = new DataTable();

        public Dictionary<string, DataColumnOptions> ColumnsOptions { get; } = new Dictionary<string, DataColumnOptions>();

        public ExcelData(DataTable dataTable, ExcelSettings excelSettings, Dictionary<string, DataColumnOptions> options)
        {
            Data = dataTable;
            Settings = excelSettings;
            ColumnsOptions = options;
        }
    }
}

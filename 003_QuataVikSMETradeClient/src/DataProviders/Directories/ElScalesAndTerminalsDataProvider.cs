/*
 * Provider for the directory of electronic scales and terminals. Its row carries identity fields,
 * export settings and label counters, and exposes Code as the key for update matching and lookup.
 * Unlike the report providers, its constructor takes an ApiClient.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.DataProviders.Directories
{
    public class ElScalesAndTerminalsDataProvider : DataProvider<ElScalesAndTerminalsDataProvider.DataRow, ElScalesAndTerminalsDataProvider.Param>
    {
        public override string Name => "ElScalesAndTerminals";

        public ElScalesAndTerminalsDataProvider(ApiClient client) : base(client) { }
        /// <summary>
        /// GetKey, GetCode and Matched all use Code, so rows are keyed by code; GetName returns
        /// Name.
        /// </summary>
        public class DataRow : ExtendableRow, IMatchedUpdateKey, IRowWithKey
        {
            public string Code { get; set; } = null!;
            public string Name { get; set; } = null!;
            public string ElType { get; set; } = null!;
            public string ElTypeCaption { get; set; } = null!;
            public string ElModel { get; set; } = null!;
            public string ElModelCaption { get; set; } = null!;
            public bool IsActive { get; set; }
            public string AsNameChoose { get; set; } = null!;
            public string AsCodeExport { get; set; } = null!;

            /// <summary>
            /// The nullable export settings below may be left unset, while the bools and the four
            /// label and barcode counters start at false and 0.
            /// </summary>
            public string? Group { get; set; }
            public string? Segment { get; set; }
            public string? PriceList { get; set; }
            public bool ExportForAdditionalQntUnit { get; set; }
            public string? ExportFile { get; set; }
            public string? Password { get; set; }
            public DateTime? ExportDate { get; set; }
            public bool DeleteAllItemsBeforeExporting { get; set; }
            public bool IsSelected { get; set; }
            public int WeightLabelN { get; set; }
            public int WeightBarCodeN { get; set; }
            public int PieceLabelN { get; set; }
            public int PieceBarCodeN { get; set; }

            public string GetName() => Name;
            public string GetCode() => Code;
            public object GetKey() => Code;

            /// <summary>
            /// The key is cast to string, so a non-string key throws; a null key gives false unless
            /// Code is itself null.
            /// </summary>
            public bool Matched(object key)
            {
                return (string)key == Code;
            }
        }
        public class Param
        {
            /// <summary>
            /// ElType starts as an empty string, and ShowOnlyActives starts as false.
            /// </summary>
            public string ElType { get; set; } = string.Empty;
            public bool ShowOnlyActives { get; set; }
        }
    }
}

/*
 * Supplies price types for a drop-down. Execute can refresh the price-type cache first. It keeps
 * only the price types whose currency code appears in the requested CurrCode text. It copies each
 * one into a DataRow, including its TS bytes, and sorts the rows by Code.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Trade.Common.Models.Caches;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
    public class PriceTypeDataProvider : DataProvider<PriceTypeDataProvider.DataRow, PriceTypeDataProvider.Param>
    {
        public override string Name => "PriceType";

        public PriceTypeDataProvider() : base(null!) { }

        public override Schema GetSchema()
        {
            var schema = new Schema()
            {
                Name = Name,
                Caption = Trade.Common.Resources.PriceType
            };
            var columns = new List<Column>()
            {
                new() { Name = "Code", Caption = SME.Common.Resources.Code, Source = "Code" },
                new() { Name = "Caption", Caption = SME.Common.Resources.Name, Source = "Caption" },
                new() { Name = "CurrCode", Caption = SME.Common.Resources.Curr, Source = "CurrCode" },
                new() { Name = "Round", Caption = SME.Common.Resources.DegreeOfRound, Source = "Round" },
                new() { Name = "VAT", Caption = SME.Common.Resources.CostWithInVAT, Source = "VAT", Type = SupportedType.Boolean }
            };
            schema.Columns = columns;
            return schema;
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings? settings, List<object>? keys = null, bool withoutAccessCheck = false, HashSet<string>? columns = null)
        {
            if (settings?.ReloadData == true)
                TradeSettings.TradeCacheService.PriceType.Refresh( );

            var result = new DataProviderResult<DataRow>();
            result.Rows = [];
            IEnumerable<PriceTypeCacheRow> priceTypes = TradeSettings.TradeCacheService.PriceType.GetList();
            // The test runs in this direction: the parameter must contain the row's currency,
            // compared case-insensitively under the current culture. So CurrCode "usd,EUR" keeps
            // rows whose currency is "USD" or "EUR". A row with an empty CurrCode always passes,
            // because every string contains "".
            if (!string.IsNullOrWhiteSpace(param.CurrCode))
                priceTypes = priceTypes.Where(p => param.CurrCode.Contains(p.CurrCode, StringComparison.CurrentCultureIgnoreCase));
            // A new DataRow is created on each iteration, so the rows added to the result are
            // separate objects even though they share one variable.
            DataRow dr;
            foreach (var row in priceTypes)
            {
                dr = new DataRow()
                {
                    Code = row.Code,
                    Caption = row.Caption,
                    CurrCode = row.CurrCode,
                    Round = row.Round,
                    VAT = row.VAT,
                    TS = row.TS
                };
                result.Rows.Add(dr);
            }
            // Rows is replaced with a list sorted by Code using the default string comparer.
            result.Rows = [.. result.Rows.OrderBy(x => x.Code)];
            return result;
        }

        public class DataRow : ExtendableRow
        {
            public string Code { get; set; }
            public string Caption { get; set; }
            public string CurrCode { get; set; }
            public string Round { get; set; }
            public bool VAT { get; set; }
            /// <summary>
            /// TS takes the cache row's TS value and may be null.
            /// </summary>
            public byte[]? TS { get; set; }
        }
        public class Param
        {
            /// <summary>
            /// A null, empty or whitespace CurrCode switches off the currency filter in Execute.
            /// </summary>
            public string CurrCode { get; set; }
        }
    }
}

/*
 * Presents a caller-built list of goods rows, nine of whose fields GetSchema exposes as columns.
 * Execute returns the list from Param as it is, with no fetching or filtering.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Trade.Common;

namespace QuataVik.SME.Trade.UI.DataViewDataProvider;

public class ElScaleGoodsShowDataProvider : DataProvider<ElScaleGoodsShowDataProvider.DataRow, ElScaleGoodsShowDataProvider.Param>
{
    public ElScaleGoodsShowDataProvider() : base(null) { }

    public override string Name => "ElScaleGoods";

    public override Schema GetSchema()
    {
        // Unlike the export view, this schema has no CodeInTrade, Exported or ErrorComment column.
        // ID, CodeInTrade and BasicUnit stay on each row without being shown. Name, LabelN,
        // BarCodeN and Ingredients leave Type at the Column default.
        return new Schema
        {
            Name = Name,
            Caption = Resources.ViewScaleItemList,
            Columns =
            [
                new() { Name = "CodeInScale", Caption = Resources.CodeInScale, Source = nameof(DataRow.CodeInScale), Type = SupportedType.String },
                new() { Name = "PLU", Caption = Resources.PLUCodeInElScale, Source = nameof(DataRow.PLU), Type = SupportedType.String },
                new() { Name = "Name", Caption = SME.Common.Resources.Name, Source = nameof(DataRow.Name) },
                new() { Name = "Price", Caption = SME.Common.Resources.Price, Source = nameof(DataRow.Price), Type = SupportedType.Decimal },
                new() { Name = "IsWeight", Caption = SME.Common.Resources.IsWeight, Source = nameof(DataRow.IsWeight), Type = SupportedType.Boolean },
                new() { Name = "LabelN", Caption = Resources.PrintLabelN, Source = nameof(DataRow.LabelN) },
                new() { Name = "BarCodeN", Caption = Resources.PrintBarCodeN, Source = nameof(DataRow.BarCodeN) },
                new() { Name = "BarCodePrefix", Caption = Resources.Prefix, Source = nameof(DataRow.BarCodePrefix), Type = SupportedType.Integer },
                new() { Name = "Ingredients", Caption = SME.Common.Resources.Specification, Source = nameof(DataRow.Ingredients) }
            ]
        };
    }

    public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
    {
        var result = new DataProviderResult<DataRow>();
        // The returned Rows is the caller's own list instance, so later changes to that list show
        // in the result. A null list yields a null Rows.
        result.Rows = param.Rows;
        return result;
    }

    public class DataRow : ExtendableRow
    {
        public int ID { get; set; }
        public string CodeInTrade { get; set; }
        public string CodeInScale { get; set; }
        public string Name { get; set; }
        public string Ingredients { get; set; }
        /// <summary>
        /// PLU is a non-nullable int here, unlike the export row's int?, so a row whose PLU was
        /// never set shows 0. BarCodePrefix stays nullable.
        /// </summary>
        public int PLU { get; set; }
        public bool IsWeight { get; set; }
        public int? BarCodePrefix { get; set; }
        public string BasicUnit { get; set; }
        public decimal Price { get; set; }
        public int LabelN { get; set; }
        public int BarCodeN { get; set; }
    }

    public class Param
    {
        public List<DataRow> Rows { get; set; }
    }


}

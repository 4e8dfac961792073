/*
 * Presents a list of goods rows that the caller has already built, each with an Exported flag and
 * an ErrorComment. Param carries the list in, Execute passes it through untouched, and GetSchema
 * chooses which DataRow properties appear as the twelve columns. Nothing is fetched or computed
 * here, so every value, including the export outcome, must be set before Execute is called.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Trade.Common;

namespace QuataVik.SME.Trade.UI.DataViewDataProvider;

public class ElScaleGoodsExportDataProvider : DataProvider<ElScaleGoodsExportDataProvider.DataRow, ElScaleGoodsExportDataProvider.Param>
{
    public ElScaleGoodsExportDataProvider() : base(null) { }

    public override string Name => "ElScaleGoodsExport";

    public override Schema GetSchema()
    {
        // Columns given no Type, such as CodeInTrade, Name, LabelN, BarCodeN, Ingredients and
        // ErrorComment, keep the Column default. ID, NameTextAlignmentID, BarCode, BasicUnit,
        // GroupCode, BestBefore, CertificationCode, ShelfLife, AdditionalPercent, TareWeight and
        // UnitWeight stay on the row without a column.
        return new Schema
        {
            Name = Name,
            Caption = Resources.ScaleExportedGoods,
            Columns =
            [
                new() { Name = "CodeInTrade", Caption = SME.Common.Resources.Code, Source = nameof(DataRow.CodeInTrade) },
                new() { Name = "PLU", Caption = Resources.PLUCodeInElScale, Source = nameof(DataRow.PLU), Type = SupportedType.String },
                new() { Name = "CodeInScale", Caption = Resources.CodeInScale, Source = nameof(DataRow.CodeInScale), Type = SupportedType.String },
                new() { Name = "Name", Caption = SME.Common.Resources.Name, Source = nameof(DataRow.Name) },
                new() { Name = "Price", Caption = SME.Common.Resources.Price, Source = nameof(DataRow.Price), Type = SupportedType.Decimal },
                new() { Name = "IsWeight", Caption = SME.Common.Resources.IsWeight, Source = nameof(DataRow.IsWeight), Type = SupportedType.Boolean },
                new() { Name = "LabelN", Caption = Resources.PrintLabelN, Source = nameof(DataRow.LabelN) },
                new() { Name = "BarCodeN", Caption = Resources.PrintBarCodeN, Source = nameof(DataRow.BarCodeN) },
                new() { Name = "BarCodePrefix", Caption = Resources.Prefix, Source = nameof(DataRow.BarCodePrefix), Type = SupportedType.Integer },
                new() { Name = "Ingredients", Caption = SME.Common.Resources.Specification, Source = nameof(DataRow.Ingredients) },
                new() { Name = "Exported", Caption = Common.Resources.Exported, Source = nameof(DataRow.Exported), Type = SupportedType.Boolean },
                new() { Name = "ErrorComment", Caption = SME.Common.Resources.ErrorMessage, Source = nameof(DataRow.ErrorComment) }
            ]
        };
    }

    public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
    {
        // result.Rows is the same list instance as param.Rows, not a copy. Later changes to that
        // list therefore show in the result, and a null list gives a null result.Rows.
        var result = new DataProviderResult<DataRow>();
        result.Rows = param.Rows;
        return result;
    }

    public class DataRow : ExtendableRow
    {
        public int ID { get; set; }
        public string CodeInTrade { get; set; }
        public string CodeInScale { get; set; }
        public string Name { get; set; }
        public int NameTextAlignmentID { get; set; }
        public string Ingredients { get; set; }
        /// <summary>
        /// PLU and BarCodePrefix are nullable, so a row may lack either one. The other numeric
        /// fields read 0 when the caller leaves them unset.
        /// </summary>
        public int? PLU { get; set; }
        public bool IsWeight { get; set; }
        public string BarCode { get; set; }
        public int? BarCodePrefix { get; set; }
        public string BasicUnit { get; set; }
        public int GroupCode { get; set; }
        public DateTime BestBefore { get; set; }
        public string CertificationCode { get; set; }
        public decimal Price { get; set; }
        public decimal ShelfLife { get; set; }
        public decimal AdditionalPercent { get; set; }
        public int TareWeight { get; set; }
        public int UnitWeight { get; set; }
        public bool Exported { get; set; }
        public string ErrorComment { get; set; }
        public int LabelN { get; set; }
        public int BarCodeN { get; set; }
    }

    public class Param
    {
        public List<DataRow> Rows { get; set; }
    }
}

/*
 * Builds the DocumentState drop-down locally from the DocumentStateSE smart enum instead of
 * fetching it through a client. GetSchema describes three columns, and Execute turns each enum
 * value into one row with the numeric value as text in Code, plus the value's ValueUI and Caption.
 */
using Ardalis.SmartEnum;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Trade.Common.SmartEnums;
using Resources = QuataVik.SME.Common.Resources;
using DocumentStateSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentStateSE;

namespace QuataVik.SME.Trade.Client.Data.DropDowns
{
    public class DocumentStateSEDataProvider : DataProvider<DocumentStateSEDataProvider.DataRow, DocumentStateSEDataProvider.Param>
    {
        /// <summary>
        /// No client is passed to the base, because the overridden Execute and GetSchema build
        /// everything from the enum.
        /// </summary>
        public DocumentStateSEDataProvider() : base(null)
        {
        }

        public class DataRow : ExtendableRow
        {
            public string Code { get; set; }
            public string Caption { get; set; }
            public string ValueUI { get; set; }
        }

        public class Param
        {
        }

        public override string Name => "DocumentState";

        public override Schema GetSchema() =>
            new Schema
            {
                Name = Name,
                Caption = Resources.DocumentStates,
                Columns = GenerateColumns(),
            };

        /// <summary>
        /// Each column's Source names the DataRow property it reads, and here that matches the
        /// column Name.
        /// </summary>
        protected static List<Column> GenerateColumns() =>
            [
                new Column { Name = "Code", Caption = Resources.Code, Source = "Code"},
                new Column { Name = "ValueUI", Caption = Resources.State, Source = "ValueUI"},
                new Column { Name = "Caption", Caption = Resources.Comment, Source = "Caption"},
            ];

        /// <summary>
        /// All arguments are ignored, so every call returns the full list whatever keys, columns or
        /// access check are given.
        /// </summary>
        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings,
            List<object>? keys = null, bool withoutAccessCheck = false, HashSet<string>? columns = null)
        {
            var result = new DataProviderResult<DataRow>
            {
                Rows = []
            };

            foreach (DocumentStateSE documentState in SmartEnum<DocumentStateSE, byte>.List)
                result.Rows.Add(new DataRow { Code = documentState.Value.ToString(), ValueUI = documentState.ValueUI, Caption = documentState.Caption });
            // Code is a string, so the ordering is textual: values 2 and 10 sort as "10" before
            // "2".
            result.Rows = [.. result.Rows.OrderBy(x => x.Code)];

            return result;
        }
    }
}

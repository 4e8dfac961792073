/*
 * Turns a fixed list of strings, given with a caption at construction, into one-column drop-down
 * rows. Execute yields one row per string, in the sequence's own order and with duplicates kept.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Data;

namespace QuataVik.SME.Core.UI.DropDownsData
{
    public class SingleElementsDataProvider : DataProvider<SingleElementsDataProvider.DataRow, ExtendableParameter>
    {
        private readonly string _caption;
        /// <summary>
        /// Holds the caller's sequence itself, and every Execute call enumerates it again, so a
        /// lazy sequence is re-evaluated each time.
        /// </summary>
        private readonly IEnumerable<string> _items;

        public SingleElementsDataProvider(string caption, IEnumerable<string> items) : base(null)
        {
            _caption = caption;
            _items = items;
        }

        public override string Name => "SingleElements";

        public override Schema GetSchema()
        {
            var schema = new Schema()
            {
                Name = Name,
                Caption = _caption,
                Columns =
                [
                    new()
                    {
                        // Column name and source match the DataRow.Name property that Execute
                        // fills from each string.
                        Name = "Name",
                        Caption = Resources.Code,
                        Source = "Name",
                    },
                ],
            };

            return schema;
        }

        public override DataProviderResult<DataRow> Execute(ExtendableParameter param, ExecutionSettings settings, List<object> keys = null!, bool withoutAccessCheck = false, HashSet<string> columns = null!)
        {
            var result = new DataProviderResult<DataRow>();

            foreach (var item in _items)
                result.Rows.Add(new DataRow { Name = item });

            return result;
        }

        public class DataRow : ExtendableRow
        {
            public string Name { get; set; }
        }
    }
}

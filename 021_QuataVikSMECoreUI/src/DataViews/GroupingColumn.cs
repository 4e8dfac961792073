/*
 * Holds one column's grouping settings: its name, caption, type, length and precision, whether it
 * groups the data, and which aggregates (max, min, sum, average) are calculated over it.
 */
using QuataVik.SME.Common.Models.Data;

namespace QuataVik.SME.Core.UI.DataViews
{
    public class GroupingColumn
    {
        public GroupingColumn()
        {
            Name = "";
        }
        public string Name { get; set; }
        public bool GroupBy { get; set; }
        public DataColumnType TypeGroup { get; set; } = DataColumnType.String;
        public bool CalcMax { get; set; }
        public bool CalcMin { get; set; }
        public bool CalcSum { get; set; }
        public bool CalcAvg { get; set; }
        public int Len = 0;
        public int PrecisionLen = -1;
        public string Caption { get; set; }
        public bool AllowSum { get; set; }
        public bool EnableAggregates { get; set; }
        /// <summary>
        /// True when the column groups data or has any aggregate enabled; AllowSum and
        /// EnableAggregates do not count.
        /// </summary>
        public bool UsedInGrouping { get { return GroupBy || CalcSum || CalcAvg || CalcMax || CalcMin; } }
    }
}

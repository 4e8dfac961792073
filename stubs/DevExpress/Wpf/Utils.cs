// Stand-in for DevExpress.Utils and DevExpress.Data (not served): the shared enums and argument
// types the project's code names. Values only; no logic.
namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
}

namespace DevExpress.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }

    public enum ColumnSortOrder { None, Ascending, Descending }
}

namespace DevExpress.Data.Filtering.Helpers
{
    public enum ClauseType { Equals, Greater, GreaterOrEqual, Less, LessOrEqual, BeginsWith, EndsWith, Contains, DoesNotContain, Like, NotLike }
}

namespace DevExpress.Data.Filtering
{
    public enum FilterCondition { Default, Contains, StartsWith, Like }
}

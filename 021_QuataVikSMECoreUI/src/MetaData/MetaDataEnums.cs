/*
 * Column types, alignment, view column actions and load indication options; none set explicit
 * values, so each enum starts at 0.
 */
namespace QuataVik.SME.Core.UI.MetaData
{
    public enum ColumnType
    {
        String,
        Date,
        Decimal,
        Integer,
        Boolean
    }

    public enum HorizontalAlignment : short
    {
        Left,
        Right,
        Center,
        Stretch
    }

    public enum ViewColumnAction
    {
        Add,
        Remove,
        Modify
    }

    public enum ViewLoadIndication
    {
        None,
        Always,
        Default
    }
}

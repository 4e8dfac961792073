/*
 * Named grid of GridRowEx rows whose cells are read by row index and column name, either typed or
 * as object, through the base class's InnerGetValue.
 */
namespace QuataVik.PrintTemplates
{
    public sealed class PrintTemplateSubstitutionGridEx : PrintTemplateSubstitutionGrid<GridRowEx>
    {
        public PrintTemplateSubstitutionGridEx(string name) : base(name) { }

        public R GetValue<R>(int row, string column)
        {
            return this.InnerGetValue<R>(row, column);
        }

        public object GetValue(int row, string column)
        {
            return this.GetValue<object>(row, column);
        }
    }
}

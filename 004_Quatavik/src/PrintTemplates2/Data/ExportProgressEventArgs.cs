/*
 * Progress data holding the one-based count of data rows written so far.
 */
namespace Quatavik.PrintTemplates2.Data

{
    public class ExportProgressEventArgs
    {
        public int Row { get; set; }
    }
}

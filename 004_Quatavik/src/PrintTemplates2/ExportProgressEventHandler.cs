/*
 * Signature for handlers of export progress events that carry ExportProgressEventArgs.
 */
using Quatavik.PrintTemplates2.Data;

namespace Quatavik.PrintTemplates2
{
    public delegate void ExportProgressEventHandler(object sender, ExportProgressEventArgs e);
}

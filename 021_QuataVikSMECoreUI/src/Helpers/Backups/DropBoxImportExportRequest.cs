/*
 * Describes one import or export item whose mode is fixed at construction. The three string fields
 * start as empty strings rather than null, and CompSize starts at zero.
 */
namespace QuataVik.SME.Core.UI.Helpers.Backups
{
    public class DropBoxImportExportRequest
    {
        public DropBoxImportExportRequest(DropBoxRequestModes mode)
        {
            DBName = string.Empty;
            DBCaption = string.Empty;
            FileName = string.Empty;
            Mode = mode;
        }

        public string DBName { get; set; }

        public string DBCaption { get; set; }

        public string FileName { get; set; }

        public decimal CompSize { get; set; }

        public DropBoxRequestModes Mode { get; private set; }
    }
}

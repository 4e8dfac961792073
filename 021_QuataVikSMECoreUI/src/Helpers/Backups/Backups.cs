
/*
 * Backup and restore kinds, numbered from 1, and the two DropBox request directions.
 */
namespace QuataVik.SME.Core.UI.Helpers.Backups
{
    public enum OperationTypes : byte
    {
        Backup = 1,
        Restore = 2
    }
    
    public enum DropBoxRequestModes
    {
        ExportToDropBox,
        ImportFromDropBox
    }
}

/*
 * Progress steps of backup, restore and DropBox transfer; values run 0 to 9 in declared order, so
 * inserting one shifts every later number.
 */
using QuataVik.SME.Common.Enums;

namespace QuataVik.SME.Core.UI.Helpers
{
    public enum ProgressStep
    {
       PrepareFileForUpload, UploadToDropBox, DownloadFromDropBox, ImportBackupFile, CreateBackup, ZIPBackupFile, CopyToLocalFile,
       RestoreBackup, ExtractBackupFile, CreateDatabaseFromTemplate
    }
}

/*
 * Lists backup files from a Dropbox account as drop-down rows. GetSchema describes three columns:
 * name, size and modification date. ExecuteAsync pages through the folder listing with the stored
 * token and keeps only file entries whose name ends with the configured backup extension. Each
 * kept entry becomes a DataRow, whose constructor converts the byte size to megabytes and the
 * server time to local time.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Data;
using Dropbox.Api;
using Dropbox.Api.Files;

namespace QuataVik.SME.Core.UI.DropDownsData
{
    public class DropBoxFilesDataProvider : DataProvider<DropBoxFilesDataProvider.DataRow, DropBoxFilesDataProvider.Param>
    {
        /// <summary>
        /// Token handed to the DropboxClient that ExecuteAsync creates on each call; the using
        /// block disposes that client when the call ends.
        /// </summary>
        private readonly string _token;
        public override string Name => "DropBoxFiles";

        public DropBoxFilesDataProvider(string token) : base(null)
        {
            _token = token;
        }

        public override Schema GetSchema()
        {
            var schema = new Schema()
            {
                Name = Name,
                Caption = Resources.FilesFromDropBox,
                Columns =
                [
                    new()
                    {
                        Name = "Name",
                        Caption = Resources.Database,
                        Source = "Name"
                    },

                    new()
                    {
                        Name = "Size",
                        Caption = Resources.CompressedSize,
                        Source = "Size",
                        Type = SupportedType.Decimal,
                        Format = Common.Extensions.DecimalExtension.GetCurrencyFormat(16, 2)
                    },

                    new()
                    {
                        Name = "ModifiedDate",
                        Caption = Resources.DateWord,
                        Source = "ModifiedDate",
                        Type = SupportedType.DateTime,
                        Format = "dd/MM/yy"
                    }
                ]
            };

            return schema;
        }

        public override async Task<DataProviderResult<DataRow>> ExecuteAsync(Param param, ExecutionSettings settings, List<object> keys = null!, bool withoutAccessCheck = false, HashSet<string> columns = null!, CancellationToken cancellationToken = default)
        {
            var result = new DataProviderResult<DataRow>{ Rows = [] };

            using (var dbx = new DropboxClient(_token))
            {
                // This returns only the first page. Later pages are fetched below through the
                // cursor until HasMore is false, and the same filter is applied to every page.
                var rootFolder = await dbx.Files.ListFolderAsync("");

                // Built as a dot plus the setting, so a setting of bak gives .bak; EndsWith below
                // compares it case-sensitively.
                var backupExtension = "." + Core.UI.Settings.BackupExtension;

                foreach (var item in rootFolder.Entries)
                {
                    // Folders and other non-file entries fail IsFile and are skipped, so AsFile is
                    // only reached for file metadata.
                    if (item.IsFile && item.Name.EndsWith(backupExtension))
                        result.Rows.Add(new DataRow(item.AsFile));
                }

                while (rootFolder.HasMore)
                {
                    rootFolder = await dbx.Files.ListFolderContinueAsync(rootFolder.Cursor);

                    foreach (var item in rootFolder.Entries)
                    {
                        if (item.IsFile && item.Name.EndsWith(backupExtension))
                            result.Rows.Add(new DataRow(item.AsFile));
                    }
                }
            }

            return result;
        }

        public class DataRow : ExtendableRow
        {
            public DataRow()
            {
            }

            public DataRow(FileMetadata fileMetadata)
            {
                Name = fileMetadata.Name;
                // Bytes are divided by 1048576 (1024 × 1024) and rounded to two places with
                // RoundAs, so 1,572,864 bytes gives 1.5; a zero size goes straight to 0.
                Size = fileMetadata.Size != 0 ? ((decimal)fileMetadata.Size / 1048576m).RoundAs(2) : 0;
                // ServerModified is turned into local time before the dd/MM/yy column from
                // GetSchema shows it.
                ModifiedDate = fileMetadata.ServerModified.ToLocalTime();
            }

            public string Name { get; set; }

            public decimal Size { get; set; }

            public DateTime ModifiedDate { get; set; }
        }

        public class Param
        {
        }
    }
}

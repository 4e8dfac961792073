/*
 * Runs cloud backup and restore of a database through an edge service. On every call it picks a
 * client by ConfigHelper.PrilaLorLogin: an admin client with one token, or a user client with an
 * application token and a user token. A backup enqueues a job, keeps its id in _jobId and polls
 * the job to its end, then compresses the file unless told not to and records the backup date. A
 * restore checks and kills connections, decompresses if needed, enqueues and polls a restore job,
 * then switches the database state back and logs the restore.
 */
using QuataVik.Cloud.Client;
using QuataVik.Cloud.Client.PRIVIDEX;
using QuataVik.Cloud.Client.Edge;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Cloud;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace QuataVik.SME.Core.UI.Helpers.Backups
{
    public class BackupsManager
    {
        /// <summary>
        /// Optional progress sink. When it is null, no step reports progress, and the user-path
        /// compression never reports even when a sink is set.
        /// </summary>
        private readonly IProgress<ProgressIndicationValue> _progressIndicator;
        private readonly BackupRestoreRequest _request;
        /// <summary>
        /// Stays Guid.Empty until CreateCloudBackupFile or RestoreCloudDatabaseFromBackupAsync
        /// enqueues a job. Each enqueue overwrites it, and the polling methods and StopBackup read
        /// it.
        /// </summary>
        private Guid _jobId;

        public BackupsManager(BackupRestoreRequest request, IProgress<ProgressIndicationValue> progressIndicator = null)
        {
            _progressIndicator = progressIndicator;
            _request = request;
        }

        /// <summary>
        /// The catch only rethrows, so this behaves like CreateCloudBackupAsync and any failure
        /// reaches the caller with its original stack.
        /// </summary>
        public async Task CreateBackupAsync()
        {
            try
            {
                await CreateCloudBackupAsync();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The backup job must finish first, because the call waits through its polling, before the
        /// file is compressed. The date is recorded only after both steps succeed, and any
        /// exception skips the later steps.
        /// </summary>
        public async Task CreateCloudBackupAsync()
        {
            await CreateCloudBackupFile();

            // If no database has this name, the id is 0, and that 0 is still passed to compression
            // and to the date update.
            int databaseId = GetCloudDatabaseId();

            // With DoNotArchiveBackup set, the backup file stays as the job produced it and no
            // compression task runs.
            if (!_request.DoNotArchiveBackup)
            {
                await CreateCloudBackupArchiveAsync(databaseId);
            }

            UpdateCloudDbLastBackupDate(databaseId);
        }

        private async Task CreateCloudBackupFile()
        {
            JobEnqueueResponse jobResp;

            // Both branches send the same request; only the client type and the tokens differ.
            if (ConfigHelper.PrilaLorLogin)
            {
                using (var client = new EdgeAdminClient(Settings.LoginService.EdgeServiceAddress, ADHelper.PrilaLorB2CToken))
                {
                    jobResp = client.DatabaseBackupJob.Enqueue(new DatabaseBackupRequest
                    {
                        Database = _request.DatabaseName,
                        Filename = _request.FileName,
                        IsAutoBackup = _request.IsAutoBackup,
                        Comment = _request.Comment
                    });
                }
            }
            else
            {
                using (var client = new EdgeClient(Settings.LoginService.EdgeServiceAddress, Settings.GetApplicationToken(), ADHelper.ADB2CToken))
                {
                    jobResp = client.DatabaseBackupJob.Enqueue(new DatabaseBackupRequest
                    {
                        Database = _request.DatabaseName,
                        Filename = _request.FileName,
                        IsAutoBackup = _request.IsAutoBackup,
                        Comment = _request.Comment
                    });
                }
            }

            // The id is stored before polling so that StopBackup can target this job while
            // HandleCloudInfoMessage is still awaiting.
            _jobId = jobResp.Id;
            await HandleCloudInfoMessage();
        }

        /// <summary>
        /// Stops the job whose id is in _jobId. Before any enqueue on this instance, that id is
        /// Guid.Empty.
        /// </summary>
        public void StopBackup()
        {
            if (ConfigHelper.PrilaLorLogin)
            {
                using (var client = new EdgeAdminClient(Settings.LoginService.EdgeServiceAddress, ADHelper.PrilaLorB2CToken))
                {
                    client.DatabaseBackupJob.Stop(_jobId);
                }
            }
            else
            {
                using (var client = new EdgeClient(Settings.LoginService.EdgeServiceAddress, Settings.GetApplicationToken(), ADHelper.ADB2CToken))
                {
                    client.DatabaseBackupJob.Stop(_jobId);
                }
            }
        }

        private int GetCloudDatabaseId()
        {
            // Takes the first cloud database whose DbName equals the request's name. If none
            // matches, ?. yields null and ?? turns it into 0.
            return DatabaseHelper.GetCloudDatabases().FirstOrDefault(d => d.DbName == _request.DatabaseName)?.DbId ?? 0;
        }

        /// <summary>
        /// Both variants start a compression task and wait for it to finish, but only the admin
        /// variant reports progress.
        /// </summary>
        public async Task CreateCloudBackupArchiveAsync(int databaseId)
        {
            if (ConfigHelper.PrilaLorLogin)
            {
                await CreateCloudBackupArchiveForPrilaLorAsync(databaseId);
            }
            else
            {
                await CreateCloudBackupArchiveForUserAsync(databaseId);
            }
        }

        private async Task CreateCloudBackupArchiveForPrilaLorAsync(int databaseId)
        {
            Guid taskId;

            using (var edgeClient = new EdgeAdminClient(Settings.LoginService.EdgeServiceAddress, ADHelper.PrilaLorB2CToken))
            {
                // Compression is driven by the database id, the file name and the configured
                // backup extension. It returns a task id that GetProgress polls.
                taskId = edgeClient.InvokeCompression(new CompressionRequest
                {
                    DbId = databaseId,
                    FileName = _request.FileName,
                    Extension = Settings.BackupExtension,
                    Comment = _request.Comment
                });

                // Polls on a pool thread until GetProgress returns 100 or more. A value of -1
                // throws the missing-file error and -2 throws the restore error; either exception
                // surfaces through the awaited task. Each new poll follows the previous one
                // immediately, with no delay.
                await Task.Run(() =>
                {
                    var progress = (short)0;
                    while (progress < 100)
                    {
                        progress = edgeClient.GetProgress(taskId);
                        if (progress == -1)
                        {
                            throw new ASException(Common.Resources.FileDoesNotExistWithoutName);
                        }
                        if (progress == -2)
                        {
                            throw new ASException(Common.Resources.RestoreError);
                        }
                        // Each poll reports its raw percent under the ZIPBackupFile step.
                        if (_progressIndicator != null)
                        {
                            var indicatorModel = new ProgressIndicationValue
                            {
                                ProgressStep = ProgressStep.ZIPBackupFile,
                                UIMode = true,
                                Percent = progress
                            };
                            _progressIndicator.Report(indicatorModel);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Same compression and polling as the admin variant, through the user client and without
        /// progress reports.
        /// </summary>
        private async Task CreateCloudBackupArchiveForUserAsync(int databaseId)
        {
            Guid taskId;

            using (var edgeClient = new EdgeClient(Settings.LoginService.EdgeServiceAddress, Settings.GetApplicationToken(), ADHelper.ADB2CToken))
            {
                taskId = edgeClient.InvokeCompression(new CompressionRequest
                {
                    DbId = databaseId,
                    FileName = _request.FileName,
                    Extension = Settings.BackupExtension,
                    Comment = _request.Comment
                });

                await Task.Run(() =>
                {
                    var progress = (short)0;
                    while (progress < 100)
                    {
                        progress = edgeClient.GetProgress(taskId);
                        if (progress == -1)
                        {
                            throw new ASException(Common.Resources.FileDoesNotExistWithoutName);
                        }

                        if (progress == -2)
                        {
                            throw new ASException(Common.Resources.RestoreError);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Marks a backup as created for the database. The admin path uses the admin cloud API with
        /// the admin token; the user path uses the cloud client with the application token.
        /// </summary>
        private static void UpdateCloudDbLastBackupDate(int databaseId)
        {
            if (ConfigHelper.PrilaLorLogin)
            {
                Settings.CreateApiClient().AdminCloud.CloudDatabaseBackUpCreated(ADHelper.PrilaLorB2CToken, databaseId);
            }
            else
            {
                using (var cloudWebClient = Settings.CloudClient)
                {
                    cloudWebClient.Token = Settings.GetApplicationToken();
                    cloudWebClient.PRIVIDEX.CloudDatabaseBackUpCreated(databaseId);
                }
            }
        }

        /// <summary>
        /// The two variants follow the same steps. They differ in the client used, in whether the
        /// login key is passed to file operations, and in how the restore is logged.
        /// </summary>
        public async Task RestoreBackupAsync()
        {
            if (ConfigHelper.PrilaLorLogin)
            {
                await RestoreBackupCloudForPrilaLorAsync();
            }
            else
            {
                await RestoreBackupCloudForUserAsync();
            }
        }

        /// <summary>
        /// Steps run in order: check connections, call ChangeDbState(false), kill connections,
        /// obtain the file to restore, run the restore job, call ChangeDbState(true), log the
        /// restore and flag the structure cache as changed.
        /// </summary>
        private async Task RestoreBackupCloudForPrilaLorAsync()
        {
            var fileName = string.Empty;
            var taskId = Guid.Empty;
            using (var edgeClient = new EdgeAdminClient(Settings.LoginService.EdgeServiceAddress, ADHelper.PrilaLorB2CToken))
            {
                try
                {
                    var connections = edgeClient.GetDBConnections(_request.DatabaseName);
                    // Connections are grouped by host, so several connections from one host pass
                    // while any second host blocks the restore. Hosts A, A, B form two groups and
                    // throw; hosts A, A form one group and both connections are killed below.
                    if (connections.GroupBy(p => p.HostName).Count() > 1)
                    {
                        throw new ASException(Common.Resources.ErrRestoringMustExclusive);
                    }
                    // The catch below calls ChangeDbState(true) on any failure, including a
                    // failure of the exclusivity check that runs before this call.
                    Settings.CreateApiClient().AppManager.ChangeDbState(false, Common.Resources.DatabaseRestoring);
                    // Kills every listed connection, including those from the single allowed host.
                    foreach (var conn in connections)
                    {
                        edgeClient.KillDBConnection(_request.DatabaseName, conn.SPID);
                    }

                    if (!_request.DoNotArchiveBackup)
                    {
                        // Returns a task id to poll and the name of the extracted entry; that
                        // entry is what gets restored and later deleted.
                        var response = edgeClient.InvokeDecompression(_request.FileName, Settings.LoginService.Key);
                        taskId = response.TaskId;
                        fileName = response.EntryName;

                        // Same polling loop as compression, with progress reported under
                        // ExtractBackupFile.
                        await Task.Run(() =>
                        {
                            var progress = (short)0;

                            while (progress < 100)
                            {
                                progress = edgeClient.GetProgress(taskId);
                                if (progress == -1)
                                {
                                    throw new ASException(Common.Resources.FileDoesNotExistWithoutName);
                                }

                                if (progress == -2)
                                {
                                    throw new ASException(Common.Resources.RestoreError);
                                }

                                if (_progressIndicator != null)
                                {
                                    var indicatorModel = new ProgressIndicationValue
                                    {
                                        ProgressStep = ProgressStep.ExtractBackupFile,
                                        UIMode = true,
                                        Percent = progress
                                    };
                                    _progressIndicator.Report(indicatorModel);
                                }
                            }
                        });
                    }
                    else
                    {
                        // An unarchived backup is restored straight from the request's file name,
                        // and the finally block leaves that file in place.
                        fileName = _request.FileName;
                    }
                    // Waits until the restore job succeeds or faults.
                    await RestoreCloudDatabaseFromBackupAsync(fileName);
                    Settings.CreateApiClient().AppManager.ChangeDbState(true, Common.Resources.DatabaseRestoring);
                    // Logs the restore against the id found by database name, which is 0 when no
                    // name matches.
                    Settings.CreateApiClient().AdminCloud.AddCloudDatabaseRestoreLog(ADHelper.PrilaLorB2CToken, GetCloudDatabaseId());
                    // Flags that the database structure may have changed, for code that reads this
                    // setting.
                    Settings.LoginService.CacheStructChanged = true;
                }
                catch
                {
                    // Switches the state back on any failure, then rethrows the original
                    // exception.
                    Settings.CreateApiClient().AppManager.ChangeDbState(true, Common.Resources.DatabaseRestoring);
                    throw;
                }
                finally
                {
                    // Deletes only an extracted entry. It is skipped when the backup was not
                    // archived, or when decompression never produced a name, for example because
                    // the connection check threw.
                    if (!_request.DoNotArchiveBackup && !string.IsNullOrWhiteSpace(fileName))
                    {
                        edgeClient.DeleteFile(Settings.LoginService.Key, fileName);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the admin variant, with three differences: file calls take no login key,
        /// the restore is logged through the cloud client as a Restore entry, and
        /// ChangeDbState(true) runs inside that client's using block.
        /// </summary>
        private async Task RestoreBackupCloudForUserAsync()
        {
            var fileName = "";
            var taskId = Guid.Empty;
            using (var edgeClient = new EdgeClient(Settings.LoginService.EdgeServiceAddress, Settings.GetApplicationToken(), ADHelper.ADB2CToken))
            {
                try
                {
                    var connections = edgeClient.GetDBConnections(_request.DatabaseName);
                    if (connections.GroupBy(p => p.HostName).Count() > 1)
                    {
                        throw new ASException(Common.Resources.ErrRestoringMustExclusive);
                    }
                    Settings.CreateApiClient().AppManager.ChangeDbState(false, Common.Resources.DatabaseRestoring);
                    foreach (var conn in connections)
                    {
                        edgeClient.KillDBConnection(_request.DatabaseName, conn.SPID);
                    }

                    if (!_request.DoNotArchiveBackup)
                    {
                        var response = edgeClient.InvokeDecompression(_request.FileName);
                        taskId = response.TaskId;
                        fileName = response.EntryName;

                        await Task.Run(() =>
                        {
                            var progress = (short)0;

                            while (progress < 100)
                            {
                                progress = edgeClient.GetProgress(taskId);
                                if (progress == -1)
                                {
                                    throw new ASException(Common.Resources.FileDoesNotExistWithoutName);
                                }
                                if (progress == -2)
                                {
                                    throw new ASException(Common.Resources.RestoreError);
                                }
                                if (_progressIndicator != null)
                                {
                                    var indicatorModel = new ProgressIndicationValue
                                    {
                                        ProgressStep = ProgressStep.ExtractBackupFile,
                                        UIMode = true,
                                        Percent = progress
                                    };
                                    _progressIndicator.Report(indicatorModel);
                                }
                            }
                        });
                    }
                    else
                    {
                        fileName = _request.FileName;
                    }

                    await RestoreCloudDatabaseFromBackupAsync(fileName);
                    using (var cloudWebClient = Settings.CloudClient)
                    {
                        cloudWebClient.Token = Settings.GetApplicationToken();
                        cloudWebClient.PRIVIDEX.AddCloudDatabaseLog(GetCloudDatabaseId(), new CloudDBLogCreationRequest { Action = CloudDBLogAction.Restore });
                        Settings.CreateApiClient().AppManager.ChangeDbState(true, Common.Resources.DatabaseRestoring);
                        Settings.LoginService.CacheStructChanged = true;
                    }
                }
                catch
                {
                    Settings.CreateApiClient().AppManager.ChangeDbState(true, Common.Resources.DatabaseRestoring);
                    throw;
                }
                finally
                {
                    if (!_request.DoNotArchiveBackup && !string.IsNullOrWhiteSpace(fileName))
                    {
                        edgeClient.DeleteFile(fileName);
                    }
                }
            }
        }

        /// <summary>
        /// Enqueues a restore job for the request's database and polls it to its end through
        /// HandleCloudInfoMessage.
        /// </summary>
        private async Task RestoreCloudDatabaseFromBackupAsync(string fileName)
        {
            JobEnqueueResponse jobResp;

            if (ConfigHelper.PrilaLorLogin)
            {
                using (var client = new EdgeAdminClient(Settings.LoginService.EdgeServiceAddress, ADHelper.PrilaLorB2CToken))
                {
                    // Left keeps all but the last four characters, so "sales.bak" is sent as
                    // "sales".
                    jobResp = client.DatabaseRestoreJob.Enqueue(new DatabaseRestoreRequest
                    {
                        Database = _request.DatabaseName,
                        Filename = fileName.Left(fileName.Length - 4)
                    });
                }
            }
            else
            {
                using (var client = new EdgeClient(Settings.LoginService.EdgeServiceAddress, Settings.GetApplicationToken(), ADHelper.ADB2CToken))
                {
                    jobResp = client.DatabaseRestoreJob.Enqueue(new DatabaseRestoreRequest
                    {
                        Database = _request.DatabaseName,
                        Filename = fileName.Left(fileName.Length - 4)
                    });
                }
            }

            // Stored so that the polling methods read this restore job's id.
            _jobId = jobResp.Id;
            await HandleCloudInfoMessage();
        }

        /// <summary>
        /// Runs only the backup job, with no compression, id lookup or date update.
        /// </summary>
        public async Task CreateBackupFileAsync()
        {
            await CreateCloudBackupFile();
        }

        public void DeleteBackupFile()
        {
            // Builds the path from the login key and the request's file name plus ".bak": key K
            // and name sales give \K\sales.bak. The admin client also receives the key as a
            // separate argument.
            var backupFileName = $@"\{Settings.LoginService.Key}\{_request.FileName}.bak";

            if (ConfigHelper.PrilaLorLogin)
            {
                using (var client = new EdgeAdminClient(Settings.LoginService.EdgeServiceAddress, ADHelper.PrilaLorB2CToken))
                {
                    client.DeleteFile(Settings.LoginService.Key, backupFileName);
                }
            }
            else
            {
                using (var client = new EdgeClient(Settings.LoginService.EdgeServiceAddress, Settings.GetApplicationToken(), ADHelper.ADB2CToken))
                {
                    client.DeleteFile(backupFileName);
                }
            }
        }

        /// <summary>
        /// Public form of the update that first resolves the id by database name, giving 0 when
        /// none matches.
        /// </summary>
        public void UpdateCloudDbLastBackupDate()
        {
            UpdateCloudDbLastBackupDate(GetCloudDatabaseId());
        }

        /// <summary>
        /// Returns the polling task for the current login mode without awaiting it here.
        /// </summary>
        private Task HandleCloudInfoMessage()
        {
            if (ConfigHelper.PrilaLorLogin)
            {
                return HandleCloudInfoMessageForPrilaLorUser();
            }
            else
            {
                return HandleCloudInfoMessageForUser();
            }
        }

        /// <summary>
        /// Polls the current job with a growing delay and reports the percent from the detail named
        /// "Backup percent" or "Restore percent". It stops when the server returns null or the
        /// state is Faulted or Succeeded, then fetches the job result.
        /// </summary>
        private async Task HandleCloudInfoMessageForUser()
        {
            var isBackupOperation = _request.Type == OperationTypes.Backup;
            // Must equal the detail name the job reports; a job without that detail simply reports
            // no progress.
            var phaseName = isBackupOperation ? "Backup percent" : "Restore percent";
            var iteration = 1;
            JobProgress progress = null;
            // Starts as Started so that the loop ends only on a terminal state or a null response.
            var state = JobState.Started;

            using (var edgeClient = new EdgeClient(Settings.LoginService.EdgeServiceAddress, Settings.GetApplicationToken(), ADHelper.ADB2CToken))
            {
                do
                {
                    // Waits before every poll, including the first, for the time given by
                    // GetDelayTimeForProgress.
                    await Task.Delay(GetDelayTimeForProgress(ref iteration));
                    progress = isBackupOperation ? edgeClient.DatabaseBackupJob.GetProgress(_jobId) : edgeClient.DatabaseRestoreJob.GetProgress(_jobId);

                    // A null response keeps the last state and ends the loop.
                    if (progress != null)
                    {
                        var progressPhase = progress.Details.FirstOrDefault(x => x.Name == phaseName);
                        if (progressPhase != null && _progressIndicator != null)
                        {
                            // The detail's Row value, cast to short, is used as the percent.
                            var indicatorModel = new ProgressIndicationValue
                            {
                                ProgressStep = isBackupOperation ? ProgressStep.CreateBackup : ProgressStep.RestoreBackup,
                                Percent = (short)progressPhase.Row,
                                UIMode = true
                            };
                            _progressIndicator.Report(indicatorModel);
                        }
                        state = progress.State;
                    }
                }
                while (progress != null && state != JobState.Faulted && state != JobState.Succeeded);

                // GetResult runs on every loop exit: success, fault or a null response.
                if (isBackupOperation)
                {
                    edgeClient.DatabaseBackupJob.GetResult(_jobId, true);
                }
                else
                {
                    edgeClient.DatabaseRestoreJob.GetResult(_jobId, true);
                }
            }
        }

        /// <summary>
        /// Same polling as the user variant, through the admin client and the admin token.
        /// </summary>
        private async Task HandleCloudInfoMessageForPrilaLorUser()
        {
            var isBackupOperation = _request.Type == OperationTypes.Backup;
            var phaseName = isBackupOperation ? "Backup percent" : "Restore percent";
            var iteration = 1;
            JobProgress progress = null;
            var state = JobState.Started;

            using (var edgeClient = new EdgeAdminClient(Settings.LoginService.EdgeServiceAddress, ADHelper.PrilaLorB2CToken))
            {
                do
                {
                    await Task.Delay(GetDelayTimeForProgress(ref iteration));
                    progress = isBackupOperation ? edgeClient.DatabaseBackupJob.GetProgress(_jobId) : edgeClient.DatabaseRestoreJob.GetProgress(_jobId);

                    if (progress != null)
                    {
                        var progressPhase = progress.Details.FirstOrDefault(x => x.Name == phaseName);
                        if (progressPhase != null && _progressIndicator != null)
                        {
                            var indicatorModel = new ProgressIndicationValue
                            {
                                ProgressStep = isBackupOperation ? ProgressStep.CreateBackup : ProgressStep.RestoreBackup,
                                Percent = (short)progressPhase.Row,
                                UIMode = true
                            };
                            _progressIndicator.Report(indicatorModel);
                        }
                        state = progress.State;
                    }
                }
                while (progress != null && state != JobState.Faulted && state != JobState.Succeeded);

                if (isBackupOperation)
                {
                    edgeClient.DatabaseBackupJob.GetResult(_jobId, true);
                }
                else
                {
                    edgeClient.DatabaseRestoreJob.GetResult(_jobId, true);
                }
            }
        }

        /// <summary>
        /// The delay grows in 100 ms steps with the iteration count: iteration 2 gives 100 ms and
        /// iteration 10 gives 500 ms. From 20 on it returns 1000 ms and stops incrementing. Odd
        /// iterations produce halves, so their result depends on RoundAs.
        /// </summary>
        private static int GetDelayTimeForProgress(ref int iteration)
        {
            if (iteration >= 20)
            {
                return 1000;
            }

            var time = ((decimal)iteration / 2).RoundAs(0) * 100;
            iteration++;
            return (int)time;
        }

        /// <summary>
        /// Deletes a backup file by name and, unless dbId is -1, tells the cloud service that a
        /// backup for that database was deleted. Admin mode passes the login key and the admin
        /// token; user mode uses the application token.
        /// </summary>
        public static void DeleteBackup(string fileName, int dbId)
        {
            if (ConfigHelper.PrilaLorLogin)
            {
                using (var client = new EdgeAdminClient(Settings.LoginService.EdgeServiceAddress, ADHelper.PrilaLorB2CToken))
                {
                    client.DeleteFile(Settings.LoginService.Key, fileName);
                }

                if (dbId != -1)
                {
                    Settings.CreateApiClient().AdminCloud.CloudDatabaseBackUpDeleted(ADHelper.PrilaLorB2CToken, dbId);
                }
            }
            else
            {
                using (var client = new EdgeClient(Settings.LoginService.EdgeServiceAddress, Settings.GetApplicationToken(), ADHelper.ADB2CToken))
                {
                    client.DeleteFile(fileName);
                }

                if (dbId != -1)
                {
                    using (var cloudWebClient = Settings.CloudClient)
                    {
                        cloudWebClient.Token = Settings.GetApplicationToken();
                        cloudWebClient.PRIVIDEX.CloudDatabaseBackUpDeleted(dbId);
                    }
                }
            }
        }
    }
}

/*
 * Creates a cloud database through an edge job and reports the job's progress to the UI.
 * CreateDatabaseAsync enqueues a create job with the request. It then polls the job's progress on
 * a growing delay, turning the phase details into a percent for the optional reporter, and finally
 * fetches the job result. Only after that is a Create log entry written for the database through
 * the PRIVIDEX client. Each step opens its own EdgeClient with the application and B2C tokens.
 */
namespace QuataVik.SME.Core.UI.Helpers
{
    using QuataVik.Cloud.Client;
    using QuataVik.Cloud.Client.PRIVIDEX;
    using QuataVik.Cloud.Client.Edge;
    using QuataVik.SME.Common.Extensions;
    using System;
    using System.Linq;
    using System.Threading.Tasks;

    public class CreateDatabaseManager
    {
        private readonly IProgress<ProgressIndicationValue>? _progressIndicator;
        private readonly string _edgeService;
        private readonly DatabaseCreateRequest _request;

        public CreateDatabaseManager(DatabaseCreateRequest request, string edgeService, IProgress<ProgressIndicationValue>? progressIndicator = null)
        {
            _progressIndicator = progressIndicator;
            _edgeService = edgeService;
            _request = request;
        }

        /// <summary>
        /// Creat database from UI
        /// </summary>
        public async Task CreateDatabaseAsync()
        {
            await CreateCloudDatabaseAsync();
        }

        private async Task CreateCloudDatabaseAsync()
        {
            using var edgeClient = new EdgeClient(_edgeService, Settings.GetApplicationToken(), ADHelper.ADB2CToken);
            try
            {
                // An exception from enqueueing or polling skips the log entry below and reaches
                // the caller.
                await CreateDatabaseFromTemplateAsync();
                using CloudClient restClient = Settings.CloudClient;
                restClient.Token = Settings.GetApplicationToken();
                restClient.PRIVIDEX.AddCloudDatabaseLog(_request.DbId, new CloudDBLogCreationRequest() { Action = CloudDBLogAction.Create });
            }
            catch
            {
                throw;
            }
        }

        private async Task CreateDatabaseFromTemplateAsync()
        {
            JobEnqueueResponse body;
            using (var edgeClient = new EdgeClient(_edgeService, Settings.GetApplicationToken(), ADHelper.ADB2CToken))
            {
                // The client is disposed right after enqueueing; polling opens a new one and uses
                // the returned job id.
                body = edgeClient.DatabaseCreateJob.Enqueue(_request);
            }
            await HandleCloudInfoMessage(body);
        }

        private async Task HandleCloudInfoMessage(JobEnqueueResponse enqueueResponse)
        {
            // These are detail names from the job's progress. The restore phase is looked up
            // first, so once it appears its percent replaces the create phase's.
            var phase1Name = "Create database";
            var phase2Name = "Restore from template";
            var iteration = 1;
            JobProgress? progress = null;
            JobState state = JobState.Running;
            using var edgeClient = new EdgeClient(_edgeService, Settings.GetApplicationToken(), ADHelper.ADB2CToken);
            do
            {
                // The wait comes before each GetProgress call, including the first.
                await Task.Delay(GetDelayTimeForProgress(ref iteration));
                progress = edgeClient.DatabaseCreateJob.GetProgress(enqueueResponse.Id);
                if (progress != null)
                {
                    var inner = progress.Details.FirstOrDefault(x => x.Name == phase2Name);
                    inner ??= progress.Details.FirstOrDefault(x => x.Name == phase1Name);
                    if (inner != null && _progressIndicator != null)
                    {
                        var progressIndication = new ProgressIndicationValue { ProgressStep = ProgressStep.CreateDatabaseFromTemplate, Percent = GetPercent(progress.State, inner.Name, phase1Name, phase2Name), UIMode = true };
                        _progressIndicator.Report(progressIndication);
                    }
                    // The loop ends on Succeeded or Failed, or as soon as GetProgress returns
                    // null; GetResult below is called in every case.
                    state = progress.State;
                }
            }
            while (progress != null && state != JobState.Succeeded && state != JobState.Failed);

            edgeClient.DatabaseCreateJob.GetResult(enqueueResponse.Id, true);
        }

        /// <summary>
        /// Succeeded gives 100 for any phase, the create phase gives 0, the restore phase 50, and
        /// any other name 100. For example, a Running job whose restore detail exists reports 50.
        /// </summary>
        private static short GetPercent(JobState state, string name, string phase1Name, string phase2Name)
        {
            if (state == JobState.Succeeded)
            {
                return 100;
            }

            if (name == phase1Name)
            {
                return 0;
            }
            else if (name == phase2Name)
            {
                return 50;
            }

            return 100;
        }

        /// <summary>
        /// Returns milliseconds, growing by about 100 every two calls: iteration 10 gives 5 × 100 =
        /// 500. From 20 on the counter stops advancing, so every later poll waits 1000.
        /// </summary>
        private static int GetDelayTimeForProgress(ref int iteration)
        {
            if (iteration >= 20)
            {
                return 1000;
            }

            var result = (int)((iteration / 2m).RoundAs(0) * 100);
            iteration++;
            return result;
        }
    }

    /// <summary>
    /// The polling loop always sets ProgressStep to CreateDatabaseFromTemplate and UIMode to true.
    /// </summary>
    public class ProgressIndicationValue
    {
        public ProgressStep ProgressStep { get; set; }
        public short Percent { get; set; }
        public bool UIMode { get; set; }
    }
}

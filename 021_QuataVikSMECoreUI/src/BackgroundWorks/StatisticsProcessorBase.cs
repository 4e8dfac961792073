/*
 * Sends recorded call statistics to the API. Call counts are merged per Type and Key pair and sent
 * first. Durations are sent next, and then the recorder is cleared.
 */
using QuataVik.SME.Core.UI.Helpers;

namespace QuataVik.SME.Core.UI.BackgroundWorks;

public class StatisticsProcessorBase
{
    public static void SendData()
    {
        // The null-conditional comparison is false when Calls is null, so nothing is sent.
        if (CallsRecordingHelper.Calls?.Count > 0)
        {
            var filteredCalls = CallsRecordingHelper.Calls
                                                    .GroupBy(c => new { c.Type, c.Key })
                                                    .Select(g =>
                                                    {
                                                        var firstItem = g.First();
                                                        // The first entry of each group carries the group
                                                        // total; entries with counts 2, 1 and 4 for the same
                                                        // pair are sent as one entry with 7.
                                                        firstItem.Count = g.Sum(x => x.Count);
                                                        return firstItem;
                                                    })
                                                    .ToList();

            Settings.CreateApiClient().Statistics.StoreCallCount(filteredCalls);
        }

        if (CallsRecordingHelper.CallsDurations?.Count > 0)
        {
            Settings.CreateApiClient().Statistics.StoreCallDuration(CallsRecordingHelper.CallsDurations);
        }

        // Reached only when both sends succeed; an exception from either send skips this call.
        CallsRecordingHelper.Clear(removeOnlyDurations: true);
    }
}

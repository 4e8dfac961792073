/*
 * Carries an optional progress snapshot plus a Cancel callback that only this assembly assigns.
 */
using QuataVik.SME.Common.Models.Job;
namespace QuataVik.SME.Client.Data
{
    public class DataProviderProgressEventArgs
    {
        public DPProgress? Progress { get; set; }
        public Action<bool> Cancel { get; internal set; }
    }
}

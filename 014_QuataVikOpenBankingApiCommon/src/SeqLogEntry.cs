namespace QuataVik.OpenBanking.Api.Common
{
    /// <summary>
    /// Base of SeqLogDetailedEntry; the files here read none of its members.
    /// </summary>
    public class SeqLogEntry
    {
    }
}

namespace QuataVik.Cloud.Client
{
    /// <summary>
    /// State of a server job as JobProgress reports it; sent by name (StringEnumConverter).
    /// </summary>
    public enum JobState
    {
        Started,
        Running,
        Succeeded,
        Failed,
        Faulted
    }
}

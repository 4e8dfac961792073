namespace QuataVik.SME.Core.AddIn
{
    /// <summary>
    /// Chooses the state documents take on import: kept, draft or registered.
    /// </summary>
    public enum ImportMode
    {
        PreserveState = 0,
        MakeDraft = 1,
        MakeRegistered = 2
    }
}

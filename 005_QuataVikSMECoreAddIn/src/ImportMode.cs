namespace QuataVik.SME.Core.AddIn
{
    /// <summary>
    /// Chooses the state documents take on import: kept, draft or registered.
    /// </summary>
    public enum ImportMode
    {
        PreserveState = 0,
        MakeDraft = 1,
        MakeRegistered = 2,
        /// <summary>
        /// What the add-in's exchange routes send for a new entity: its state as imported.
        /// </summary>
        Create = PreserveState
    }
}

/*
 * Lists the sync states of a document in the local database as a short-valued smart enum,
 * registered under "SyncState", with each state's caption taken from Resources.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Core.UI.SmartEnums
{
    [SmartEnumProviderSupport((short)1, "SyncState")]
    public class LocalDBDocumentSyncStateSE : ASSmartEnum<LocalDBDocumentSyncStateSE, short>
    {
        /// <summary>
        /// Values start at 1, so a stored 0 matches none of the four states.
        /// </summary>
        public static readonly LocalDBDocumentSyncStateSE Sent = new LocalDBDocumentSyncStateSE(nameof(Sent), 1, () => Resources.Sent);
        public static readonly LocalDBDocumentSyncStateSE NotSent = new LocalDBDocumentSyncStateSE(nameof(NotSent), 2, () => Resources.NotSent);
        public static readonly LocalDBDocumentSyncStateSE Error = new LocalDBDocumentSyncStateSE(nameof(Error), 3, () => Resources.ErrorWord);
        public static readonly LocalDBDocumentSyncStateSE AutoSaved = new LocalDBDocumentSyncStateSE(nameof(AutoSaved), 4, () => Resources.AutoSaved);

        private LocalDBDocumentSyncStateSE(string name, short value, Func<string> caption) : base(name, value, caption)
        {
        }
    }
}

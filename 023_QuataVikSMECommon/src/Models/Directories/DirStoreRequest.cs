namespace QuataVik.SME.Common.Models.Directories
{
    public class DirStoreRequest : POStoreRequest
    {
        /// <summary>
        /// Every DirStoreRequest starts with CheckActive set to true; callers may still change it.
        /// </summary>
        public DirStoreRequest()
        {
            // Directories always have to check the isActive flag
            CheckActive = true;
        }
    }
}

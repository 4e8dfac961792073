namespace QuataVik.SME.Common.Models.Directories
{
    /// <summary>
    /// Deletes one directory, identified by Id or Key.
    /// </summary>
    public class DirectoryDeleteRequestModel
    {
        public int Id { get; set; }

        public string Key { get; set; }

        /// <summary>
        /// By default the DELETE operation will fail if there is at least one document
        /// with a reference to the given directory. The caller MUST set
        /// <c>WithoutValidation</c> to <see langword="true"/>
        /// to avoid that.
        /// </summary>
        public bool WithoutValidation { get; set; }

        /// <summary>
        /// If this parameter is set to <c>true</c> an exception will be thrown if the delete
        /// operation is not possible (e.g. documents depending on the deleted directory exist).
        /// </summary>
        public bool ThrowException { get; set; }
    }
}

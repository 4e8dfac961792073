using QuataVik.SME.Common.Enums;

namespace QuataVik.SME.Common.Models.Directories
{
    /// <summary>
    /// Asks for the next free directory code.
    /// </summary>
    public class DirectoryNextCodeRequestModel
    {
        /// <summary>
        /// The source type is a report to which a directory is attached
        /// </summary>
        public NextCodeOfferSource OfferSource { get; set; }

        /// <summary>
        /// The prefix is a string displayed before the next code
        /// </summary>
        public string Prefix { get; set; }

        /// <summary>
        /// Longest allowed length of the offered code.
        /// </summary>
        public int MaxLength { get; set; }
    }
}

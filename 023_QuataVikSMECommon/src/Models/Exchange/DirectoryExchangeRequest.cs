/*
 * Directory exchange requests: one selects entries by keys or ids, the other asks to export all of
 * one DirType.
 */
namespace QuataVik.SME.Common.Models.Exchange
{
    public class DirectoryExchangeRequest
    {
        public List<string> Keys { get; set; }
        public List<int> Ids { get; set; }
    }

    public class ExportAllDirectoryRequest
    {
        public short DirType { get; set; }

        /// <summary>
        /// Leaves DirType at its default of 0.
        /// </summary>
        public ExportAllDirectoryRequest()
        {
        }

        public ExportAllDirectoryRequest(short dirType)
        {
            DirType = dirType;
        }
    }
}

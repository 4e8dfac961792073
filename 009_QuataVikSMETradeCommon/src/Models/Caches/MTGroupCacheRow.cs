/*
 * Holds one cached group row keyed by Code. KeyJSON serializes the code as a JSON string, so code
 * A1 becomes "A1" with the quotes included. CodeForTree, Path and Parent are stored exactly as
 * given and are not derived from one another here.
 */
using QuataVik.SME.Common.Models.Caches;
using System.Text.Json;

namespace QuataVik.SME.Trade.Common.Models.Caches
{
    public class MTGroupCacheRow : CacheRowBase<string>
    {
        public string Code { get; set; } = null!;

        public string Caption { get; set; } = null!;

        public string CodeForTree { get; set; } = null!;

        public string Path { get; set; } = null!;

        public string Parent { get; set; } = null!;

        public string CaptionEn { get; set; } = null!;

        public string CaptionRu { get; set; } = null!;

        public override string KeyJSON => JsonSerializer.Serialize(Code);

        /// <summary>
        /// Assigns nothing, so the string properties stay null until set. The JSON deserializer,
        /// for example, sets them through the public setters.
        /// </summary>
        public MTGroupCacheRow() { }

        public MTGroupCacheRow(string code, string caption, string codeForTree, string path,
            string parent, string captionEn, string captionRu, byte[] ts)
        {
            Code = code;
            Caption = caption;
            CodeForTree = codeForTree;
            Path = path;
            Parent = parent;
            CaptionEn = captionEn;
            CaptionRu = captionRu;
            TS = ts;
        }                    
    }
}

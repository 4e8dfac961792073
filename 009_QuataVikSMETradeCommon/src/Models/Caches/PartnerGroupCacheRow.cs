/*
 * Holds one cached partner group row keyed by Code, serialized as a JSON string. PartnerCacheRow
 * forwards reference names that start with PartnerGroupCache here, and only the caption is
 * answered.
 */
using QuataVik.SME.Common.Models.Caches;
using System.Text.Json;

namespace QuataVik.SME.Trade.Common.Models.Caches
{
    public class PartnerGroupCacheRow : CacheRowBase<string>
    {
        public const string PartnerGroupCache = "PartnerGroupCache";

        public string Code { get; set; } = null!;

        public string Caption { get; set; } = null!;

        public string CodeForTree { get; set; } = null!;

        /// <summary>
        /// Defaults to empty rather than null. It is the only string here that is non-null after
        /// the parameterless constructor.
        /// </summary>
        public string Path { get; set; } = string.Empty;

        public string Parent { get; set; } = null!;

        public override string KeyJSON => JsonSerializer.Serialize(Code);

        public PartnerGroupCacheRow() { }

        public PartnerGroupCacheRow(string code, string caption, string codeForTree, string path,
            string parent, byte[] ts)
        {
            Code = code;
            Caption = caption;
            CodeForTree = codeForTree;
            Path = path;
            Parent = parent;
            TS = ts;
        }

        /// <summary>
        /// Matches only "PartnerGroupCacheCaption". Any other name, including other group
        /// properties, returns null, and the caller passes the full prefixed name unchanged.
        /// </summary>
        public object? GetReferenceValue(string name)
        {
            return name switch
            {
                PartnerGroupCache + nameof(Caption) => Caption,
                _ => null
            };
        }
    }
}

/*
 * Sign task record as exchanged in JSON. It adds three read-only views that are computed on every
 * read and kept out of JSON: a signer name cut from Cn, a caption for State, and the RequestType
 * enum decoded from RequestTypeName.
 */
using QuataVik.TaxService.Enums;
using System.Text.Json.Serialization;

namespace QuataVik.TaxService.Models.Dispatcher
{
    public class SignTask
    {
        public Guid Id { get; set; }
        public string Sub { get; set; } = string.Empty;
        public string Tin { get; set; } = string.Empty;
        [JsonIgnore]
        public string SignerName { 
            get 
            { 
                // Drops the last space and everything after it: "ALPHA BETA 42" gives "ALPHA
                // BETA", "ALPHA" has no space and is returned whole, and null or blank Cn gives an
                // empty string. " X" has its only space at index 0, so it yields an empty string.
                if (!string.IsNullOrWhiteSpace(Cn))
                {
                    int lastSpace = Cn.LastIndexOf(" ");
                    if (lastSpace < 0)
                    {
                        return Cn;
                    }
                    return Cn.Substring(0, lastSpace);
                }
                return "";
            } 
        }
        public string Cn { get; set; } = string.Empty;
        public string Signer { get; set; } = string.Empty;
        public string DocumentHash { get; set; } = string.Empty;
        public string Type { get; set; } = string.Empty;
        public string State { get; set; } = string.Empty;
        public DateTime? StartAt { get; set; }
        public DateTime? SignedAt { get; set; }

        [JsonIgnore]
        public string StateCaption
        {
            get
            {
                return EncodeDecodeTypes.GetSignStateCaption(State);
            }
        }
        /// <summary>
        /// JSON "requestType" is stored here as raw text. RequestType has no setter, so this string
        /// is the only way to change it.
        /// </summary>
        [JsonInclude]
        [JsonPropertyName("requestType")]
        public string RequestTypeName { get; set; } = string.Empty;
        [JsonIgnore]
        public RequestType RequestType
        {
            get 
            { 
                return EncodeDecodeTypes.DecodeRequestType(RequestTypeName);
            }
        }

        public int? SeqId { get; set; }
        public bool? Mine { get; set; }
        public string FailMessage { get; set; } = string.Empty;
        
    }
}

/*
 * Base for UI request answers. It holds the result state and the remember flag, and makes each
 * subclass implement Deserialize from a JsonElement using serializer options that every instance
 * builds in its constructor.
 */
using QuataVik.SME.Common.Enums;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Unicode;

namespace QuataVik.SME.Common.Models.UIRequests;

public abstract class UIRequestResultBase
{
    protected readonly JsonSerializerOptions JsonSerializerOptions;

    protected UIRequestResultBase()
    {
        JsonSerializerOptions = new JsonSerializerOptions
        {
            Encoder = JavaScriptEncoder.Create(UnicodeRanges.BasicLatin, UnicodeRanges.Latin1Supplement, UnicodeRanges.Cyrillic, UnicodeRanges.Armenian),
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
            PropertyNameCaseInsensitive = true
        };
    }
    
    public UIRequestResultState UIRequestResultState { get; set; }

    public bool RememberTheAnswer { get; set; }

    public abstract void Deserialize(JsonElement jsonElement);
}

/*
 * Generic UI request result whose Deserialize parses the element into a new instance with the base
 * options. It then copies only Result and UIRequestResultState onto this instance, so
 * RememberTheAnswer keeps its current value.
 */
using System.Text.Json;

namespace QuataVik.SME.Common.Models.UIRequests;

public class CustomUIRequestResult<T> : UIRequestResultBase
{
    public T Result { get; set; }


    public override void Deserialize(JsonElement jsonElement)
    {
        var result = JsonSerializer.Deserialize<CustomUIRequestResult<T>>(jsonElement, JsonSerializerOptions);

        Result = result.Result;
        UIRequestResultState = result.UIRequestResultState;
    }
}

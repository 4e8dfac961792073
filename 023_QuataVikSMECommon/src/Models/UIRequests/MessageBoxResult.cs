/*
 * A message box answer that reads itself from a JsonElement by deserializing a temporary
 * MessageBoxResult with the base class's options.
 */
using QuataVik.SME.Common.Enums;
using System.Text.Json;

namespace QuataVik.SME.Common.Models.UIRequests;

public class MessageBoxResult : UIRequestResultBase
{
    public MessageBoxRequestResult UIRequestResult { get; set; }


    public override void Deserialize(JsonElement jsonElement)
    {
        var result = JsonSerializer.Deserialize<MessageBoxResult>(jsonElement, JsonSerializerOptions);

        // Copies the answer, the state and RememberTheAnswer from the temporary object onto this
        // instance.
        UIRequestResult = result.UIRequestResult;
        UIRequestResultState = result.UIRequestResultState;
        RememberTheAnswer = result.RememberTheAnswer;
    }
}

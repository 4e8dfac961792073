/*
 * Turns a serialized UI request into a shown dialog and returns the answer as JSON, tagged with
 * the caller's guid. ShowAndGetResult dispatches on the request type. A message box request is
 * deserialized into MessageBoxInfo, and its values are mapped onto WPF button, image and
 * default-result values before it is shown through MessageBox. The outcome is serialized back with
 * the shared camel-case options. A custom request goes to a handler looked up by the request Id.
 * Any other type, or a custom Id with no handler, throws NotSupportedException.
 */
using System.Text.Json;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.UIRequests;
using Application = System.Windows.Application;
using Window = System.Windows.Window;

namespace QuataVik.SME.Core.UI.Services;

public class UIRequestService : IUIRequestService
{
    #region Methods

    public UIRequestResult ShowAndGetResult(UIRequestData uiRequestData, Guid guid, Dictionary<int, Func<JsonElement, JsonElement>>? customUIRequest = null)
    {
        UIRequestResult uiRequestResult = new UIRequestResult
        {
            Id = guid,
        };

        switch ((UIRequestType)uiRequestData.UIRequestType)
        {
            case UIRequestType.MessageBoxResult:
                // The result is serialized with _options, so its property names come out
                // camel-cased.
                uiRequestResult.Data = JsonSerializer.SerializeToElement(ShowMessageBox(uiRequestData.Data, uiRequestData.SupportRememberTheAnswer), _options);
                break;
            case UIRequestType.Custom:
                // Needs a handler dictionary, a non-null Id and a matching entry; if any of these
                // is missing, the request falls through to the throw.
                if (customUIRequest != null && uiRequestData.Id != null &&
                    customUIRequest.TryGetValue(uiRequestData.Id.Value, out var handler))
                {
                    uiRequestResult.Data = handler(uiRequestData.Data);
                    // Since C# cases cannot fall through, the throw below runs only when no
                    // handler matched.
                    break;
                }

                throw new NotSupportedException($"No custom UI request handler is registered for id {uiRequestData.Id}.");
            default:
                throw new NotSupportedException($"UI request type '{uiRequestData.UIRequestType}' is not supported.");
        }

        return uiRequestResult;
    }

    static MessageBoxResult ShowMessageBox(JsonElement data, bool supportRememberTheAnswer)
    {
        // Reads the payload with case-insensitive property matching from _options.
        var info = JsonSerializer.Deserialize<MessageBoxInfo>(data, _options)!;

        // When Warnings is null or empty, the prompt becomes the only warning, or an empty string
        // if there is no prompt.
        List<WarningModel> warnings = info.Warnings is { Count: > 0 }
            ? info.Warnings
            : [new WarningModel(info.Prompt ?? string.Empty)];

        var button = ToButton(info.Buttons);
        // The owner is the active window of the current WPF application, or null when none is
        // active or no Application exists.
        var owner = Application.Current?.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive);

        var messageBoxForm = MessageBox.CreateMessageBoxWindow(
            warnings,
            info.Title ?? string.Empty,
            button,
            ToImage(info.Icon),
            ToDefaultResult(button, info.DefaultButton),
            owner,
            60,
            "",
            supportRememberTheAnswer);

        var messageBoxResult = MessageBox.Show(messageBoxForm);

        // The state is always Success. The enum cast carries over the underlying numeric value of
        // what Show returned.
        return new MessageBoxResult
        {
            UIRequestResultState = UIRequestResultState.Success,
            UIRequestResult = (MessageBoxRequestResult)messageBoxResult,
            RememberTheAnswer = messageBoxForm.RememberTheAnswerChecked,
        };
    }

    /// <summary>
    /// OK, and any value not listed, map to a plain OK button.
    /// </summary>
    static System.Windows.MessageBoxButton ToButton(MessageBoxButtons buttons) => buttons switch
    {
        MessageBoxButtons.OKCancel => System.Windows.MessageBoxButton.OKCancel,
        MessageBoxButtons.YesNo => System.Windows.MessageBoxButton.YesNo,
        MessageBoxButtons.YesNoCancel => System.Windows.MessageBoxButton.YesNoCancel,
        _ => System.Windows.MessageBoxButton.OK,
    };

    /// <summary>
    /// Exclamation becomes Warning and Critical becomes Error; unlisted icons show no image.
    /// </summary>
    static System.Windows.MessageBoxImage ToImage(MessageBoxIconType icon) => icon switch
    {
        MessageBoxIconType.Information => System.Windows.MessageBoxImage.Information,
        MessageBoxIconType.Exclamation => System.Windows.MessageBoxImage.Warning,
        MessageBoxIconType.Question => System.Windows.MessageBoxImage.Question,
        MessageBoxIconType.Critical => System.Windows.MessageBoxImage.Error,
        _ => System.Windows.MessageBoxImage.None,
    };

    /// <summary>
    /// Picks the preselected answer from the button set: YesNoCancel with DefaultButton2 gives No.
    /// YesNo checks only DefaultButton2, so DefaultButton3 there gives Yes.
    /// </summary>
    static System.Windows.MessageBoxResult ToDefaultResult(System.Windows.MessageBoxButton button, MessageBoxDefaultButton defaultButton) => button switch
    {
        System.Windows.MessageBoxButton.YesNo => defaultButton == MessageBoxDefaultButton.DefaultButton2
            ? System.Windows.MessageBoxResult.No
            : System.Windows.MessageBoxResult.Yes,
        System.Windows.MessageBoxButton.YesNoCancel => defaultButton == MessageBoxDefaultButton.DefaultButton3
            ? System.Windows.MessageBoxResult.Cancel
            : defaultButton == MessageBoxDefaultButton.DefaultButton2
                ? System.Windows.MessageBoxResult.No
                : System.Windows.MessageBoxResult.Yes,
        System.Windows.MessageBoxButton.OKCancel => defaultButton == MessageBoxDefaultButton.DefaultButton2
            ? System.Windows.MessageBoxResult.Cancel
            : System.Windows.MessageBoxResult.OK,
        _ => System.Windows.MessageBoxResult.OK,
    };
    #endregion

    /// <summary>
    /// Shared by serialization and deserialization: names are written camel-cased and read
    /// case-insensitively.
    /// </summary>
    static readonly JsonSerializerOptions _options = new JsonSerializerOptions
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        PropertyNameCaseInsensitive = true,
    };
}

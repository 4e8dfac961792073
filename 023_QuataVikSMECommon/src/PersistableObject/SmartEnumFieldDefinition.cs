/*
 * Describes a field whose value comes from a smart enum type. It stores that Type, which member
 * holds the value (Code by default), an optional list of values, and whether the UI pads the value
 * on the left, with '0' as the default pad character.
 */
namespace QuataVik.SME.Common.PersistableObject;

using QuataVik.SME.Common.Models.SmartEnums;

public class SmartEnumFieldDefinition : FieldDefinition
{
    public Type SmartEnumType { get; }

    public ValueMember ValueMember { get; }

    public List<string>? Values { get; }

    public bool PadLeftInUI { get; }

    public char PaddingChar { get; }


    public SmartEnumFieldDefinition(string name, Func<string> captionDelegate, Type smartEnumType, bool isRequired = false,
        bool logChanges = true, ValueMember valueMember=ValueMember.Code, List<string>? values = null, Func<string>? logCaptionDelegate = null, string publicApiProperty = "",
        bool padLeftInUI=false, char paddingChar = '0')
        : base(name, captionDelegate, isRequired, logChanges, logCaptionDelegate)
    {
        SmartEnumType = smartEnumType;
        ValueMember = valueMember;
        // Stores the same list reference that was passed in; it stays null when no list is given.
        Values = values;
        PadLeftInUI = padLeftInUI;
        PaddingChar = paddingChar;
    }
}

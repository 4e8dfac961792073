/*
 * Defines the four kinds of drop-down control as a smart enum with string values. Each instance
 * pairs a string constant with a caption read from Resources.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Core.UI.SmartEnums
{
    /// <summary>
    /// Registers the type with key 10 under the name "DropDownTypes".
    /// </summary>
    [SmartEnumProviderSupport((short)10, "DropDownTypes")]
    public class DropDownControlTypeSE : ASSmartEnum<DropDownControlTypeSE, string>
    {
        /// <summary>
        /// Each constant serves as both the name and the value of its instance, so a stored value
        /// can be compared directly with these strings.
        /// </summary>
        public const string DropDown = "DropDown";
        public const string DropDownComment = "DropDownComment";
        public const string MultiSelect = "MultiSelect";
        public const string FileDialog = "FileDialog";

        public static readonly DropDownControlTypeSE DropDownType = new DropDownControlTypeSE(DropDown, DropDown, () => Resources.DropDown);
        public static readonly DropDownControlTypeSE DropDownCommentType = new DropDownControlTypeSE(DropDownComment, DropDownComment, () => Resources.DropDownComment);
        public static readonly DropDownControlTypeSE MultiSelectType = new DropDownControlTypeSE(MultiSelect, MultiSelect, () => Resources.MultiSelectDropDown);
        public static readonly DropDownControlTypeSE FileDialogType = new DropDownControlTypeSE(FileDialog, FileDialog, () => Resources.FileDialog);

        /// <summary>
        /// Unlike the other smart enums here, this constructor is public, so code outside the class
        /// can create further instances.
        /// </summary>
        public DropDownControlTypeSE(string name, string value, Func<string> captionDelegate) : base(name, value, captionDelegate) { }
    }
}

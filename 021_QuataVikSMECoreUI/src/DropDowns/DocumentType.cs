using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.StandartWindow;

namespace QuataVik.SME.Core.UI.DropDowns;

/// <summary>
/// The drop-down attribute number identifies this list. The type defines no values of its own.
/// </summary>
[DropDown(11)]
public class DocumentType : SmartEnum
{
    // The document types of the running program (its partial DocumentTypeSE), as DocumentService.GetDocTypes lists them.
    public DocumentType() : base(Services.DefinitionMappingsService.GetPartialSmartEnum(nameof(DocumentTypeSE)))
    {
    }

    /// <summary>
    /// Only the given document types; each code is the type's number as text.
    /// </summary>
    public DocumentType(List<short> documentTypes, Common.Models.SmartEnums.CaptionMember captionMember = Common.Models.SmartEnums.CaptionMember.Caption)
        : base(Services.DefinitionMappingsService.GetPartialSmartEnum(nameof(DocumentTypeSE)), documentTypes.ConvertAll(t => t.ToString()), captionMember: captionMember)
    {
    }
}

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
}

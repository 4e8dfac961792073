using QuataVik.SME.Common;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Client.Data;

namespace QuataVik.SME.Core.UI.DataViews.MetaData;

/// <summary>
/// Configures the behavior and UI for the Documents extensions dataview.
/// </summary>
[DataView(Common.SmartEnums.DataProviderTypeSE.DocumentExtensionsConst)]
public class DocumentExtensions : POExtensions
{
    /// <summary>
    /// Gets the type of the document extension to be configured.
    /// </summary>
    protected override POTypeSE POTypeDef => POTypeSE.Document;

    /// <inheritdoc />
    public override string Caption => Resources.DocumentsExtensions;
}

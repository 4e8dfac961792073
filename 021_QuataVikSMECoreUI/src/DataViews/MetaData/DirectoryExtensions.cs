using QuataVik.SME.Common;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Client.Data;

namespace QuataVik.SME.Core.UI.DataViews.MetaData;

/// <summary>
/// Provides the dataview configuration for directory extensions.
/// </summary>
[DataView(Common.SmartEnums.DataProviderTypeSE.DirectoryExtensionsConst)]
public class DirectoryExtensions : POExtensions
{
  /// <summary>
  /// Gets the type of the extension to be configured.
  /// </summary>
  protected override POTypeSE POTypeDef => POTypeSE.Directory;

  /// <inheritdoc />
  public override string Caption => Resources.DirectoriesExtensions;
}

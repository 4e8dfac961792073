using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
  /// <summary>
  /// Reuses CodeCaptionPairsDataProvider under the name "SubstituteitemsGroups", spelled with a
  /// lowercase "i".
  /// </summary>
  public class SubstituteItemsGroupsDataProvider(TradeClient client) : CodeCaptionPairsDataProvider(client)
  {
    public override string Name => "SubstituteitemsGroups";
  }
}

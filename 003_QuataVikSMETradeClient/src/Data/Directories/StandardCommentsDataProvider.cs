/*
 * Reuses CodeCaptionPairsDataProvider, changing only the provider name to "StandardComments".
 */
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
  public class StandardCommentsDataProvider(TradeClient client) : CodeCaptionPairsDataProvider(client)
  {
    public override string Name => "StandardComments";
  }
}

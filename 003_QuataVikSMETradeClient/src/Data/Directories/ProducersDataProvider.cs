/*
 * Reuses CodeCaptionPairsDataProvider, changing only the provider name to "Producers".
 */
using QuataVik.SME.Client.Data;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
  public class ProducersDataProvider(TradeClient client) : CodeCaptionPairsDataProvider(client)
  {
    public override string Name => "Producers";
  }
}

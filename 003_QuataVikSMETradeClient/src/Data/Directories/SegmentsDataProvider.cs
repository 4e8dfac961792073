/*
 * Reuses CodeCaptionPairsDataProvider, changing only the provider name to "Segments".
 */
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;

namespace QuataVik.SME.Trade.Client.Data.Directories;

public class SegmentsDataProvider(TradeClient client) : CodeCaptionPairsDataProvider(client)
{
  public override string Name => "Segments";
}

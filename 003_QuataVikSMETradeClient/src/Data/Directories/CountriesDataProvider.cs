/*
 * Declares the Countries provider as a plain list of code and caption pairs.
 */
using QuataVik.SME.Client.Data;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
    public class CountriesDataProvider(TradeClient client) : CodeCaptionPairsDataProvider(client)
    {
        public override string Name => "Countries";
    }
}

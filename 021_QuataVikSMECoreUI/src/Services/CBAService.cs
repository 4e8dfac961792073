/*
 * Creates and exposes a GateSoapClient using the SOAP 1.2 endpoint configuration.
 */
using CBA.ExchangeRates;

namespace QuataVik.SME.Core.UI.Services;

public class CBAService 
{    
    public GateSoapClient Client { get; private set; }

    public CBAService()
    {
        Client = new GateSoapClient(GateSoapClient.EndpointConfiguration.GateSoap12);            
    }
}

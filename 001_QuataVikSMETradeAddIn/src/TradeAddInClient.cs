/*
 * API client for the trade add-in that extends ApiClient with two route groups, formula engine and
 * exchange.
 */
namespace QuataVik.SME.Trade.AddIn
{
  using System.Net.Http;
  using QuataVik.SME.Core.AddIn;

  public class TradeAddInClient : ApiClient
  {
    private FormulaEngineRoutes _formulaEngine;

    private ExchangeRoutes _exchangeRoutes;

    public TradeAddInClient(string baseUrl, string token, HttpClient client) : base(baseUrl, token, client)
    {
    }

    /// <summary>
    /// Created on first access and reused afterwards; each route object is constructed with this
    /// client.
    /// </summary>
    public FormulaEngineRoutes FormulaEngine
    {
      get
      {
        if (_formulaEngine == null) _formulaEngine = new FormulaEngineRoutes(this);
        return _formulaEngine;
      }
    }

    public ExchangeRoutes ExchangeRoutes
    {
      get
      {
        if (_exchangeRoutes == null) _exchangeRoutes = new ExchangeRoutes(this);
        return _exchangeRoutes;
      }
    }
  }
}

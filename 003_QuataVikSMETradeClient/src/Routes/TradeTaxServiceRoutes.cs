/*
 * Tax service routes that reuse TaxServiceRoutes, supplying TradeTaxService as the controller name
 * and passing the TradeClient to the base.
 */
using QuataVik.SME.Client;

namespace QuataVik.SME.Trade.Client.Routes
{
    public class TradeTaxServiceRoutes : TaxServiceRoutes
    {
        protected override string ControllerName => "TradeTaxService";

        public TradeTaxServiceRoutes(TradeClient client) : base(client) { }
    } 
}

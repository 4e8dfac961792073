/*
 * Exchange request and reply: the request sends the entity as a string together with its name, an
 * import mode and JSON parameters. The reply carries a success flag and a message.
 */
using QuataVik.SME.Core.AddIn;

namespace QuataVik.SME.Trade.AddIn.Client.Routes
{
    public class ExchangeModel
    {
        public string EntityName { get; set; }
        public string Entity { get; set; }
        public ImportMode ImportMode { get; set; }
        public string RequestParamJSON { get; set; }
    }

    public class ExchangeResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }
}

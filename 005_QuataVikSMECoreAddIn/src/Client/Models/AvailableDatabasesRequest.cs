/*
 * Carries a token plus optional contract type and server id for a database-list query.
 */
namespace QuataVik.SME.Core.AddIn.Client.Models
{
    public class AvailableDatabasesRequest
    {
        public string AdToken { get; set; }
        public short? ContractType { get; set; }
        public int? ServerId { get; set; }
    }
}

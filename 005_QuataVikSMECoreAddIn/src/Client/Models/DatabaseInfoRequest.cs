/*
 * Carries a token and an optional database id for a database-details query.
 */
namespace QuataVik.SME.Core.AddIn.Client.Models
{
    public class DatabaseInfoRequest
    {
        public string AdToken { get; set; }
        public int? DatabaseId { get; set; }
    }
}

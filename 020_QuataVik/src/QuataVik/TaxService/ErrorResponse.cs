/*
 * Error body shape that ApiClient.HandleErrorAsync reads: a code and message.
 */
namespace QuataVik.TaxService
{
    public class ErrorResponse
    {
        public string Code { get; set; }
        public string Error { get; set; }
    }
}

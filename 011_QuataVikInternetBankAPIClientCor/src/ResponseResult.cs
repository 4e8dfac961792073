/*
 * Mutable holder that pairs a typed Value with a message string and a response code string.
 */
namespace QuataVik.InternetBank.APIClient.Core
{
    public class ResponseResult<T>
    {
        public T Value { get; set; }
        public string Message { get; set; }
        public string ResponseCode { get; set; }
    }
}

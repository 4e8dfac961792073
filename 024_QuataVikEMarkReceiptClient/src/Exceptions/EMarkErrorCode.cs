/*
 * Error codes whose values equal the matching HTTP status numbers, with Unknown as zero.
 */
namespace QuataVik.EMarkReceiptClient.Exceptions
{
    public enum EMarkErrorCode
    {
        Unknown = 0,
        BadRequest = 400,
        Unauthorized = 401,
        NotFound = 404,
        UnprocessableEntity = 422,
        InternalServerError = 500,
    }
}

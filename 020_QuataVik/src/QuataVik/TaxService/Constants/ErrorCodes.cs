/*
 * String error identifiers whose values exactly match their constant names.
 */
namespace QuataVik.TaxService.Constants;

public static class ErrorCodes
{
    public const string EntityNotFound = "EntityNotFound";
    public const string TaxServiceError = "TaxServiceError";
    public const string AccessDenied = "AccessDenied";
}

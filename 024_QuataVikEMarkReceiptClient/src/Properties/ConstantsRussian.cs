/*
 * Holds fixed English message texts as compile-time constants: five for general HTTP error
 * statuses, one for an unknown error, and fourteen keyed by the codes RCT_001 to RCT_014.
 */
namespace QuataVik.EMarkReceiptClient.Properties
{
  /// <summary>
  /// Because these are const, each value is copied into any calling assembly at compile time, so
  /// changing a text means rebuilding its callers.
  /// </summary>
  public static class ConstantsRussian
  {
    /// <summary>
    /// The first five texts follow the standard HTTP reason phrases for statuses 400, 500, 404, 401
    /// and 422.
    /// </summary>
    public const string BadRequest = "Bad Request";
    public const string InternalServerError = "Internal Server Error";
    public const string NotFound = "Not Found";
    public const string Unauthorized = "Unauthorized";
    public const string UnprocessableEntity = "Unprocessable Entity ";
    /// <summary>
    /// The RCT_ constants are not declared in numeric order, so find a code by its name rather than
    /// by its position.
    /// </summary>
    public const string RCT_001_CodeNotFound = "Code not found";
    public const string RCT_002_InvalidReceiptCode = "Receipt contains invalid code(s) - deprecated";
    public const string RCT_004_WithdrawnReceiptCode = "Receipt code is withdrawn";
    public const string RCT_003_UnknownReceiptCode = "Receipt code is unknown";
    public const string RCT_007_AlreadyPrintedCode = "Receipt code is already printed";
    public const string RCT_005_IntroducedReceiptCode = "Receipt code is introduced";
    public const string RCT_006_IntroducedReturnedCode = "Receipt code is introduced returned";
    public const string RCT_009_NotLocalCode = "Receipt code is already returned";
    public const string RCT_010_CorruptedCode = "Receipt code is corrupted";
    public const string RCT_011_EmittedCode = "Receipt code is emitted";
    public const string RCT_012_AppliedCode = "Receipt code status is applied";
    public const string RCT_013_WrittenOffCode = "Receipt code status is written off";
    public const string UnknownError = "Unknown Error";
    public const string RCT_008_AlreadyReturned = "Receipt code is already returned";
    /// <summary>
    /// This text contains CR LF pairs, so it spans several lines wherever it is shown.
    /// </summary>
    public const string RCT_014_DisaggregatedCode = "Receipt code status is\r\ndisaggregated\r\n";
  }
}

/*
 * Holds the request header name and the value string that mark API version 1.0.
 */
namespace QuataVik.SME.Client.Constants;

public static class ApiVersion
{
	public const string VersionHeaderKey = "X-Version";
	public const string Version1 = "1.0";
}

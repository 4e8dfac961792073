/*
 * Defines the two API key types as a short-valued smart enum, with PublicApi as 1 and
 * QuataVikIntegration as 2, and with captions read from Resources on demand.
 */
namespace QuataVik.SME.Common.SmartEnums;

[SmartEnumProviderSupport((short)1, "TypeWord")]
public class ApiKeyTypesSE : ASSmartEnum<ApiKeyTypesSE, short>
{
	public ApiKeyTypesSE(string name, short value, System.Func<string> caption) : base(name, value, caption)
	{ }

	public static readonly ApiKeyTypesSE PublicApi = new ApiKeyTypesSE(nameof(PublicApi), 1, () => Resources.PublicApi);
	public static readonly ApiKeyTypesSE QuataVikIntegration = new ApiKeyTypesSE(nameof(QuataVikIntegration), 2, () => Resources.QuataVikIntegration);
}

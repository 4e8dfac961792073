/*
 * Creates a CloudClient for a default cloud base address and sets its UserToken from the current
 * B2C token.
 */
using QuataVik.Cloud.Client;

namespace QuataVik.SME.Core.UI.Services;

public class CloudClientService
{
    private static string _b2bCloudBaseAddress;

    public static string CloudClientBaseAddress
    {
        get {
            if (_b2bCloudBaseAddress == null && string.IsNullOrWhiteSpace(_b2bCloudBaseAddress))
                _b2bCloudBaseAddress = "https://cloud.vendor.example/";
            return _b2bCloudBaseAddress;
        }
    }

    public CloudClient Client { get; private set; }

    public CloudClientService()
    {
        var cloudClient = new CloudClient("", CloudClientBaseAddress);
        // The token is read once, at construction.
        cloudClient.UserToken = ADHelper.ADB2CToken;

        Client = cloudClient;
    }
}

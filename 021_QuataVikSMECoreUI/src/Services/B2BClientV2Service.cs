/*
 * Builds a B2BClient from the application token and an address derived from a default B2B service
 * base address.
 */
using QuataVik.b2b.V2;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Authentication;

namespace QuataVik.SME.Core.UI.Services;

public class B2BClientV2Service
{
    private static string _b2bServiceBaseAddress;

    public static string B2BServiceBaseAddress
    {
        get {
            // The default is assigned on the first read and kept in a static field for later
            // reads.
            if (_b2bServiceBaseAddress == null && string.IsNullOrWhiteSpace(_b2bServiceBaseAddress))
                _b2bServiceBaseAddress = "https://services.vendor.example:4443/";
            return _b2bServiceBaseAddress;
        }
    }

    public B2BClient Client { get; private set; }

    public B2BClientV2Service()
    {
        // set api client            
        string apiClientBaseAddress = B2BOAuth2Helper.GetBaseAddress(B2BServiceBaseAddress); 
        // The application token is read once, when the service is constructed.
        Client = new B2BClient(Settings.GetApplicationToken(), apiClientBaseAddress);
    }
}

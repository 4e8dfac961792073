/*
 * Turns an IP address into text, or empty text for null.
 */
using System.Net;

namespace QuataVik.OpenBanking.Api.Common.Utility
{
    public static class ClientIpAddressHelper
    {
        public static string Normalize(IPAddress? ipAddress)
        {
            if (ipAddress == null)
            {
                return string.Empty;
            }

            return ipAddress.IsIPv4MappedToIPv6 ? ipAddress.MapToIPv4().ToString() : ipAddress.ToString();
        }
    }
}

/*
 * Holds two short codes and a key id that may be null.
 */
namespace QuataVik.Cloud.Client.PRIVIDEX
{
    public class RequestFromCloudUser
    {
        public short Localization { get; set; }

        public short Type { get; set; }

        public int? KeyId { get; set; }
    }
}

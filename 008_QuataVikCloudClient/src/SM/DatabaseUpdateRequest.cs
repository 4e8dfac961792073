/*
 * Request body pairing a database id with a phone number.
 */
#pragma warning disable 108 // Suppresses the warnings about hiding inherited properties

namespace QuataVik.Cloud.Client.SM
{
    public class DatabaseUpdateRequest 
    {
        public int DbId { get; set; }

        public string Phone { get; set; }
    }
}

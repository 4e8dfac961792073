/*
 * Mobile user record. The string fields default to empty rather than null, so a new instance
 * serializes them as "" even with null values ignored.
 */
#pragma warning disable 108 // Suppresses the warnings about hiding inherited properties

namespace QuataVik.Cloud.Client.SM
{
    public class MobileUser 
    {
        public int UserId { get; set; }
    
        public string Phone { get; set; } = "";
    
        public string FirstName { get; set; } = "";

        public string LastName { get; set; } = "";

        public string Email { get; set; } = "";
    
        public System.DateTime? LastSeen { get; set; }
        
        public int? TelegramId { get; set; }
    }
}

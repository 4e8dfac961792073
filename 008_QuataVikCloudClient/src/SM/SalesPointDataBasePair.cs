/*
 * Flattened row combining fields from SalesPoint, DataBase and MobileUser in one object. The sales
 * point and database names become SalesPointName and DBName so they do not collide. As in
 * MobileUser, the user's string fields start empty rather than null.
 */
#pragma warning disable 108 // Suppresses the warnings about hiding inherited properties

namespace QuataVik.Cloud.Client.SM
{
    public class SalesPointDataBasePair 
    {
        // from SalesPoint
        public int SalesPointId { get; set; }
    
        public string SalesPointName { get; set; }
    
        public string Address { get; set; }
    
        public System.DateTime? LastLogin { get; set; }
        
        // from DataBase
        public int DBid { get; set; }

        public System.Guid DBguid { get; set; }

        public string DBName { get; set; }

        public string AppKeyCode { get; set; }

        public string TaxCode { get; set; }

        public System.DateTime? LastCSUpdate { get; set; }

        // from MobileUser
        public int UserId { get; set; }

        public string Phone { get; set; } = "";
       
        public string FirstName { get; set; } = "";

        public string LastName { get; set; } = "";

        public string Email { get; set; } = "";

        public System.DateTime? LastSeen { get; set; }
        
        public int? TelegramId { get; set; }
    }
}

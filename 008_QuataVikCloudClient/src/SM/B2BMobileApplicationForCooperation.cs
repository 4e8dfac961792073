/*
 * Data-only record of an application request for a cooperation and sales point. No property has a
 * JsonProperty attribute, so the JSON names are the C# names, and State is written as its enum
 * name through RESTClient's shared settings.
 */
#pragma warning disable 108 // Suppresses the warnings about hiding inherited properties
#pragma warning disable 1591

namespace QuataVik.Cloud.Client.SM
{
    public class B2BMobileApplicationForCooperation 
    {
        public int CooperationId { get; set; }
    
        public int SalesPointId { get; set; }
    
        public string Phone { get; set; }
    
        public string FirstName { get; set; }
    
        public string LastName { get; set; }
    
        public string Email { get; set; }
    
        public MobileUserApplicationState State { get; set; }
    
        public string Comment { get; set; }
    
        public System.DateTime CreationDate { get; set; }
    }
}

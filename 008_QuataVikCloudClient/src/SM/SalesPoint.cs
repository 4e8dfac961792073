/*
 * Sales point record with name, address and two optional timestamps, which are left out when null
 * under RESTClient's shared settings.
 */
#pragma warning disable 108 // Suppresses the warnings about hiding inherited properties

namespace QuataVik.Cloud.Client.SM
{
    public class SalesPoint 
    {
        public int SalesPointId { get; set; }
    
        public string Name { get; set; }
    
        public string Address { get; set; }
    
        public System.DateTime? LastLogin { get; set; }
        
        public System.DateTime? DBListUpdated { get; set; }
    }
}

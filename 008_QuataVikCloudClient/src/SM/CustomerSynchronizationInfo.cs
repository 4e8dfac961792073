/*
 * Pairs a sales point id with a 64-bit hash, serialized under the C# names.
 */
#pragma warning disable 108 // Suppresses the warnings about hiding inherited properties

namespace QuataVik.Cloud.Client.SM
{
    public class CustomerSynchronizationInfo 
    {
        public int SalesPointId { get; set; }
    
        public long Hash { get; set; }
    }
}

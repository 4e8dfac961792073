/*
 * Pairs a sales point id with an error text, serialized under the C# names.
 */
#pragma warning disable 108 // Suppresses the warnings about hiding inherited properties

namespace QuataVik.Cloud.Client.SM
{
    public class CustomersStateSynchronizationError 
    {
        public int SalesPointId { get; set; }
    
        public string Error { get; set; }
    }
}

/*
 * Top-level body of the customer-state synchronization request: a list of CustomerState entries
 * and a list of integers under Delete, both keyed by their C# names.
 */
#pragma warning disable 108 // Suppresses the warnings about hiding inherited properties
#pragma warning disable 1591

namespace QuataVik.Cloud.Client.SM
{
    public partial class CustomersStateSynchronizationRequest 
    {
        public System.Collections.Generic.List<CustomerState> CustomersStates { get; set; }
    
        public System.Collections.Generic.List<int> Delete { get; set; }
    }
}

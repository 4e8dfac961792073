/*
 * Describes one database record: numeric and Guid identifiers, name, key code, actor, tax code,
 * phone and an optional last update time, all serialized under the C# names.
 */
#pragma warning disable 108 // Suppresses the warnings about hiding inherited properties

using System;

namespace QuataVik.Cloud.Client.SM
{
    public class DataBase 
    {
        public int DBid { get; set; }

        public Guid DBguid { get; set; }
    
        public string Name { get; set; }
    
        public string AppKeyCode { get; set; }

        public int ActorId { get; set; }

        public string TaxCode { get; set; }

        public string Phone { get; set; }

        public DateTime? LastCSUpdate { get; set; }
    }
}

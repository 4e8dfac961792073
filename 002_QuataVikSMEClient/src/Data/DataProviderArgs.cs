/*
 * Bundles what a data provider call takes: keys, execution settings, typed parameters, an
 * access-check switch and a set of column names.
 */
using System.Collections.Generic;

namespace QuataVik.SME.Client.Data
{
    public class DataProviderArgs<P> where P : class
    {
        public List<object> Keys { get; set; }
        public ExecutionSettings Settings { get; set; }
        public P Parameters { get; set; }
        public bool WithoutAccessCheck { get; set; }
        public HashSet<string> Columns { get; set; }
    }
}

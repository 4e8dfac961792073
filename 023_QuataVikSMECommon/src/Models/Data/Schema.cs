/*
 * Groups a name and a caption with Column, Parameter and ExecutionPhase collections, all of which
 * start null.
 */
using System.Collections.Generic;

namespace QuataVik.SME.Common.Models.Data
{
    public class Schema
    {
        public string Name { get; set; }

        public string Caption { get; set; }

        public List<Column> Columns { get; set; }

        public IEnumerable<Parameter> Parameters { get; set; }

        public IEnumerable<ExecutionPhase> ExecutionPhases { get; set; }
    }
}

/*
 * Bulk delete request carrying a short Type, Ids and Keys lists that start null, and a
 * WithoutValidation flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.Generic;

namespace QuataVik.SME.Common.Models.Directories
{
    public class DirectoryDeleteSelectedRequestModel
    {
        public short Type { get; set; }

        public List<int> Ids { get; set; }

        public List<string> Keys { get; set; }

        public bool WithoutValidation { get; set; }
    }
}

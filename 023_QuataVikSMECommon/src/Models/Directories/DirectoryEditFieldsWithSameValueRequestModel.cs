/*
 * Carries a short Type, Ids and Keys lists, a PropertyWithValue list and two flags,
 * WithoutValidation and AreExtensionFields; all the lists start null.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using QuataVik.SME.Common.Data;

namespace QuataVik.SME.Common.Models.Directories
{
    public class DirectoryEditFieldsWithSameValueRequestModel
    {
        public short Type { get; set; }

        public List<int> Ids { get; set; }

        public List<string> Keys { get; set; }

        public List<PropertyWithValue> Properties { get; set; }
        public bool WithoutValidation { get; set; }

        public bool AreExtensionFields { get; set; }
    }
}

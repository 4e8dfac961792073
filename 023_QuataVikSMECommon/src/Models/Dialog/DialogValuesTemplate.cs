/*
 * Clonable set of named dialog values with an optional UserId and Id.
 */
using System;
using System.Collections.Generic;

namespace QuataVik.SME.Common.Models.Dialog
{
    public class DialogValuesTemplate : ICloneable
    {
        public int? UserId { get; set; }

        public int? Id { get; set; }

        public string Caption { get; set; }

        public Dictionary<string, string> Values { get; set; }

        /// <summary>
        /// Builds a new Dictionary from Values, so adding or removing keys on the copy leaves the
        /// original intact. If Values is null, that Dictionary constructor throws
        /// ArgumentNullException.
        /// </summary>
        public object Clone()
        {
            return new DialogValuesTemplate
            {
                UserId = this.UserId,
                Id = this.Id,
                Caption = this.Caption,
                Values = new Dictionary<string, string>(this.Values)
            };
        }
    }
}

/*
 * Pairs an integer Id with a Guid ISN; they default to zero and Guid.Empty.
 */
using System;
using System.Security.Cryptography;

namespace QuataVik.SME.Common.Models.Common
{
    public class IdWithISNData
    {
        public int Id { get; set; }
        public Guid ISN { get; set; }
    }
}

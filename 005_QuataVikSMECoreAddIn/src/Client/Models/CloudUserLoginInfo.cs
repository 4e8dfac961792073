/*
 * Holds a cloud user's id, name, caption and email, and the key strings that user may pick from.
 */
using System.Collections.Generic;

namespace QuataVik.SME.Core.AddIn.Client.Models
{
    public class CloudUserLoginInfo
    {
        public int UserId { get; set; }
        public string Name { get; set; }
        public string Caption { get; set; }
        public string Email { get; set; }
        public List<string> AvailableKeys { get; set; }
    }
}

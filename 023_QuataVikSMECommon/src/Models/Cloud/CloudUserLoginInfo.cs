/*
 * Holds a user's id, name, caption, email and an AvailableKeys string list, which stays null until
 * assigned.
 */
using System.Collections.Generic;

namespace QuataVik.SME.Common.Models.Cloud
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

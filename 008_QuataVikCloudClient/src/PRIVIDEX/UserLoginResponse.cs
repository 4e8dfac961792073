/*
 * Holds a user's id, name and description together with database-choice data, with no logic or
 * validation of its own.
 */
using System.Collections.Generic;

namespace QuataVik.Cloud.Client.PRIVIDEX
{
    public class UserLoginResponse
    {
        public int UserId { get; set; }

        public string UserName { get; set; }

        public string UserDescription { get; set; }

        public bool ShowDBSelection { get; set; }

        /// <summary>
        /// Stays null until assigned, since no initializer creates the list.
        /// </summary>
        public List<AvailableDatabase> AvailableDatabases { get; set; }

        public UserDBSelectionResponse LastDatabase { get; set; }
    }
}

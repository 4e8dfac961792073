/*
 * Holds an integer id and a boolean approval flag, with no logic.
 */
namespace QuataVik.Cloud.Client.PRIVIDEX
{
    public class CloudUsersRequestModification
    {
        public int Id { get; set; }

        public bool Approve { get; set; }
    }
}

/*
 * Describes user rows with login and admin flags, a nullable local user id and a cloud user id.
 */
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Client.Data;

public class UsersFilterDataProvider : DataProvider<UsersFilterDataProvider.DataRow, UsersFilterDataProvider.Param>
{
    public UsersFilterDataProvider(ApiClient client) : base(client)
    {
    }

    public override string Name => "UsersFilter";

    public class DataRow : ExtendableRow
    {
        public int UserID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Login { get; set; }
        public bool Admin { get; set; }
        public int? LocalUserId { get; set; }
        public int CloudUserId { get; set; }

        /// <summary>
        /// CloudUserId is not a parameter; it always copies userId, so both ids are equal on rows
        /// built here.
        /// </summary>
        public DataRow(int userId, string name, string description, bool login, bool admin, int? localUserId)
        {
            UserID = userId;
            Name = name;
            Description = description;
            Login = login;
            Admin = admin;
            LocalUserId = localUserId;
            CloudUserId = userId;
        }

        /// <summary>
        /// Leaves the ids at 0, LocalUserId null, the strings null and the flags false until they
        /// are set.
        /// </summary>
        public DataRow() { }
    }
    public class Param : ExtendableParameter
    {
    }
}

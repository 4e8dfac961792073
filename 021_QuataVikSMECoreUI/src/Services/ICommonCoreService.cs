/*
 * Deletes a database connection by short id and lists database users as ints.
 */
using System.Collections.Generic;
using QuataVik.SME.Client.Data;

namespace QuataVik.SME.Core.UI.Services
{
    public interface ICommonCoreService
    {
        void DeleteDbConnection(short id);
        List<int> GetDatabaseUsers();
    }
}

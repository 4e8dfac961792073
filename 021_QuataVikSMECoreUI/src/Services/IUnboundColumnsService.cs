/*
 * Declares a contract for fetching unbound columns by group, either all of them or one by name,
 * storing or deleting a column with a boolean result, and exposing an ApiClient.
 */
using System.Collections.Generic;
using QuataVik.SME.Common.Models.UnboundColumns;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Client;

namespace QuataVik.SME.Core.UI.Services
{
    public interface IUnboundColumnsService
    {
        ApiClient Client { get; }


        List<UnboundColumn> Get(string group);
        UnboundColumn Get(string group, string name);

        bool Store(UnboundColumn column);

        bool Delete(UnboundColumn column);
    }
}

/*
 * Describes the list of trees as code and caption pairs; the parameter's nullable IsSystem stays
 * null unless set.
 */
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Client.Data;

public class TreesListDataProvider : DataProvider<TreesListDataProvider.DataRow, TreesListDataProvider.Param>
{
    public TreesListDataProvider(ApiClient client) : base(client)
    {
    }
    public override string Name => "TreesList";

    /// <summary>
    /// Implements no key interfaces, so these rows have no key or match methods.
    /// </summary>
    public class DataRow : ExtendableRow
    {
        public string Code { get; set; }
        public string Caption { get; set; }
    }
	    public class Param : ExtendableParameter
	    {
	        public bool? IsSystem { get; set; }
	    }
	}

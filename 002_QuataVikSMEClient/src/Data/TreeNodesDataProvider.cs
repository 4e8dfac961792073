/*
 * Describes nodes of a tree, each with a code, name, parent code, closed and leaf flags and a Spec
 * value; the provider's Name depends on the values given to its constructor.
 */
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Client.Data;

public class TreeNodesDataProvider : DataProvider<TreeNodesDataProvider.DataRow, TreeNodesDataProvider.Param>
{
    /// <summary>
    /// Set once in the constructor and read only by Name.
    /// </summary>
    private readonly string _treeId;
    private readonly bool _isSystem;

    public TreeNodesDataProvider(string treeId, bool isSystem, ApiClient client) : base(client)
    {
        _treeId = treeId;
        _isSystem = isSystem;
    }

    /// <summary>
    /// A system tree gets a name of its own: treeId "A1" gives "Tree_A1", while every non-system
    /// provider is named "TreeNodes".
    /// </summary>
    public override string Name =>  _isSystem ? "Tree_" + _treeId : "TreeNodes";

    public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Parent { get; set; }
        public bool IsClosed { get; set; }
        public string Spec { get; set; }
        public bool Leaf { get; set; }
        public bool Matched(object key)
        {
            return key.ToString() == Code;
        }
        public object GetKey()
        {
            return Code;
        }
        public string GetCode()
        {
            return Code;
        }
        public string GetName()
        {
            return Name;
        }
    }
	    /// <summary>
	    /// Unlike the other parameters it does not derive from ExtendableParameter, and its TreeId
	    /// is separate from the constructor's treeId.
	    /// </summary>
	    public class Param
	    {
	        public string TreeId { get; set; }
	        public string Parent { get; set; }
	        public bool ShowAsTree { get; set; }
	        public bool ShowOnlyLeafNodes { get; set; }
	        public bool ShowClosed { get; set; }
	        public bool ShowExpanded { get; set; }
	    }
	}

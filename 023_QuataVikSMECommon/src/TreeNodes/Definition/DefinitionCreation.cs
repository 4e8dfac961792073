/*
 * Builds a TreeNodeDefinition from a cached tree row. Identifiers and flags are copied from the
 * row, and five fields (Code, Caption, Parent, IsClosed and Spec) are added with captions supplied
 * as delegates.
 */
using System.Collections.Generic;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.PersistableObject;

namespace QuataVik.SME.Common.TreeNodes.Definition;

/// <summary>
/// Static methods for creation tree node definition
/// </summary>
public static class DefinitionCreation
{
	/// <summary>
	/// Initializes the specified tree cache row.
	/// </summary>
	public static TreeNodeDefinition CreateTreeNode(TreeCacheRow treeCacheRow)
	{
		// Both caption delegates read NodeCaption from the captured row each time they are
		// invoked, so later changes to that row show through. HelpId becomes, for example,
		// "Tree_5" for a tree whose Id is 5.
		var nodeDef = new TreeNodeDefinition
		              {
			              TreeId = treeCacheRow.Id,
			              NextCodeParamId = treeCacheRow.NextCodeParamId,
			              AllowLog = treeCacheRow.IsLogAvailable,
			              CaptionDelegate = () => { return treeCacheRow.NodeCaption; },
			              FullCaptionDelegate = () => { return treeCacheRow.NodeCaption; },
			              HelpId = $"Tree_{treeCacheRow.Id}",
			              IsExchangeable = true,
			              Fields = new Dictionary<string, FieldDefinition>(System.StringComparer.OrdinalIgnoreCase),
					  };
		// A blank or whitespace-only CodeCaption falls back to the generic Resources.Code caption.
		// Field lookups by name ignore case, so "code" and "Code" reach the same entry.
		nodeDef.AddFieldDefinition(new StringFieldDefinition("Code", () => string.IsNullOrWhiteSpace(treeCacheRow.CodeCaption) ? Resources.Code : treeCacheRow.CodeCaption,
															 treeCacheRow.CodeLen, true,
															 true, null, ""));
		nodeDef.AddFieldDefinition(new StringFieldDefinition("Caption", () => Resources.Name, treeCacheRow.CaptionLen, true, true, null, ""));
		// The Parent field refers back to this same tree's Id.
		nodeDef.AddFieldDefinition(new TreeNodeFieldDefinition("Parent", () => Resources.Parent, treeCacheRow.Id, false, false, true, null));
		nodeDef.AddFieldDefinition(new BoolFieldDefinition("IsClosed", () => Resources.Closed, false, true, null, ""));
		nodeDef.AddFieldDefinition(new StringFieldDefinition("Spec", () => treeCacheRow.SpecCaption, treeCacheRow.SpecLen, false, true, null, ""));
		return nodeDef;
	}
}

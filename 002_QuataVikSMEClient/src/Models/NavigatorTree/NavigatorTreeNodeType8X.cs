/*
 * Node kinds for navigator trees, written as strings through JsonStringEnumConverter. That
 * converter uses member names, and each EnumMember value here equals its member's name; Folder has
 * no EnumMember attribute.
 */
#pragma warning disable 1591

using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Client.Models.NavigatorTree
{
	[JsonConverter(typeof(JsonStringEnumConverter))]
	public enum NavigatorTreeNodeType8X
	{
		Folder = 0,
		[EnumMember(Value = "Document")]
		Document = 1,
		[EnumMember(Value = "DataView")]
		DataView = 2,
		[EnumMember(Value = "TreeBrowser")]
		TreeBrowser = 3,
		[EnumMember(Value = "TreeRef")]
		TreeRef = 4,
		[EnumMember(Value = "UserReport")]
		UserReport = 5,
		[EnumMember(Value = "ModuleCall")]
		ModuleCall = 6
	}
}
#pragma warning restore 1591

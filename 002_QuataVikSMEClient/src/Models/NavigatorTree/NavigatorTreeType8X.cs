/*
 * Navigator tree kinds, written as strings through JsonStringEnumConverter; each EnumMember value
 * equals its member's name.
 */
#pragma warning disable 1591
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Client.Models.NavigatorTree
{
	[JsonConverter(typeof(JsonStringEnumConverter))]
	public enum NavigatorTreeType8X
	{
		[EnumMember(Value = "Standard")]
		Standard = 0,
		[EnumMember(Value = "Ref")]
		Ref = 1,
		[EnumMember(Value = "User")]
		User = 2,
	}
}

#pragma warning restore 1591

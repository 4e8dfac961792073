/*
 * Specializes PODefinition for directories: the parameterless constructor tags the definition as a
 * Directory, and the DirectoryTypeSE constructor chains to it first, then copies the type value
 * and both caption delegates.
 */
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.SmartEnums;
using System.Collections.Generic;

namespace QuataVik.SME.Common.Directories;

public class DirectoryDefinition : PODefinition
{
	public short? NextCodeParamId { set; get; }
	public bool IsClosedAvailable { set; get; }

	public HashSet<short> RelatedCacheIds { set; get; }

	public DirectoryDefinition() : base()
	{
		POTypeDef = POTypeSE.Directory;
	}

	public DirectoryDefinition(DirectoryTypeSE dirType) : this()
	{
		POType = dirType.Value;
		CaptionDelegate = dirType.CaptionDelegate;
		FullCaptionDelegate = dirType.FullCaptionDelegate;
	}

}

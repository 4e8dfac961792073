/*
 * Caption is 0 here but 1 in ValueMember, so casting between the two enums mismatches.
 */
namespace QuataVik.SME.Common.Models.SmartEnums;

public enum CaptionMember {
	Caption,
	FullCaption
}

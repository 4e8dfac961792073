/*
 * Code 0, Caption 1, ValueUI 2; Caption differs from CaptionMember.Caption, which is 0.
 */
namespace QuataVik.SME.Common.Models.SmartEnums;

public enum ValueMember {
	Code,
  Caption,
  ValueUI  
}

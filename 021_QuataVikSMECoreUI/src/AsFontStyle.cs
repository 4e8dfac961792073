/*
 * Two font styles, normal and italic, with fixed numeric values.
 */
namespace QuataVik.SME.Core.UI;
public enum AsFontStyle
{
    Normal = 0,
    Italic = 1
}

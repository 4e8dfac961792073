/*
 * Creates drop-down views, chosen either by a short type code or by a group name, and passes extra
 * arguments through.
 */
using QuataVik.SME.Core.UI.DataViews;

namespace QuataVik.SME.Core.UI.Services;

public interface IDropDownService
{
    IDropDownView CreateDropDown(short dropDownType, params object[] parameters);
    IDropDownView CreateDropDown(string dropDownGroup, params object[] parameters);
}

/*
 * Turns a drop-down type number, or a group name converted to that number through DropDownTypeSE,
 * into its registered view type and creates it through the application service provider; unknown
 * numbers raise a RESTException.
 */
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Helpers;
using System;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.SmartEnums;
using Resources = QuataVik.SME.Common.Resources;
using Microsoft.Extensions.DependencyInjection;

namespace QuataVik.SME.Core.UI.Services;

public class DropDownService : IDropDownService
{


    public IDropDownView CreateDropDown(short dropDownType, params object[] parameters)
    {
        // Extra parameters fill matching constructor arguments, and the remaining arguments come
        // from the service provider.
        if (DefinitionMappingsService.TryResolveDropDown(dropDownType, out Type? viewType))
            return (IDropDownView)ActivatorUtilities.CreateInstance(Settings.ServiceProvider, viewType, parameters);

        throw new RESTException(string.Format(Resources.DataViewNotSupported, dropDownType));
    }


    public IDropDownView CreateDropDown(string dropDownGroup, params object[] parameters)
    {
        short dropDownType = Convert.ToInt16(SmartEnumHelper.GetValue<short>(typeof(DropDownTypeSE), dropDownGroup));
        return CreateDropDown(dropDownType, parameters);
    }
}

/*
 * Presents the DropDownTypeSE smart enum as a drop-down. The value shows codes, or captions when
 * showOnlyCaption is set. With onlyUsedInExtensions, ParametersProvider.Values is limited to the
 * enum fields flagged CanUsedInExtensions.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI.Services;
using System.Collections.Generic;

namespace QuataVik.SME.Core.UI.DropDowns
{
    public class DropDownType : SmartEnum
    {
        public DropDownType(bool onlyUsedInExtensions = false, bool showOnlyCaption = false) : base(typeof(Common.SmartEnums.DropDownTypeSE),
            valueMember: showOnlyCaption? Common.Models.SmartEnums.ValueMember.Caption : Common.Models.SmartEnums.ValueMember.Code)
        {
            if (onlyUsedInExtensions)
            {
                ParametersProvider.Values = new List<string>();
                // Fields are read as dynamic, so a missing Value or CanUsedInExtensions member
                // fails only at run time.
                foreach (dynamic item in DefinitionMappingsService.GetPartialSmartEnum(nameof(Common.SmartEnums.DropDownTypeSE)).GetSmartEnumFields())
                {
                    if (onlyUsedInExtensions && item.CanUsedInExtensions)
                        ParametersProvider.Values.Add(System.Convert.ToString(item.Value));
                }
            }

            // In caption mode the value member is set to the caption, and the separate Caption
            // column is hidden.
            if (showOnlyCaption)
                Columns["Caption"].Visible = false;
        }
    }
}

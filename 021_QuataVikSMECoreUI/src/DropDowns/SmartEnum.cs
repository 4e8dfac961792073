/*
 * Shows the members of a smart enum type that carries SmartEnumProviderSupportAttribute as
 * drop-down rows. The constructor reads the attribute and picks the type to list. It then hands
 * the include and exclude lists to the provider's parameters and shows and sorts either the Code
 * or the ValueUI column. The attribute also supplies the caption resource and the value length
 * used afterwards.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Services;
using System;
using System.Collections.Generic;

namespace QuataVik.SME.Core.UI.DropDowns
{
    /// <summary>
    /// DropDown для SmartEnums
    /// </summary>
    [DropDown(DropDownTypeSE.SmartEnumConst)]
    public class SmartEnum : DropDownView<SmartEnumDataProvider.DataRow, SmartEnumDataProvider.Param>
    {
        #region Fields

        private readonly SmartEnumProviderSupportAttribute _smartEnumAttribute;
        private readonly bool _isValueUIMember;

        #endregion Fields

        /// <param name="allSubTypes">Для типов Part (служебные) отображает данные всех типов, унаследованных от нее.</param>
        public SmartEnum(Type type, List<string> values = null, bool padLeft = false, char paddingChar = '0', bool allSubTypes = false, ValueMember valueMember = Common.Models.SmartEnums.ValueMember.Code, CaptionMember captionMember = CaptionMember.Caption, string codeColumnCaption = null, string captionColumnCaption = null, bool orderByCode = true, List<string> excludeValues = null)
        {
            // A type without the attribute is rejected with ASException, since both the caption
            // and the value length come from it.
            _smartEnumAttribute = (SmartEnumProviderSupportAttribute)Attribute.GetCustomAttribute(type, typeof(SmartEnumProviderSupportAttribute));
            _isValueUIMember = valueMember == Common.Models.SmartEnums.ValueMember.ValueUI;

            if (_smartEnumAttribute == null)
            {
                throw new ASException($"The type {type.FullName} not supported for smart enum view");
            }

            // With allSubTypes the type is looked up by its short name; if no partial smart enum
            // is found, the type itself is listed, just as without the flag.
            if (allSubTypes)
            {
                var partialSmartEnum = DefinitionMappingsService.GetPartialSmartEnum(type.Name);

                if (partialSmartEnum == null)
                {
                    DataProvider = new SmartEnumDataProvider(type, valueMember, captionMember, padLeft, _smartEnumAttribute.ValueMemberLength, paddingChar, codeColumnCaption, captionColumnCaption);
                }
                else
                {
                    DataProvider = new SmartEnumDataProvider(partialSmartEnum, valueMember, captionMember, padLeft, _smartEnumAttribute.ValueMemberLength, paddingChar, codeColumnCaption, captionColumnCaption);
                }
            }
            else
            {
                DataProvider = new SmartEnumDataProvider(type, valueMember, captionMember, padLeft, _smartEnumAttribute.ValueMemberLength, paddingChar, codeColumnCaption, captionColumnCaption);
            }

            // Both lists go to the provider parameters as given, null included.
            ParametersProvider.Values = values;
            ParametersProvider.ExcludeValues = excludeValues;

            FillColumnsFromDataProvider();

            // Only the column that serves as the value stays visible: ValueUI when valueMember is
            // ValueUI, Code for every other choice.
            if (_isValueUIMember)
            {
                Columns["Code"].Visible = false;
            }
            else
            {
                Columns["ValueUI"].Visible = false;
            }

            // Sorting uses the same column that was left visible.
            if (orderByCode)
            {
                if (_isValueUIMember)
                {
                    Columns.AddSorting("ValueUI", false);
                }
                else
                {
                    Columns.AddSorting("Code", false);
                }
            }
        }

        /// <summary>
        /// The caption is resolved from the attribute's resource id each time it is read.
        /// </summary>
        public override string Caption => Settings.StringResourceService.GetStringResource(_smartEnumAttribute.CaptionResourceId);

        public override short ValueMemberLength() => _smartEnumAttribute.ValueMemberLength;

        /// <summary>
        /// The key is always Code, even when ValueUI is what the user sees and what ValueMember
        /// returns.
        /// </summary>
        public override object KeyMember(int index) => Data[index].Code;

        public override string ValueMember(int index) => _isValueUIMember ? Data[index].ValueUI : Data[index].Code;

        public override string CommentMember(int index) => Data[index].Caption;
    }
}

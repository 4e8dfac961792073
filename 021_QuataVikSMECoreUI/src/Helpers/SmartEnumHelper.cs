using Ardalis.SmartEnum;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuataVik.SME.Core.UI.Helpers
{
    public static class SmartEnumHelper
    {
        public static string GetPartialSmartEnumCaption(Type smartEnumType, string value)
        {
            // First() throws when value matches no field of the partial smart enum, so only pass
            // codes known to exist.
            return GetPartialSmartEnumCodeCaption(smartEnumType, new List<string> { value }).First().Name;
        }

        /// <summary>
        /// Gets the caption(the names of the pseudolocalized constants) of the values passed in a list as a parameter from smart enum
        /// There is ar check for values in base smart enum. Don't use this method to get partial smart enum caption.
        /// </summary>
        /// <param name="smartEnumType"></param>
        /// <param name="names">List of the smart enum values</param>
        /// <returns>List of caption names</returns>
        public static List<CodeName> GetSmartEnumNameCaption(Type smartEnumType, List<string>? names = null)
        {
            // if it is partial smart enum, don't get caption from base smart enum 
            if (DefinitionMappingsService.GetPartialSmartEnum(smartEnumType.Name) != null)
                return GetPartialSmartEnumNameCaption(smartEnumType, names);

            // The result of TryGetValues is ignored; the null-forgiving ToList below relies on
            // smartEnumType being a smart enum that yields values.
            SmartEnumExtensions.TryGetValues(smartEnumType, out var values);

            return GetNameCaption(values!.ToList(), names);
        }

        /// <summary>
        /// Gets the caption(the names of the pseudolocalized constants) of the values passed in a list as a parameter from partial smart enum
        /// </summary>
        /// <param name="smartEnumType"></param>
        /// <param name="names">List of the smart enum values</param>
        /// <returns>List of caption names</returns>
        public static List<CodeName> GetPartialSmartEnumNameCaption(Type smartEnumType, List<string>? names = null)
        {
            return GetNameCaption(DefinitionMappingsService.GetPartialSmartEnum(smartEnumType.Name).GetSmartEnumFields(), names);
        }

        /// <summary>
        /// Shared filter for the name lookups: a null or empty list keeps every field, otherwise
        /// only fields whose Name string is in the list, in the order of allValues, not the order
        /// of names. Duplicates in names do not duplicate results.
        /// </summary>
        private static List<CodeName> GetNameCaption(List<dynamic> allValues, List<string>? names = null)
        {
            var result = new List<CodeName>();

            foreach (var item in allValues)
            {
                if (!(names is null) && names.Count != 0 && !names.Contains(item.Name.ToString()))
                    continue;

                result.Add(new CodeName(item.Name.ToString(), item.Caption));
            }
            return result;
        }

        /// <summary>
        /// Gets the caption(the names of the pseudolocalized constants) of the values passed in a list as a parameter from smart enum
        /// There is ar check for values in base smart enum. Don't use this method to get partial smart enum caption.
        /// </summary>
        /// <param name="smartEnumType"></param>
        /// <param name="values">List of the smart enum values</param>
        /// <returns>List of caption codes</returns>
        public static List<CodeName> GetSmartEnumCodeCaption(Type smartEnumType, List<string>? values = null)
        {
            // if it is partial smart enum, don't get caption from base smart enum 
            if (DefinitionMappingsService.GetPartialSmartEnum(smartEnumType.Name) != null)
                return GetPartialSmartEnumCodeCaption(smartEnumType, values);

            // Same reliance as the name lookup: a type that is not a smart enum leaves allValues
            // unset.
            SmartEnumExtensions.TryGetValues(smartEnumType, out var allValues);

            return GetCodeCaption(allValues!.ToList(), values);
        }

        public static string? GetSmartEnumRowCaption(Type smartEnumType, string value)
        {
            // The null-conditional only guards the list itself; an unmatched value gives an empty
            // list and [0] throws an ArgumentOutOfRangeException.
            return GetSmartEnumCodeCaption(smartEnumType, new List<string> { value })?[0].Name ;
        }

        /// <summary>
        /// Gets the caption(the names of the pseudolocalized constants) of the values passed in a list as a parameter from partial smart enum
        /// </summary>
        /// <param name="smartEnumType"></param>
        /// <param name="values">List of the smart enum values</param>
        /// <returns>List of caption codes</returns>
        public static List<CodeName> GetPartialSmartEnumCodeCaption(Type smartEnumType, List<string>? values = null)
        {
            return GetCodeCaption(DefinitionMappingsService.GetPartialSmartEnum(smartEnumType.Name).GetSmartEnumFields(), values);
        }

        /// <summary>
        /// Same rule as GetNameCaption but matched on Value.ToString(), so callers pass codes as
        /// strings; a numeric value 12 matches only "12". The Value string becomes the CodeName
        /// code.
        /// </summary>
        private static List<CodeName> GetCodeCaption(List<dynamic> allValues, List<string>? values = null)
        {
            var result = new List<CodeName>();

            foreach (var item in allValues)
            {
                if (!(values is null) && values.Count != 0 && !values.Contains(item.Value.ToString()))
                    continue;

                result.Add(new CodeName(item.Value.ToString(), item.Caption));
            }
            return result;
        }

        public static string GetName<T>(Type smartEnumType, T value)
        {
            // Only partial smart enums are searched here, so a type with no partial mapping fails
            // on the GetSmartEnumFields call.
            foreach (var item in DefinitionMappingsService.GetPartialSmartEnum(smartEnumType.Name).GetSmartEnumFields())
            {
                // The comparison is dynamic, so value must be of a type comparable with the
                // field's Value; the first match wins.
                if (item.Value == value)
                    return item.Name;
            }
            return null;
        }

        /// <summary>
        /// Gets the smart enum value(Code) passing name as a parameter
        /// </summary>
        /// <typeparam name="T">Generic type of needed value</typeparam>
        /// <param name="smartEnumType">Smart Enum type</param>
        /// <param name="name">The value name</param>
        /// <returns>The needed value</returns>
        public static T GetValue<T>(Type smartEnumType, string name)
        {
            foreach (var item in DefinitionMappingsService.GetPartialSmartEnum(smartEnumType.Name).GetSmartEnumFields())
            {
                // Names are matched with case-sensitive ordinal string equality.
                if (item.Name == name)
                    return item.Value;
            }
            // An unknown name yields default(T), which for numeric codes is 0 and cannot be told
            // apart from a real 0 code.
            return default;
        }

        /// <summary>
        /// Gets the partial smart enum values(Code) filtered by the values passed as a parameter
        /// </summary>
        /// <param name="smartEnumType">Smart Enum type</param>
        /// <param name="values">List of the smart enum values</param>
        /// <returns>List of the values</returns>
        public static List<string> GetPartialSmartEnumValues(Type smartEnumType, List<string>? values = null)
        {
            var result = new List<string>();

            foreach (var item in DefinitionMappingsService.GetPartialSmartEnum(smartEnumType.Name).GetSmartEnumFields())
            {
                // Same filter as GetCodeCaption, returning only the codes as strings.
                if (!(values is null) && values.Count != 0 && !values.Contains(item.Value.ToString()))
                    continue;

                result.Add(item.Value.ToString());
            }

            return result;
        }

        /// <summary>
        /// Gets document type sm enum value by provider type
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static short GetDocumentTypeSEProviderType(short value)
        {
            foreach (var item in DefinitionMappingsService.GetPartialSmartEnum(typeof(DocumentTypeSE).Name).GetSmartEnumFields())
            {
                // 0 is returned both for an unknown document type and for one whose
                // DataProviderType is 0.
                if (item.Value == value)
                    return item.DataProviderType;
            }
            return 0;
        }

        public static short GetDataProviderUserAccessId(short dataProviderType)
        {
            foreach (var item in DefinitionMappingsService.GetPartialSmartEnum(typeof(UserAccessIdSE).Name).GetSmartEnumFields())
            {
                // Only entries that refer to a data provider (kind DataProvider or Directory) count,
                // and the first such entry for that provider id is returned.
                if ((item.RefObjectType == NavigationCommandRefObjectType.DataProvider || item.RefObjectType == NavigationCommandRefObjectType.Directory)
                    && dataProviderType == item.RefObjectId)
                    return item.Value;
            }
            return 0;
        }

        public static short? GetDropDownCacheId(string name)
        {
            foreach (var item in DefinitionMappingsService.GetPartialSmartEnum(typeof(DropDownTypeSE).Name).GetSmartEnumFields())
            {
                // A known name without a CacheId also yields null, as an unknown name does.
                if (item.Name == name)
                    return item.CacheId?.Value;
            }
            return null;
        }
    }
}

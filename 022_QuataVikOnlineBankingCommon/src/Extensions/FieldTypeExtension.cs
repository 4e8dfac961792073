/*
 * Maps each FieldType enum value to the CLR type given by the CustomizationFieldAttribute on that
 * enum member, and falls back to object when the member or the attribute is absent. Results go
 * into a static dictionary, so reflection runs only the first time a value is asked for, and later
 * calls read the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using QuataVik.OnlineBanking.Common.Attributes;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OnlineBanking.Common.Extensions;

public static class FieldTypeExtension
{
    private static readonly Dictionary<FieldType, Type> FieldValueTypes = new();

    public static Type GetFieldValueType(this FieldType fieldType)
    {
        if (!FieldValueTypes.ContainsKey(fieldType))
        {
            // Finds the enum member by its name, so a value with no declared member, such as an
            // integer cast to FieldType, finds nothing and caches object.
            var fieldTypeField = typeof(FieldType).GetMembers().FirstOrDefault(x => x.Name == fieldType.ToString());

            if (fieldTypeField == null)
            {
                FieldValueTypes[fieldType] = typeof(object);
            }
            else
            {
                var customizationFieldAttribute = fieldTypeField.GetCustomAttribute<CustomizationFieldAttribute>();
                if (customizationFieldAttribute== null)
                {
                    FieldValueTypes[fieldType] = typeof(object);
                }
                else
                {
                    FieldValueTypes[fieldType]= customizationFieldAttribute.Type;
                }
            }
        }

        return FieldValueTypes[fieldType];
    }
}

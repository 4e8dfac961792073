/*
 * Reflection helpers that walk base classes, collect smart-enum instances from public static
 * fields, and classify numeric types.
 */
using System.Reflection;

namespace QuataVik.SME.Common.Extensions;

public static class TypeExtensions
{
    /// <summary>
    /// Walks only the BaseType chain and compares each generic definition with the open generic
    /// type, so a class deriving from List&lt;int&gt; matches typeof(List&lt;&gt;), while
    /// interfaces are never checked.
    /// </summary>
    public static bool IsDescendantOfGenericType(this Type type, Type genericType)
    {
        while (type != null)
        {
            if (type.IsGenericType && type.GetGenericTypeDefinition() == genericType)
                return true;
            type = type.BaseType;
        }
        return false;
    }

    // Works only for static fields
    public static List<dynamic> GetSmartEnumFields(this Type type)
    {
        // FlattenHierarchy adds public static fields inherited from base classes. Only fields
        // whose type is the given type or a subtype are kept, and their values are read with a
        // null target.
        return type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy)
            .Where(p => type.IsAssignableFrom(p.FieldType))
            .Select(pi => pi.GetValue(null))
            .ToList();
    }

    /// <summary>
    /// Nullable forms count only for short, int, long and decimal, so typeof(double?) and
    /// typeof(byte?) return false.
    /// </summary>
    public static bool IsNumeric(this Type numberType)
    {
        return
            numberType == typeof(byte) ||
            numberType == typeof(sbyte) ||
            numberType == typeof(ushort) ||
            numberType == typeof(uint) ||
            numberType == typeof(ulong) ||
            numberType == typeof(short) ||
            numberType == typeof(int) ||
            numberType == typeof(long) ||
            numberType == typeof(decimal) ||
            numberType == typeof(double) ||
            numberType == typeof(float) ||
            numberType == typeof(short?) ||
            numberType == typeof(int?) ||
            numberType == typeof(long?) ||
            numberType == typeof(decimal?);
    }
}

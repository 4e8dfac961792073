/*
 * Turns strings from UI selections into typed values and writes them onto objects. SplitSelected
 * and ConvertSelected trim codes and convert them with Convert.ChangeType. The string overload of
 * ASSetValue finds a property by name, possibly one level deep, and hands it to the PropertyInfo
 * overload, which chooses a parser from the property's type.
 */
namespace QuataVik.SME.Common.Extensions;

public static class Extensions
{
    public static List<T> SplitSelected<T>(this string strList) where T : IEquatable<T>, IComparable<T> {
        List<T> lst = [];
        string[] sLst = strList.Split(',');
        foreach (string item in sLst) {
            // Blank entries are skipped, so " 3, ,5" read as int gives [3, 5]; an entry that does
            // not convert throws from ChangeType.
            if (string.IsNullOrWhiteSpace(item)) continue;
            string itemValue = item.Trim();
            lst.Add((T)Convert.ChangeType(itemValue, typeof(T)));
        }

        return lst;
    }

    public static List<string> SplitSelected(this string strList) => strList.SplitSelected<string>();

    /// <summary>
    /// List&lt;T&gt;.FindIndex for any list (an ObservableCollection, for one): the first match, or -1.
    /// </summary>
    public static int FindIndex<T>(this IList<T> list, Predicate<T> match)
    {
        for (var i = 0; i < list.Count; i++)
            if (match(list[i])) return i;
        return -1;
    }

    /// <summary>
    /// One selected code as T; a blank selection gives T's default.
    /// </summary>
    public static T ConvertSelected<T>(this string value) =>
        string.IsNullOrWhiteSpace(value) ? default! : (T)Convert.ChangeType(value.Trim(), typeof(T));

    public static System.Reflection.PropertyInfo? ASSetValue(this object obj, string propertyName, string value) {
        // A dot after the first character selects a nested property: for "Address.City.Zip",
        // Address is read from obj and City is set on that value; later segments are not used.
        if (propertyName.IndexOf('.') > 0) {
            string[] properties = propertyName.Split('.');
            propertyName = properties.Skip(1).First();

            obj = obj.GetType().GetProperty(properties.First())?.GetValue(obj, null);
        }

        System.Reflection.PropertyInfo? propertyInfo = obj.GetType().GetProperty(propertyName);
        // A property name that is not found returns null and nothing is set.
        return propertyInfo is not null ? ASSetValue(propertyInfo, obj, value) : null;
    }

    public static System.Reflection.PropertyInfo ASSetValue(this System.Reflection.PropertyInfo propertyInfo, object obj, string? value) {
        // A null value clears the property whatever its type; the type checks below see only
        // non-null strings.
        if (value is null) {
            propertyInfo.SetValue(obj, null, null);
        }
        else if (propertyInfo.PropertyType == typeof(Guid)) {
            propertyInfo.SetValue(obj, Guid.Parse(value), null);
        }
        else if (propertyInfo.PropertyType == typeof(DateOnly) || propertyInfo.PropertyType == typeof(DateOnly?)) {
            // A blank string stores null here, while a blank Guid or bool throws in its parser.
            if (string.IsNullOrWhiteSpace(value))
                propertyInfo.SetValue(obj, null, null);
            else
                propertyInfo.SetValue(obj, DateOnly.Parse(value), null);
        }
        else if (propertyInfo.PropertyType == typeof(DateTime) || propertyInfo.PropertyType == typeof(DateTime?)) {
            if (string.IsNullOrWhiteSpace(value))
                propertyInfo.SetValue(obj, null, null);
            else
                propertyInfo.SetValue(obj, DateTime.Parse(value), null);
        }
        else if (propertyInfo.PropertyType == typeof(bool)) {
            propertyInfo.SetValue(obj, bool.Parse(value), null);
        }
        else {
            propertyInfo.SetValue(obj, Convert.ChangeType(value, propertyInfo.PropertyType), null);
        }

        return propertyInfo;
    }

    public static object? ASChangeType(this string value, Type type) {
        // Unlike the PropertyInfo overload, DateTime gets no special case here and goes to
        // Convert.ChangeType.
        if (value is null) return null;
        if (type == typeof(Guid)) return Guid.Parse(value);
        if (type == typeof(DateOnly) || type == typeof(DateOnly?)) {
            return string.IsNullOrWhiteSpace(value) ? null : DateOnly.Parse(value);
        }

        return Convert.ChangeType(value, type);
    }
}

/*
 * Helpers that turn values into URL parts for the route classes. Path placeholders in a
 * StringBuilder are replaced by escaped values. An object's readable properties are flattened by
 * reflection into an escaped query string: ToQueryString drives the recursive ToListOfProperties,
 * and AddQueryParameter appends the result after a "?". The file also holds a success-status check
 * and a helper that lists member names from a new-expression lambda.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Reflection;
using System.Text;

namespace QuataVik.b2b.V2;

public static class Extensions
{
    /// <summary>
    /// Check is HttpStatusCode is success code
    /// </summary>
    public static bool IsSuccessStatusCode(this HttpStatusCode statusCode)
    {
        var statusCodeValue = (int)statusCode;
        // The range is inclusive, so 200 and 299 count as success while 300 does not.
        return statusCodeValue >= 200 && statusCodeValue <= 299;
    }

    /// <summary>
    /// Converts object to URl query string
    /// </summary>
    public static string ToQueryString(this object source, string separator = ";")
    {
        if (source == null)
            throw new ArgumentNullException("source");

        // Top-level properties get no prefix. Each value is later converted with ToString, so
        // enums appear by name and bools as True or False.
        var pairs = source.ToListOfProperties(string.Empty);

        // Keys and values are escaped separately and joined with "&". An object with no non-null
        // properties yields an empty string.
        return String.Join("&", pairs.Select(x => Uri.EscapeDataString(x.Key) + "=" + Uri.EscapeDataString(x.Value.ToString())));
    }

    private static List<KeyValuePair<string, object>> ToListOfProperties(this object source, string parentObjectName = "")
    {
        // Properties whose value is null are left out here, including empty nullable value types,
        // which box to null.
        var dictProperty = source.GetType().GetProperties()
                .Where(x => x.CanRead).Where(x => x.GetValue(source, null) != null)
                .ToDictionary(x => x.Name, x => x.GetValue(source, null));

        var names = dictProperty.Select(x => x.Key).ToList();

        var pairs = new List<KeyValuePair<string, object>>();

        foreach (var name in names)
        {
            var keyName = string.IsNullOrEmpty(parentObjectName) ? name : parentObjectName + "." + name;
            Type propType = dictProperty[name].GetType();
            // For a generic type, the first type argument is used; for an array, its element type.
            // Other types give null here and skip the collection branch.
            Type genericPropType = propType.IsGenericType ? propType.GetGenericArguments()[0] : propType.GetElementType();

            // A list or array of simple values expands to one pair per item under the same key, so
            // Ids = [1, 2] gives "Ids=1&Ids=2".
            if (genericPropType != null && (genericPropType.IsPrimitive || genericPropType.IsEnum || genericPropType == typeof(string)))
            {
                foreach (var item in dictProperty[name] as System.Collections.IEnumerable)
                {
                    pairs.Add(new KeyValuePair<string, object>(keyName, item));
                }
                continue;
            }

            if (propType == typeof(DateTime))
            {
                pairs.Add(new KeyValuePair<string, object>(keyName, ((DateTime)dictProperty[name]).ToString("s", CultureInfo.InvariantCulture)));
            }
            else if (!(propType.IsPrimitive || propType.IsEnum || propType == typeof(string) || propType == typeof(DateTime)))//custom class,count,...
            {
                // Other non-simple values are expanded recursively, with the property name as the
                // prefix of nested keys, for example "Filter.Name".
                pairs.AddRange(ToListOfProperties(dictProperty[name], name));
            }
            else
            {
                pairs.Add(new KeyValuePair<string, object>(keyName, dictProperty[name]));
            }
        }

        return pairs;
    }

    /// <summary>
    /// Collects the member names of a lambda whose body is an anonymous new-expression, each
    /// followed by a comma: x =&gt; new { x.Id, x.Name } gives "Id,Name,".
    /// </summary>
    public static string GetProps<T>(Expression<Func<T, object>> parameters)
    {
        StringBuilder res = new StringBuilder();

        if (parameters != null && parameters.Body != null)
        {
            NewExpression expN = parameters.Body as NewExpression;

            if (expN.Members != null && expN.Members.Any())
            {
                foreach (MemberInfo propInfo in expN.Members)
                {
                    res.Append(propInfo.Name + ",");
                }
            }
        }

        return res.ToString();
    }

    /// <summary>
    /// Adds path parameter value to URI
    /// </summary>
    /// <param name="pathParameterName">Path parameter name</param>
    /// <param name="pathParameterValue">Path parameter value</param>
    public static void AddPathParameterValue(this StringBuilder uriBuilder, string pathParameterName, string pathParameterValue)
    {
        // Replaces every occurrence of the placeholder in the builder with the escaped value.
        uriBuilder.Replace(pathParameterName, Uri.EscapeDataString(pathParameterValue));
    }

    /// <summary>
    /// Adds path parameter value to URI
    /// </summary>
    /// <param name="pathParameterName">Path parameter name</param>
    /// <param name="pathParameterValue">Path parameter value</param>
    public static void AddPathParameterValue(this StringBuilder uriBuilder, string pathParameterName, int pathParameterValue)
    {
        uriBuilder.Replace(pathParameterName, Uri.EscapeDataString(Convert.ToString(pathParameterValue, CultureInfo.InvariantCulture)));
    }

    /// <summary>
    /// Adds path parameter value to URI
    /// </summary>
    /// <param name="pathParameterName">Path parameter name</param>
    /// <param name="pathParameterValue">Path parameter value</param>
    public static void AddPathParameterValue(this StringBuilder uriBuilder, string pathParameterName, DateTime pathParameterValue)
    {
        uriBuilder.Replace(pathParameterName, Uri.EscapeDataString(pathParameterValue.ToString("s", CultureInfo.InvariantCulture)));
    }

    /// <summary>
    /// Adds query parameters to URI
    /// </summary>
    /// <param name="queryParameter">Template as object will be converted to query parameters string</param>
    public static void AddQueryParameter(this StringBuilder uriBuilder, object queryParameter)
    {
        // The "?" is always appended, so this is called once per URL, after all path placeholders
        // are filled.
        uriBuilder.Append("?" + queryParameter.ToQueryString());
    }
}

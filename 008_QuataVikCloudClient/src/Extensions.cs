/*
 * Helpers for building request URLs and for JSON date formats. ToQueryString flattens an object's
 * readable non-null properties into escaped name=value pairs joined by &, recursing into nested
 * objects with dotted names. The StringBuilder extensions fill path placeholders or append that
 * query string. GetProps reads member names from an anonymous-type projection, and three
 * IsoDateTimeConverter subclasses fix date formats.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Globalization;
using Newtonsoft.Json.Converters;
using System.Runtime.InteropServices;

namespace QuataVik.Cloud.Client
{
    public static class Extensions
    {
        public static string ToQueryString(this object source, string separator = ";")
        {
            if (source == null)
                throw new ArgumentNullException("source");
            var props = source.ToListOfProperties();
            // Every key and value is escaped and repeated names are kept, e.g. { Ids = new[]{1,2},
            // Name = "a b" } gives Ids=1&Ids=2&Name=a%20b.
            return string.Join("&", props.Select(x => Uri.EscapeDataString(x.Key) + "=" + Uri.EscapeDataString(x.Value.ToString())));
        }
        private static List<KeyValuePair<string, object>> ToListOfProperties(this object source, string parentObjectName = "")
        {
            // Properties that are unreadable or null are dropped here, so they never appear in the
            // query.
            var propertieInfoDictionary = source.GetType()
                .GetProperties()
                .Where(x => x.CanRead)
                .Where(x => x.GetValue(source, null) != null)
                .ToDictionary(x => x.Name, x => x.GetValue(source, null));
            var keys = propertieInfoDictionary.Select(x => x.Key).ToList();
            var propValuePairs = new List<KeyValuePair<string, object>>();

            foreach (var key in keys)
            {
                string propName = String.IsNullOrEmpty(parentObjectName) ? key : parentObjectName + "." + key;
                // The runtime type is used, so a property declared as object is handled by what it
                // holds, and a boxed nullable reports its underlying type.
                Type propType = propertieInfoDictionary[key].GetType();
                // For a generic type the first type argument is taken, for an array the element
                // type; other types give null and skip the collection branch.
                Type elementType = propType.IsGenericType
                        ? elementType = propType.GetGenericArguments()[0]
                        : elementType = propType.GetElementType();

                // Collections of primitives, enums or strings are expanded into one pair per item,
                // all under the same name.
                if (elementType != null && (elementType.IsPrimitive || elementType.IsEnum || elementType == typeof(string)))
                {
                    foreach (var item in (propertieInfoDictionary[key] as IEnumerable))
                    {
                        propValuePairs.Add(new KeyValuePair<string, object>(propName, item));
                    }
                }
                else if (propType == typeof(DateTime))
                {
                    // A DateTime is written with the sortable "s" pattern in the invariant
                    // culture, yyyy-MM-ddTHH:mm:ss with no zone.
                    propValuePairs.Add(new KeyValuePair<string, object>(propName, ((DateTime)propertieInfoDictionary[key]).ToString(@"s", CultureInfo.InvariantCulture)));
                }
                else
                {
                    // Any other complex value is flattened recursively, with its properties
                    // prefixed by the parent name, e.g. Filter.Name.
                    if (!propType.IsPrimitive && !propType.IsEnum && propType != typeof(string) && propType != typeof(DateTime))
                    {
                        propValuePairs.AddRange(ToListOfProperties(propertieInfoDictionary[key], propName));
                    }
                    else
                    {
                        propValuePairs.Add(new KeyValuePair<string, object>(propName, propertieInfoDictionary[key]));
                    }
                }
            }
            return propValuePairs;
        }

        /// <summary>
        /// Returns the member names of an anonymous-type projection, each followed by a comma, e.g.
        /// x =&gt; new { x.Id, x.Name } gives "Id,Name,"; any other body gives an empty string.
        /// </summary>
        public static string GetProps<T>(Expression<Func<T, object>> parameters)
        {
            var properties = new System.Text.StringBuilder();

            if (parameters != null && parameters.Body != null)
            {
                var newExpression = (parameters.Body as NewExpression);

                if (newExpression != null && newExpression.Members != null && newExpression.Members.Count > 0)
                {
                    // List of members in anonymous type
                    foreach (var member in newExpression.Members)
                    {
                        properties.Append(member.Name + ",");
                    }
                }
            }

            return properties.ToString();
        }
        public static void AddPathParameterValue(this StringBuilder uriBuilder, string pathParameterName, string pathParameterValue)
        {
            // StringBuilder.Replace swaps every occurrence of the placeholder, so a name used
            // twice in the template is filled twice.
            uriBuilder.Replace(
                pathParameterName,
                Uri.EscapeDataString(pathParameterValue));
        }
        public static void AddPathParameterValue(this StringBuilder uriBuilder, string pathParameterName, int pathParameterValue)
        {
            uriBuilder.Replace(
                pathParameterName,
                Uri.EscapeDataString(Convert.ToString(pathParameterValue, CultureInfo.InvariantCulture)));
        }
        public static void AddPathParameterValue(this StringBuilder uriBuilder, string pathParameterName, DateTime pathParameterValue)
        {
            uriBuilder.Replace(
                pathParameterName,
                Uri.EscapeDataString(pathParameterValue.ToString(@"s", CultureInfo.InvariantCulture)));
        }
        public static void AddQueryParameter(this StringBuilder uriBuilder, object queryParameter)
        {
            // Always puts "?" before the pairs from ToQueryString.
            uriBuilder.Append("?" + ToQueryString(queryParameter));
        }
    }
    [ComVisibleAttribute(false)]
    public class OnlyDateConverter : IsoDateTimeConverter
    {
        public OnlyDateConverter()
        {
            // Eight digits for year, month and day, with no separators and no time part.
            DateTimeFormat = "yyyyMMdd";
        }
    }
    [ComVisibleAttribute(false)]
    public class DateOnlyConverter : IsoDateTimeConverter
    {
        public DateOnlyConverter()
        {
            // The quoted dashes are literal, so the culture's date separator can't replace them.
            DateTimeFormat = "yyyy'-'MM'-'dd";
        }
    }
    [ComVisibleAttribute(false)]
    public class LocalDateConverter : IsoDateTimeConverter
    {
        public LocalDateConverter()
        {
            // Date and time to the second, with no zone or offset suffix.
            DateTimeFormat = "yyyy'-'MM'-'dd'T'HH':'mm':'ss";
        }
    }
}

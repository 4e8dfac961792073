/*
 * Collects query-string parameters in insertion order, escaping each value as it is added, and
 * renders them as "?a=1&b=2" through AppendTo. Names are appended as given without escaping, and
 * repeated names are kept as separate pairs. The nullable overloads add nothing when the value is
 * null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace QuataVik.Cloud.Client
{
    public class UrlQuery
    {
        private readonly List<Tuple<string, string>> parameters = new List<Tuple<string, string>>();

        /// <summary>
        /// Null or empty values are skipped unless addEmpty is true. With addEmpty set, a null
        /// value makes Uri.EscapeDataString throw ArgumentNullException.
        /// </summary>
        public void Add(string name, string value, bool addEmpty = false)
        {
            if (addEmpty || !string.IsNullOrEmpty(value))
                parameters.Add(new Tuple<string, string>(name, Uri.EscapeDataString(value)));
        }

        public void Add(string name, long? value)
        {
            if(value.HasValue)
                Add(name, value.Value);
        }

        public void Add(string name, long value)
        {
            parameters.Add(new Tuple<string, string>(name, Uri.EscapeDataString(value.ToString(CultureInfo.InvariantCulture))));
        }

        public void Add(string name, int? value)
        {
            if (value.HasValue)
                Add(name, value.Value);
        }

        public void Add(string name, int value)
        {
            parameters.Add(new Tuple<string, string>(name, Uri.EscapeDataString(value.ToString(CultureInfo.InvariantCulture))));
        }

        public void Add(string name, DateTime? value)
        {
            if (value.HasValue)
                Add(name, value.Value);
        }

        public void Add(string name, DateTime value)
        {
            // Sortable format without a time zone, yyyy-MM-ddTHH:mm:ss, whose colons escape to
            // %3A.
            parameters.Add(new Tuple<string, string>(name, Uri.EscapeDataString(value.ToString("s", CultureInfo.InvariantCulture))));
        }

        public void Add(string name, bool? value)
        {
            if (value.HasValue)
                Add(name, value.Value);
        }

        public void Add(string name, bool value)
        {
            parameters.Add(new Tuple<string, string>(name, value ? "true" : "false"));
        }

        public void Add(string name, Guid? value)
        {
            if (value.HasValue)
                Add(name, value.Value);
        }

        public void Add(string name, Guid value)
        {
            // Format "N" gives 32 hex digits with no hyphens or braces.
            parameters.Add(new Tuple<string, string>(name, value.ToString("N")));
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            AppendTo(sb);
            return sb.ToString();
        }

        /// <summary>
        /// Appends nothing when there are no parameters, so ToString then returns an empty string.
        /// Otherwise the output always starts with '?', so the builder must not already hold a
        /// query.
        /// </summary>
        public void AppendTo(StringBuilder uriBuilder)
        {
            if (parameters.Count > 0)
            {
                uriBuilder.Append('?');
                bool first = true;
                foreach (var p in parameters)
                {
                    if (first)
                        first = false;
                    else
                        uriBuilder.Append('&');
                    uriBuilder.Append(p.Item1);
                    uriBuilder.Append('=');
                    uriBuilder.Append(p.Item2);
                }
            }
        }
    }
}

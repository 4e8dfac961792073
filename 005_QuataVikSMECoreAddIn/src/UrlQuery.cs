using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace QuataVik.SME.Core.AddIn
{
    /// <summary>
	/// Helper to build url arguments.
	/// </summary>
	public class UrlQuery
    {
        /// <summary>
        /// A list instead of a dictionary keeps insertion order and allows repeated names.
        /// </summary>
        private readonly List<Tuple<string, string>> parameters = new List<Tuple<string, string>>();

        /// <summary>
        /// Add URI parameter to URL query.
        /// </summary>
        /// <param name="name">Parameter name.</param>
        /// <param name="value">Parameter value.</param>
        /// <param name="addEmpty">If set to <c>true</c> and value of the parameter is empty the add parameter to query, otherwise it is not added.</param>
        public void Add(string name, string value, bool addEmpty = false)
        {
            // With addEmpty set, a null value reaches Uri.EscapeDataString, which throws on null.
            if (addEmpty || !string.IsNullOrEmpty(value))
            {
                // Only values are escaped; names are appended as given, so they must already be
                // URL-safe.
                this.parameters.Add(new Tuple<string, string>(name, Uri.EscapeDataString(value)));
            }
        }

        public void Add(string name, long? value)
        {
            if (value.HasValue)
            {
                Add(name, value.Value);
            }
        }

        public void Add(string name, long value)
        {
            parameters.Add(new Tuple<string, string>(name, Uri.EscapeDataString(value.ToString(CultureInfo.InvariantCulture))));
        }


        /// <summary>
        /// Add URI parameter to URL query.
        /// </summary>
        /// <param name="name">Parameter name.</param>
        /// <param name="value">Parameter value.</param>
        public void Add(string name, decimal value)
        {
            this.parameters.Add(new Tuple<string, string>(name, Uri.EscapeDataString(value.ToString(CultureInfo.InvariantCulture))));
        }

        /// <summary>
        /// Add URI parameter to URL query.
        /// </summary>
        /// <param name="name">Parameter name.</param>
        /// <param name="value">Parameter value.</param>
        public void Add(string name, decimal? value)
        {
            if (value.HasValue)
            {
                this.Add(name, value.Value);
            }
        }

        /// <summary>
        /// Add URI parameter to URL query.
        /// </summary>
        /// <param name="name">Parameter name.</param>
        /// <param name="value">Parameter value.</param>
        public void Add(string name, int? value)
        {
            if (value.HasValue)
            {
                this.Add(name, value.Value);
            }
        }

        /// <summary>
        /// Add URI parameter to URL query.
        /// </summary>
        /// <param name="name">Parameter name.</param>
        /// <param name="value">Parameter value.</param>
        public void Add(string name, int value)
        {
            this.parameters.Add(new Tuple<string, string>(name, Uri.EscapeDataString(value.ToString(CultureInfo.InvariantCulture))));
        }

        /// <summary>
        /// Add URI parameter to URL query.
        /// </summary>
        /// <param name="name">Parameter name.</param>
        /// <param name="value">Parameter value.</param>
        public void Add(string name, DateTime? value)
        {
            if (value.HasValue)
            {
                this.Add(name, value.Value);
            }
        }

        /// <summary>
        /// Add URI parameter to URL query.
        /// </summary>
        /// <param name="name">Parameter name.</param>
        /// <param name="value">Parameter value.</param>
        public void Add(string name, DateTime value)
        {
            // The "s" format gives sortable local time without offset, e.g. 2020-05-01T13:45:00,
            // then ":" is escaped to %3A.
            this.parameters.Add(new Tuple<string, string>(name, Uri.EscapeDataString(value.ToString("s", CultureInfo.InvariantCulture))));
        }

        /// <summary>
        /// Add URI parameter to URL query.
        /// </summary>
        /// <param name="name">Parameter name.</param>
        /// <param name="value">Parameter value.</param>
        public void Add(string name, bool? value)
        {
            if (value.HasValue)
            {
                this.Add(name, value.Value);
            }
        }

        /// <summary>
        /// Add URI parameter to URL query.
        /// </summary>
        /// <param name="name">Parameter name.</param>
        /// <param name="value">Parameter value.</param>
        public void Add(string name, bool value)
        {
            // Booleans are lowercase literals, matching JSON-style parsing on the server side.
            this.parameters.Add(new Tuple<string, string>(name, value ? "true" : "false"));
        }

        /// <summary>
        /// Add URI parameter to URL query.
        /// </summary>
        /// <param name="name">Parameter name.</param>
        /// <param name="value">Parameter value.</param>
        public void Add(string name, Guid? value)
        {
            if (value != null)
            {
                this.Add(name, value.Value);
            }
        }

        /// <summary>
        /// Add URI parameter to URL query.
        /// </summary>
        /// <param name="name">Parameter name.</param>
        /// <param name="value">Parameter value.</param>
        public void Add(string name, Guid value)
        {
            // The "N" format emits 32 hex digits with no hyphens or braces, so no escaping is
            // needed.
            this.parameters.Add(new Tuple<string, string>(name, value.ToString("N")));
        }

        /// <summary>
        /// Builds sub uri.
        /// </summary>
        /// <returns>Query part of the URL.</returns>
        public override string ToString()
        {
            var builder = new StringBuilder();
            AppendTo(builder);
            return builder.ToString();
        }

        /// <summary>
        /// Appends query parameters to URI builder with "?", "&amp;" and "=" separators.
        /// </summary>
        /// <param name="uriBuilder">URL builder.</param>
        public void AppendTo(StringBuilder uriBuilder)
        {
            if (this.parameters.Count > 0)
            {
                uriBuilder.Append("?");

                bool first = true;
                foreach (Tuple<string, string> pair in this.parameters)
                {
                    if (first)
                    {
                        first = false;
                    }
                    else
                    {
                        uriBuilder.Append("&");
                    }

                    uriBuilder.Append(pair.Item1);
                    uriBuilder.Append("=");
                    uriBuilder.Append(pair.Item2);
                }
            }
        }
    }
}

/*
 * Collects query-string parameters in insertion order and renders them as ?name=value&... for
 * appending to a request URL. Each typed Add formats its value with the invariant culture, escapes
 * it where needed and returns the same instance so calls can be chained. Nullable overloads add
 * nothing when they hold no value and otherwise defer to the non-nullable overload. Implementing
 * IEnumerable alongside the Add methods lets a query be written with collection-initializer
 * syntax.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace QuataVik.SME.Client;

public class UrlQuery : System.Collections.IEnumerable
{
    /// <summary>
    /// Keeps insertion order and duplicate names; values are stored already escaped, while names
    /// are never escaped.
    /// </summary>
    private readonly List<Tuple<string, string>> parameters = new();

    /// <summary>
    /// Null or empty values are skipped unless addEmpty is set. With addEmpty and a null value,
    /// Uri.EscapeDataString throws ArgumentNullException unless escapeValue is false.
    /// </summary>
    public UrlQuery Add(string name, string value, bool addEmpty = false, bool escapeValue = true)
    {
        if (addEmpty || !string.IsNullOrEmpty(value))
            parameters.Add(new Tuple<string, string>(name, escapeValue ? Uri.EscapeDataString(value) : value));
        return this;
    }

    public UrlQuery Add(string name, long? value)
    {
        if (value.HasValue)
            Add(name, value.Value);
        return this;
    }

    public UrlQuery Add(string name, long value)
    {
        // The invariant culture keeps output independent of the thread culture, e.g. -42 always
        // gives "-42".
        parameters.Add(new Tuple<string, string>(name, Uri.EscapeDataString(value.ToString(CultureInfo.InvariantCulture))));
        return this;
    }

    public UrlQuery Add(string name, decimal value)
    {
        // The invariant culture keeps a dot as the separator, e.g. 1234.5m gives "1234.5" even
        // where the current culture uses a comma.
        parameters.Add(new Tuple<string, string>(name, Uri.EscapeDataString(value.ToString(CultureInfo.InvariantCulture))));
        return this;
    }

    public UrlQuery Add(string name, decimal? value)
    {
        if (value.HasValue)
            Add(name, value.Value);
        return this;
    }

    public UrlQuery Add(string name, int? value)
    {
        if (value.HasValue)
            Add(name, value.Value);
        return this;
    }

    public UrlQuery Add(string name, int value)
    {
        parameters.Add(new Tuple<string, string>(name, Uri.EscapeDataString(value.ToString(CultureInfo.InvariantCulture))));
        return this;
    }

    public UrlQuery Add(string name, DateTime? value)
    {
        if (value.HasValue)
            Add(name, value.Value);
        return this;
    }

    public UrlQuery Add(string name, DateTime value)
    {
        // The "s" format gives yyyy-MM-ddTHH:mm:ss, dropping fractional seconds and any offset;
        // escaping then turns each colon into %3A.
        parameters.Add(new Tuple<string, string>(name, Uri.EscapeDataString(value.ToString("s", CultureInfo.InvariantCulture))));
        return this;
    }

    public UrlQuery Add(string name, DateOnly? value)
    {
        if (value.HasValue)
            Add(name, value.Value);
        return this;
    }

    public UrlQuery Add(string name, DateOnly value)
    {
        // For DateOnly, the "o" format gives yyyy-MM-dd, which needs no escaping.
        parameters.Add(new Tuple<string, string>(name, Uri.EscapeDataString(value.ToString("o", CultureInfo.InvariantCulture))));
        return this;
    }

    public UrlQuery Add(string name, bool? value)
    {
        if (value.HasValue)
            Add(name, value.Value);
        return this;
    }

    public UrlQuery Add(string name, bool value)
    {
        // Written as lowercase literals rather than bool.ToString, which would give True or False.
        parameters.Add(new Tuple<string, string>(name, value ? "true" : "false"));
        return this;
    }

    public UrlQuery Add(string name, Guid? value)
    {
        if (value.HasValue)
            Add(name, value.Value);
        return this;
    }

    public UrlQuery Add(string name, Guid value)
    {
        // The "N" format is 32 hex digits with no hyphens, so nothing needs escaping.
        parameters.Add(new Tuple<string, string>(name, value.ToString("N")));
        return this;
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => parameters.GetEnumerator();

    /// <inheritdoc/>
    public override string ToString()
    {
        var uriBuilder = new StringBuilder();
        AppendTo(uriBuilder);
        return uriBuilder.ToString();
    }

    /// <summary>Client url builder's body with this query parameters</summary>
    /// <param name="uriBuilder">Clients url builder</param>
    public void AppendTo(StringBuilder uriBuilder)
    {
        // An empty query appends nothing, not even the '?'.
        if (parameters.Count <= 0)
            return;
        // Assumes the builder holds no query yet; e.g. parameters a=1 and b=x append "?a=1&b=x".
        uriBuilder.Append('?');
        var firstParam = true;
        foreach (var parameter in parameters)
        {
            if (firstParam)
                firstParam = false;
            else
                uriBuilder.Append('&');
            uriBuilder.Append(parameter.Item1);
            uriBuilder.Append('=');
            uriBuilder.Append(parameter.Item2);
        }
    }
}

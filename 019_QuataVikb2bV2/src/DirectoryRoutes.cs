/*
 * Wraps the read-only reference endpoints of the B2B service: directories such as regions, cities,
 * currencies and organization lookups, working calendars, products, classifiers and the API
 * version. Every method follows the same steps on the shared client. It builds a relative URL
 * template with client.CreateURLBuilder, fills any path placeholders, appends one query string
 * through the StringBuilder extensions, and then calls client.Send with the expected result type.
 * Path values must be substituted before the query is appended, because AddPathParameterValue
 * replaces text across the whole builder and AddQueryParameter always adds a leading "?". All
 * calls here use GET, and the class keeps no state beyond the client.
 */
using QuataVik.b2b.Entity;
using System;
using System.Collections.Generic;
using System.Text;

namespace QuataVik.b2b.V2;

/// <summary>
/// Exposes API methods for  handling location-related operations.
/// </summary>
public class DirectoryRoutes
{
    /// <summary>
    /// The shared client builds the URLs and performs the requests. It is passed in through the
    /// internal constructor and is never replaced.
    /// </summary>
    private readonly B2BClient client;

    /// <summary>
    /// The constructor is internal, so route objects can only be created inside this assembly from
    /// an existing client.
    /// </summary>
    internal
    DirectoryRoutes(B2BClient client)
    {
        this.client = client;
    }

    public int GetApiVersion()
    {
        // In an interpolated string, doubled braces produce literal braces, so the template passed
        // on keeps the text "{version}". No method in this class substitutes it.
        StringBuilder requestUri
            = client.CreateURLBuilder($"api/v{{version}}/Versions/ApiVersion");

        return client.Send<int>(Method.GET, requestUri.ToString());
    }

    /// <summary>
    /// Get a regions list
    /// </summary>
    public List<string> GetRegions()
    {
        StringBuilder requestUri
            = client.CreateURLBuilder($"api/v{{version}}/Directories/Regions");

        return client.Send<List<string>>(Method.GET, requestUri.ToString());
    }

    /// <summary>
    /// Get a cities list
    /// </summary>
    public List<string> GetCities(string region = "", bool? isCity = null)
    {
        StringBuilder requestUri
            = client.CreateURLBuilder($"api/v{{version}}/Directories/Cities");

        // Only null properties are dropped from the query. A null isCity disappears entirely,
        // because a null bool? boxes to null. Region is always sent, even at its empty default,
        // and isCity true yields "isCity=True".
        requestUri.AddQueryParameter(new { region = region, isCity = isCity });

        return client.Send<List<string>>(Method.GET, requestUri.ToString());
    }


    /// <summary>
    /// Get a Districts list
    /// </summary>
    public List<string> GetDistricts(string region = "", string city = "")
    {
        StringBuilder requestUri
            = client.CreateURLBuilder($"api/v{{version}}/Directories/Districts");

        // Both filters are strings and are sent even when left empty, because only null values are
        // skipped.
        requestUri.AddQueryParameter(new { region = region, city = city });

        return client.Send<List<string>>(Method.GET, requestUri.ToString());
    }


    /// <summary>
    /// Get a Currency list
    /// </summary>
    public List<KeyValuePair<string, string>> GetCurrencies()
    {
        StringBuilder requestUri
            = client.CreateURLBuilder($"api/v{{version}}/Directories/Currencies");

        return client.Send<List<KeyValuePair<string, string>>>(Method.GET, requestUri.ToString());
    }

    /// <summary>
    /// Get a dimensions list
    /// </summary>
    public List<KeyValuePair<int, string>> GetDimensions()
    {
        StringBuilder requestUri
            = client.CreateURLBuilder($"api/v{{version}}/Directories/Dimensions");

        return client.Send<List<KeyValuePair<int, string>>>(Method.GET, requestUri.ToString());
    }

    /// <summary>
    /// Get a spheres list
    /// </summary>
    public List<KeyValuePair<int, string>> GetSpheres()
    {
        StringBuilder requestUri
            = client.CreateURLBuilder($"api/v{{version}}/Directories/Spheres");

        return client.Send<List<KeyValuePair<int, string>>>(Method.GET, requestUri.ToString());
    }

    /// <summary>
    /// Get an Organization states list
    /// </summary>
    public List<KeyValuePair<int, string>> GetOrganizationStates()
    {
        StringBuilder requestUri
            = client.CreateURLBuilder($"api/v{{version}}/Directories/OrganizationStates");

        return client.Send<List<KeyValuePair<int, string>>>(Method.GET, requestUri.ToString());
    }

    /// <summary>
    /// Get an Organization legal statuses list
    /// </summary>
    public List<KeyValuePair<string, string>> GetOrganizationLegalStatuses()
    {
        StringBuilder requestUri
            = client.CreateURLBuilder($"api/v{{version}}/Directories/OrganizationLegalStatuses");

        return client.Send<List<KeyValuePair<string, string>>>(Method.GET, requestUri.ToString());
    }

    /// <summary>
    /// Get an Organization taxation modes list
    /// </summary>
    public List<KeyValuePair<int, string>> GetOrganizationTaxationModes()
    {
        StringBuilder requestUri
            = client.CreateURLBuilder($"api/v{{version}}/Directories/OrganizationTaxationModes");

        return client.Send<List<KeyValuePair<int, string>>>(Method.GET, requestUri.ToString());
    }


    /// <summary>
    /// get list of organization short legal statuses
    /// </summary>
    public List<KeyValuePair<string, string>> GetOrganizationShortLegalStatuses()
    {
        StringBuilder requestUri
            = client.CreateURLBuilder($"api/v{{version}}/Directories/OrganizationShortLegalStatuses");

        return client.Send<List<KeyValuePair<string, string>>>(Method.GET, requestUri.ToString());
    }

    /// <summary>
    /// Get Calendar for the given year
    /// </summary>
    public Calendar GetCalendar(CountryEnum country, ushort year, byte month = default, bool isSaturdayWorkday = false)
    {
        // The doubled braces keep "{year}" as literal placeholder text, which the next line
        // replaces.
        StringBuilder requestUri
            = client.CreateURLBuilder($"api/v{{version}}/Calendar/{{year}}");

        // There is no ushort overload, and ushort converts implicitly to int, so the
        // invariant-culture int overload formats the year.
        requestUri.AddPathParameterValue("{year}", year);

        // Month is a byte, so its default 0 is never null and is always sent. For example, country
        // AM, month 0 and isSaturdayWorkday false give
        // "?country=AM&month=0&isSaturdayWorkday=False", with the enum written by its member name.
        requestUri.AddQueryParameter(
            new
            {
                country = country,
                month = month,
                isSaturdayWorkday = isSaturdayWorkday
            });

        return client.Send<Calendar>(Method.GET, requestUri.ToString());
    }

    /// <summary>
    /// Get Calendar for the given period
    /// </summary>
    public Calendar GetCalendar(CountryEnum country,
                                DateTime startDate,
                                DateTime endDate,
                                bool isSaturdayWorkday = false)
    {
        StringBuilder requestUri
            = client.CreateURLBuilder($"api/v{{version}}/Calendar");

        // Each DateTime is written with the "s" pattern (yyyy-MM-ddTHH:mm:ss) in invariant culture
        // and then escaped, so the colons travel as %3A and the time part is sent too.
        requestUri.AddQueryParameter(
            new
            {
                startDate = startDate,
                endDate = endDate,
                isSaturdayWorkday = isSaturdayWorkday
            });

        return client.Send<Calendar>(Method.GET, requestUri.ToString());
    }

    /// <summary>
    /// Get special dates of the year
    /// </summary>
    public Dictionary<DateTime, DayDescription> GetCalendarSpecialDates(CountryEnum country,
                                                                           ushort year,
                                                                           bool isSaturdayWorkday = false)
    {
        StringBuilder requestUri
            = client.CreateURLBuilder($"api/v{{version}}/Calendar/SpecialDates");

        // Here the year is a query value, unlike the year-based GetCalendar overload, which puts
        // it in the path.
        requestUri.AddQueryParameter(
            new { country = country, year = year, isSaturdayWorkday = isSaturdayWorkday });

        return client.Send<Dictionary<DateTime, DayDescription>>(Method.GET, requestUri.ToString());
    }

    /// <summary>
    /// Get special day lists of the year
    /// </summary>
    public List<TimeSheet> GetCalendarTimeSheet(CountryEnum country, ushort year, bool isSaturdayWorkday = false)
    {
        StringBuilder requestUri
            = client.CreateURLBuilder($"api/v{{version}}/Calendar/TimeSheet");

        requestUri.AddQueryParameter(
            new { country = country, year = year, isSaturdayWorkday = isSaturdayWorkday });

        return client.Send<List<TimeSheet>>(Method.GET, requestUri.ToString());
    }

    /// <summary>
    /// Get calendar updates for archive after the given version number
    /// </summary>
    public List<CalendarUpdate> GetCalendarUpdates(CountryEnum country, int versionNumber)
    {
        StringBuilder requestUri
            = client.CreateURLBuilder($"api/v{{version}}/Calendar/Updates");

        // Country and versionNumber are value types, so both are always present in the query.
        requestUri.AddQueryParameter(
            new { country = country, versionNumber = versionNumber });

        return client.Send<List<CalendarUpdate>>(Method.GET, requestUri.ToString());
    }



    #region =================================== S U P P O R T    ===================================

    /// <summary>
    /// Get a products by filter
    /// </summary>
    public List<Product> GetProducts(ProductRequest request)
    {
        // A null filter fails here with an ArgumentNullException naming "request" before any URL
        // is built; otherwise ToQueryString would throw naming "source".
        if (request == null)
            throw new ArgumentNullException("request");

        StringBuilder requestUri
          = client.CreateURLBuilder($"api/v{{version}}/Products");

        // Every readable non-null property of the request becomes a query pair. Nested objects are
        // flattened recursively, and collections of simple values repeat the same key once per
        // item.
        requestUri.AddQueryParameter(request);

        return client.Send<List<Product>>(Method.GET, requestUri.ToString());
    }

    /// <summary>
    /// Gets product by id
    /// </summary>
    /// <param name="id">Product id</param>
    public Product GetProduct(int id)
    {
        StringBuilder requestUri
          = client.CreateURLBuilder($"api/v{{version}}/Products/{{id}}");
        // The int overload formats the id with invariant culture, so 42 turns "Products/{id}" into
        // "Products/42".
        requestUri.AddPathParameterValue("{id}", id);

        return client.Send<Product>(Method.GET, requestUri.ToString());
    }

    /// <summary>
    /// Gets classifier
    /// </summary>
    /// <param name="modifiedDate">Last modified date.</param>
    public List<Classifier> GetClassifiers(DateTime? modifiedDate = null)
    {
        StringBuilder requestUri
            = client.CreateURLBuilder($"api/v{{version}}/Directories/Classifiers");
        // With no modifiedDate, the anonymous object has no non-null properties, so the URL ends
        // in a bare "?". With a date, the value is sent in the "s" pattern.
        requestUri.AddQueryParameter(new { modifiedDate = modifiedDate });
        return client.Send<List<Classifier>>(Method.GET, requestUri.ToString());
    }

    /// <summary>
    /// Gets categories
    /// </summary>
    public List<CodeName> GetCategories()
    {
        StringBuilder requestUri
            = client.CreateURLBuilder($"api/v{{version}}/Directories/Categories");
        return client.Send<List<CodeName>>(Method.GET, requestUri.ToString());
    }

    /// <summary>
    /// Gets Units kind list
    /// </summary>
    public List<KeyValuePair<short, string>> GetUnits()
    {
        StringBuilder requestUri
            = client.CreateURLBuilder($"api/v{{version}}/Directories/Units");
        // Units use short keys, so this Send type argument differs from the int-keyed lookups
        // above.
        return client.Send<List<KeyValuePair<short, string>>>(Method.GET, requestUri.ToString());
    }

    #endregion
}

/*
 * Wraps directory endpoints of the cloud API: each method builds a route through the shared
 * CloudClient, adds path or query parameters, and hands the URL to client.Send with an HTTP verb
 * and the expected result type. All requests go through the one client given to the constructor.
 * The united-product lookups share one route and differ by verb and query, while the
 * accounting-report methods fill a UrlQuery before the URL is created.
 */
using QuataVik.Cloud.Client.Directories;
using System;
using System.Collections.Generic;
using System.Text;

namespace QuataVik.Cloud.Client.Directories
{
    public class DirectoryRoutes
    {
        /// <summary>
        /// Supplied by the constructor and used by every method; nothing here checks it for null.
        /// </summary>
        private readonly CloudClient client;
        public DirectoryRoutes(CloudClient client)
        {
            this.client = client;
        }

        public UnitedProduct GetUnitedProduct(string barcode)
        {
            var uriBuilder = client.CreateURLBuilder("api/directories/UnitedProducts/{barcode}");

            // Replaces the {barcode} placeholder in the route with the given value.
            uriBuilder.AddPathParameterValue("{barcode}", barcode);

            return client.Send<UnitedProduct>("GET", uriBuilder.ToString());
        }

        public List<UnitedProduct> GetUnitedProducts(List<string> barcodes)
        {
            var uriBuilder = client.CreateURLBuilder("api/directories/UnitedProducts");

            // Same route as the name search, but the barcode list travels in a POST body instead
            // of the query.
            return client.Send<List<UnitedProduct>>("POST", uriBuilder.ToString(), barcodes);
        }

        public List<UnitedProduct> GetUnitedProducts(string name, SphereType? sphere = null)
        {
            var uriBuilder = client.CreateURLBuilder("api/directories/UnitedProducts");

            // contains is always sent as true; sphere is passed even when null, and how a null is
            // rendered is left to AddQueryParameter.
            uriBuilder.AddQueryParameter(new { name, sphere, contains = true });

            return client.Send<List<UnitedProduct>>("GET", uriBuilder.ToString());
        }

        public List<UnitedProduct> GetPopularUnitedProducts()
        {
            var uriBuilder = client.CreateURLBuilder("api/directories/UnitedProducts");

            uriBuilder.AddQueryParameter(new { popular = true });

            return client.Send<List<UnitedProduct>>("GET", uriBuilder.ToString());
        }

        public List<AccReportInstanseInfo> GetAccReportInstanses(byte? month, int? year, List<int> groups)
        {
            UrlQuery uriQuery = new UrlQuery();

            // The byte is cast to int? so it goes through the same Add overload as year; a missing
            // month or year adds nothing.
            if (month.HasValue) uriQuery.Add("month", (int?)month);
            if (year.HasValue) uriQuery.Add("year", (int?)year);
            if (groups != null)
            {
                // Each group adds its own groups entry, so [3, 7] yields two groups parameters; a
                // null or empty list adds none.
                foreach (var group in groups)
                    uriQuery.Add("groups", group.ToString(), false);
            }

            StringBuilder uriBuilder = client.CreateURLBuilder("api/directories/AccReportInstanses/info", uriQuery);

            return client.Send<List<AccReportInstanseInfo>>("GET", uriBuilder.ToString());
        }

        public List<AccReportGroup> GetAccReportGroupes()
        {
            StringBuilder uriBuilder = client.CreateURLBuilder("api/directories/AccReportGroups");

            return client.Send<List<AccReportGroup>>("GET", uriBuilder.ToString());
        }

        public AccReportGroup GetAccReportGroup(int id)
        {
            UrlQuery uriQuery = new UrlQuery();

            uriQuery.Add("id", id.ToString(), false);

            // The id travels as a query parameter; the trailing id segment of the route is literal
            // text, not a substituted placeholder.
            StringBuilder uriBuilder = client.CreateURLBuilder("api/directories/AccReportGroups/id", uriQuery);

            return client.Send<AccReportGroup>("GET", uriBuilder.ToString());
        }

        public DateTime GetAccReportLastChangeDate()
        {
            StringBuilder uriBuilder = client.CreateURLBuilder("api/directories/AccReportInstanses/lastchangedate");

            // Returns one timestamp, which can be passed as changeDate to
            // GetAccReportInstansesByDate.
            return client.Send<DateTime>("GET", uriBuilder.ToString());
        }

        public List<AccReportInstanseInfo> GetAccReportInstansesByDate(byte? month, int? year, List<int> groups, DateTime changeDate)
        {
            UrlQuery uriQuery = new UrlQuery();

            if (month.HasValue) uriQuery.Add("month", (int?)month);
            if (year.HasValue) uriQuery.Add("year", (int?)year);
            if (groups != null)
            {
                foreach (var group in groups)
                    uriQuery.Add("groups", group.ToString(), false);
            }

            // Unlike month and year, changeDate is always added because it is not nullable.
            uriQuery.Add("changeDate", changeDate);

            StringBuilder uriBuilder = client.CreateURLBuilder("api/directories/AccReportInstanses/bychangedate", uriQuery);

            return client.Send<List<AccReportInstanseInfo>>("GET", uriBuilder.ToString());
        }
    }
}

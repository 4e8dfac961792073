/*
 * Looks up addresses through the Yandex geocoder and reduces the reply to flat location records.
 * GEOCode sends one GET request asking for JSON in Armenian. It relies on B2BClient to create the
 * request, handle errors and read the response. The nested classes mirror the JSON path
 * response.GeoObjectCollection.featureMember[].GeoObject. GetGeoinfo walks each feature member and
 * splits its space-separated coordinate strings into numbers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using QuataVik.b2b.Entity;

namespace QuataVik.b2b.V2
{
    public static class YandexAPI
    {
        public static List<GeoLocationInfo> GetGeoinfo(string address)
        {
            GeoCodeResponse res = GEOCode(address);
            var result = new List<GeoLocationInfo>();
            foreach (var model in res.Response.GeoObjectCollectionInner.FeatureMember)
            {
                GeoLocationInfo geo = new GeoLocationInfo();
                geo.Description = model.GeoObject.Description;
                geo.Name = model.GeoObject.Name;
                var pos = model.GeoObject.Point.Pos;
                // The first space-separated part is read as longitude and the second as latitude,
                // so "44.5 40.1" gives Longitude 44.5 and Latitude 40.1. With an empty pos, both
                // stay 0.
                if (!string.IsNullOrWhiteSpace(pos))
                {
                    var splitedPos = pos.Split(' ');
                    // Invariant culture keeps "." as the decimal separator whatever the machine's
                    // locale.
                    geo.Longitude = double.Parse(splitedPos[0], CultureInfo.InvariantCulture);
                    geo.Latitude = double.Parse(splitedPos[1], CultureInfo.InvariantCulture);
                }
                // The bounding box is checked for null; without it, the four corner fields keep 0.
                if (model.GeoObject.BoundedBy != null && model.GeoObject.BoundedBy.Envelope != null)
                {
                    var envelope = model.GeoObject.BoundedBy.Envelope;
                    // The corners are split in the same longitude-first order as pos.
                    var upperCor = envelope.UpperCorner.Split(' ');
                    geo.UpperCornerLongitude = double.Parse(upperCor[0], CultureInfo.InvariantCulture);
                    geo.UpperCornerLatitude = double.Parse(upperCor[1], CultureInfo.InvariantCulture);
                    var lowerCor = envelope.LowerCorner.Split(' ');
                    geo.LowerCornerLongitude = double.Parse(lowerCor[0], CultureInfo.InvariantCulture);
                    geo.LowerCornerLatitude = double.Parse(lowerCor[1], CultureInfo.InvariantCulture);
                }
                result.Add(geo);
            }
            return result;
        }

        public static GeoCodeResponse GEOCode(string address)
        {
            StringBuilder requestUri
                = new StringBuilder($"https://geocode-maps.yandex.ru/1.x/");

            // Format and language are fixed. Only the address varies, and it is escaped so that
            // spaces and commas are percent-encoded.
            requestUri.Append($"?format=json&lang=hy_AM&geocode=");
            requestUri.Append(Uri.EscapeDataString(address));

            var webRequest = B2BClient.CreateRequest(Method.GET, requestUri.ToString(), string.Empty);
            HttpWebResponse webResponse = null;

            try
            {
                webResponse = (HttpWebResponse)webRequest.GetResponse();
            }
            catch (WebException webEx)
            {
                // An HTTP error status surfaces as a WebException, whose Response is handed to
                // B2BClient.HandleError.
                B2BClient.HandleError((HttpWebResponse)webEx.Response);
            }

            // The using block disposes the response after HandleWebResponse has read it.
            using (webResponse)
            {
                return B2BClient.HandleWebResponse<GeoCodeResponse>(webResponse);
            }
        }


        /// <summary>
        /// Root of the deserialized reply. The JsonProperty names follow the exact case of the JSON
        /// fields, such as lowercase "response" and capitalized "GeoObject".
        /// </summary>
        public class GeoCodeResponse
        {
            [JsonProperty("response")]
            public GeoObjectCollection Response { get; set; }
        }

        public class GeoObjectCollection
        {
            [JsonProperty("GeoObjectCollection")]
            public GeoObjectCollectionInner GeoObjectCollectionInner { get; set; }
        }

        public class GeoObjectCollectionInner
        {
            [JsonProperty("metaDataProperty")]
            public MetaDataProperty MetaDataProperty { get; set; }
            [JsonProperty("featureMember")]
            public List<GeoObjectInner> FeatureMember { get; set; }
        }

        public class GeoObjectInner
        {
            [JsonProperty("GeoObject")]
            public GeoObject GeoObject { get; set; }
        }

        public class GeoObject
        {
            [JsonProperty("metaDataProperty")]
            public object MetaDataProperty { get; set; }
            [JsonProperty("description")]
            public string Description { get; set; }
            [JsonProperty("name")]
            public string Name { get; set; }
            [JsonProperty("boundedBy")]
            public BoundedByEnvelope BoundedBy { get; set; }
            [JsonProperty("Point")]
            public Point Point { get; set; }
        }

        public class BoundedByEnvelope
        {
            [JsonProperty("Envelope")]
            public Envelope Envelope { get; set; }
        }

        public class Envelope
        {
            [JsonProperty("lowerCorner")]
            public string LowerCorner { get; set; }
            [JsonProperty("upperCorner")]
            public string UpperCorner { get; set; }
        }

        public class Point
        {
            [JsonProperty("pos")]
            public string Pos { get; set; }
        }

        public class MetaDataProperty
        {
            [JsonProperty("GeocoderResponseMetaData")]
            public GeocoderResponseMetaData GeocoderResponseMetaData { get; set; }
        }

        public class GeocoderResponseMetaData
        {
            [JsonProperty("request")]
            public string Request { get; set; }
            [JsonProperty("found")]
            public int Found { get; set; }
            [JsonProperty("results")]
            public int Results { get; set; }
        }

        /// <summary>
        /// The flat record GetGeoinfo returns: one per feature member, in the same order.
        /// </summary>
        public class GeoLocationInfo
        {
            public string Description { get; set; }
            public string Name { get; set; }
            public double Latitude { get; set; }
            public double Longitude { get; set; }
            public double UpperCornerLatitude { get; set; }
            public double UpperCornerLongitude { get; set; }
            public double LowerCornerLatitude { get; set; }
            public double LowerCornerLongitude { get; set; }
        }
    }
}

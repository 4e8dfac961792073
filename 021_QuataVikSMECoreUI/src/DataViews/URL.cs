/*
 * Supplies web addresses for the b2b pages. The seven page addresses keyed by UrlType are fetched
 * through a B2BClient on the first read that finds the cache empty, then kept in a static
 * dictionary for the rest of the process. The terms-agreement address is requested on every read,
 * and two addresses are fixed constants.
 */
namespace QuataVik.SME.Core.UI.DataViews
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using QuataVik.b2b.V2;

    public static class URL
    {
        /// <summary>
        /// Null until Load succeeds. Each page property checks for null and loads lazily, so only
        /// the first read makes the service call.
        /// </summary>
        private static Dictionary<UrlType, string> _urls;

        public static string Map
        {
            get
            {
                if (_urls == null)
                {
                    Load();
                }

                // Indexing throws KeyNotFoundException if the dictionary returned by the service
                // lacks the requested key.
                return _urls[UrlType.Map];
            }
        }

        public static string Actors
        {
            get
            {
                if (_urls == null)
                {
                    Load();
                }

                return _urls[UrlType.Actors];
            }
        }

        public static string Calendar
        {
            get
            {
                if (_urls == null)
                {
                    Load();
                }

                return _urls[UrlType.Calendar];
            }
        }

        public static string Organizations
        {
            get
            {
                if (_urls == null)
                {
                    Load();
                }

                return _urls[UrlType.Organizations];
            }
        }

        public static string UnitedProducts
        {
            get
            {
                if (_urls == null)
                {
                    Load();
                }

                return _urls[UrlType.UnitedProducts];
            }
        }

        public static string PharmacyProducts
        {
            get
            {
                if (_urls == null)
                {
                    Load();
                }

                return _urls[UrlType.PharmacyProducts];
            }
        }

        public static string Portal
        {
            get
            {
                if (_urls == null)
                {
                    Load();
                }

                return _urls[UrlType.Portal];
            }
        }

        public static string PatverHartak
        {
            get
            {
                return "https://patver.vendor.example";
            }
        }

        public static string B2BSite
        {
            get
            {
                return "https://b2b.vendor.example";
            }
        }

        /// <summary>
        /// Queries the service on each read. Any exception from the Url call falls back to a fixed
        /// address, so that call never makes this property throw.
        /// </summary>
        public static string SMTermsAgreement
        {
            get
            {
                using (var _client = new B2BClient(""))
                {
                    try
                    {
                        return _client.Url.SMTermsAgreement();
                    }
                    catch (Exception)
                    {
                        return "https://b2bcore.vendor.example/TermsAgreement/SMCustomersSynchronization";
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the cache with the service's dictionary. A null response is replaced by a
        /// built-in set holding all seven keys, so later lookups of those keys succeed. If the
        /// service call throws, the exception propagates and _urls stays null, so the next read
        /// tries again.
        /// </summary>
        private static void Load()
        {
            using (var _client = new B2BClient(""))
            {
                _urls = _client.Url.GetStaticUrls();

                if (_urls == null)
                {
                    _urls = new Dictionary<UrlType, string>();
                    _urls[UrlType.Map] = "https://b2b.vendor.example/Map";
                    _urls[UrlType.Calendar] = "https://b2b.vendor.example/Calendar";
                    _urls[UrlType.Organizations] = "https://b2b.vendor.example/Organizations";
                    _urls[UrlType.Actors] = "https://b2b.vendor.example/Suppliers";
                    _urls[UrlType.UnitedProducts] = "https://b2b.vendor.example/UnitedProducts";
                    _urls[UrlType.PharmacyProducts] = "https://b2b.vendor.example/PharmacyProducts";
                    _urls[UrlType.Portal] = "https://portal.vendor.example/";
                }
            }
        }
    }
}

/*
 * Wraps the REST base class as an API client whose calls carry a service token and an optional
 * user token as headers. It hands itself to four lazily built route groups, so every group sends
 * through the same base address and header logic. Dispose(bool) has no body, so disposing only
 * suppresses finalization.
 */
using QuataVik.Cloud.Client.SM;
using QuataVik.Cloud.Client.PRIVIDEX;
using QuataVik.Cloud.Client.Discount;
using QuataVik.Cloud.Client.Directories;
using System.Net;
using System;

namespace QuataVik.Cloud.Client
{
    public class CloudClient : RESTClient, IDisposable
    {
        public string UserToken { get;  set; }
        public CloudClient(String token)
        {
            this.Token = token;
            this.BaseAddress = DefaultBaseAddress;
            // Empty, so OnCreateRequestHeader adds no UserToken header until a caller sets one.
            this.UserToken = "";
        }

        public CloudClient(String token, string baseAddress)
        {
            this.Token = token;
            this.BaseAddress = baseAddress;
            this.UserToken = "";
        }

        protected override void OnCreateRequestHeader(HttpWebRequest request)
        {
            if (!string.IsNullOrEmpty(this.Token))
            {
                // A token beginning with "{" is sent whole as the Authorization header; any other
                // non-empty token goes in an apiToken header.
                if(this.Token.StartsWith("{"))
                {
                    request.Headers.Add("Authorization", this.Token);
                } else
                {
                    request.Headers.Add("apiToken", this.Token);
                }
            }
            if (!string.IsNullOrEmpty(this.UserToken))
            {
                request.Headers.Add("UserToken", this.UserToken);
            }
        }

        private SMRoutes _SM;
        /// <summary>
        /// Built from this client on first read and reused afterwards; the other route groups below
        /// work the same way.
        /// </summary>
        public SMRoutes SM
        {
            get
            {
                if (_SM == null)
                    _SM = new SMRoutes(this);
                return _SM;
            }
        }

        private PRIVIDEXRoutes _PRIVIDEX;
        public PRIVIDEXRoutes PRIVIDEX
        {
            get
            {
                if (_PRIVIDEX == null)
                    _PRIVIDEX = new PRIVIDEXRoutes(this);
                return _PRIVIDEX;
            }
        }

        private DiscountRoutes _Discount;
        public DiscountRoutes Discount
        {
            get
            {
                if (_Discount == null)
                    _Discount = new DiscountRoutes(this);
                return _Discount;
            }
        }
        private DirectoryRoutes _Directories;
        public DirectoryRoutes Directories
        {
            get
            {
                if (_Directories == null)
                    _Directories = new DirectoryRoutes(this);
                return _Directories;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Passes false so that managed members are not touched during finalization.
        /// </summary>
        ~CloudClient()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }
}

/*
 * Gives access to the Images controller. It can download one item image as raw bytes or list image
 * metadata for an item type. The controller name is a fixed constant inside every path, and the
 * arguments become path segments.
 */
#pragma warning disable  // Code is generated

namespace QuataVik.SME.Client.Routes
{
    using System = global::System;

    public class ImagesRoutes
    {
        private readonly ApiClient _client;

        private static string ControllerName { get { return "Images"; } }

        /// <summary>
        /// Public, unlike the internal constructors of DocumentExtensionRoutes and
        /// UnboundColumnsRoutes, so callers can build it around any ApiClient.
        /// </summary>
        public ImagesRoutes(ApiClient client) 
        {
            _client = client;
        }

        /// <summary>
        /// Method: ImagesController_GetItemImage
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public byte[] GetItemImage(short itemType, string imageKey)
        {
            // Blocks until the download finishes; no token is passed, so the call cannot be
            // cancelled.
            return AsyncHelper.RunSync(async () =>
            {
                return await GetItemImageAsync(itemType, imageKey);
            });
        }

        /// <summary>
        /// Method: ImagesController_GetItemImage
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<byte[]> GetItemImageAsync(short itemType, string imageKey, System.Threading.CancellationToken cancellationToken = default)
        {
            // For example, itemType 3 and imageKey "logo" give /api/Images/GetItemImage/3/logo.
            var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/GetItemImage/{itemType}/{imageKey}");
            // Download returns the response body as bytes instead of deserializing JSON.
            return await _client.Download(System.Net.Http.HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
        }

        /// <summary>
        /// Метод: ImagesController_GetItemsImagesInfo
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public System.Collections.Generic.List<QuataVik.SME.Common.Models.ItemImageInfo> GetItemsImagesInfo(short itemType)
        {
            // The only call here without an async variant; it uses Execute directly, with no
            // cancellation token.
            var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/GetItemsImagesInfo/{itemType}");
            return _client.Execute<System.Collections.Generic.List<QuataVik.SME.Common.Models.ItemImageInfo>>(System.Net.Http.HttpMethod.Get, urlBuilder_.ToString(), null);
        }
    }

}

#pragma warning restore  // Code is generated

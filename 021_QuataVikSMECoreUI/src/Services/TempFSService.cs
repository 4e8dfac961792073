/*
 * Downloads and deletes temporary files by id through the TempFS routes of the API client.
 */
using QuataVik.SME.Client;

namespace QuataVik.SME.Core.UI.Services
{
    public class TempFSService
    {
        /// <summary>
        /// Each access calls Settings.CreateApiClient, and the property is virtual so subclasses
        /// can supply another client.
        /// </summary>
        protected virtual ApiClient Client => Settings.CreateApiClient();

        public byte[] Download(string fileId)
        {
            return Client.TempFS.Download(fileId);
        }

        public void DeleteTemporaryFile(string fileId)
        {
            Client.TempFS.DeleteTemporaryFile(fileId);
        }
    }
}

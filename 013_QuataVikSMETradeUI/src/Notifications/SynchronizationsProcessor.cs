/*
 * Runs three background synchronization tasks for the trade UI: updating partners' B2B status
 * codes from the b2b statistics service, reporting counts of locally stored offline documents to
 * the cloud, and renewing access tokens of enabled EMark receipt devices. Each task reads current
 * data from the trade cache, a local data provider or the directory service, calls an external
 * client, and then writes changes back through a data processing request or a directory store. The
 * public flags and last-date properties hold per-task state, and the dates are read from the
 * parameters service on each access. Failures are turned into a message or logged as warnings
 * instead of being thrown.
 */
using QuataVik.Cloud.Client;
using QuataVik.Cloud.Client.PRIVIDEX;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Common.Models.DPR;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.BackgroundWorks;
using QuataVik.SME.Core.UI.DPR;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Core.UI.SmartEnums;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DataViewDataProvider.Offline;
using QuataVik.SME.Trade.UI.Notifications;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using QuataVik.EMarkReceiptClient.Services;
using QuataVik.EMarkReceiptClient.Configuration;
using QuataVik.EMarkReceiptClient.Models;
using System.Net.Http;
using QuataVik.EMarkReceiptClient.Exceptions;
using System.Net;

namespace QuataVik.SME.Trade.UI.Notifications
{
    public class SynchronizationsProcessor : SynchronizationsProcessorBase
    {
        public bool PartnerStatisticsChecked { get; set; }
        /// <summary>
        /// Computed on every read, so it reflects the latest stored parameter value rather than a
        /// cached copy.
        /// </summary>
        public DateOnly? PartnerStatisticsLastDate => Settings.ParametersService.PartnerDataReceivedDateFromb2b();
        public bool OfflineDBInfoUpdatedChecked { get; set; }

        #region EMarkReceiptUpdate

        public bool EMarkReceiptUpdateChecked { get; set; }
        public DateOnly? EMarkReceiptUpdateLastDate => Settings.ParametersService.EMarkReceiptLastSyncDate();
        #endregion

        /// <summary>
        /// Returns -1 when an exception is caught, otherwise 0 or 1 from the update result, and
        /// fills message with resource text or the exception message.
        /// </summary>
        public short TryGetPartnersStatisticsFromb2b(DateOnly currentDate, ref string message)
        {
            // Cleared first so the caller never sees a message left over from an earlier call.
            message = "";

            var res = (short)-1;
            try
            {
                if (GetPartnersStatisticsAndUpdatePartners())
                {
                    res = 1;

                    // Reloads the partner cache so the changed B2BStatusCode values become visible
                    // to the rest of the UI.
                    TradeSettings.TradeCacheService.Partner.Refresh(true);

                    message = QuataVik.SME.Common.Resources.PartnerStatisticUpdatedFromb2b;
                }
                else
                {
                    res = 0;
                }
            }
            catch (EndpointNotFoundException)
            {
                message = QuataVik.SME.Common.Resources.IBEndpointNotFound;
            }
            catch (Exception e)
            {
                message = e.Message;
            }

            return res;
        }

        private static bool GetPartnersStatisticsAndUpdatePartners()
        {
            bool isActive = false;

            // Partners with blank or whitespace tax codes are dropped, and nothing is requested
            // when no partner has a tax code.
            var taxCodeString = TradeSettings.TradeCacheService.Partner.GetList(null)
                .Select(x => x.TaxCode)
                .Where(x => !string.IsNullOrWhiteSpace(x))
                .ToList();

            if (taxCodeString.Count > 0)
            {
                List<QuataVik.b2b.V2.OrganizationStatistics> b2bPartnerStatistics;

                // The b2b client is disposed right after the single statistics call.
                using (var b2bClient = Settings.B2BClient)
                {
                    b2bPartnerStatistics = b2bClient.Statistics.GetOrganizationStatistics(taxCodeString);
                }

                // The property pattern also handles a null result, so neither null nor an empty
                // list leads to an update.
                if (b2bPartnerStatistics is {Count: > 0})
                {                    
                    List<PartnerB2BState> partnerB2BStateList = [];

                    foreach (var organizationStatistic in b2bPartnerStatistics)
                    {
                        // One tax code can belong to several partners, and each gets its own
                        // entry; partners whose code already matches are skipped, so only changes
                        // are sent.
                        foreach (var partner in TradeSettings.TradeCacheService.Partner.GetPartnersByTaxCode(organizationStatistic.TaxCode).ToList())
                        {
                            if (partner.B2BStatusCode != (byte)organizationStatistic.StateExtended)
                            {
                                partnerB2BStateList.Add(new PartnerB2BState
                                {
                                    PartnerCode = partner.PartCode,
                                    B2BStatusCode = (byte)organizationStatistic.StateExtended
                                });
                            }
                        }
                    }

                    var taxCodes = taxCodeString.ToList();
                    var b2bTaxCodes = new List<string>();
                    b2bTaxCodes.AddRange(b2bPartnerStatistics.Select(x => x.TaxCode));

                    // Finds tax codes the service returned nothing for. Example: the cache has A,
                    // B and C, and the response has A and B, so every partner with tax code C
                    // whose status is not already 254 is set to 254.
                    var notFoundStatisticsTexCodes = taxCodes.Except(new HashSet<string>(b2bTaxCodes)).ToList();

                    if (notFoundStatisticsTexCodes is { Count: > 0 })
                    {
                        foreach (var taxCode in notFoundStatisticsTexCodes)
                        {
                            foreach (var partner in TradeSettings.TradeCacheService.Partner.GetPartnersByTaxCode(taxCode).ToList())
                            {
                                if (partner.B2BStatusCode != 254)
                                {
                                    partnerB2BStateList.Add(new PartnerB2BState
                                    {
                                        PartnerCode = partner.PartCode,
                                        B2BStatusCode = 254
                                    });
                                }
                            }
                        }
                    }

                    var partnerStatisticsUpdateRequestModel = new PartnerStatisticsUpdateRequestModel { B2BPartnertsStatisticsList = partnerB2BStateList };

                    // The request is executed even when partnerB2BStateList ended up empty.
                    DataProcessingRequestHelper.ExecuteThroughHandler<PartnerStatisticsUpdateRequestModel, PartnerStatisticsUpdateResponseModel>(
                        DPRType.Other,
                        "PartnerStatisticsUpdateDPR",
                        partnerStatisticsUpdateRequestModel,
                        true);
                }
            }

            return isActive;
        }

        public static void SendOfflineDBInfo()
        {
            try
            {
                // Only documents in the Sent or NotSent state are counted, grouped by document
                // date and type.
                var collection = new LocalDBDocumentsDataProvider()
                    .GetRows(new LocalDBDocumentsDataProvider.Param())
                    .Where(p => p.SyncState == LocalDBDocumentSyncStateSE.Sent.Value || p.SyncState == LocalDBDocumentSyncStateSE.NotSent.Value)
                    .GroupBy(p => new
                    {
                        p.DocDate,
                        p.DocType
                    });

                // Example: three documents of one type on one date, one of them NotSent, give
                // Total 3 and NotSynchronized 1.
                var localDBDocumentsInfo = collection.Select(group => new OfflineDBInfoDocInfo
                {
                    DocDate = group.Key.DocDate.ToDateTime(),
                    DocType = group.Key.DocType.ToString(),
                    Total = group.Count(),
                    NotSynchronized = group.Count(doc => doc.SyncState == LocalDBDocumentSyncStateSE.NotSent.Value)
                }).ToList();

                // Nothing is sent to the cloud when there are no such documents.
                if (localDBDocumentsInfo.Count == 0)
                {
                    return;
                }

                // CreateSubKey opens the key if it exists and creates it otherwise, so the
                // registry read below has a key to work on.
                var registryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Settings.RegistryKey);
                var storedStationId = registryKey.GetValue("StationId", Guid.Empty)?.ToString();
                // A stored value is reused only if it parses to a non-empty GUID; otherwise a new
                // station id is generated.
                var stationId = Guid.TryParse(storedStationId, out var parsedStationId) && parsedStationId != Guid.Empty
                    ? parsedStationId
                    : Guid.NewGuid();

                // parsedStationId stays Guid.Empty whenever parsing failed, so the id is written
                // exactly when it was newly generated, and later runs report the same station.
                if (parsedStationId == Guid.Empty)
                {
                    registryKey.SetValue("StationId", stationId);
                }

                using var client = Settings.CloudClient;
                client.Token = Settings.GetApplicationToken();
                var request = new OfflineDBInfoRequest
                {
                    StationId = stationId,
                    StationName = Environment.MachineName,
                    LastOfflineDocDate = localDBDocumentsInfo.Max(p => p.DocDate),
                    DocInfo = localDBDocumentsInfo,
                };

                client.PRIVIDEX.StoreOfflineDBInfo(request);
            }
            catch (Exception e)
            {
                // Any failure, including registry or cloud errors, is only logged with the
                // database name.
                Log.Warning(e, $"{nameof(SendOfflineDBInfo)} (Database - {Settings.LoginService.Database})");
            }
        }

        public static void TryUpdateEMarkReceipts(DateOnly lastSyncedDate)
        {
            try 
            {
                var dataProvider = new EMarkReceiptAppDataProvider(TradeSettings.CreateTradeClient());

                // Disabled devices are not contacted.
                var enabledDevices = dataProvider.GetRows(new EMarkReceiptAppDataProvider.Param())
                                    .Where(p => p.Enabled)
                                    .ToList();

                if (enabledDevices.Count == 0)
                {
                    return;
                }

                // A single HttpClient instance is shared by the API clients of all devices in this
                // run.
                var client = new System.Net.Http.HttpClient();

                var models = new List<EMarkReceiptApp>();

                foreach (var device in enabledDevices)
                {
                    // The stored directory entry for the device code is what gets updated and
                    // written back, not the provider row.
                    var model = Settings.DirectoryService.Load<EMarkReceiptApp>(DirectoryTypeSE.EMarkReceipt.Value, device.Code);
                    try
                    {
                        EMarkOptions options = new()
                        {
                            Token = model.Token,
                        };
                        options.RefreshToken = model.RefreshToken;
                        options.CRN = model.CRN;
                        options.Datamatrix_file_id = model.DeviceId;

                        EMarkApiClient apiClient = new(client, options);
                        // On success both the access token and the refresh token are replaced with
                        // the returned values.
                        RefreshTokenResponse result = apiClient.GetRefreshToken(default);

                        model.Token = result.token;
                        model.RefreshToken = result.refresh_token;
                    }
                    catch (Exception e)
                    {
                        // An Unauthorized response disables the device, so the Enabled filter
                        // above skips it on later runs; other errors leave the model unchanged
                        // apart from the log entry.
                        if (e is EMarkApiException api && api.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            model.Enabled = false;
                        }
                        Log.Warning(e, $"{nameof(TryUpdateEMarkReceipts)}, EMark {device.Code} device");
                    }

                    // Added whatever the outcome, so every enabled device's entry is stored back,
                    // including disabled or unchanged ones.
                    models.Add(model);
                }
                // All models are stored in one call with the access check turned off.
                Settings.DirectoryService.StoreSelected(
                    models,
                    new DirStoreRequest { WithoutAccessCheck = true});
            }
            catch (Exception e)
            {
                // Errors outside the per-device loop, such as loading the device list or storing,
                // end the whole update and are only logged.
                Log.Warning(e, $"{nameof(TryUpdateEMarkReceipts)} (Database - {Settings.LoginService.Database})");
            }
        }
    }
}

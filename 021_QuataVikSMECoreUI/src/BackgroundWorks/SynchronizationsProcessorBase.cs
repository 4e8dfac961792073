/*
 * Imports exchange rates, CPA codes and banks in the background, and keeps the schedule settings
 * and one-time check flags a processor uses between runs. The three static Try methods share one
 * status convention: -1 with the error text in message on failure, 0 when nothing changed, and a
 * positive value when rows were imported or found to differ. They touch no instance state, so the
 * caller passes the last sync date in, and nothing here sets the flags or dates after a run.
 * ImportExchangeRate and both last-sync dates are read from Settings.ParametersService each time
 * an instance is built.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models.DPR;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.Services;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews.Directories;
using QuataVik.SME.Core.UI.DataViews.Reports;
using QuataVik.SME.Core.UI.DPR;
using QuataVik.SME.Core.UI.DropDownsData;
using QuataVik.SME.Core.UI.DataViewsData;
using DevExpress.Data;
using RatesOfExchange = QuataVik.SME.Common.Models.Directories.RatesOfExchange;

namespace QuataVik.SME.Core.UI.BackgroundWorks;
public class SynchronizationsProcessorBase
{
    protected int _userId;
    public int NotificationsCheckInterval { get; set; } = 3 * 60;
    public int NotificationsCheckPreviousDays { get; set; }
    public bool ImportExchangeRate { get; set; } = Settings.ParametersService.ImportExchangeRates();
    public bool IsCheckedServerDate { get; set; }
    public bool IsCheckedUpdateVersion { get; set; }
    public bool ExchnageRatesChecked { get; set; }
    public DateOnly? CPACodesLastSyncDate { get; set; } = Settings.ParametersService.CPACodesLastSyncDate();
    public bool CPACodesUpdatedChecked { get; set; }
    public DateOnly? BanksLastSyncDate { get; set; } = Settings.ParametersService.BanksLastSyncDate();
    public bool BanksUpdatedChecked { get; set; }
    public bool TaxServiceAuthenticationDone { get; set; }

    public SynchronizationsProcessorBase()
    { }

    public SynchronizationsProcessorBase(int userId)
    {
        _userId = userId;
    }

    /// <summary>
    /// Today shifted by NotificationsCheckPreviousDays, at midnight: with -3 it is three days
    /// before today, and with the default 0 it is today itself.
    /// </summary>
    public DateTime StartDate() => DateTime.Today.AddDays(NotificationsCheckPreviousDays);

    public virtual bool IsSynchronizationsEnabled() => true;

    /// <summary>
    /// Stores each central-bank rate that has no stored row with the same currency and date, and
    /// returns 1 if any stored rate differs in Rate or Base, else 2 if any row was stored, else 0,
    /// or -1 on failure. message is changed only on failure, so on success the caller's text stays.
    /// </summary>
    public static short TryImportExchangeRates(DateOnly startDate, DateOnly endDate, ref string message)
    {
        short result = 0;
        try
        {
            using (Settings.CBAExchangeRatesClient)
            {
                // The available currencies limit both the central-bank request and the query for
                // stored rates.
                List<string> currencies = new AvailableCurrenciesDataProvider().GetRows(new AvailableCurrenciesDataProvider.Param(), false).Select(x => x.Curr).ToList();
                List<RatesOfExchangeDataProvider.DataRow> cbaRates = ExchangeRatesClient.GetExchangeRates(startDate, endDate, currencies);
                List<RatesOfExchangeDataProvider.DataRow> currRates = new RatesOfExchangeDataProvider(Settings.CreateApiClient()).GetRows(new RatesOfExchangeDataProvider.Param
                {
                    Currencies = string.Join(",", currencies),
                    StartDate = startDate,
                    EndDate = endDate,
                });
                try
                {
                    foreach (RatesOfExchangeDataProvider.DataRow cbaRate in cbaRates)
                    {
                        // Matches on currency and date only; a match whose Rate or Base differs is
                        // only reported through result, not rewritten.
                        RatesOfExchangeDataProvider.DataRow existRate = currRates.FirstOrDefault(row => row.Curr == cbaRate.Curr && row.Date == cbaRate.Date);
                        if (existRate == null)
                        {
                            Settings.DirectoryService.Store(new RatesOfExchange { Date = cbaRate.Date, Code = cbaRate.Curr, Rate = cbaRate.Rate, Base = cbaRate.Base }, new() { WithoutAccessCheck = true });
                            // Result 1 outranks 2: a new row followed by a changed row gives 2,
                            // then 1; a changed row followed by a new row keeps 1, because result
                            // is no longer 0.
                            if (result == 0)
                                result = 2;
                        }
                        else
                            if (existRate.Base != cbaRate.Base || existRate.Rate != cbaRate.Rate)
                                result = 1;
                    }
                }
                catch (Exception ex)
                {
                    result = -1;
                    message = ex.Message;
                }
                finally
                {
                    // Refreshes the rates cache even after a failed loop, so rows stored before
                    // the failure show up.
                    Settings.DirectoryService.RefreshDirectoryUICaches((short)DirectoryTypeSE.RatesOfExchange, false);
                }
            }
        }
        catch (Exception ex)
        {
            // Failures while reading currencies or rates end here, before any row is stored and
            // without the cache refresh.
            result = -1;
            message = ex.Message;
        }
        return result;
    }

    /// <summary>
    /// Requests CPA code changes since lastSyncedDate through the handler and refreshes the CPA
    /// code cache; any listed exception makes the result -1 even when codes changed.
    /// </summary>
    public static short TryUpdateCPACodesFromB2B(DateOnly? lastSyncedDate, out string message)
    {
        short result = 0;
        message = "";
        try
        {
            UpdateCPACodesFromB2BRequest request = new()
            {
                LastSyncedDate = lastSyncedDate,
            };
            UpdateCPACodesFromB2BResponse response = DataProcessingRequestHelper.ExecuteThroughHandler<UpdateCPACodesFromB2BRequest, UpdateCPACodesFromB2BResponse>(DPRType.Other, "UpdateCPACodesFromB2B", request).Item2;

            // Runs before the response is checked, so the cache is refreshed even when the import
            // reported errors; a request that throws skips it.
            Settings.CoreCacheService.CPACode.Refresh();

            if (response.Exceptions?.Count > 0)
            {
                result = -1;
                // The first count is created plus edited: 3 created and 2 edited with 1 exception
                // formats 5 and 1.
                message = string.Format(Resources.ImportCompletedWithErrors, response.CreatedCount + response.EditedCount, response.Exceptions.Count);
            }
            else if (response.CreatedCount > 0 || response.EditedCount > 0)
            {
                result = 1;
                message = string.Format(Resources.ImportedOrUpdated, response.CreatedCount, response.EditedCount);
            }
        }
        catch (Exception ex)
        {
            result = -1;
            message = ex.Message;
        }
        return result;
    }
    public static short TryUpdateBanksFromB2B(out string message)
    {
        short result = 0;
        message = "";
        try
        {
            DirectoryEditFieldsWithSameValueResponseModel response = Banks.ImportOrUpdateBanks(out var valCreate,out var valEdit);

            if (response.Exceptions?.Count > 0)
            {
                result = -1;
                // Here the first count is the response's SuccessCount rather than valCreate plus
                // valEdit.
                message = string.Format(Resources.ImportCompletedWithErrors, response.SuccessCount, response.Exceptions.Count);
            }
            else if (valCreate > 0 || valEdit > 0)
            {
                result = 1;
                message = string.Format(Resources.ImportedOrUpdated, valCreate, valEdit);
            }
        }
        catch (Exception ex)
        {
            result = -1;
            message = ex.Message;
        }
        return result;
    }
}

/*
 * Imports exchange rates from the CBA exchange-rate service for a chosen period and set of
 * currencies. The ImportExchangeRates dialog shows itself from its constructor, and the import
 * runs inside DialogValidation. That method checks the period and asks before continuing when
 * rates already exist for the period. It then fetches the rates through
 * ExchangeRatesClient.GetExchangeRates, sends them in one data-processing request, and lists any
 * returned errors. Finally it opens the RatesOfExchange view for the period and selected
 * currencies, and refreshes the current-rates cache when that cache is kept in local storage.
 */
using System;
using System.Collections.Generic;

using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.DataViews.Reports;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.DataViews.Directories;
using CBA.ExchangeRates;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Core.UI.DPR;
using QuataVik.SME.Common.Models.UIRequests;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Client;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Common.Enums;
using RatesOfExchange = QuataVik.SME.Core.UI.DataViews.Directories.RatesOfExchange;

namespace QuataVik.SME.Core.UI.DataViewsData
{
    public class ExchangeRatesClient
    {
        /// <summary>
        /// For each currency, asks the service for the rate on a date and then jumps to the
        /// service's next available date. The walk starts at startDate and stops when no next date
        /// is given or the next date reaches endDate. For example, with dates 1 to 3 it requests
        /// days 1 and 2, and the end date is requested only when it equals startDate.
        /// </summary>
        public static List<Client.Data.RatesOfExchangeDataProvider.DataRow> GetExchangeRates(DateOnly startDate, DateOnly endDate, List<string> currencies)
        {
            var ratesOfExchange = new List<Client.Data.RatesOfExchangeDataProvider.DataRow>();
            // The settings client is disposed at the end of the using block after all currencies
            // are processed.
            using (var client = Settings.CBAExchangeRatesClient)
            {
                foreach (var currency in currencies)
                {
                    
                    DateOnly? date = startDate;
                    do
                    {
                        CBA.ExchangeRates.ExchangeRates rateOfExchange;
                        try
                        {
                            // Each service failure is rethrown as an ASException with a message
                            // for its kind. The catch for Exception must stay last, because C#
                            // rejects a more specific catch placed after it.
                            rateOfExchange = client.ExchangeRatesByDateByISO(new ExchangeRatesByDateByISORequest() { date = date.Value.ToDateTime(), ISO = currency }).ExchangeRatesByDateByISOResult;
                        }
                        catch (TimeoutException)
                        {
                            throw new ASException(String.Format(Resources.ServiceCallTimeOut, "ExchangeRates"));
                        }
                        catch (System.ServiceModel.CommunicationException)
                        {
                            throw new ASException(String.Format(Resources.CommunicationFail, "ExchangeRates"));
                        }
                        catch (Exception)
                        {
                            throw new ASException(String.Format(Resources.ServiceCallUnexpectedError, "ExchangeRates"));
                        }
                        // A result is kept only when it has at least one rate and its date is not
                        // before the requested date; a rate dated earlier is skipped. Only the
                        // first rate in the result is used.
                        if (rateOfExchange != null && rateOfExchange.CurrentDate.ToDateOnly() >= date.Value && rateOfExchange.Rates.Length>0)
                            ratesOfExchange.Add(new Client.Data.RatesOfExchangeDataProvider.DataRow()
                            {
                                Date = rateOfExchange.CurrentDate.ToDateOnly(),
                                Curr = rateOfExchange.Rates[0].ISO,
                                Rate = Convert.ToDecimal(rateOfExchange.Rates[0].Rate),
                                Base = Convert.ToDecimal(rateOfExchange.Rates[0].Amount)
                            });
                        // The next date comes from the service, so the loop steps only over dates
                        // for which the service reports rates.
                        date = rateOfExchange.NextAvailableDate.ToDateOnly();
                    }while (date.HasValue && date.Value < endDate);                    
                }                
            }
            return ratesOfExchange;
        }
    }

    /// <summary>
    /// Dialog that collects the period and currencies and runs the whole import while the dialog's
    /// input is validated.
    /// </summary>
    public class ImportExchangeRates : DialogWindow
    {
        #region Поля
        protected MultiSelectDropDownControl _currencies;
        protected DateEditControl _dateBegin;
        protected DateEditControl _dateEnd;
        #endregion

        #region Конструктор

        public ImportExchangeRates():
            base()
        {
            Caption = Common.Resources.CBAImportExchangeRates;
            Name = "ImportTransactions";
            HelpId = "CashBank_Operations_ImportExchangeRates";

            var dates = AddHorizontalLayoutGroup();
            AddStoreValuesButton(dates);
            // The period defaults to the hosting environment's current start and end dates.
            _dateBegin = AddDateControl(dates,"DateBegin", Common.Resources.DatePeriod, false, true, true);
            _dateBegin.EditValue = Settings.HostingEnvironment.DateBegin;
            _dateEnd = AddDateControl(dates, "DateEnd", string.Empty, false, true, true);
            _dateEnd.EditValue = Settings.HostingEnvironment.DateEnd;
            AddSpecialDateButton(dates, _dateBegin, _dateEnd);

            _currencies = AddMultiSelectDropDownControl("Currencies", Common.Resources.Currencies, new DropDowns.OurCurrenciesDataView(), true, true);

            // The dialog is shown from the constructor, so creating the object opens the window.
            ShowDialog();
        }

        #endregion

        #region Обработка диалогового окна

        protected override void DialogValidation(DialogWindowValidationArgs args)
        {
            try
            {
                base.DialogValidation(args);

                ValidationService.ValidateWrongPeriod(_dateBegin.EditValue, _dateEnd.EditValue, true);
                // Queries rates already stored for the same currencies and period, to decide
                // whether to ask the user before going on.
                var existRates = new Client.Data.RatesOfExchangeDataProvider(Settings.CreateApiClient()).GetRows(new Client.Data.RatesOfExchangeDataProvider.Param() { Currencies = _currencies.SelectedString, StartDate = _dateBegin.EditValue, EndDate = _dateEnd.EditValue });
                // Answering No marks the input invalid and stops before anything is fetched; Yes,
                // the default answer, continues with the import.
                if (existRates.Count > 0 && MessageBox.Show(string.Format(Common.Resources.ExistsExchangeRates, _dateBegin.EditValue.FormatDDMMYY(), _dateEnd.EditValue.FormatDDMMYY()), Caption,
                        System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question, System.Windows.MessageBoxResult.Yes) == System.Windows.MessageBoxResult.No)
                {
                    args.isValid = false;
                    return;
                }

                var ratesOfExchange = ExchangeRatesClient.GetExchangeRates(_dateBegin.EditValue.Value , _dateEnd.EditValue.Value, _currencies.SelectedList());

                if (ratesOfExchange.Count > 0)
                {
                    var errorsReportViewer = new EnumerateErrorsReportViewer(Common.Resources.EditErrors, "EditSelectedErrors");
                    // Each fetched row is copied field by field into the request model, together
                    // with the requested period.
                    var requestData = new ImportExchangeRatesRequestModel() { RatesOfExchange = new List<RatesOfExchangeDataRow>() };
                    foreach (var row in ratesOfExchange)
                        requestData.RatesOfExchange.Add(new RatesOfExchangeDataRow() { Base = row.Base, Curr = row.Curr, Rate = row.Rate, Date = row.Date });
                    requestData.StartDate = _dateBegin.EditValue.Value;
                    requestData.EndDate = _dateEnd.EditValue.Value;
                    // All rates go to the server in one "ImportExchangeRates" data-processing
                    // request.
                    var result = DataProcessingRequestHelper.Execute<ImportExchangeRatesRequestModel, ImportExchnageRatesResponsModel>(DPRType.Other, "ImportExchangeRates", requestData);

                    // выводим ошибки (если есть)
                    if (result.Exceptions != null && result.Exceptions.Count != 0)
                        foreach (var res in result.Exceptions)
                        {
                            // Each exception returned by the request adds its message to the error
                            // viewer, which is shown only if it holds errors.
                            errorsReportViewer.AddError(res.Exception.Message);
                        }
                    if (errorsReportViewer.HasErrors)
                        errorsReportViewer.Show(false, true);
                    // The rates view is opened for the imported period and currencies, whether or
                    // not errors were reported.
                    new RatesOfExchange() { StartDate = _dateBegin.EditValue, EndDate = _dateEnd.EditValue, Curr = _currencies.SelectedString }.Show(false, false, null, true);
                }
                else
                {
                    // An empty fetch is reported through the exception handler below.
                    throw new ASException(Common.Resources.ExchangeRatesToImportNotFound);
                }
                // The current-rates cache is refreshed only when it is kept in local storage, and
                // only after an import that reached this point.
                if (Settings.CoreCacheService.CurrentExchangeRates.StoreInLocalStorage)
                {
                    Settings.CoreCacheService.CurrentExchangeRates.Refresh();
                }

            }
            catch (Exception ex)
            {
                // Every failure in the steps above, including the prompt, the fetch and the
                // request, ends here with the error handler.
                Settings.ErrorHandler(ex);
                return;
            }
        }

        #endregion
    }
}

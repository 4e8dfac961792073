/*
 * Lists the exchange rates stored for a date period, narrowed by a multi-value "Currencies" filter
 * and a single "Curr" parameter. The constructor gives the provider a new API client and registers
 * the filter and three parameters, with the period defaulting to the hosting environment's current
 * dates. It then builds the grid columns from the provider. The typed properties read and write
 * the parameter values by key, and ApplyParametersToDataProvider copies them into the provider's
 * Param before data is loaded.
 */
using System;
using System.Linq;
using System.Printing;
using System.ComponentModel.DataAnnotations;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;

namespace QuataVik.SME.Core.UI.DataViews.Directories
{
    public class RatesOfExchange : ExportableDataView<Client.Data.RatesOfExchangeDataProvider.DataRow, Client.Data.RatesOfExchangeDataProvider.Param>
    {

        public RatesOfExchange()
        {
            DataProvider = new Client.Data.RatesOfExchangeDataProvider(Settings.CreateApiClient());
            AddFilter("Currencies", Resources.Currencies_);
            AddParameter("StartDate", Resources.DatePeriodBegin, Settings.HostingEnvironment.DateBegin);
            AddParameter("EndDate", Resources.DatePeriodEnd, Settings.HostingEnvironment.DateEnd);
            AddParameter("Curr", Resources.Currency);
            FillColumnsFromDataProvider();
        }

        #region Свойства параметров

        /// <summary>
        /// Only the start date is marked [Required]; the end date has no such attribute and may
        /// stay empty.
        /// </summary>
        [Required]
        public DateOnly? StartDate
        {
            get => (DateOnly?)Parameters["StartDate"].Value;
            set => Parameters["StartDate"].Value = value;
        }

        public DateOnly? EndDate
        {
            get => (DateOnly?)Parameters["EndDate"].Value;
            set => Parameters["EndDate"].Value = value;
        }

        protected override void ApplyParametersToDataProvider()
        {
            // The filter entry must be a Filter<String>, otherwise the cast throws; its selected
            // values are copied into a new array.
            ParametersProvider.Currencies = ((Filter<String>)Filters["Currencies"]).Values.ToArray();
            ParametersProvider.StartDate = StartDate;
            ParametersProvider.EndDate = EndDate;
            ParametersProvider.CurCode = Curr;
        }

        public string Curr {
            get
            {
                return Convert.ToString(Parameters["Curr"].Value);
            }
            set
            {
                Parameters["Curr"].Value = value;
            }
        }

        #endregion
    }

}

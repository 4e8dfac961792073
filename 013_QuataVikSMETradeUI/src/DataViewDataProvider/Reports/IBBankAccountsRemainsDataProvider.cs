/*
 * Builds a balance report of bank accounts from internet-bank data. For each account number in
 * Param.Account, Execute asks the internet bank service for its balances as of the current time
 * and for its details, and adds one DataRow. It then logs the balance query for that account
 * against the company tax code. GetSchema declares the matching grid columns, and the two balance
 * columns show totals in the footer.
 */
using QuataVik.InternetBank.Web.API.Common.Models;
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Client.Models;
using QuataVik.SME.Trade.Common.Parameters;

namespace QuataVik.SME.Trade.UI.DataViewDataProvider.Reports
{
    /// <summary>
    /// A data provider with no database query, since every row comes from live internet-bank
    /// service calls.
    /// </summary>
    public class IBBankAccountsRemainsDataProvider : DataProvider<IBBankAccountsRemainsDataProvider.DataRow, IBBankAccountsRemainsDataProvider.Param>
    {
        public override string Name => "OnlineBankAccountsRemains";
        public IBBankAccountsRemainsDataProvider() : base(null)
        {
        }

        public override Schema GetSchema()
        {
            Schema schema = new Schema
            {
                Name = Name,
                Caption = DataProviderTypeSE.IBBankAccountsRemains.Caption,
            };

            // Column Name and Source use DataRow property names, so the grid binds each column to
            // the property of the same name.
            schema.Columns =
            [
                new Column()
                {
                    Name = nameof(DataRow.AccountCode),
                    Caption = Resources.AccountInBank,
                    Source = nameof(DataRow.AccountCode),
                },
                new Column()
                {
                    Name = nameof(DataRow.AccountName),
                    Caption = Resources.Name,
                    Source = nameof(DataRow.AccountName),
                },
                new Column()
                {
                    Name = nameof(DataRow.Currency),
                    Caption = Resources.Currency,
                    Source = nameof(DataRow.Currency),
                },
                new Column()
                {
                    Name = nameof(DataRow.AvailableBalance),
                    Caption = Resources.AccBalance,
                    Source = nameof(DataRow.AvailableBalance),
                    Type = SupportedType.Decimal,
                    FooterSum = true,
                    Format = DecimalExtension.GetCurrencyFormat(16, 2),
                },
                new Column()
                {
                    Name = nameof(DataRow.Balance),
                    Caption = Resources.AccAvailableBalance,
                    Source = nameof(DataRow.Balance),
                    Type = SupportedType.Decimal,
                    FooterSum = true,
                    Format = DecimalExtension.GetCurrencyFormat(16, 2),
                },
            ];
            return schema;
        }

        /// <summary>
        /// Produces rows in the order the account numbers appear in param.Account. A duplicate
        /// account number yields a duplicate row, and an empty list yields an empty result.
        /// </summary>
        public override DataProviderResult<DataRow> Execute(Param param,
            ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false,
            HashSet<string> columns = null)
        {
            DataProviderResult<DataRow> result = new()
            {
                Rows = []
            };
            // Makes two service calls for each account. If either call throws, the loop stops and
            // the exception reaches the caller, so no partial result is returned.
            foreach (var item in param.Account)
            {
                // Balances are asked for as of DateTime.Now, the local time at the moment of
                // execution.
                var remains = Core.UI.Settings.InternetBankService.GetAccountBalances(item, DateTime.Now);
                var accountdetails = Core.UI.Settings.InternetBankService.GetAccountDetails(item);
                // AvailableBalance takes ClosingBalance and Balance takes ClosingExpectedBalance,
                // and a null from the service becomes 0 through GetValueOrDefault.
                result.Rows.Add(new DataRow
                {
                    AccountCode = accountdetails.AccountNumber,
                    AccountName = accountdetails.Name,
                    Currency = accountdetails.Currency,
                    Balance = remains.ClosingExpectedBalance.GetValueOrDefault(),
                    AvailableBalance = remains.ClosingBalance.GetValueOrDefault()
                });
                // Logged once per account with a count of 1, and only after both calls for that
                // account have succeeded.
                InternetBankHelper.LogIBOperation(Core.UI.Settings.ParametersService.TaxCode(), item, QuataVik.Cloud.Client.PRIVIDEX.IBOperation.GetAccountBalances, 1);
            }

            return result;
        }

        /// <summary>
        /// One grid row for each bank account, holding its number, name, currency and two balances.
        /// </summary>
        public class DataRow : ExtendableRow
        {
            public string AccountCode { get; set; }
            public string AccountName { get; set; }
            public string Currency { get; set; }
            public decimal AvailableBalance { get; set; }
            public decimal Balance { get; set; }
        }
        public class Param
        {
            /// <summary>
            /// Account numbers to query. Each entry is passed unchanged to both service calls and
            /// to the log call.
            /// </summary>
            public List<string> Account { get; set; }
        }


    }
}

/*
 * Supplies bank-account rows for a drop-down, read from the trade cache rather than queried
 * directly. Execute can refresh that cache first. It then filters the cached list by currency and
 * banking mode from Param, copies each match into an immutable DataRow, and orders the rows with
 * default accounts first. The constructor flag chooses whether the second sort key is the
 * settlement account or the code. GetSchema declares six display columns. The banking mode fields
 * and TS are carried in DataRow but have no schema column.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.Services;
using QuataVik.SME.Core.UI;
using System.Linq;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Common;
using System.Collections.Generic;

namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
    public class AccountInBankDataProvider : DataProvider<AccountInBankDataProvider.DataRow, AccountInBankDataProvider.Param>
    {
        /// <summary>
        /// True sorts ties by SettlAccount, false by Code, after the default-first ordering.
        /// </summary>
        private readonly bool _isKeySettlAccount;
        public override string Name => "AccountInBank";

        public AccountInBankDataProvider(bool isKeySettlAccount) : base(null)
        {
            _isKeySettlAccount = isKeySettlAccount;
        }

        /// <summary>
        /// Each column's Name and Source equal a DataRow property name, so the binding follows the
        /// property names below.
        /// </summary>
        public override Schema GetSchema()
        {
            Schema schema = new Schema
            {
                Name = Name,
                Caption = QuataVik.SME.Common.Resources.AccountInBank,
                Columns = new System.Collections.Generic.List<Column>
                        {
                            new Column()
                            {
                                Name = "Code", Caption = QuataVik.SME.Common.Resources.Code, Source = "Code"
                            },
                            new Column()
                            {
                                Name = "SettlAccount", Caption = QuataVik.SME.Common.Resources.SettlementAccount, Source = "SettlAccount"
                            },
                            new Column()
                            {
                                Name = "Caption", Caption = QuataVik.SME.Common.Resources.Name, Source = "Caption"
                            },
                            new Column()
                            {
                                Name = "Curr", Caption = QuataVik.SME.Common.Resources.Curr, Source = "Curr"
                            },
                            new Column()
                            {
                                Name = "NextNum", Caption = QuataVik.SME.Trade.Common.Resources.NextPONum, Source = "NextNum"
                            },
                            new Column()
                            {
                                Name = "IsDefault", Caption = QuataVik.SME.Common.Resources.Default, Source = "IsDefault", Type = SupportedType.Boolean
                            }
                        }
            };
            return schema;
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            // The cache is refreshed only when settings is non-null and ReloadData is true; a null
            // settings reads the cache as it stands.
            if (settings?.ReloadData == true)
                TradeSettings.TradeCacheService.AccountInBank.Refresh();

            var result = new DataProviderResult<DataRow>();
            result.Rows = new List<DataRow>();
            IEnumerable<AccountInBankCacheRow> list = TradeSettings.TradeCacheService.AccountInBank.GetList();
            // A null, empty or whitespace filter is skipped, so CurrCode "" lists accounts in
            // every currency. A set value must match exactly, since the comparison uses string ==.
            // param itself is dereferenced, so Execute needs a non-null Param.
            if (!string.IsNullOrWhiteSpace(param.CurrCode))
                list = list.Where(p => p.Curr == param.CurrCode);
            if (!string.IsNullOrWhiteSpace(param.BankingMode))
                list = list.Where(p => p.BankingModeCode == param.BankingMode);

            // The Where filters are lazy and run during this enumeration of the cached list.
            foreach (var item in list)
            {
                var dataRow = new DataRow(item.Code, item.Caption, item.Curr, item.SettlAccount, item.IsDefault, item.NextNum, item.BankingModeCode, item.BankingModeCaption, item.TS);
                result.Rows.Add(dataRow);
            }

            // OrderByDescending on a bool puts true first. For example, rows (B,false), (A,true),
            // (C,true) ordered by code come out as A, C, B.
            if (_isKeySettlAccount)
                result.Rows = result.Rows.OrderByDescending(x => x.IsDefault).ThenBy(x => x.SettlAccount).ToList();
            else
                result.Rows = result.Rows.OrderByDescending(x => x.IsDefault).ThenBy(x => x.Code).ToList();

            return result;
        }

        /// <summary>
        /// The properties are get-only and set in the constructor. The parameterless constructor
        /// leaves every string and TS null and IsDefault false.
        /// </summary>
        public class DataRow : ExtendableRow
        {
            public string Code { get; }
            public string Caption { get; }
            public string Curr { get; }
            public string SettlAccount { get; }
            public bool IsDefault { get; }
            public string NextNum { get; }
            public string BankingModeCode { get; }
            public string BankingModeCaption { get; }
            public byte[] TS { get; }
            public DataRow(string code, string caption, string curr, string settlAccount, bool isDefault, string nextNum, string bankingModeCode, string bankingModeCaption, byte[] ts)
            {
                Code = code;
                Caption = caption;
                Curr = curr;
                SettlAccount = settlAccount;
                IsDefault = isDefault;
                NextNum = nextNum;
                BankingModeCode = bankingModeCode;
                BankingModeCaption = bankingModeCaption;
                TS = ts;
            }

            public DataRow() { }
        }

        public class Param
        {
            public string CurrCode { get; set; }
            public string BankingMode { get; set; }
        }
    }
}

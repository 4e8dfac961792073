/*
 * Supplies cash-desk rows for a drop-down from the trade cache, choosing which desks appear by
 * access mode. With WithoutCheckAccess, every cached desk is listed. In offline mode, only the
 * desk named by the default-cash parameter is listed. Otherwise the server returns a
 * comma-separated list of available desk codes, each looked up in the cache, and an empty answer
 * falls back to the full cached list. The rows can then be narrowed to ECR desks, and are ordered
 * with default desks first, then by code.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.Services;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using System;
using System.Linq;
using System.Collections.Generic;

namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
    public class CashDataProvider : DataProvider<CashDataProvider.DataRow, CashDataProvider.Param>
    {
        public override string Name => "Cash";
        public CashDataProvider() : base(null)
        {
        }

        /// <summary>
        /// Column names equal the DataRow property names. Only IsDefault and IsECR are declared
        /// Boolean; the other columns keep the default type.
        /// </summary>
        public override Schema GetSchema()
        {
            Schema schema = new Schema
            {
                Name = Name,
                Caption = QuataVik.SME.Common.Resources.Cashes,
                Columns = new System.Collections.Generic.List<Column>
                        {
                            new Column()
                            {
                                Name = "Code", Caption = QuataVik.SME.Common.Resources.Code, Source = "Code"
                            },
                            new Column()
                            {
                                Name = "Caption", Caption = QuataVik.SME.Common.Resources.Name, Source = "Caption"
                            },
                            new Column()
                            {
                                Name = "NextNumIn", Caption = QuataVik.SME.Common.Resources.DocNextCashInNumbers, Source = "NextNumIn"
                            },
                            new Column()
                            {
                                Name = "NextNumOut", Caption = QuataVik.SME.Common.Resources.DocNextCashOutNumbers, Source = "NextNumOut"
                            },
                            new Column()
                            {
                                Name = "NextMTBillNum", Caption = QuataVik.SME.Trade.Common.Resources.DocNextMTBillNumber, Source = "NextMTBillNum"
                            },
                            new Column()
                            {
                                Name = "NextMTBillReturnNum", Caption = QuataVik.SME.Trade.Common.Resources.DocNextMTBillReturnNumber, Source = "NextMTBillReturnNum"
                            },
                            new Column()
                            {
                                Name = "NextCashierShiftNum", Caption = QuataVik.SME.Trade.Common.Resources.CashierShiftNextNum, Source = "NextCashierShiftNum"
                            },
                            new Column()
                            {
                                Name = "IsDefault", Caption = QuataVik.SME.Common.Resources.Default, Source = "IsDefault", Type = SupportedType.Boolean
                            },
                            new Column()
                            {
                                Name = "IsECR", Caption = QuataVik.SME.Common.Resources.ECR, Source = "IsECR", Type = SupportedType.Boolean
                            },
                            new Column()
                            {
                                Name = "CashSummLimitType", Caption = QuataVik.SME.Common.Resources.CashLimit, Source = "CashSummLimitType"
                            }
                        }
            };

            return schema;
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            // The refresh comes before every branch, so each branch reads the refreshed cache when
            // ReloadData is true.
            if (settings?.ReloadData == true)
                TradeSettings.TradeCacheService.Cash.Refresh();

            DataProviderResult<DataRow> result = new DataProviderResult<DataRow>();
            // WithoutCheckAccess is checked first, so it wins over offline mode.
            if (param.WithoutCheckAccess)
                FillWithoutCheckAccess(result);
            else if (Core.UI.Settings.IsOffline)
            {
                // Offline, the result holds exactly one row: the cached desk whose code is the
                // DefaultCash parameter.
                var item = TradeSettings.TradeCacheService.Cash.GetItem(Core.UI.Settings.ParametersService.DefaultCash());
                var dataRow = new DataRow(item.Code, item.Caption, item.IsDefault, item.NextNumIn, item.NextNumOut, item.NextMTBillNum, item.NextMTBillReturnNum,
                    item.NextCashierShiftNum, item.IsECR, item.CashSummLimitType, item.TS);
                result.Rows.Add(dataRow);
            }
            else
            {
                // The server is asked for available cash codes on every online, access-checked
                // Execute; the answer is not cached here.
                var cashLine = TradeSettings.CreateTradeClient().CommonServices.GetAvailableCashesDelimited();
                // A null, empty or whitespace answer lists every cached desk, the same as
                // WithoutCheckAccess.
                if (string.IsNullOrWhiteSpace(cashLine))
                    FillWithoutCheckAccess(result);
                else
                {
                    // For example, "01,02" looks up "01" and "02". Parts are not trimmed, so "01,
                    // 02" looks up " 02". A code the cache does not return is skipped, and a code
                    // repeated in the line adds the desk twice.
                    var availableCashes = cashLine.Split(',');
                    foreach (string availableCashe in availableCashes)
                    {
                        var item = TradeSettings.TradeCacheService.Cash.GetItem(availableCashe);
                        if (item != null)
                        {
                            var dataRow = new DataRow(item.Code, item.Caption, item.IsDefault, item.NextNumIn, item.NextNumOut, item.NextMTBillNum, item.NextMTBillReturnNum,
                                item.NextCashierShiftNum, item.IsECR, item.CashSummLimitType, item.TS);
                            result.Rows.Add(dataRow);
                        }
                    }
                }
            }

            // This filter runs after whichever branch filled the rows, and it may leave the list
            // empty.
            if (param.ShowOnlyECRCashes)
                result.Rows.RemoveAll(x => !x.IsECR);

            // Default desks sort first because true orders above false in the descending sort. For
            // example, (02,true), (01,false), (03,false) come out as 02, 01, 03.
            result.Rows = result.Rows.OrderByDescending(x => x.IsDefault).ThenBy(x => x.Code).ToList();
            return result;
        }

        /// <summary>
        /// This helper is shared by the explicit no-check path and the empty-answer fallback. It
        /// appends every cached desk to result.Rows without filtering.
        /// </summary>
        private static void FillWithoutCheckAccess(DataProviderResult<DataRow> result)
        {
            var list = TradeSettings.TradeCacheService.Cash.GetList();
            foreach (var item in list)
            {
                var dataRow = new DataRow(item.Code, item.Caption, item.IsDefault, item.NextNumIn, item.NextNumOut, item.NextMTBillNum, item.NextMTBillReturnNum
                    , item.NextCashierShiftNum, item.IsECR, item.CashSummLimitType, item.TS);
                result.Rows.Add(dataRow);
            }
        }

        /// <summary>
        /// Unlike the bank-account row, these properties are settable. CashSummLimitType starts as
        /// "" only with the parameterless constructor; the full constructor stores whatever it is
        /// given, null included.
        /// </summary>
        public class DataRow : ExtendableRow
        {
            public string Code { get; set; }
            public string Caption { get; set; }
            public bool IsDefault { get; set; }
            public string NextNumIn { get; set; }
            public string NextNumOut { get; set; }
            public string NextMTBillNum { get; set; }
            public string NextMTBillReturnNum { get; set; }
            public string NextCashierShiftNum { get; set; }
            public bool IsECR { get; set; }
            public string CashSummLimitType { get; set; } = "";
            public byte[] TS { get; set; }
            public DataRow(string code, string caption, bool isDefault, string nextNumIn, string nextNumOut, string nextMTBillNum, string nextMTBillReturnNum
                , string nextCashierShiftNum, bool isECR, string cashSummLimitType, byte[] ts)
            {
                Code = code;
                Caption = caption;
                IsDefault = isDefault;
                NextNumIn = nextNumIn;
                NextNumOut = nextNumOut;
                NextMTBillNum = nextMTBillNum;
                NextMTBillReturnNum = nextMTBillReturnNum;
                NextCashierShiftNum = nextCashierShiftNum;
                IsECR = isECR;
                CashSummLimitType = cashSummLimitType;
                TS = ts;
            }

            public DataRow() { }
        }

        /// <summary>
        /// With both flags false, the default, desks are access-checked and ECR and non-ECR desks
        /// are both listed.
        /// </summary>
        public class Param
        {
            public bool WithoutCheckAccess { get; set; }
            public bool ShowOnlyECRCashes { get; set; }
        }
    }
}

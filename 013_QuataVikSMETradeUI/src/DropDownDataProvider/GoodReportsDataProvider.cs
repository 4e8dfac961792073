/*
 * Builds the list of material-accounting reports the current user may open. Each of eight reports
 * is checked against the user's view permission for its data provider type. Only allowed reports
 * get a row, each with a fixed numeric code and a localized caption. Rows follow the order of the
 * checks, not the order of their codes, and a user with none of the permissions gets an empty
 * list. Param is not read, and no cache is involved.
 */
using System.Collections.Generic;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Data;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI;

namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
    public class GoodReportsDataProvider : DataProvider<GoodReportsDataProvider.DataRow, GoodReportsDataProvider.Param>
    {
        public override string Name => "GoodReports";

        public GoodReportsDataProvider() : base(null) { }

        public class DataRow : ExtendableRow
        {
            /// <summary>
            /// Code is a short, and every fixed value assigned in Execute fits in that range.
            /// </summary>
            public short Code { get; set; }
            public string Caption { get; set; }
        }

        public class Param
        {
            public Param() { }
        }


        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null,
            bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            var result = new DataProviderResult<DataRow>();

            // Rows starts empty and only grows through the permission checks below.
            result.Rows = new List<DataRow>();

            #region Прогон условий прав для доступа к отчётам по учёту ТМЦ

            // Each check stands alone, so any mix of permissions gives a matching subset. For
            // example, a user allowed only GoodsTurnOver and MatRepTAccount gets two rows, codes
            // 10041 then 10085.
            if (UserAccessService.GetProviderPermission(DataProviderTypeSE.MatRepSalesAnalysis).AllowView)
            {
                result.Rows.Add(new DataRow()
                {
                    Code = 10057,
                    Caption = Trade.Common.Resources.MTRepSalesAnalysis
                });
            }
            // Permission is requested again on every Execute call. Nothing is cached here, so a
            // change in rights shows on the next call.
            if (UserAccessService.GetProviderPermission(DataProviderTypeSE.MatRepAvailability).AllowView)
            {
                result.Rows.Add(new DataRow()
                {
                    Code = 10049,
                    Caption = Trade.Common.Resources.MatRepAvail
                });
            }
            if (UserAccessService.GetProviderPermission(DataProviderTypeSE.GoodsTurnOver).AllowView)
            {
                result.Rows.Add(new DataRow()
                {
                    Code = 10041,
                    Caption = Trade.Common.Resources.MatRepTurnOver
                });
            }
            if (UserAccessService.GetProviderPermission(DataProviderTypeSE.GoodsRepOperations).AllowView)
            {
                result.Rows.Add(new DataRow()
                {
                    Code = 10067,
                    Caption = Trade.Common.Resources.MTOperationsJournal
                });
            }
            // The position of each block sets the row's place in the list. A new report added as
            // another block appears where it is inserted.
            if (UserAccessService.GetProviderPermission(DataProviderTypeSE.MatRepTAccount).AllowView)
            {
                result.Rows.Add(new DataRow()
                {
                    Code = 10085,
                    Caption = Trade.Common.Resources.TAccount
                });
            }
            if (UserAccessService.GetProviderPermission(DataProviderTypeSE.MatRepAvailabilityRetail).AllowView)
            {
                result.Rows.Add(new DataRow()
                {
                    Code = 10045,
                    Caption = Trade.Common.Resources.MTRepRetailAvail
                });
            }
            if (UserAccessService.GetProviderPermission(DataProviderTypeSE.MatRepTurnOverRetail).AllowView)
            {
                result.Rows.Add(new DataRow()
                {
                    Code = 10048,
                    Caption = Trade.Common.Resources.MTRepRetailTurn
                });
            }
            // This is the last check, so when the user may view it this row always comes last.
            if (UserAccessService.GetProviderPermission(DataProviderTypeSE.MatRepOperationsRetail).AllowView)
            {
                result.Rows.Add(new DataRow()
                {
                    Code = 10059,
                    Caption = Trade.Common.Resources.MTRepRetailOpJournal
                });
            }

            #endregion

            // The result carries only Rows; nothing else on it is set here.
            return result;
        }


        public override Schema GetSchema()
        {
            var schema = new Schema()
            {
                Name = Name,
                Caption = SME.Common.Resources.Report
            };
            // Code and Caption are the only columns, matching the two DataRow properties by
            // Source.
            var columns = new List<Column>()
            {
                new Column()
                {
                    Name = "Code",
                    Caption = SME.Common.Resources.Code,
                    Source = "Code"
                },
                new Column()
                {
                    Name = "Caption",
                    Caption = SME.Common.Resources.Name,
                    Source = "Caption"
                }
            };
            schema.Columns = columns;

            return schema;
        }
    }
}

/*
 * Builds the list of partner reports that the current user is allowed to open. Execute checks view
 * permission for five provider types, one after another in a fixed order. For each type the user
 * may view, it adds one row with a fixed short code and a localized caption. The result therefore
 * holds zero to five rows, always in that order, and depends only on the user's permissions. The
 * schema exposes just Code and Caption.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Data;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using System.Collections.Generic;

namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
    public class PartnerReportsDataProvider : DataProvider<PartnerReportsDataProvider.DataRow, PartnerReportsDataProvider.Param>
    {
        public override string Name => "PartnerReports";

        public PartnerReportsDataProvider() : base(null!) { }

        public override Schema GetSchema()
        {
            var schema = new Schema()
            {
                Name = Name,
                Caption = SME.Common.Resources.Report
            };
            var columns = new List<Column>
            {
                new() { Name = "Code", Caption = SME.Common.Resources.Code, Source = "Code" },
                new() { Name = "Caption", Caption = SME.Common.Resources.Name, Source = "Caption"}
            };
            schema.Columns = columns;
            return schema;
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings? settings, List<object>? keys = null, bool withoutAccessCheck = false, HashSet<string>? columns = null)
        {
            var result = new DataProviderResult<DataRow>();
            result.Rows = [];
            // Each permission check stands on its own. A user who can view none of the five gets
            // an empty Rows list, not null.
            if (UserAccessService.GetProviderPermission(DataProviderTypeSE.PartRemains).AllowView)
            {
                result.Rows.Add(new DataRow { Code = 10051, Caption = Resources.PartnerRemains });
            }
            if (UserAccessService.GetProviderPermission(DataProviderTypeSE.PartnersTurnOver).AllowView)
            {
                result.Rows.Add(new DataRow { Code = 10066, Caption = Resources.PartnerTurn });
            }
            if (UserAccessService.GetProviderPermission(DataProviderTypeSE.PartOpJournal).AllowView)
            {
                result.Rows.Add(new DataRow { Code = 10052, Caption = Resources.PartnerOpJournal });
            }
            if (UserAccessService.GetProviderPermission(DataProviderTypeSE.PartRepCard).AllowView)
            {
                result.Rows.Add(new DataRow { Code = 10070, Caption = Resources.PartnerCard });
            }
            if (UserAccessService.GetProviderPermission(DataProviderTypeSE.MatRepSalesAnalysis).AllowView)
            {
                result.Rows.Add(new DataRow { Code = 10057, Caption = Resources.MTRepSalesAnalysis });
            }
            return result;
        }

        public class DataRow : ExtendableRow
        {
            /// <summary>
            /// Code is a short, so every literal code assigned in Execute must stay within
            /// -32768..32767; the five used there all fit.
            /// </summary>
            public short Code { get; set; }
            public string Caption { get; set; }
        }

        /// <summary>
        /// Param declares no members, so callers cannot pass any options.
        /// </summary>
        public class Param
        {
            public Param()
            {

            }
        }
    }
}

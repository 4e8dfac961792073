/*
 * Supplies partners for a drop-down, filtered and sorted. Execute can refresh the partner cache
 * first. It then narrows the cached list in up to three steps: by group or type, by the supplier
 * or customer flag, and by an explicit list of partner codes. It copies each partner that is left
 * into a DataRow and sorts the rows by PartCode. DataRow also implements key matching and
 * group-path matching for the filter interfaces, using the same path-prefix rule as Execute.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Trade.Client.Data;
using QuataVik.SME.Trade.Common.Models.Caches;
using System;
using System.Collections.Generic;
using System.Linq;
using QuataVik.SME.Common;

namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
    public class PartnersFilterDataProvider : DataProvider<PartnersFilterDataProvider.DataRow, PartnersFilterDataProvider.Param>
    {
        public override string Name => "PartnersFilter";

        public PartnersFilterDataProvider() : base(null!) { }

        public override Schema GetSchema()
        {
            var schema = new Schema()
            {
                Name = Name,
                Caption = Resources.Partners
            };
            var columns = new List<Column>
            {
                new() { Name = "TaxCode", Caption = Resources.OptionsTaxCode, Source = "TaxCode" },
                new() { Name = "PartCode", Caption = Resources.Code, Source = "PartCode" },
                new() { Name = "SettlAcc", Caption = Resources.SettlementAccount, Source = "SettlAcc" },
                new() { Name = "Caption", Caption = Resources.Name, Source = "Caption" },
                new() { Name = "MainAIM", Caption = Resources.PaymentMainAim, Source = "MainAIM" },
                new() { Name = "Phone", Caption = Resources.Phone, Source = "Phone" },
                new() { Name = "Email", Caption = Resources.Email, Source = "Email" },
                new() { Name = "FullCaption", Caption = Resources.FullCaption, Source = "FullCaption" },
                new() { Name = "Type", Caption = Resources.Type, Source = "Type" },
                new() { Name = "Supplier", Caption = Resources.Supplier, Source = "Supplier", Type = SupportedType.Boolean },
                new() { Name = "Customer", Caption = Resources.Customer, Source = "Customer", Type = SupportedType.Boolean },
                new() { Name = "Address", Caption = Resources.Address, Source = "Address" },
                new() { Name = "BusinessAddress", Caption = Resources.BusinessAddress, Source = "BusinessAddress" },
                new() { Name = "ManagerFIO", Caption = Resources.ManagerFIO, Source = "ManagerFIO" },
                new() { Name = "ManagerPost", Caption = Resources.ManagerPost, Source = "ManagerPost" },
                new() { Name = "ChiefaccFIO", Caption = Resources.ChAccFIO, Source = "ChiefaccFIO" },
                new() { Name = "ChiefaccPost", Caption = Resources.AccountantPost, Source = "ChiefaccPost" },
                new() { Name = "PartStateRegister", Caption = Trade.Common.Resources.PartStateRegister, Source = "PartStateRegister" },
                new() { Name = "Passport", Caption = Resources.Passport, Source = "Passport" },
                new() { Name = "B2BStatusName", Caption = Resources.State, Source = "B2BStatusName" }
            };
            schema.Columns = columns;
            return schema;
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings? settings, List<object>? keys = null, bool withoutAccessCheck = false, HashSet<string>? columns = null)
        {
            var result = new DataProviderResult<DataRow>();
            result.Rows = [];
            if (settings?.ReloadData == true)
                TradeSettings.TradeCacheService.Partner.Refresh( );

            // The Where calls below are deferred, so no filter runs until the foreach walks the
            // sequence. Each added step narrows the set further.
            IEnumerable<PartnerCacheRow> partners = TradeSettings.TradeCacheService.Partner.GetList();

            // PartType defaults to "". An empty or whitespace value turns off the group/type step.
            if (!string.IsNullOrWhiteSpace(param.PartType))
            {
                var partnerGroupRow = TradeSettings.TradeCacheService.PartnerGroup.GetItem(param.PartType);
                // A partner passes if its group path starts with the selected group's Path plus
                // "!", or if its Type equals PartType. For example, with Path "A", a group path of
                // "A!B" passes but "AB" and "A" do not. A partner with no GroupRow can pass only
                // through Type.
                partners = partners.Where(p => (p.GroupRow?.Path.StartsWith(partnerGroupRow.Path + "!") ?? false) || param.PartType == p.Type);
            }
            // If both flags are set, only the supplier filter applies, because the customer branch
            // is an else.
            if (param.IsFilterBySuppliers)
                partners = partners.Where(p => p.Supplier);
            else if (param.IsFilterByCustomers)
                partners = partners.Where(p => p.Customer);
            // A null or empty Partners list means no restriction. Otherwise PartCode must exactly
            // match an entry in the list, case-sensitively.
            if (param.Partners != null && param.Partners.Count > 0)
                partners = partners.Where(p => param.Partners.Contains(p.PartCode));

            foreach (var row in partners)
            {
                var dataRow = new DataRow
                {
                    TaxCode = row.TaxCode,
                    PartCode = row.PartCode,
                    SettlAcc = row.SettlAcc,
                    Caption = row.Caption,
                    MainAIM = row.MainAIM,
                    Phone = row.Phone,
                    Email = row.Email,
                    FullCaption = row.FullCaption,
                    Type = row.Type,
                    PartnerGroup = row.GroupRow,
                    Supplier = row.Supplier,
                    Customer = row.Customer,
                    Address = row.Address,
                    BusinessAddress = row.BusinessAddress,
                    ManagerFIO = row.ManagerFIO,
                    ManagerPost = row.ManagerPost,
                    ChiefaccFIO = row.ChiefaccFIO,
                    ChiefaccPost = row.ChiefaccPost,
                    PartStateRegister = row.PartStateRegister,
                    Passport = row.Passport,
                    B2BStatusName = row.B2BStatusName
                };
                result.Rows.Add(dataRow);
            }
            // The rows are sorted by PartCode with the default string comparer, which puts null
            // codes first, and Rows is replaced with the sorted list.
            result.Rows = [.. result.Rows.OrderBy(x => x.PartCode)];
            return result;
        }

        public class DataRow : ExtendableRow, IMatchedUpdateKey, IMatchedFilterKey
        {
            public string? TaxCode { get; set; }
            public string? PartCode { get; set; }
            public string? SettlAcc { get; set; }
            public string? Caption { get; set; }
            public string? MainAIM { get; set; }
            public string? Phone { get; set; }
            public string? Email { get; set; }
            public string? FullCaption { get; set; }
            public string? Type { get; set; }
            /// <summary>
            /// PartnerGroup holds the partner's group cache row. FilterMatched reads its Path, and
            /// it is null for partners that have no group.
            /// </summary>
            public PartnerGroupCacheRow? PartnerGroup { get; set; }
            public bool Supplier { get; set; }
            public bool Customer { get; set; }
            public string? Address { get; set; }
            public string? BusinessAddress { get; set; }
            public string? ManagerFIO { get; set; }
            public string? ManagerPost { get; set; }
            public string? ChiefaccFIO { get; set; }
            public string? ChiefaccPost { get; set; }
            public string? PartStateRegister { get; set; }
            public string? Passport { get; set; }
            public string? B2BStatusName { get; set; }

            /// <summary>
            /// FilterKey gives PartCode, and the null-forgiving operator hides that it may be null.
            /// </summary>
            public object FilterKey => PartCode!;
            public bool FilterMatched(object key, object path)
            {
                // Because && binds tighter than ||, this is true when the trimmed key equals the
                // trimmed Type, or when the group exists and its Path starts with the trimmed path
                // plus "!". For example, path " A " becomes "A!", which matches the group path
                // "A!C".
                return ((string)key).Trim() == Type!.Trim() || PartnerGroup != null && PartnerGroup.Path.StartsWith(((string)path).Trim() + "!");
            }
            /// <summary>
            /// This is an exact, case-sensitive comparison with PartCode. A key that is not a
            /// string makes the cast throw InvalidCastException.
            /// </summary>
            public bool Matched(object key) => (string)key == PartCode;
        }
        public class Param
        {
            public string PartType { get; set; } = "";
            public bool IsFilterBySuppliers { get; set; }
            public bool IsFilterByCustomers { get; set; }
            /// <summary>
            /// This list limits the result to the partner codes it contains; a null or empty list
            /// leaves the result unrestricted.
            /// </summary>
            public List<string>? Partners { get; set; }
        }
    }
}

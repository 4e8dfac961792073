/*
 * Supplies the employee drop-down list from the trade cache. GetSchema declares seven visible
 * columns, from code and name through contact data to the sales-consultant flag. Execute can
 * refresh the cache first, then optionally keeps only sales consultants. It copies each remaining
 * employee into a DataRow and returns the rows sorted by employee code. Each row also carries the
 * employee id and a timestamp that no column shows.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Trade.UI;
using QuataVik.SME.Common;

namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
    public class EmployeeDataProvider : DataProvider<EmployeeDataProvider.DataRow, EmployeeDataProvider.Param>
    {
        public override string Name => "Employee";
        public EmployeeDataProvider() : base(null)
        {

        }

        public override Schema GetSchema()
        {
            return new Schema()
            {
                Name = Name,
                Caption = Resources.Employee,
                Columns =
                [
                    new Column()
                    {
                        Name = "EmployeeCode",
                        Caption = Resources.Code,
                        Source = "EmployeeCode"
                    },
                    new Column()
                    {
                        Name = "Caption",
                        Caption = Resources.FIO,
                        Source = "Caption"
                    },
                    new Column()
                    {
                        Name = "Address",
                        Caption = Resources.Address,
                        Source = "Address"
                    },
                    new Column()
                    {
                        Name = "Phone",
                        Caption = Resources.Phone,
                        Source = "Phone"
                    },
                    new Column()
                    {
                        Name = "Passport",
                        Caption = Resources.Passport,
                        Source = "Passport"
                    },
                    new Column()
                    {
                        Name = "EmployeeCard",
                        Caption = Trade.Common.Resources.DiscountCardCode,
                        Source = "EmployeeCard"
                    },
                    new Column()
                    {
                        Name = "IsSalesConsultant",
                        Caption = Trade.Common.Resources.SalesConsultant,
                        Source = "IsSalesConsultant",
                        Type = SupportedType.Boolean
                    }
                ]
            };
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, System.Collections.Generic.List<object> keys = null, bool withoutAccessCheck = false, System.Collections.Generic.HashSet<string> columns = null)
        {
            // The refresh runs only when settings is non-null and ReloadData is true.
            if (settings?.ReloadData == true) { TradeSettings.TradeCacheService.Employee.Refresh(true); }

            var result = new DataProviderResult<DataRow>();
            result.Rows = [];

            // Declared as IEnumerable so the filter below can replace it with a lazily evaluated
            // query.
            System.Collections.Generic.IEnumerable<Trade.Common.Models.Caches.EmployeeCacheRow> rows = TradeSettings.TradeCacheService.Employee.GetList();
            // When IsOnlySalesConsultant is false, its default, every cached employee is listed.
            if (param.IsOnlySalesConsultant)
            {
                // Deferred: the filter is applied as the foreach below enumerates.
                rows = rows.Where(p => p.IsSalesConsultant);
            }

            foreach (var row in rows)
            {
                var newRow = new DataRow()
                {
                    EmployeeID = row.Id,
                    EmployeeCode = row.EmployeeCode,
                    Caption = row.Caption,
                    Address = row.Address,
                    EmployeeCard = row.EmployeeCard,
                    Phone = row.Phone,
                    Passport = row.Passport,
                    IsSalesConsultant = row.IsSalesConsultant,

                    TS = row.TS
                };

                result.Rows.Add(newRow);
            }
            // Sorted by EmployeeCode with the default string comparer. For example, "10" sorts
            // before "9", since codes are compared as strings.
            result.Rows = [.. result.Rows.OrderBy(x => x.EmployeeCode)];

            return result;
        }

        public class DataRow : ExtendableRow
        {
            public int EmployeeID { get; set; }
            public string EmployeeCode { get; set; }
            public string Caption { get; set; }
            public string Address { get; set; }
            public string Phone { get; set; }
            public string Passport { get; set; }
            public string EmployeeCard { get; set; }
            public bool IsSalesConsultant { get; set; }

            /// <summary>
            /// Public field that starts with a fresh TimeStamp.NewTS() value; Execute then
            /// overwrites it with the cached timestamp.
            /// </summary>
            public byte[] TS = TimeStamp.NewTS();
        }

        public class Param
        {
            /// <summary>
            /// Limits the list to employees whose IsSalesConsultant flag is set.
            /// </summary>
            public bool IsOnlySalesConsultant { get; set; }
        }
    }
}

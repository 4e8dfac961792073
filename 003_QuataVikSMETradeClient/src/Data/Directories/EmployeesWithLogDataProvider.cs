/*
 * Declares the EmployeesWithLog provider, whose rows add contact, passport and card data, a sales
 * consultant flag, a user name, and change and creation times to an employee code and caption.
 * Rows are keyed and matched by the numeric EmployeeID, while GetCode gives EmployeeCode. The
 * parameter carries an employee code and an extended-view flag.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
    public class EmployeesWithLogDataProvider(TradeClient client) : DataProvider<EmployeesWithLogDataProvider.DataRow, EmployeesWithLogDataProvider.Param>(client)
    {
        public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
        {
            public int EmployeeID { get; set; }
            public string EmployeeCode { get; set; }
            public string Caption { get; set; }
            public string Address { get; set; }
            public string Phone { get; set; }
            public string Passport { get; set; }
            public string EmployeeCard { get; set; }
            public bool IsSalesConsultant { get; set; }
            public string UserName { get; set; }
            public DateTime? ChangeDate { get; set; }
            public DateTime? CreationDate { get; set; }

            public object GetKey()
            {
                return this.EmployeeID;
            }

            public string GetCode()
            {
                return this.EmployeeCode;
            }

            public string GetName()
            {
                return this.Caption;
            }

            public bool Matched(object key)
            {
                // Unboxing needs exactly a boxed int, which is what GetKey returns. A boxed short
                // or long throws InvalidCastException, and a null key throws
                // NullReferenceException.
                return EmployeeID == (int)key;
            }
        }

        public class Param
        {
            public string EmployeeCode { get; set; }
            public bool ShowExtended { get; set; }
        }

        public override string Name => "EmployeesWithLog";
    }
}

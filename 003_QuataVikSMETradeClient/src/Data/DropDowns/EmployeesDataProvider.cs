/*
 * Declares the drop-down Employees provider, returning Employee model rows with an empty
 * parameter.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Trade.Client.Models;

namespace QuataVik.SME.Trade.Client.Data.DropDowns
{
    public class EmployeesDataProvider(TradeClient client) : DataProvider<Employee, EmployeesDataProvider.Param>(client)
    {

        public class Param
        {
        }

        public override string Name => "Employees";
    }
}

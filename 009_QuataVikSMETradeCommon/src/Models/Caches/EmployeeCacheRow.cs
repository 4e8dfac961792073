/*
 * Describes one employee for the cache. The numeric id is kept in the base Id property, while the
 * cache key is the EmployeeCode string serialized by KeyJSON.
 */
using System;
using System.Text.Json;
using QuataVik.SME.Common.Models.Caches;

namespace QuataVik.SME.Trade.Common.Models.Caches;

public class EmployeeCacheRow : CacheRowBaseWithIdName<string>
{
    /// <summary>
    /// Sets every field except UserName, ChangeDate and CreationDate, which stay null until
    /// assigned. The employeeID argument goes to Id, not to EmployeeCode.
    /// </summary>
    public EmployeeCacheRow(int employeeID, string employeeCode, string caption, string address, string phone, string passport, string employeeCard, bool isSalesConsultant, byte[] ts)
    {
        Id = employeeID;
        EmployeeCode = employeeCode;
        Caption = caption;
        Address = address;
        Phone = phone;
        Passport = passport;
        EmployeeCard = employeeCard;
        IsSalesConsultant = isSalesConsultant;
        TS = ts;
    }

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
    public override string KeyJSON => JsonSerializer.Serialize(EmployeeCode);

    public EmployeeCacheRow(){}
}

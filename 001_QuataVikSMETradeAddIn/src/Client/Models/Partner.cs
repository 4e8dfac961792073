/*
 * Models a business partner for exchange, with its contracts, settlement accounts and business
 * addresses as child lists. None of its strings have initializers, unlike most other models, so
 * unset text reads as null rather than an empty string. The child lists also start as null, and
 * there is no AddRow-style helper to create them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QuataVik.SME.Trade.AddIn.Client.Models;

/// <summary>
/// The contract, account and address rows carry no COM attributes; only the Partner class itself
/// gets a fixed Guid and an AutoDual interface.
/// </summary>
public class PartnerContract
{
    public string Code { get; set; }
    public string CurrencyCode { get; set; }
    public string Name { get; set; }
    public string PriceType { get; set; }
    public decimal Percent { get; set; }
    public bool IsDefault { get; set; }
    public string DiscountCard { get; set; }
    public bool IsBonusCard { get; set; }
    public decimal Bonus { get; set; }
    public decimal Point { get; set; }
    public bool ControlReceivables { get; set; }
    public decimal ReceivablesLimit { get; set; }
    /// <summary>
    /// The dates here are nullable, so an absent contract date or bonus-card date stays null.
    /// </summary>
    public DateTime? ContractDate { get; set; }
    public string Description { get; set; }
    public DateTime? BonusCardValidPeriodStart { get; set; }
    public DateTime? BonusCardValidPeriodEnd { get; set; }
    public bool BonusCardCanceled { get; set; }
}

public class PartnerSettlementAccount
{
    public string Account { get; set; }
    public string Name { get; set; }
    public bool IsDefault { get; set; }
}

public class PartnerBusinessAddressRow
{
    public string Name { get; set; }
}

[ComVisible(true)]
[Guid("B15CF719-875E-4A6F-944E-F67C020CB8E6")]
[ClassInterface(ClassInterfaceType.AutoDual)]
public class Partner : ExchangeBase
{
    public string Code { get; set; }
    public string Name { get; set; }
    public string LongName { get; set; }
    public string Type { get; set; }
    public string TaxCode { get; set; }
    public string Address { get; set; }
    public string BusinessAddress { get; set; }
    public string ManagerName { get; set; }
    public string ManagerPosition { get; set; }
    public string ChiefAccountantName { get; set; }
    public string ChiefAccountantPosition { get; set; }
    public string MainAim { get; set; }
    public string Phone { get; set; }
    public string Email { get; set; }
    public string StateRegister { get; set; }
    public string IDDocType { get; set; }
    public string Passport { get; set; }
    public string Gender { get; set; }
    public DateTime? Birthday { get; set; }
    public string NextContractNumber { get; set; }
    /// <summary>
    /// These nullable flags allow three states: true, false, or null for not set.
    /// </summary>
    public bool? Supplier { get; set; }
    public bool? Customer { get; set; }
    public bool? Foreign { get; set; }
    public List<PartnerContract> PartnerContracts { get; set; }
    public List<PartnerSettlementAccount> SettlementAccounts { get; set; }
    public List<PartnerBusinessAddressRow> BusinessAddresses { get; set; }
    /// <summary>
    /// ActorID is a plain int, so an unset value reads as 0.
    /// </summary>
    public int ActorID { get; set; }
}

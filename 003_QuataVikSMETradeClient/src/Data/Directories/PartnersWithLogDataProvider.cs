/*
 * Defines the "PartnersWithLog" directory provider, whose rows carry partner details plus creator,
 * last-modifier and creation/modification timestamps. The nested DataRow and Param types are the
 * generic arguments of the base DataProvider. Each row is identified by its integer PartID for
 * keying and matching, and by PartCode and Caption as code and name. A row can carry an attached
 * PartnerCacheRow, and reference lookups for "PartnerCache" sources are answered from it.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;

namespace QuataVik.SME.Trade.Client.Data.Directories;

public class PartnersWithLogDataProvider(TradeClient client) : DataProvider<PartnersWithLogDataProvider.DataRow, PartnersWithLogDataProvider.Param>(client)
{
  public override string Name => "PartnersWithLog";

  public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
  {
    public int PartID { get; set; }
    public string PartCode { get; set; } = string.Empty;
    public string Caption { get; set; } = string.Empty;
    public string FullCaption { get; set; } = string.Empty;
    public string Type { get; set; } = string.Empty;
    public string GroupCaption { get; set; } = string.Empty;
    public string GroupPath { get; set; } = string.Empty;
    public string SettlAcc { get; set; } = string.Empty;
    public string TaxCode { get; set; } = string.Empty;
    public string Address { get; set; } = string.Empty;
    public string BusinessAddress { get; set; } = string.Empty;
    public string Phone { get; set; } = string.Empty;
    public string Email { get; set; } = string.Empty;
    public DateOnly? Birthday { get; set; }
    public string ManagerFIO { get; set; } = string.Empty;
    public string ManagerPost { get; set; } = string.Empty;
    public string ChiefaccFIO { get; set; } = string.Empty;
    public string ChiefaccPost { get; set; } = string.Empty;
    public string PartStateRegister { get; set; } = string.Empty;
    public bool Supplier { get; set; }
    public bool Customer { get; set; }
    public DateTime? LastModifyDate { get; set; }
    public DateTime? CreationDate { get; set; }
    public string IDDocTypeCode { get; set; } = string.Empty;
    public string IDDocType { get; set; } = string.Empty;
    public string Sex { get; set; } = string.Empty;
    public string SexCaption { get; set; } = string.Empty;
    public string Passport { get; set; } = string.Empty;
    public string MainAIM { get; set; } = string.Empty;
    public string NextContractNumber { get; set; } = string.Empty;
    public byte B2BStatusCode { get; set; }
    public string B2BStatusName { get; set; } = string.Empty;
    public string LastModifierName { get; set; } = string.Empty;
    public string CreatorName { get; set; } = string.Empty;

    /// <summary>
    /// Stays null until something assigns it; while null, ReferenceValue returns null for every
    /// source.
    /// </summary>
    public PartnerCacheRow? PartnerRow { get; set; }

    /// <summary>
    /// The int PartID is boxed as the key; Matched below accepts any key that Convert.ToInt32 can
    /// turn into that number.
    /// </summary>
    public object GetKey() => PartID;

    public string GetCode() => PartCode;

    public string GetName() => Caption;

    /// <summary>
    /// Converts before comparing, so a boxed int 42, a long 42 or the string "42" all match a row
    /// whose PartID is 42. A non-numeric string throws FormatException, and a null key converts to
    /// 0.
    /// </summary>
    public bool Matched(object key) => Convert.ToInt32(key) == PartID;

    /// <summary>
    /// The name argument is ignored and only the source prefix decides. For example, a source
    /// starting with "PartnerCache" is passed whole to PartnerRow.GetReferenceValue, while any
    /// other source, or a row without PartnerRow, yields null.
    /// </summary>
    public override object? ReferenceValue(string name, string source)
    {
      if (source.StartsWith("PartnerCache") && PartnerRow is not null)
        return PartnerRow.GetReferenceValue(source);
      return null;
    }
  }
  
  /// <summary>
  /// Request filters; the string filters default to empty rather than null, and LastModifiedDate
  /// stays null unless set.
  /// </summary>
  public class Param
  {
    public string Group { get; set; } = string.Empty;
    
    public string PartnerCode { get; set; } = string.Empty;
    
    public bool ShowExtended { get; set; }
    public bool ShowOnlyB2BSupplierPartners { get; set; }
    
    public DateTime? LastModifiedDate { get; set; }
  }
}

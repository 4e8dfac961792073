/*
 * Holds the partner directory rows and adds lookups over them: by type, tax code, settlement
 * account, contract and discount card. It also builds the grid column definitions that show
 * partner or contract fields. Contract lookups first resolve the partner by code or by id and then
 * pass the row to one shared overload. That overload does the matching and decides on the error.
 * The constructor hands PartnerCacheRow the static resolvers it uses for group and extension
 * values.
 */
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Common.Exceptions;
using Resources = QuataVik.SME.Common.Resources;
using QuataVik.SME.Trade.Common;
using CacheIdSE = QuataVik.SME.Trade.Common.SmartEnums.CacheIdSE;
using DirectoryTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DirectoryTypeSE;

namespace QuataVik.SME.Trade.UI.Cache;

public class PartnerCache : CacheDefinition<PartnerCacheRow, string>
{
    /// <summary>
    /// The resolvers are static on PartnerCacheRow, so each new PartnerCache replaces them for
    /// every row. They reach the group and extension caches through TradeSettings.TradeCacheService
    /// when they are called, not when they are built.
    /// </summary>
    public PartnerCache()
    {
        // A null, empty or whitespace code returns null without a lookup. Any other code goes to
        // the partner group cache with true in the flag position that this file's lookups use for
        // throwExceptionNotExits.
        PartnerCacheRow.GroupUIResolver = code =>
        {
            return string.IsNullOrWhiteSpace(code) ? null : TradeSettings.TradeCacheService.PartnerGroup.GetItem(code, true);
        };
        // Fetches the extension row stored under the partner code and passes it, with the
        // requested field name, to ExtensionUIResolverFunction.
        PartnerCacheRow.ExtensionUIResolver = (code, fieldName) =>
        {
            return ExtensionUIResolverFunction(TradeSettings.TradeCacheService.PartnerExtensions.GetItem(code), fieldName);
        };
    }
    
    public override short CacheId => CacheIdSE.Partners;
    public override bool StoreInLocalStorage => true;
    /// <summary>
    /// The GetContract overloads that take an int partner id look the partner up through
    /// GetItemById.
    /// </summary>
    protected override bool CacheAlsoWithId => true;

    /// <summary>
    /// Matches Type exactly. With the default empty string, only rows whose Type is "" come back,
    /// and a null Type does not match.
    /// </summary>
    public IReadOnlyList<PartnerCacheRow> GetPartnersList(string partnerType = "") =>
        GetList(p => p.Type == partnerType);
    /// <summary>
    /// Matches the tax code exactly and can return several partners that share one code.
    /// </summary>
    public IReadOnlyList<PartnerCacheRow> GetPartnersByTaxCode(string taxCode) =>
        GetList(p => p.TaxCode == taxCode);
    
    /// <summary>
    /// Scans partners in list order and returns the first whose settlement accounts include the
    /// given account. If none matches, it returns null, or throws a RESTException that names the
    /// account when throwExceptionNotExits is set.
    /// </summary>
    public PartnerCacheRow GetItemBySettlAccount(string settlAccount, bool throwExceptionNotExits = false)
    {
        var partner = GetList().FirstOrDefault(p => p.SettlementAccounts.Any(q => q.SettlAccount == settlAccount));
        if (partner == null && throwExceptionNotExits)
        {
            throw new RESTException(String.Format(Resources.CodeNotExistDir, settlAccount, Resources.PartnerAccountsInBank));
        }
        return partner;
    }

    /// <summary>
    /// Builds a fresh list each time, so callers can change it. A null partner gives an empty list.
    /// </summary>
    public List<string> GetAllBusinessAddresses(PartnerCacheRow partner)
    {
        var result = new List<string>();
        if (partner != null)
        {
            if (!string.IsNullOrWhiteSpace(partner.BusinessAddress))
            {
                result.Add(partner.BusinessAddress);
            }

            // The secondary addresses follow the primary one with no removal of duplicates. For
            // example, BusinessAddress "A" and BusinessAddresses ["B","C"] give ["A","B","C"], and
            // a blank primary gives just ["B","C"].
            result.AddRange(partner.BusinessAddresses);
        }
        return result;
    }
    
    /// <summary>
    /// Resolves the partner by id and hands it on to the row overload, which does the contract
    /// match and the error handling.
    /// </summary>
    public PartnerCacheRow.ContractRow GetContract(int partnerId, string contractCode, bool throwExceptionNotExits = false)
    {
        var partner = GetItemById(partnerId, throwExceptionNotExits);
        return GetContract(partner, contractCode, throwExceptionNotExits);
    }

    /// <summary>
    /// Same as the id overload, but it also returns the resolved partner through the out parameter,
    /// so the caller needs no second lookup.
    /// </summary>
    public PartnerCacheRow.ContractRow GetContract(int partnerId, string contractCode, out PartnerCacheRow partnerCacheRow, bool throwExceptionNotExits = false)
    {
        partnerCacheRow = GetItemById(partnerId, throwExceptionNotExits);
        return GetContract(partnerCacheRow, contractCode, throwExceptionNotExits);
    }

    /// <summary>
    /// Resolves the partner by code and returns it through the out parameter before matching the
    /// contract.
    /// </summary>
    public PartnerCacheRow.ContractRow GetContract(string partnerCode, string contractCode, out PartnerCacheRow partnerCacheRow, bool throwExceptionNotExits = false)
    {
        partnerCacheRow = GetItem(partnerCode, throwExceptionNotExits);
        return GetContract(partnerCacheRow, contractCode, throwExceptionNotExits);
    }

    /// <summary>
    /// Resolves by partner code and drops the partner row, returning only the contract.
    /// </summary>
    public PartnerCacheRow.ContractRow GetContract(string partnerCode, string contractCode, bool throwExceptionNotExits = false)
    {
        var partner = GetItem(partnerCode, throwExceptionNotExits);
        return GetContract(partner, contractCode, throwExceptionNotExits);
    }
    
    /// <summary>
    /// All GetContract overloads end here. A null partner or a null contract list gives a null
    /// contract through the null-conditional chain.
    /// </summary>
    public PartnerCacheRow.ContractRow GetContract(PartnerCacheRow partnerCacheRow, string contractCode, bool throwExceptionNotExits = false)
    {
        // Takes the first contract whose Contract code equals contractCode exactly, so a duplicate
        // code further down the list is never returned.
        var contract = partnerCacheRow?.Contracts?.FirstOrDefault(p => p.Contract == contractCode);
        if (throwExceptionNotExits && contract == null)
        {
            throw new RESTException(String.Format(Trade.Common.Resources.ErrContractNotExists, contractCode, partnerCacheRow.PartCode));
        }
        return contract;
    }
    
    /// <summary>
    /// Looks the partner up by code, returns it through out, and picks the contract for currCode,
    /// or the default contract when currCode is blank.
    /// </summary>
    public PartnerCacheRow.ContractRow GetDefaultContract(string partnerCode, string currCode, out PartnerCacheRow partnerCacheRow, bool throwExceptionNotExits = false)
    {
        partnerCacheRow = GetItem(partnerCode, throwExceptionNotExits);
        return GetDefaultContract(partnerCacheRow, currCode, throwExceptionNotExits);
    }

    /// <summary>
    /// Passes a null currency, so the contract chosen is always the one flagged IsDefault.
    /// </summary>
    public PartnerCacheRow.ContractRow GetDefaultContract(string partnerCode, out PartnerCacheRow partnerCacheRow, bool throwExceptionNotExits = false)
    {
        partnerCacheRow = GetItem(partnerCode, throwExceptionNotExits);
        return GetDefaultContract(partnerCacheRow, null, throwExceptionNotExits);
    }

    public PartnerCacheRow.ContractRow GetDefaultContract(string partnerCode, string currCode = null, bool throwExceptionNotExits = false)
    {
        var partner = GetItem(partnerCode, throwExceptionNotExits);
        return GetDefaultContract(partner, currCode, throwExceptionNotExits);
    }
    
    /// <summary>
    /// Every GetDefaultContract overload ends here. The error message names the partner code and
    /// the contract entity.
    /// </summary>
    public PartnerCacheRow.ContractRow GetDefaultContract(PartnerCacheRow partnerCacheRow, string currCode = null, bool throwExceptionNotExits = false)
    {
        // A non-blank currency wins over the default flag. Only the argument is trimmed, so " USD
        // " matches a contract whose CurrCode is "USD", but not one stored as "USD ". A null or
        // whitespace currency picks the first contract with IsDefault set.
        var contract = !string.IsNullOrWhiteSpace(currCode) ? 
            partnerCacheRow?.Contracts?.FirstOrDefault(p => p.CurrCode == currCode.Trim()) :
            partnerCacheRow?.Contracts?.FirstOrDefault(p => p.IsDefault);
        if (throwExceptionNotExits && contract == null)
        {
            throw new RESTException(String.Format(QuataVik.SME.Common.Resources.ElemWithCodeNotExists, QuataVik.SME.Common.Resources.Partner + " - " + partnerCacheRow.PartCode, QuataVik.SME.Common.Resources.Contract));
        }
        return contract;
    }
    
    /// <summary>
    /// Walks partners in list order and stops at the first contract whose DiscountCard equals
    /// cardNumber, setting the out partner to its owner. If no card matches, the method returns
    /// null and the out partner stays null.
    /// </summary>
    public PartnerCacheRow.ContractRow GetContractByDiscountCard(string cardNumber, out PartnerCacheRow partnerCacheRow)
    {
        PartnerCacheRow.ContractRow contractRow = null;
        partnerCacheRow = null;
        foreach (var partner in GetList())
        {
            contractRow = partner.Contracts.FirstOrDefault(p => p.DiscountCard == cardNumber);
            if (contractRow != null)
            {
                partnerCacheRow = partner;
                return contractRow;
            }
        }

        return contractRow;
    }

    /// <summary>
    /// Gives the column definitions for grids that show partner data under the given group.
    /// namePrefix and captionPrefix let several partner references sit in one view.
    /// </summary>
    public static List<ViewColumn> GetDataViewColumns(string group, string namePrefix, string captionPrefix, 
        bool includeCode = false, bool includeCaption = false, bool includeTaxCode = true, bool onlyContract = false, bool onlyExtendedFields = false)
    {
        var result = new List<ViewColumn>();
        // With onlyExtendedFields set, only the XML extension columns appended at the end are
        // returned.
        if (!onlyExtendedFields)
        {
            // Contract columns use the bare property name with no namePrefix and point at
            // PartnerCacheRow.ContractCache, not at this cache. The receivables limit column is
            // Decimal and the contract date column is DateTime.
            if (onlyContract)
            {
                result.Add(new ViewColumn(nameof(PartnerCacheRow.ContractRow.Contract), 
                    captionPrefix + Resources.Code, nameof(PartnerCacheRow.ContractRow.Contract), dependedGroup: group, dependedEntity: PartnerCacheRow.ContractCache));
                result.Add(new ViewColumn(nameof(PartnerCacheRow.ContractRow.Caption), 
                    captionPrefix + Resources.Contract, nameof(PartnerCacheRow.ContractRow.Caption), dependedGroup: group, dependedEntity: PartnerCacheRow.ContractCache));
                result.Add(new ViewColumn(nameof(PartnerCacheRow.ContractRow.CurrCode), 
                    captionPrefix + Resources.Curr, nameof(PartnerCacheRow.ContractRow.CurrCode), dependedGroup: group, dependedEntity: PartnerCacheRow.ContractCache));
                result.Add(new ViewColumn(nameof(PartnerCacheRow.ContractRow.PriceType), 
                    captionPrefix + Resources.PriceListType, nameof(PartnerCacheRow.ContractRow.PriceType), dependedGroup: group, dependedEntity: PartnerCacheRow.ContractCache));
                result.Add(new ViewColumn(nameof(PartnerCacheRow.ContractRow.ReceivablesLimit), 
                    captionPrefix + Trade.Common.Resources.ReceivablesLimit, nameof(PartnerCacheRow.ContractRow.ReceivablesLimit), DataColumnType.Decimal, dependedGroup: group, dependedEntity: PartnerCacheRow.ContractCache));
                result.Add(new ViewColumn(nameof(PartnerCacheRow.ContractRow.ContractDate), 
                    captionPrefix + Resources.ContractDate, nameof(PartnerCacheRow.ContractRow.ContractDate), DataColumnType.DateTime, dependedGroup: group, dependedEntity: PartnerCacheRow.ContractCache));
            }
            else
            {
                // With namePrefix "Buyer", this column is named "BuyerPartCode" but still binds to
                // PartCode on the row.
                if (includeCode)
                {
                    result.Add(new ViewColumn(namePrefix + nameof(PartnerCacheRow.PartCode), 
                        captionPrefix + Resources.Code, nameof(PartnerCacheRow.PartCode), dependedGroup: group, dependedEntity: nameof(PartnerCache)));
                }
                // Caption and FullCaption are added together as one pair.
                if (includeCaption)
                {
                    result.Add(new ViewColumn(namePrefix + nameof(PartnerCacheRow.Caption), 
                        captionPrefix + Resources.Name, nameof(PartnerCacheRow.Caption), dependedGroup: group, dependedEntity: nameof(PartnerCache)));
                    result.Add(new ViewColumn(namePrefix + nameof(PartnerCacheRow.FullCaption), 
                        captionPrefix + Resources.FullName, nameof(PartnerCacheRow.FullCaption), dependedGroup: group, dependedEntity: nameof(PartnerCache)));
                }
                // The tax code column is on by default, unlike code and caption.
                if (includeTaxCode)
                {
                    result.Add(new ViewColumn(namePrefix + nameof(PartnerCacheRow.TaxCode), 
                        captionPrefix + Resources.OptionsTaxCode, nameof(PartnerCacheRow.TaxCode), dependedGroup: group, dependedEntity: nameof(PartnerCache)));
                }
                result.Add(new ViewColumn(namePrefix + nameof(PartnerCacheRow.Type), 
                    captionPrefix + Resources.Group, nameof(PartnerCacheRow.Type), dependedGroup: group, dependedEntity: nameof(PartnerCache)));
                // Places the group-name column right after the group code column, with the same
                // prefixes.
                result.AddRange(PartnerGroupCache.GetDataViewColumns(group, namePrefix, captionPrefix));
                result.Add(new ViewColumn(namePrefix + nameof(PartnerCacheRow.Phone), 
                    captionPrefix + Resources.PhoneNumber, nameof(PartnerCacheRow.Phone), dependedGroup: group, dependedEntity: nameof(PartnerCache)));
                result.Add(new ViewColumn(namePrefix + nameof(PartnerCacheRow.Email), 
                    captionPrefix + Resources.EMailShort, nameof(PartnerCacheRow.Email), dependedGroup: group, dependedEntity: nameof(PartnerCache)));
                result.Add(new ViewColumn(namePrefix + nameof(PartnerCacheRow.Address), 
                    captionPrefix + Resources.LegalAddresses, nameof(PartnerCacheRow.Address), dependedGroup: group, dependedEntity: nameof(PartnerCache)));
                result.Add(new ViewColumn(namePrefix + nameof(PartnerCacheRow.Passport), 
                    captionPrefix + Resources.Passport, nameof(PartnerCacheRow.Passport), dependedGroup: group, dependedEntity: nameof(PartnerCache)));
                result.Add(new ViewColumn(namePrefix + nameof(PartnerCacheRow.BusinessAddress), 
                    captionPrefix + Resources.BusinessAddresses, nameof(PartnerCacheRow.BusinessAddress), dependedGroup: group, dependedEntity: nameof(PartnerCache)));
                result.Add(new ViewColumn(namePrefix + nameof(PartnerCacheRow.ManagerFIO), 
                    captionPrefix + Resources.ManagerFIO, nameof(PartnerCacheRow.ManagerFIO), dependedGroup: group, dependedEntity: nameof(PartnerCache)));
                result.Add(new ViewColumn(namePrefix + nameof(PartnerCacheRow.ManagerPost), 
                    captionPrefix + Resources.ManagerPost, nameof(PartnerCacheRow.ManagerPost), dependedGroup: group, dependedEntity: nameof(PartnerCache)));
                result.Add(new ViewColumn(namePrefix + nameof(PartnerCacheRow.ChiefaccFIO), 
                    captionPrefix + Resources.ChAccFIO, nameof(PartnerCacheRow.ChiefaccFIO), dependedGroup: group, dependedEntity: nameof(PartnerCache)));
                result.Add(new ViewColumn(namePrefix + nameof(PartnerCacheRow.ChiefaccPost), 
                    captionPrefix + Resources.AccountantPost, nameof(PartnerCacheRow.ChiefaccPost), dependedGroup: group, dependedEntity: nameof(PartnerCache)));
                result.Add(new ViewColumn(namePrefix + nameof(PartnerCacheRow.SettlAcc), 
                    captionPrefix + Resources.SettlementAccount, nameof(PartnerCacheRow.SettlAcc), dependedGroup: group, dependedEntity: nameof(PartnerCache)));
                result.Add(new ViewColumn(namePrefix + nameof(PartnerCacheRow.MainAIM), 
                    captionPrefix + Resources.PaymentMainAim, nameof(PartnerCacheRow.MainAIM), dependedGroup: group, dependedEntity: nameof(PartnerCache)));
            }
        }
        // The XML extension columns for the Partner directory are appended whatever the flags are.
        var tmpResult = ViewColumn.AddXMLColumns(POTypeSE.Directory, DirectoryTypeSE.Partner, group, nameof(PartnerCache));
        result.AddRange(tmpResult);
        return result;
    }
}

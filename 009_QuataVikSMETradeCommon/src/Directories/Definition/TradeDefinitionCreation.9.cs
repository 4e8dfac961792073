/*
 * Builds the metadata for three trade directories: partners, partner bank settlement accounts and
 * partner groups. Each static factory creates a new TradeDirectoryDefinition for one
 * DirectoryTypeSE value and sets its options in an object initializer. It then assigns the access
 * ids and cache ids the directory is tied to and registers its named fields. The partner factory
 * also builds three grid definitions, fills them and attaches them. Captions are passed as lambdas
 * over resource strings, so the text is read when a caption is requested rather than when the
 * definition is built. The methods share no state, and each call returns a fresh definition.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using CacheIdSE = QuataVik.SME.Trade.Common.SmartEnums.CacheIdSE;
using DirectoryTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DirectoryTypeSE;
using UserAccessIdSE = QuataVik.SME.Trade.Common.SmartEnums.UserAccessIdSE;

namespace QuataVik.SME.Trade.Common.Directories.Definition;

public static partial class TradeDefinitionCreation
{
    public static TradeDirectoryDefinition CreatePartner()
    {
        // Fields and Grids use OrdinalIgnoreCase comparers, so lookups by field or grid name
        // ignore case and "code" finds the same entry as "Code".
        var directoryDefinition = new TradeDirectoryDefinition(DirectoryTypeSE.Partner)
        {
            NextCodeParamId = 85,
            HelpId = "Purchases_Lists_Partners",
            IsExchangeable = true,
            AllowLog = true,
            AttachmentsTypes = AttachType.File | AttachType.Link,

            Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),
            Grids = new Dictionary<string, GridDefinition>(StringComparer.OrdinalIgnoreCase)
        };

        // The collection expression builds the list in one step; this directory is tied to the
        // single Partners access id.
        directoryDefinition.RelatedProvidersAccessIds =
        [
            UserAccessIdSE.Partners.Value
        ];

        // Three cache ids are listed here, including Cashes, while the bank-account directory
        // lists only Partners.
        directoryDefinition.RelatedCacheIds =
        [
            CacheIdSE.Partners.Value,
            CacheIdSE.PartnerExtensions.Value,
            CacheIdSE.Cashes.Value
        ];

        // The SQL table name and the Complex extendable type are set after the initializer,
        // alongside the access and cache lists.
        directoryDefinition.SqlTableName = "PARTNERS";
        directoryDefinition.IsExtendable = POExtendableType.Complex;

        // Code and Name are the only top-level partner fields whose fourth argument is true; every
        // later string field passes false there.
        directoryDefinition.AddFieldDefinition(new StringFieldDefinition("Code", () => QuataVik.SME.Common.Resources.Code, 20, true, true));
        directoryDefinition.AddFieldDefinition(new StringFieldDefinition("Name", () => QuataVik.SME.Common.Resources.Name, 50, true, true));
        directoryDefinition.AddFieldDefinition(new StringFieldDefinition("FullCaption", () => QuataVik.SME.Common.Resources.FullCaption, 255, false, true));
        // The stored field name is "Type", but its caption comes from the Group resource. Its
        // length, 5, equals the Code length of the partner group directory below.
        directoryDefinition.AddFieldDefinition(new StringFieldDefinition("Type", () => QuataVik.SME.Common.Resources.Group, 5, false, true));
        directoryDefinition.AddFieldDefinition(new StringFieldDefinition("TaxCode", () => QuataVik.SME.Common.Resources.OptionsTaxCode, 20, false, true));
        directoryDefinition.AddFieldDefinition(new StringFieldDefinition("Address", () => QuataVik.SME.Common.Resources.LegalAddresses, 255, false, true));
        directoryDefinition.AddFieldDefinition(new StringFieldDefinition("BusinessAddress", () => QuataVik.SME.Common.Resources.BusinessAddresses, 255, false, true));
        directoryDefinition.AddFieldDefinition(new StringFieldDefinition("Phone", () => QuataVik.SME.Common.Resources.PhoneNumber, 50, false, true));
        // Email allows 129 characters, an odd width next to the 50 and 255 used by the other
        // string fields.
        directoryDefinition.AddFieldDefinition(new StringFieldDefinition("Email", () => QuataVik.SME.Common.Resources.EMailShort, 129, false, true));
        directoryDefinition.AddFieldDefinition(new StringFieldDefinition("ManagerFIO", () => QuataVik.SME.Common.Resources.ManagerFIO, 50, false, true));
        directoryDefinition.AddFieldDefinition(new StringFieldDefinition("ManagerPost", () => QuataVik.SME.Common.Resources.ManagerPost, 50, false, true));
        directoryDefinition.AddFieldDefinition(new StringFieldDefinition("ChiefaccFIO", () => QuataVik.SME.Common.Resources.ChAccFIO, 50, false, true));
        directoryDefinition.AddFieldDefinition(new StringFieldDefinition("ChiefaccPost", () => QuataVik.SME.Common.Resources.AccountantPost, 50, false, true));
        directoryDefinition.AddFieldDefinition(new StringFieldDefinition("PartStateRegister", () => Resources.PartStateRegister, 50, false, true));
        directoryDefinition.AddFieldDefinition(new StringFieldDefinition("Passport", () => QuataVik.SME.Common.Resources.PassportNum, 32, false, true));
        // Smart-enum fields take the enum type instead of a length, so the allowed values come
        // from IdentityTypeSE, or from GenderSE for Sex.
        directoryDefinition.AddFieldDefinition(new SmartEnumFieldDefinition("IDDocType", () => Resources.IDDocType, typeof(IdentityTypeSE)));
        // Date fields, like bool fields, take no length argument, only the caption and two flags.
        directoryDefinition.AddFieldDefinition(new DateFieldDefinition("Birthday", () => QuataVik.SME.Common.Resources.DateOfBirth, false, true));
        directoryDefinition.AddFieldDefinition(new SmartEnumFieldDefinition("Sex", () => QuataVik.SME.Common.Resources.Sex, typeof(GenderSE)));
        directoryDefinition.AddFieldDefinition(new StringFieldDefinition("MainAIM", () => QuataVik.SME.Common.Resources.PaymentMainAim, 50, false, true));
        // Supplier and Customer are separate bool fields, so one partner record can carry both
        // flags at once.
        directoryDefinition.AddFieldDefinition(new BoolFieldDefinition("Supplier", () => QuataVik.SME.Common.Resources.Supplier, false, true));
        directoryDefinition.AddFieldDefinition(new BoolFieldDefinition("Customer", () => QuataVik.SME.Common.Resources.Buyer, false, true));

        // грид договоров контрагента
        var contractGrid = new GridDefinition("PartnerContracts", () => QuataVik.SME.Common.Resources.Contracts);

        // Contract and CurrCode are both limited to 3 characters, and together with Caption they
        // are the grid fields whose fourth argument is true.
        contractGrid.AddFieldDefinition(new StringFieldDefinition("Contract", () => QuataVik.SME.Common.Resources.Code, 3, true, true));
        contractGrid.AddFieldDefinition(new StringFieldDefinition("Caption", () => QuataVik.SME.Common.Resources.Name, 50, true, true));
        contractGrid.AddFieldDefinition(new StringFieldDefinition("CurrCode", () => QuataVik.SME.Common.Resources.Curr, 3, true, true));
        contractGrid.AddFieldDefinition(new StringFieldDefinition("PriceType", () => Resources.PriceType, 2, false, true));
        contractGrid.AddFieldDefinition(new DateFieldDefinition("ContractDate", () => QuataVik.SME.Common.Resources.DateWord, false, true));
        contractGrid.AddFieldDefinition(new StringFieldDefinition("Description", () => Resources.TemplatesDescription, 50, false, true));
        // Limit and ReceivablesLimit both take their caption from Resources.ReceivablesLimit, so
        // only their field names tell them apart.
        contractGrid.AddFieldDefinition(new SumFieldDefinition("Limit", () => Resources.ReceivablesLimit, false, true, true));
        contractGrid.AddFieldDefinition(new PercentFieldDefinition("Percent", () => QuataVik.SME.Common.Resources.DiscountPercent, false, true, true));
        contractGrid.AddFieldDefinition(new StringFieldDefinition("DiscountCard", () => Resources.DiscountCardCode, 50, false, true));
        contractGrid.AddFieldDefinition(new BoolFieldDefinition("IsBonusCard", () => Resources.BonusCard, false, true));
        // Bonus and Point share the Resources.Bonus format string. Its placeholder is filled with
        // the percent symbol here and with the Unit resource on the next line, which gives two
        // captions from one template.
        contractGrid.AddFieldDefinition(new PercentFieldDefinition("Bonus", () => string.Format(Resources.Bonus, Resources.PercentSymbol), false, true, true));
        contractGrid.AddFieldDefinition(new SumFieldDefinition("Point", () => string.Format(Resources.Bonus, QuataVik.SME.Common.Resources.Unit), false, true, true));
        // Both bonus-card period captions join the same period resource with " - " and then the
        // short begin or end-of-period text.
        contractGrid.AddFieldDefinition(new DateFieldDefinition("BonusCardValidPeriodStart", () => Resources.BonusCardValidationPeriod + " - " + QuataVik.SME.Common.Resources.BeginOfPeriodShort, false, true));
        contractGrid.AddFieldDefinition(new DateFieldDefinition("BonusCardValidPeriodEnd", () => Resources.BonusCardValidationPeriod + " - " + QuataVik.SME.Common.Resources.EndOfPeriodShort, false, true));
        contractGrid.AddFieldDefinition(new BoolFieldDefinition("BonusCardCanceled", () => Resources.BonusCardCanceled, false, true));
        contractGrid.AddFieldDefinition(new BoolFieldDefinition("ControlReceivables", () => Resources.ControlReceivables, false, true));
        contractGrid.AddFieldDefinition(new SumFieldDefinition("ReceivablesLimit", () => Resources.ReceivablesLimit, false, true, true));
        contractGrid.AddFieldDefinition(new BoolFieldDefinition("IsDefault", () => QuataVik.SME.Common.Resources.Default, false, true));

        // грид расчетных счетов контрагента
        var paymentAccountGrid = new GridDefinition("SettlementAccounts", () => QuataVik.SME.Common.Resources.SettlementAccounts);

        // This grid reuses the names Caption and IsDefault from the contract grid. They do not
        // collide because each grid holds its own fields.
        paymentAccountGrid.AddFieldDefinition(new StringFieldDefinition("SettlAccount", () => QuataVik.SME.Common.Resources.Account, 50, false, true));
        paymentAccountGrid.AddFieldDefinition(new StringFieldDefinition("Caption", () => QuataVik.SME.Common.Resources.Name, 255, false, true));
        paymentAccountGrid.AddFieldDefinition(new BoolFieldDefinition("IsDefault", () => QuataVik.SME.Common.Resources.Default, false, true));

        // грид бизнес адресов контрагента
        var businessAddressGrid = new GridDefinition("PartnerBusinessAddresses", () => QuataVik.SME.Common.Resources.BusinessAddress);

        businessAddressGrid.AddFieldDefinition(new StringFieldDefinition("Caption", () => QuataVik.SME.Common.Resources.BusinessAddresses, 255, false, true));
        businessAddressGrid.AddFieldDefinition(new BoolFieldDefinition("IsDefault", () => QuataVik.SME.Common.Resources.Default, false, true));

        // The grids are attached only after their fields are added, in the order contracts,
        // settlement accounts, business addresses.
        directoryDefinition.AddGridDefinition(contractGrid);
        directoryDefinition.AddGridDefinition(paymentAccountGrid);
        directoryDefinition.AddGridDefinition(businessAddressGrid);

        // Each call returns a newly built definition, so callers never share one instance through
        // this method.
        return directoryDefinition;
    }

    public static TradeDirectoryDefinition CreatePartnerAccountInBank()
    {
        // Only Fields is created here, with no Grids dictionary, NextCodeParamId, exchange or log
        // settings, and no fields are ever added to a grid.
        var directoryDefinition = new TradeDirectoryDefinition(DirectoryTypeSE.PartnerAccountsInBank)
        {
            HelpId = "Purchases_Lists_Partnerssublists_PartnerSettlementAccounts",
            Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase)
        };

        directoryDefinition.RelatedProvidersAccessIds =
        [
            UserAccessIdSE.PartnerAccountsInBank.Value
        ];

        // The trailing comma is allowed in a collection expression. The list holds only the
        // Partners cache id, the same one the partner directory uses.
        directoryDefinition.RelatedCacheIds =
        [
            CacheIdSE.Partners.Value,
        ];

        // The field named "Code" here is a PartnerFieldDefinition captioned Partner, so in this
        // directory the code points at a partner. Its argument order differs from the string
        // fields: it takes no length and has three flags.
        directoryDefinition.AddFieldDefinition(new PartnerFieldDefinition("Code", () => QuataVik.SME.Common.Resources.Partner, false, false, true));
        // The account number keeps the 50-character width of SettlAccount in the partner grid, and
        // its caption keeps the 255-character width of that grid's Caption.
        directoryDefinition.AddFieldDefinition(new StringFieldDefinition("SettlementAccount", () => QuataVik.SME.Common.Resources.SettlementAccount, 50, true, true));
        directoryDefinition.AddFieldDefinition(new StringFieldDefinition("SettlementAccountCaption", () => QuataVik.SME.Common.Resources.Name, 255, true, true));
        directoryDefinition.AddFieldDefinition(new BoolFieldDefinition("IsDefault", () => QuataVik.SME.Common.Resources.Default, false, true));

        return directoryDefinition;
    }

    public static TradeDirectoryDefinition CreatePartnerGroup()
    {

        // NextCodeParamId is 131 here and 85 for partners, so each directory passes its own value.
        var directoryDefinition = new TradeDirectoryDefinition(DirectoryTypeSE.PartnerGroup)
        {
            NextCodeParamId = 131,
            HelpId = "Purchases_Lists_Partnerssublists_PartnerTypes",
            IsExchangeable = true,
            Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase)
        };

        directoryDefinition.RelatedProvidersAccessIds =
        [
            UserAccessIdSE.PartGroups.Value
        ];

        directoryDefinition.RelatedCacheIds =
        [
            CacheIdSE.PartnerGroup.Value
        ];

        // Parent has the same length, 5, as Code, so any group code fits in it.
        directoryDefinition.AddFieldDefinition(new StringFieldDefinition("Code", () => QuataVik.SME.Common.Resources.Code, 5, true, true));
        directoryDefinition.AddFieldDefinition(new StringFieldDefinition("Name", () => QuataVik.SME.Common.Resources.Name, 50, true, true));
        directoryDefinition.AddFieldDefinition(new StringFieldDefinition("Parent", () => QuataVik.SME.Common.Resources.Parent, 5, false, true));

        // This returns a new, flat definition: three string fields and no grids.
        return directoryDefinition;
    }
}

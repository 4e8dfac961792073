/*
 * Declares plain property-bag classes for parties, contracts, employees, document grid rows and
 * receipt responses; none has methods or constructors, so each value is whatever the caller
 * assigns, or its type default. Every property carries a PrintDataMember attribute, most with a
 * string argument that often differs from the property name, such as TaxCode tagged
 * "OptionsTaxCode". CodeCaption gives Code and Name to five subclasses, InvSupplierInfo and
 * InvBuyerInfo extend their retail counterparts, and the MT grid rows inherit columns level by
 * level. Nested members such as CodeCaption, PartyInfo and TaxCodeSeparatedClass stay null unless
 * assigned.
 */
using QuataVik.SME.Common;
using System;

namespace QuataVik.SME.Trade.UI.Printing
{
    /// <summary>
    /// Holds four settings whose attributes take no string argument, unlike most classes here.
    /// Unset, the two DateTime values are DateTime.MinValue and RoundRate and Precision are zero.
    /// Nothing in this file reads these values or relates DateFirst to DateLast.
    /// </summary>
    public class FormulaEngine
    {
        [QuataVik.SME.Common.Printing.PrintDataMember]
        public System.DateTime DateFirst { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember]
        public System.DateTime DateLast { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember]
        public decimal RoundRate { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember]
        public int Precision { get; set; }
    }

    /// <summary>
    /// Supplier details as plain strings, all null until assigned, and the base of InvSupplierInfo.
    /// Several attribute strings differ from the property names: TaxCode is tagged
    /// "OptionsTaxCode", ManagerName "ManagerFIO", ChiefAccountantPost "AccountantPost" and
    /// ChiefAccountantFIO "ChAccFIO". Renaming a property leaves its attribute string as it is, so
    /// the two have to be edited separately if both should change.
    /// </summary>
    public class InvRetailSupplierInfo
    {
        [QuataVik.SME.Common.Printing.PrintDataMember("Name")]
        public string Name { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Address")]
        public string Address { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("SettlementAccount")]
        public string SettlementAccount { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Bank")]
        public string Bank { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("BankCode")]
        public string BankCode { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("OptionsTaxCode")]
        public string TaxCode { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("ManagerPost")]
        public string ManagerPost { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("ManagerFIO")]
        public string ManagerName { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("AccountantPost")]
        public string ChiefAccountantPost { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("ChAccFIO")]
        public string ChiefAccountantFIO { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("PhoneNumber")]
        public string PhoneNumber { get; set; }
    }

    /// <summary>
    /// Buyer details, extended by InvBuyerInfo; its tax, manager, accountant and phone members use
    /// the same attribute strings as InvRetailSupplierInfo. ContractDate here is a string, whereas
    /// ContractInfo keeps its ContractDate as a nullable DateOnly, so this value has to be assigned
    /// already as text.
    /// </summary>
    public class InvRetailBuyerInfo
    {
        [QuataVik.SME.Common.Printing.PrintDataMember("Code")]
        public string Code { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Name")]
        public string Name { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("FullCaption")]
        public string FullName { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Address")]
        public string Address { get; set; }
        /// <summary>
        /// GroupParent and GroupParentCaption are tagged "Parent" and "ParentCaption", the same
        /// pair of strings that PartnerInfo uses.
        /// </summary>
        [QuataVik.SME.Common.Printing.PrintDataMember("Parent")]
        public string GroupParent { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("ParentCaption")]
        public string GroupParentCaption { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("SettlementAccount")]
        public string SettlementAccount { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Bank")]
        public string Bank { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("BankCode")]
        public string BankCode { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("OptionsTaxCode")]
        public string TaxCode { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("OptionsStateRegister")]
        public string StateRegNumber { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("IDDocType")]
        public string IDDocType { get; set; }
        /// <summary>
        /// Passport is tagged "NPassport" here and in EmployeeInfo, but "Passport" in PartnerInfo,
        /// so the classes expose it under different strings.
        /// </summary>
        [QuataVik.SME.Common.Printing.PrintDataMember("NPassport")]
        public string Passport { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Contract")]
        public string Contract { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("ContractCode")]
        public string ContractCode { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("ContractDate")]
        public string ContractDate { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("ContractName")]
        public string ContractName { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("DiscountCardCode")]
        public string DiscountCard { get; set; }
        /// <summary>
        /// When unset, IsBonusCard, Bonus and Point are false, 0 and 0. ContractInfo reuses
        /// "BonusCard" and "BonusPercent" for its own pair of members.
        /// </summary>
        [QuataVik.SME.Common.Printing.PrintDataMember("BonusCard")]
        public bool IsBonusCard { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("BonusPercent")]
        public decimal Bonus { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("BonusPoint")]
        public decimal Point { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("ManagerPost")]
        public string ManagerPost { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("ManagerFIO")]
        public string ManagerName { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("AccountantPost")]
        public string ChiefAccountantPost { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("ChAccFIO")]
        public string ChiefAccountantFIO { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("PhoneNumber")]
        public string PhoneNumber { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Email")]
        public string EMail { get; set; }
        /// <summary>
        /// BirthDay is nullable, so an unknown date stays null rather than becoming
        /// DateOnly.MinValue.
        /// </summary>
        [QuataVik.SME.Common.Printing.PrintDataMember("DateOfBirth")]
        public DateOnly? BirthDay { get; set; }
        /// <summary>
        /// Gender is tagged "Sex" and GenderName "GenderName"; both are independent strings, and no
        /// link between them is enforced here.
        /// </summary>
        [QuataVik.SME.Common.Printing.PrintDataMember("Sex")]
        public string Gender { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("GenderName")]
        public string GenderName { get; set; }
    }

    /// <summary>
    /// Adds address variants and TaxCodeSeparated to every inherited supplier member. The nested
    /// TaxCodeSeparatedClass stays null unless the caller creates one.
    /// </summary>
    public class InvSupplierInfo : InvRetailSupplierInfo
    {
        [QuataVik.SME.Common.Printing.PrintDataMember("LegalAddresses")]
        public string LegalAddresses { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("AddressLabel")]
        public string AddressLabel { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("BusinessAddresses")]
        public string BusinessAddresses { get; set; }

        [QuataVik.SME.Common.Printing.PrintDataMember("TaxCodeSeparated")]
        public TaxCodeSeparatedClass TaxCodeSeparated { get; set; }
    }

    /// <summary>
    /// Mirrors the additions in InvSupplierInfo, but its business address property is named
    /// BusAddress. That property carries the same "BusinessAddresses" string that InvSupplierInfo
    /// puts on BusinessAddresses.
    /// </summary>
    public class InvBuyerInfo : InvRetailBuyerInfo
    {
        [QuataVik.SME.Common.Printing.PrintDataMember("LegalAddresses")]
        public string LegalAddresses { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("AddressLabel")]
        public string AddressLabel { get; set; }
        /// <summary>
        /// TaxCodeStateRegNumPassportLabel and TaxCodeStateRegNumPassport are separate strings.
        /// Nothing here derives them from TaxCode, StateRegNumber or Passport, so the caller fills
        /// each one.
        /// </summary>
        [QuataVik.SME.Common.Printing.PrintDataMember("TaxCodeStateRegNumPassportLabel")]
        public string TaxCodeStateRegNumPassportLabel { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("TaxCodeStateRegNumPassport")]
        public string TaxCodeStateRegNumPassport { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("TaxCodeSeparated")]
        public TaxCodeSeparatedClass TaxCodeSeparated { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("BusinessAddresses")]
        public string BusAddress { get; set; }
    }

    /// <summary>
    /// A flat partner record; Code and Name come from CodeCaption. Its attribute strings match
    /// those of the buyer classes, except for Passport, which is tagged "Passport" rather than
    /// "NPassport".
    /// </summary>
    public class PartnerInfo  : CodeCaption
    {
        [QuataVik.SME.Common.Printing.PrintDataMember("FullCaption")]
        public string FullName { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("OptionsTaxCode")]
        public string TaxCode { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("IDDocType")]
        public string IDDocType { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Passport")]
        public string Passport { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("OptionsStateRegister")]
        public string StateRegNumber { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Address")]
        public string Address { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("BusinessAddresses")]
        public string BusAddress { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("PhoneNumber")]
        public string PhoneNumber { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Parent")]
        public string GroupParent { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("ParentCaption")]
        public string GroupParentCaption { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("SettlementAccount")]
        public string SettlementAccount { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("ManagerFIO")]
        public string ManagerName { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("ManagerPost")]
        public string ManagerPost { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("ChAccFIO")]
        public string ChiefAccountantFIO { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("AccountantPost")]
        public string ChiefAccountantPost { get; set; }
    }

    /// <summary>
    /// Contract terms on top of CodeCaption. DiscountPercent and Bonus are decimals that default to
    /// zero, and IsDefault is false unless set. ContractDescr carries "TemplatesDescription".
    /// </summary>
    public class ContractInfo : CodeCaption
    {
        [QuataVik.SME.Common.Printing.PrintDataMember("Curr")]
        public string Curr { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("PriceType")]
        public string PriceType { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("DiscountPercent")]
        public decimal DiscountPercent { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("DiscountCardCode")]
        public string DiscountCard { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("BonusCard")]
        public bool IsBonusCard { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("BonusPercent")]
        public decimal Bonus { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Default")]
        public bool IsDefault { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("ContractDate")]
        public DateOnly? ContractDate { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("TemplatesDescription")]
        public string ContractDescr { get; set; }
    }

    /// <summary>
    /// Phone is tagged "Phone", not "PhoneNumber" as in the partner classes. EmployeeCard carries
    /// "DiscountCardCode", the same string used by the DiscountCard members of InvRetailBuyerInfo
    /// and ContractInfo.
    /// </summary>
    public class EmployeeInfo : CodeCaption
    {
        [QuataVik.SME.Common.Printing.PrintDataMember("Address")]
        public string Address { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Phone")]
        public string Phone { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("NPassport")]
        public string Passport { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("DiscountCardCode")]
        public string EmployeeCard { get; set; }
    }

    /// <summary>
    /// Eight independent string slots, TaxCode1 through TaxCode8, each tagged with its own name.
    /// Nothing in this file splits a tax code into them, so whatever fills them decides how many
    /// are used, and the rest stay null.
    /// </summary>
    public class TaxCodeSeparatedClass
    {
        [QuataVik.SME.Common.Printing.PrintDataMember("TaxCode1")]
        public string TaxCode1 { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("TaxCode2")]
        public string TaxCode2 { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("TaxCode3")]
        public string TaxCode3 { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("TaxCode4")]
        public string TaxCode4 { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("TaxCode5")]
        public string TaxCode5 { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("TaxCode6")]
        public string TaxCode6 { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("TaxCode7")]
        public string TaxCode7 { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("TaxCode8")]
        public string TaxCode8 { get; set; }
    }

    /// <summary>
    /// Base of PartnerInfo, ContractInfo, EmployeeInfo, InvoiceGridRow and MTGridRow. It is also
    /// the type of nested members such as Country, Producer, Property1, Property2 and ECROperator.
    /// Both strings are null until set, and a nested CodeCaption member is itself null unless
    /// assigned.
    /// </summary>
    public class CodeCaption
    {
        [QuataVik.SME.Common.Printing.PrintDataMember("Code")]
        public string Code { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Name")]
        public string Name { get; set; }
    }

    /// <summary>
    /// An invoice line built on CodeCaption and extended by MTInvoiceRetailGridRow and
    /// MTBillGridRow. Price, Summ and Quantity are stored independently and nothing here computes
    /// one from another. For example, a row with Quantity 2 and Price 5 still reports Summ 0 until
    /// Summ is assigned.
    /// </summary>
    public class InvoiceGridRow : CodeCaption
    {
        [QuataVik.SME.Common.Printing.PrintDataMember("NameForECR")]
        public string NameForECR { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Code")]
        public string CodeForECR { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("CPAClassification")]
        public string CPACode { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("NameFromDirectory")]
        public string NameDir { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("FullNameFromDirectory")]
        public string FullNameDir { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("UnitCode")]
        public string UnitCode { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Unit")]
        public string UnitBrief { get; set; }
        /// <summary>
        /// Quantity's attribute passes DecimalPrecisionType.Sum as a second argument. In this file
        /// only the two Quantity properties do so; Price and Summ use the one-argument form.
        /// </summary>
        [QuataVik.SME.Common.Printing.PrintDataMember("Quantity", QuataVik.SME.Common.DecimalPrecisionType.Sum)]
        public decimal Quantity { get; set; }
        /// <summary>
        /// RowNumber is an int that defaults to 0, so numbering starts wherever the caller sets it.
        /// </summary>
        [QuataVik.SME.Common.Printing.PrintDataMember("RowN")]
        public int RowNumber { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Price")]
        public decimal Price { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Summa")]
        public decimal Summ { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("OptionsVAT")]
        public bool VAT { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Specification")]
        public string Description { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("BarCode")]
        public string BarCode { get; set; }
        /// <summary>
        /// Description carries "Specification", while RowDescription carries "Description", so here
        /// the string does not follow the property name. MTReturnFromCustomerGridRow repeats this
        /// pairing.
        /// </summary>
        [QuataVik.SME.Common.Printing.PrintDataMember("Description")]
        public string RowDescription { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Country")]
        public CodeCaption Country { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Producer")]
        public CodeCaption Producer { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("AttributeValue1")]
        public CodeCaption Property1 { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("AttributeValue2")]
        public CodeCaption Property2 { get; set; }
        /// <summary>
        /// NameDirRu and NameDirEn are tagged "MTNameRu" and "MTNameEn" and are kept apart from
        /// NameDir and FullNameDir.
        /// </summary>
        [QuataVik.SME.Common.Printing.PrintDataMember("MTNameRu")]
        public string NameDirRu { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("MTNameEn")]
        public string NameDirEn { get; set; }
    }

    /// <summary>
    /// Adds to InvoiceGridRow the three discount members and Party, which MTBillGridRow also
    /// declares, plus EnvFeePercent and EnvFeeSumma. The two sibling classes declare the shared
    /// members separately rather than through a common base.
    /// </summary>
    public class MTInvoiceRetailGridRow : InvoiceGridRow
    {
        [QuataVik.SME.Common.Printing.PrintDataMember("DiscountPercent")]
        public decimal DiscountPercent { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("DiscountedPrice")]
        public decimal DiscountPrice { get; set; }
        /// <summary>
        /// DiscountSum is tagged "DiscountShort". Nothing here ties DiscountPrice or DiscountSum to
        /// DiscountPercent: a 10 percent discount on a price of 50 leaves DiscountPrice at 0 until
        /// the caller sets 45.
        /// </summary>
        [QuataVik.SME.Common.Printing.PrintDataMember("DiscountShort")]
        public decimal DiscountSum { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Party")]
        public PartyInfo Party { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("EnvFeePercent")]
        public decimal EnvFeePercent { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("EnvFeeSumma")]
        public decimal EnvFeeSumma { get; set; }
        /// <summary>
        /// RowISN is a Guid and stays Guid.Empty if left unset.
        /// </summary>
        [QuataVik.SME.Common.Printing.PrintDataMember("RowISN")]
        public Guid RowISN { get; set; }
    }

    /// <summary>
    /// Besides the shared discount members and Party, this row carries bonus amounts, a Storage
    /// string, Summ1 and a Gift flag. Storage here is a string, while MTIncomeRemGridRow puts the
    /// same "Storage" attribute string on a StorageRow object.
    /// </summary>
    public class MTBillGridRow : InvoiceGridRow
    {
        [QuataVik.SME.Common.Printing.PrintDataMember("DiscountPercent")]
        public decimal DiscountPercent { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("DiscountedPrice")]
        public decimal DiscountPrice { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("DiscountShort")]
        public decimal DiscountSum { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Party")]
        public PartyInfo Party { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("BonusUse")]
        public decimal UsedBonus { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("AccumulateBonus")]
        public decimal AccumulatedBonus { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Storage")]
        public string Storage { get; set; }
        /// <summary>
        /// Summ1 carries "Summa1" next to the inherited Summ tagged "Summa"; the two are
        /// independent decimals.
        /// </summary>
        [QuataVik.SME.Common.Printing.PrintDataMember("Summa1")]
        public decimal Summ1 { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Gift")]
        public bool Gift { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("RowISN")]
        public Guid RowISN { get; set; }
    }

    /// <summary>
    /// Base of the remaining MT rows: CodeCaption plus Party, FullName, UnitBrief and Quantity.
    /// UnitBrief and Quantity use the same attribute arguments as in InvoiceGridRow, but the two
    /// hierarchies share only CodeCaption.
    /// </summary>
    public class MTGridRow : CodeCaption
    {
        [QuataVik.SME.Common.Printing.PrintDataMember("Party")]
        public PartyInfo Party { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("FullCaption")]
        public string FullName { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Unit")]
        public string UnitBrief { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Quantity", QuataVik.SME.Common.DecimalPrecisionType.Sum)]
        public decimal Quantity { get; set; }
    }

    /// <summary>
    /// Adds CostWithOutVAT and SummWithOutVAT, tagged "PriceWithoutVAT" and "SumWithoutVAT", plus
    /// BarCode, a VAT flag, CPACode and Description. It is the base of MTIncomeGridRow and, through
    /// it, of three further row types.
    /// </summary>
    public class MTIncomeImportGridRow : MTGridRow
    {
        [QuataVik.SME.Common.Printing.PrintDataMember("PriceWithoutVAT")]
        public decimal CostWithOutVAT { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("SumWithoutVAT")]
        public decimal SummWithOutVAT { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("BarCode")]
        public string BarCode { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("OptionsVAT")]
        public bool VAT { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("CPAClassification")]
        public string CPACode { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Specification")]
        public string Description { get; set; }
    }

    /// <summary>
    /// The complectation and decomplectation rows each declare the same Price and Summ pair with
    /// the same strings in their own class. A change meant for all of them has to be repeated in
    /// each one.
    /// </summary>
    public class MTComplectationExpenseGridRow : MTGridRow
    {
        [QuataVik.SME.Common.Printing.PrintDataMember("Price")]
        public decimal Price { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Summa")]
        public decimal Summ { get; set; }
    }

    /// <summary>
    /// Same shape as MTComplectationExpenseGridRow; Summ is not derived from Price and Quantity.
    /// </summary>
    public class MTComplectationResultGridRow : MTGridRow
    {
        [QuataVik.SME.Common.Printing.PrintDataMember("Price")]
        public decimal Price { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Summa")]
        public decimal Summ { get; set; }
    }

    /// <summary>
    /// Same Price and Summ pair as the other complectation rows, declared again here.
    /// </summary>
    public class MTDeComplectationExpenseGridRow : MTGridRow
    {
        [QuataVik.SME.Common.Printing.PrintDataMember("Price")]
        public decimal Price { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Summa")]
        public decimal Summ { get; set; }
    }

    /// <summary>
    /// Same Price and Summ pair again; each defaults to 0 when unset.
    /// </summary>
    public class MTDeComplectationResultGridRow : MTGridRow
    {
        [QuataVik.SME.Common.Printing.PrintDataMember("Price")]
        public decimal Price { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Summa")]
        public decimal Summ { get; set; }
    }

    /// <summary>
    /// Cost carries "Price" and Summ carries "Summa", so at this level the row holds both the
    /// VAT-free values from its base and these plain ones. InitCost and InitCostWithOutVAT carry
    /// the price list strings, and Discount is tagged "DiscountPercentSymbol".
    /// </summary>
    public class MTIncomeGridRow : MTIncomeImportGridRow
    {
        [QuataVik.SME.Common.Printing.PrintDataMember("Price")]
        public decimal Cost { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("DiscountPercentSymbol")]
        public decimal Discount { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("PriceListCost")]
        public decimal InitCost { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("PriceListCostWithoutVAT")]
        public decimal InitCostWithOutVAT { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Summa")]
        public decimal Summ { get; set; }
    }

    /// <summary>
    /// Adds only RowDescription, tagged "Description"; the inherited Description property is tagged
    /// "Specification".
    /// </summary>
    public class MTReturnFromCustomerGridRow : MTIncomeGridRow
    {
        [QuataVik.SME.Common.Printing.PrintDataMember("Description")]
        public string RowDescription { get; set; }
    }

    /// <summary>
    /// SalePrice carries "MTTAccSalePrice". SalePrice, SaleSum and ExtraPercent are independent, so
    /// Cost 100 with ExtraPercent 20 does not yield SalePrice 120 here.
    /// </summary>
    public class MTIncomeRetailGridRow : MTIncomeGridRow
    {
        [QuataVik.SME.Common.Printing.PrintDataMember("MTTAccSalePrice")]
        public decimal SalePrice { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("SaleSum")]
        public decimal SaleSum { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Extra")]
        public decimal ExtraPercent { get; set; }
    }

    /// <summary>
    /// Storage is a StorageRow object here and stays null until assigned. CurrPrice, CurrSumma and
    /// VATPrice are further price columns, each set separately.
    /// </summary>
    public class MTIncomeRemGridRow : MTIncomeGridRow
    {
        [QuataVik.SME.Common.Printing.PrintDataMember("Storage")]
        public StorageRow Storage { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("PriceWithCurrency")]
        public decimal CurrPrice { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("SumWithCurrency")]
        public decimal CurrSumma { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("PriceWithVAT")]
        public decimal VATPrice { get; set; }
    }

    /// <summary>
    /// Nested in MTInvoiceRetailGridRow, MTBillGridRow and MTGridRow. IncomeDate is not nullable,
    /// so an unset value is DateOnly.MinValue rather than null, while UseLife is nullable. Country
    /// and Producer are plain strings here, unlike the CodeCaption-typed members on InvoiceGridRow.
    /// </summary>
    public class PartyInfo
    {
        [QuataVik.SME.Common.Printing.PrintDataMember("Specification")]
        public string Description { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("IncomeDate")]
        public DateOnly IncomeDate { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("UseLife")]
        public DateOnly? UseLife { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Attribute1")]
        public string MTProp1 { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Attribute2")]
        public string MTProp2 { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Supplier")]
        public string Supplier { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Contract")]
        public string Contract { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Country")]
        public string Country { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Producer")]
        public string Producer { get; set; }
    }

    /// <summary>
    /// Receipt response data. ChangeSum and Total are double, unlike the decimal amounts in the
    /// grid rows, so moving values between them needs an explicit cast in either direction.
    /// </summary>
    public class ECRReceiptResponseInfo
    {
        [QuataVik.SME.Common.Printing.PrintDataMember("Address")]
        public string Address { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("SummaChange")]
        public double ChangeSum { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("ECRCrn")]
        public string ECRCRN { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("ECRSN")]
        public string ECRSN { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("FiscalNum")]
        public string FiscalNum { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("LotteryNum")]
        public string LotteryNum { get; set; }
        /// <summary>
        /// Prize is the only member of this class whose attribute has no string argument, and it
        /// defaults to 0.
        /// </summary>
        [QuataVik.SME.Common.Printing.PrintDataMember] 
        public int Prize { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("ECRCheckNum")]
        public string ECRCheckNum { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("PrePaymentECRCheckNum")]
        public string PrePaymentECRCheckNum { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("CompanyName")]
        public string CompanyName { get; set; }
        /// <summary>
        /// Time is kept as a string, so whoever sets it decides the format.
        /// </summary>
        [QuataVik.SME.Common.Printing.PrintDataMember("Time")]
        public string Time { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("OptionsTaxCode")]
        public string TaxCode { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("Total")]
        public double Total { get; set; }
        /// <summary>
        /// ECROperator is a nested CodeCaption and stays null unless assigned.
        /// </summary>
        [QuataVik.SME.Common.Printing.PrintDataMember("ECROperator")]
        public CodeCaption ECROperator { get; set; }
        /// <summary>
        /// EMarksCount is a string tagged "MarksCount", so the count is stored as text.
        /// </summary>
        [QuataVik.SME.Common.Printing.PrintDataMember("MarksCount")]
        public string EMarksCount { get; set; }
        [QuataVik.SME.Common.Printing.PrintDataMember("VerificationNumber")]
        public string VerificationNumber { get; set; }
    }
}

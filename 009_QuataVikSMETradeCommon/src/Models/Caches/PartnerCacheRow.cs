/*
 * Holds one cached partner row keyed by PartCode, with optional lists of settlement accounts,
 * business addresses and contracts. Its group row is resolved from Type, through an instance
 * lookup given to the full constructor or else the static GroupUIResolver. The full constructor
 * also derives B2BStatusName from B2BStatusCode. GetReferenceValue sends names starting with
 * "PartnerGroupCache" to the group row and matches "PartnerCache" plus a property name itself.
 * Other names go to ExtensionUIResolver; contract names are answered by
 * ContractRow.GetReferenceValue.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.SmartEnums;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Trade.Common.Models.Caches
{
    // Кэш для PartnerUI
    // Файловый кэш
    public class PartnerCacheRow : CacheRowBaseWithIdName<string>
    {
        /// <summary>
        /// The prefixes used by GetReferenceValue here and in ContractRow. "PartnerCache" is 12
        /// characters long, which is how much the fallback strips.
        /// </summary>
        public const string PartnerCache = "PartnerCache";
        public const string ContractCache = "ContractCache";

        /// <summary>
        /// Set only by the full constructor. When it is null, GroupRow uses the static
        /// GroupUIResolver.
        /// </summary>
        private readonly Func<string, PartnerGroupCacheRow> _groupLookup;

        public string PartCode { get; set; } = null!;

        public string? Caption { get; set; } = null!;

        public string? FullCaption { get; set; } = null!;

        public string? Type { get; set; } = null!;

        /// <summary>
        /// Uses Type as the group code. A null Type is passed to the lookup or resolver unchanged,
        /// and the result is null when neither exists.
        /// </summary>
        [JsonIgnore]
		public PartnerGroupCacheRow? GroupRow => _groupLookup is not null ? _groupLookup(Type) : GroupUIResolver?.Invoke(Type);

        [JsonIgnore]
        public static Func<string, PartnerGroupCacheRow>? GroupUIResolver { get; set; }

		public bool Supplier { get; set; }

        public bool Customer { get; set; }

        public bool Foreign { get; set; }

        public string? TaxCode { get; set; } = null!;

        public string? SettlAcc { get; set; } = null!;

        public string? IDDocType { get; set; } = null!;

        public string? Passport { get; set; } = null!;

        public string? Email { get; set; } = null!;

        public string? PartStateRegister { get; set; } = null!;

        public string? Address { get; set; } = null!;

        public string? BusinessAddress { get; set; } = null!;

        public string? ManagerFIO { get; set; } = null!;

        public string? ManagerPost { get; set; } = null!;

        public string? ChiefaccFIO { get; set; } = null!;

        public string? ChiefaccPost { get; set; } = null!;

        public string? MainAIM { get; set; } = null!;

        public string? Phone { get; set; } = null!;

        public string NextContractNumber { get; set; } = null!;

        public DateOnly? Birthday { get; set; }

        public string? Sex { get; set; }

        /// <summary>
        /// Only the full constructor derives B2BStatusName from this code. Setting the code later
        /// does not update the name.
        /// </summary>
        public byte B2BStatusCode { get; set; }

        /// <summary>
        /// Not marked JsonIgnore, so it is written to JSON and restored as stored rather than
        /// recomputed on deserialization.
        /// </summary>
        public string B2BStatusName { get; set; } = null!;

        public List<SettlementAccountRow>? SettlementAccounts { get; set; }

        public List<string>? BusinessAddresses { get; set; }

        public List<ContractRow>? Contracts { get; set; }

        // Для кэшей с дополнительными атрибутами
        [JsonIgnore]
		public static Func<string, string, object?>? ExtensionUIResolver { get; set; }

		/// <summary>
		/// Keys on PartCode, not on the numeric Id.
		/// </summary>
		public override string KeyJSON => System.Text.Json.JsonSerializer.Serialize(PartCode);

		/// <summary>
		/// Leaves the group lookup null, so GroupRow depends on GroupUIResolver being assigned.
		/// </summary>
		public PartnerCacheRow() { }

        /// <summary>
        /// Copies every argument without checks. Nullable partCode and nextContractNumber can leave
        /// PartCode and NextContractNumber null despite their annotations.
        /// </summary>
        public PartnerCacheRow(
            int id, string? partCode,
            string? caption, string? fullCaption,
            string? type,
            bool foreign, bool supplier, bool customer,
            string? taxCode, string? idDocType,
            string? passport, string email,
            string? settlAcc,
            string? address, string? businessAddress, string? partStateRegister,
            string? mainAIM, string? phone,
            string? managerFIO, string? managerPost, string? chiefaccFIO, string? chiefaccPost,
            string? nextContractNumber,
            string? sex, DateOnly? birthday,
            byte b2bStatusCode,
            byte[]? ts,
            List<SettlementAccountRow>? settlementAccounts,
            List<string>? businessAddresses,
            List<ContractRow>? contracts,
            Func<string, PartnerGroupCacheRow> groupLookup)
        {
            Id = id;
            PartCode = partCode;
            Caption = caption;
            FullCaption = fullCaption;
            Type = type;
            _groupLookup = groupLookup;
            Foreign = foreign;
            Supplier = supplier;
            Customer = customer;
            TaxCode = taxCode;
            Address = address;
            BusinessAddress = businessAddress;
            ManagerFIO = managerFIO;
            ManagerPost = managerPost;
            ChiefaccFIO = chiefaccFIO;
            ChiefaccPost = chiefaccPost;
            NextContractNumber = nextContractNumber;
            Sex = sex; Birthday = birthday;
            MainAIM = mainAIM;

            Phone = phone;
            Email = email;
            SettlAcc = settlAcc;
            PartStateRegister = partStateRegister;
            IDDocType = idDocType;
            Passport = passport;
            B2BStatusCode = b2bStatusCode;

            // An unrecognised code, for example one with no matching PartnerStatusInB2BSE value,
            // gets the shared Unknown resource text instead of throwing.
            B2BStatusName = PartnerStatusInB2BSE.TryFromValue(b2bStatusCode, out PartnerStatusInB2BSE? val) ?
				val.Caption : SME.Common.Resources.Unknown;
            TS = ts;

            SettlementAccounts = settlementAccounts;
            BusinessAddresses = businessAddresses;
            Contracts = contracts;
        }

        /// <summary>
        /// The prefix test runs before the switch, so "PartnerGroupCacheCaption" goes to the group
        /// row. If GroupRow resolves to null, that call throws NullReferenceException. Unlisted
        /// properties such as Supplier, Customer, Foreign, Sex or Birthday fall through to
        /// ExtensionUIResolver with PartCode and the first 12 characters removed, e.g.
        /// "PartnerCacheRegion" passes "Region". Names shorter than 12 characters throw from the
        /// range.
        /// </summary>
        public object? GetReferenceValue(string name)
        {
            if (name.StartsWith(PartnerGroupCacheRow.PartnerGroupCache))
                return GroupRow.GetReferenceValue(name);

            return name switch
            {
                PartnerCache + nameof(PartCode) => PartCode,
                PartnerCache + nameof(Caption) => Caption,
                PartnerCache + nameof(FullCaption) => FullCaption,
                PartnerCache + nameof(Type) => Type,
                PartnerCache + nameof(TaxCode) => TaxCode,
                PartnerCache + nameof(Phone) => Phone,
                PartnerCache + nameof(Email) => Email,
                PartnerCache + nameof(Address) => Address,
                PartnerCache + nameof(Passport) => Passport,
                PartnerCache + nameof(BusinessAddress) => BusinessAddress,
                PartnerCache + nameof(ManagerFIO) => ManagerFIO,
                PartnerCache + nameof(ManagerPost) => ManagerPost,
                PartnerCache + nameof(ChiefaccFIO) => ChiefaccFIO,
                PartnerCache + nameof(ChiefaccPost) => ChiefaccPost,
                PartnerCache + nameof(SettlAcc) => SettlAcc,
                PartnerCache + nameof(MainAIM) => MainAIM,
                PartnerCache + nameof(IDDocType) => IDDocType,
                _ => ExtensionUIResolver?.Invoke(PartCode, name[PartnerCache.Length..])
            };
		}

        /// <summary>
        /// The primary constructor is its only public constructor, so System.Text.Json deserializes
        /// through it, matching parameters to properties by name. The properties stay settable
        /// afterwards.
        /// </summary>
        public class ContractRow(
				string contract, string caption,
				string currCode, string priceType,
				decimal limit, decimal percent,
				string? discountCard,
				bool isBonusCard, decimal bonus, decimal point,
				bool controlReceivables, decimal receivablesLimit,
				bool isDefault,
				DateOnly? contractDate, string? description,
				DateOnly? bonusCardValidPeriodStart, DateOnly? bonusCardValidPeriodEnd,
				bool bonusCardCanceled, bool exportedToDiscountServer,
				byte[]? ts
			)
		{
			public string Contract { get; set; } = contract;
			public string Caption { get; set; } = caption;
			public string CurrCode { get; set; } = currCode;
			public string PriceType { get; set; } = priceType;
			public decimal Limit { get; set; } = limit;
			public decimal Percent { get; set; } = percent;
			public string? DiscountCard { get; set; } = discountCard;
			public bool IsBonusCard { get; set; } = isBonusCard;
			public decimal Bonus { get; set; } = bonus;
			public decimal Point { get; set; } = point;
			public bool ControlReceivables { get; set; } = controlReceivables;
			public decimal ReceivablesLimit { get; set; } = receivablesLimit;
			public bool IsDefault { get; set; } = isDefault;
			public DateOnly? ContractDate { get; set; } = contractDate;
			public string? Description { get; set; } = description;
			public DateOnly? BonusCardValidPeriodStart { get; set; } = bonusCardValidPeriodStart;
			public DateOnly? BonusCardValidPeriodEnd { get; set; } = bonusCardValidPeriodEnd;
			public bool BonusCardCanceled { get; set; } = bonusCardCanceled;
			public bool ExportedToDiscountServer { get; set; } = exportedToDiscountServer;
			public byte[]? TS { get; set; } = ts;

            /// <summary>
            /// Answers only six names, for example "ContractCacheCurrCode". Every other name
            /// returns null, with no extension fallback, unlike the partner row.
            /// </summary>
            public object? GetReferenceValue(string name)
            {
                return name switch
                {
                    ContractCache + nameof(Contract) => Contract,
                    ContractCache + nameof(Caption) => Caption,
                    ContractCache + nameof(CurrCode) => CurrCode,
                    ContractCache + nameof(PriceType) => PriceType,
                    ContractCache + nameof(ReceivablesLimit) => ReceivablesLimit,
                    ContractCache + nameof(ContractDate) => ContractDate,
                    _ => null
                };
			}
        }

        /// <summary>
        /// An immutable account entry built through its JsonConstructor. IsDefault is stored as
        /// given, and nothing here enforces a single default per partner.
        /// </summary>
        public class SettlementAccountRow
        {
            public string SettlAccount { get; }
            public string Caption { get; }
            public bool IsDefault { get; }

            [JsonConstructor]
            public SettlementAccountRow(string settlAccount, string caption, bool isDefault)
            {
                SettlAccount = settlAccount;
                Caption = caption;
                IsDefault = isDefault;
            }
        }
    }
}

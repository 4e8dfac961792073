/*
 * Holds one instance of each trade cache definition as a get-only property, created together with
 * the service. Callers of the same service instance share these objects. Clear empties them all at
 * once, and the cache objects themselves are never replaced, so references that callers hold stay
 * valid after a reset.
 */
namespace QuataVik.SME.Trade.UI.Cache
{
	public class TradeCacheService
	{
		/// <summary>
		/// Empties each cache through its own Clear, one after another. A cache added later as a
		/// new property must also be listed here, or it keeps its rows when this method runs.
		/// </summary>
		public void Clear()
		{
			AccountInBank.Clear();
			Cash.Clear();
			CashierShift.Clear();
			Country.Clear();
			StandardComments.Clear();
			Producer.Clear();
			SubstituteItemsGroup.Clear();			
			Storage.Clear();
			Employee.Clear();
			MTGroup.Clear();
			Material.Clear();
			MaterialExtensions.Clear();
			PartnerGood.Clear();
			PartnerGroup.Clear();
			PriceType.Clear();
			PropertyList.Clear();
			Property.Clear();
			QntUnit.Clear();
			Partner.Clear();
			PartnerExtensions.Clear();
			Discount.Clear();
			DiscountGroup.Clear();
			Segment.Clear();
			MTFavoriteGroup.Clear();
			MTFavorite.Clear();
			CurrentPrices.Clear();
		}

		/// <summary>
		/// Each property is get-only with an initializer, so its cache object lives exactly as long
		/// as this service instance.
		/// </summary>
		public AccountInBankCache AccountInBank { get; } = new();

		public CashCache Cash { get; } = new();

		public CashierShift CashierShift { get; } = new();

		public CountryCache Country { get; } = new();

		public StandardCommentsCache StandardComments { get; } = new();

		public ProducerCache Producer { get; } = new();

		public SubstituteItemsGroupCache SubstituteItemsGroup { get; } = new();

		public StorageCache Storage { get; } = new();

		public EmployeeCache Employee { get; } = new();

		public MTGroupCache MTGroup { get; } = new();

		public MaterialCache Material { get; } = new();

		public MaterialExtensionsCache MaterialExtensions { get; } = new();

		public PartnerGoodCache PartnerGood { get; } = new();

		public PartnerGroupCache PartnerGroup { get; } = new();

		public PriceTypeCache PriceType { get; } = new();

		public PropertyListCache PropertyList { get; } = new();

		public PropertyCache Property { get; } = new();

		public QntUnitCache QntUnit { get; } = new();

		public PartnerCache Partner { get; } = new();

		public PartnerExtensionsCache PartnerExtensions { get; } = new();

		public DiscountCache Discount { get; } = new();

		public DiscountGroupCache DiscountGroup { get; } = new();

		public SegmentCache Segment { get; } = new();

		public MTFavoriteGroupCache MTFavoriteGroup { get; } = new();

		public MTFavoriteCache MTFavorite { get; } = new();

		public CurrentPricesCache CurrentPrices { get; } = new();
	}
}

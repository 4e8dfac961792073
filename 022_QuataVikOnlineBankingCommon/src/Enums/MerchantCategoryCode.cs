namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Merchant categories numbered consecutively from 0 (Airlines) to 19 (Service). There is no
/// explicit underlying type, so the enum is stored as int.
/// </summary>
public enum MerchantCategoryCode
{
    Airlines = 0,

    CarRental = 1,

    HotelsAndLodging = 2,

    TaxisAndLimousines = 3,

    Restaurants = 4,

    FastFoodRestaurants = 5,

    Supermarkets = 6,

    AutomatedFuelDispensers = 7,

    ServiceStations = 8,

    Doctors = 9,

    Dentists = 10,

    Hospitals = 11,

    FoodStore = 12,

    ClothingStore = 13,

    TravelAgency = 14,

    BuildingMaterialsStore = 15,

    GeneralStore = 16,

    ApparelAndAccessoriesStore = 17,

    JewelryStore = 18,

    Service = 19,
}

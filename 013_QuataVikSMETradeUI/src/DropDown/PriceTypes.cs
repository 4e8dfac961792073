/*
 * Two price-type drop-downs that build their columns from their data providers and return a row's
 * code as the value with its caption as comment. PriceTypes passes its currency code to the
 * provider each time parameters are applied. PriceTypesExtended passes five flags instead, and
 * these choose which extra price rows the provider includes.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common.Parameters;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DropDown
{
  /// <summary>
  /// Типы цен справочника "Цены"
  /// </summary>
  [DropDown(Trade.Common.SmartEnums.DropDownTypeSE.PriceTypesConst)]
  public class PriceTypes : DropDownView<PriceTypeDataProvider.DataRow, PriceTypeDataProvider.Param>
  {
    /// <summary>
    /// Defaults to an empty string when no currency is given, and goes to the provider unchanged.
    /// </summary>
    private readonly string _currCode;

    public PriceTypes(string currCode = "")
    {
      _currCode = currCode;
      DataProvider = new PriceTypeDataProvider();
      FillColumnsFromDataProvider();
    }

    #region Overridden Members

    public override string Caption => CommonResources.PriceListTypes;

    protected override void ApplyParametersToDataProvider()
    {
      ParametersProvider.CurrCode = _currCode;
    }

    public override ReloadMode ReloadMode => ReloadMode.Always;

    /// <summary>
    /// Both price-type views report a value length of 2.
    /// </summary>
    public override short ValueMemberLength() => 2;

    public override string ValueMember(int index) => Data[index].Code;

    public override string CommentMember(int index) => Data[index].Caption;
    #endregion
  }

  /// <summary>
  /// Типы цен справочника "Цены" расширен для отображения подобные параметрами цен остатков и партий
  /// </summary>
  public class PriceTypesExtended : DropDownView<PriceTypesDataProvider.DataRow, PriceTypesDataProvider.Param>
  {
    /// <summary>
    /// Отображать себестоимость 
    /// </summary>
    private bool _showPrimeCostRows;

    /// <summary>
    /// Отображать цены поступления 
    /// </summary>
    private bool _showPurchasePriceRow;

    /// <summary>
    /// Отображать отпускная цена 
    /// </summary>
    private bool _showSalePriceRow;

    /// <summary>
    /// Отображать отпускная цена в доступности онлайн списания 
    /// </summary>
    private bool _showRetailAvailabilityPriceRow;

    /// <summary>
    /// Отображать цены товара со скидкой 
    /// </summary>
    private bool _showDiscountPriceRow;

    public PriceTypesExtended(bool showPrimeCostRows = false, bool showPurchasePriceRow = false, bool showSalePriceRow = false,
      bool showRetailAvailabilityPriceRow = false, bool showDiscountPriceRow = false)
    {
      // The extended provider gets its own trade client from TradeSettings, unlike PriceTypes,
      // whose provider is created without arguments.
      DataProvider = new PriceTypesDataProvider(TradeSettings.CreateTradeClient());
      FillColumnsFromDataProvider();

      // The flags are stored after the columns are built; only ApplyParametersToDataProvider reads
      // them.
      _showDiscountPriceRow = showDiscountPriceRow;
      // Prime-cost rows need both the caller's request and the parameters service allowing goods
      // cost in reports and documents; if either is false the flag is false.
      _showPrimeCostRows = showPrimeCostRows && Settings.ParametersService.ShowGoodsCostInReportsAndDocs();
      _showPurchasePriceRow = showPurchasePriceRow;
      _showRetailAvailabilityPriceRow = showRetailAvailabilityPriceRow;
      _showSalePriceRow = showSalePriceRow;
    }
    #region Overridden Members

    public override ReloadMode ReloadMode => ReloadMode.Always;

    public override short ValueMemberLength() => 2;

    public override string ValueMember(int index) => Data[index].Code;

    public override string CommentMember(int index) => Data[index].Caption;

    /// <summary>
    /// Hands all five stored flags to the provider, which decides which extra price rows to add.
    /// </summary>
    protected override void ApplyParametersToDataProvider()
    {
      ParametersProvider.ShowPurchasePriceRow = _showPurchasePriceRow;
      ParametersProvider.ShowSalePriceRow = _showSalePriceRow;
      ParametersProvider.ShowRetailAvailabilityPriceRow = _showRetailAvailabilityPriceRow;
      ParametersProvider.ShowPrimeCostRows = _showPrimeCostRows;
      ParametersProvider.ShowDiscountPriceRow = _showDiscountPriceRow;
    }
    #endregion
  }
}

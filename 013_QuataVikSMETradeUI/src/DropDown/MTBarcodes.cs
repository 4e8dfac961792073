/*
 * Shows item barcodes in a drop-down, with columns taken from MTBarCodeDataProvider.
 * ShowBarCodeFirst picks one of two modes. When it is true, the value is the barcode (length 20)
 * and the comment is the item code. When it is false, the value is the quantity unit (length 3),
 * the comment is the unit caption or brief name depending on IsShowQntUnitCaption, and rows are
 * sorted by MTCode. In both modes the key is the barcode.
 */
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Common;
using static QuataVik.SME.Trade.UI.DropDownDataProvider.MTBarCodeDataProvider;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DropDown;

/// <summary>
/// Штрих-коды номенклатуры
/// </summary>
public class MTBarCodes : DropDownView<DataRow, Param>
{
    public bool ShowBarCodeFirst { get; set; }
    //показывать колонку с наименованием единицы измерения краткое или полное наименование
    //true - полное наименование, false - краткое наименование
    public bool IsShowQntUnitCaption { get; set; }

    public bool IsShowOnlyInclInPriceList { get; set; }

    public bool ShowAlsoMTQntUnitsEmptyBarCodes { get; set; }

    /// <summary>
    /// Column order, visibility and sorting come from the arguments, not the properties, so
    /// changing the properties later alters the value and comment but not the layout.
    /// </summary>
    public MTBarCodes(bool isShowQntUnitCaption, bool showBarCodeFirst
                        , bool isShowOnlyInclInPriceList = false, bool showAlsoMTQntUnitsEmptyBarCodes = false)
    {
        IsShowQntUnitCaption = isShowQntUnitCaption;
        ShowBarCodeFirst = showBarCodeFirst;
        IsShowOnlyInclInPriceList = isShowOnlyInclInPriceList;
        ShowAlsoMTQntUnitsEmptyBarCodes = showAlsoMTQntUnitsEmptyBarCodes;
        DataProvider = new MTBarCodeDataProvider();
        FillColumnsFromDataProvider();

        //перемещаем колонку БарКода в 1ую позицию если он первый
        if (showBarCodeFirst)
            Columns.Move("BarCode", 0);

        if (!isShowOnlyInclInPriceList)
        {
            // The price-list flag column is shown only when the list is limited to items included
            // in the price list.
            Columns["MTShowInPriceList"].Visible = false;
        }

        if(!showBarCodeFirst)
        {
            Columns.AddSorting("MTCode", false);
        }
    }

    public override string Caption => CommonResources.BarCodes;

    public override string HelpId
    {
        get { return "Purchases_Lists_Productsandservicessublist_ProductsandservicesBarCodes"; }
    }

    protected override void ApplyParametersToDataProvider()
    {
        // Only these two flags go to the provider; ShowBarCodeFirst and IsShowQntUnitCaption act
        // on the view alone.
        ParametersProvider.IsShowOnlyInclInPriceList = IsShowOnlyInclInPriceList;
        ParametersProvider.ShowAlsoMTQntUnitsEmptyBarCodes = ShowAlsoMTQntUnitsEmptyBarCodes;
    }

    public override ReloadMode ReloadMode => ReloadMode.ReloadAlways;

    /// <summary>
    /// Matches ValueMember: 3 characters for a unit code, 20 for a barcode.
    /// </summary>
    public override short ValueMemberLength()
    {
        if (!ShowBarCodeFirst)
            return 3;
        else
            return 20;
    }

    public override string ValueMember(int index)
    {
        if (!ShowBarCodeFirst)
            return Data[index].QntUnit;
        else
            return Data[index].BarCode;
    }

    public override string CommentMember(int index)
    {
        if (ShowBarCodeFirst)
        {
            return Data[index].MTCode;
        }
        else
        {
            return IsShowQntUnitCaption ? Data[index].QntUnitCaption : Data[index].QntUnitBrief;
        }
    }

    public override bool KeyMemberSupported => true;

    /// <summary>
    /// The key stays the barcode even when the value shown is the unit.
    /// </summary>
    public override object KeyMember(int index)
    {
        return Data[index].BarCode;
    }
}

/*
 * Runs a dialog for setting how many label units equal one unit of an item, and previews the
 * item's price in label units. The constructor builds three groups: the editable coefficient, an
 * information note, and a read-only preview with a price-type drop-down. Picking a price type
 * fetches that item's price from the trade service into the sale-price box, and divides it by the
 * coefficient for the unit-price box. Editing the coefficient only recomputes the unit price from
 * the sale price already shown, with no new fetch.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.UI.DropDown;
using DevExpress.Xpf.Core;
using System.Linq;
using System.Windows;

namespace QuataVik.SME.Trade.UI.OtherWindows;

public class LabelPriceDialogWindow : DialogWindow
{
    /// <summary>
    /// Shown as "1 &lt;item unit&gt; = Coeff &lt;label unit&gt;", starting from the labelCoeff
    /// argument; it is public, so code outside the window can read it.
    /// </summary>
    public PopupCalcEditExt Coeff;
    private DropDownControl _priceType;
    private PopupCalcEditExt _salePrice;
    private PopupCalcEditExt _unitPrice;
    /// <summary>
    /// Item id; it is fixed at construction and used for every price lookup.
    /// </summary>
    private readonly int _id;

    public LabelPriceDialogWindow(int id, string unitCode, string labelUnit, decimal labelCoeff, Window owner) : base(null)
    {
        Name = nameof(LabelPriceDialogWindow);
        Caption = Common.Resources.UnitPriceCalcExample;
        _id = id;
        Owner = owner;

        var coeffGr = AddHorizontalLayoutGroup();
        AddStoreValuesButton(coeffGr);
        Coeff = AddNumericControl(coeffGr, "Coeff", $"1 {TradeSettings.TradeCacheService.QntUnit.GetItem(unitCode)?.Brief} = ", 19, 10);
        Coeff.EditValue = labelCoeff;
        // The coefficient handler runs after EditValue is first set here, so setting labelCoeff
        // does not trigger a recompute while the price boxes are still unbuilt.
        Coeff.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(LabelPriceDialogCoeff_EditValueChanged).Handler;
        AddTextBlock(coeffGr, $" {TradeSettings.TradeCacheService.QntUnit.GetItem(labelUnit)?.Brief}");
        
        var captionGr = AddHorizontalLayoutGroup();
        captionGr.Padding = new Thickness(12);
        captionGr.Children.Add(new DXImage
        {
            Width = 16, Height = 16,
            Source = ImageService.GetImage("information_16.svg"),
            Margin = new Thickness(0, -6, 0, 0)
        });
        captionGr.Children.Add(new System.Windows.Controls.TextBlock
        {
            Text = Common.Resources.LabelPriceCalcText,
            Foreground = Core.UI.Constants.ColorsAS.Foreground.BlueBrush,
            TextWrapping = TextWrapping.Wrap,
            FontWeight = FontWeights.Thin,
            Margin = new Thickness(0, -6, 0, 0)
        });
        
        var priceGr = AddVerticalLayoutGroup(null, DevExpress.Xpf.LayoutControl.LayoutGroupView.GroupBox, Common.Resources.LabelPricePreview);
        _priceType = AddDropDownControl(priceGr, "PriceType", QuataVik.SME.Common.Resources.PriceListType, new PriceTypes(""), false, false, true, true);
        // Each change of the price type calls the service again; nothing is cached between
        // selections.
        _priceType.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(LabelPriceType_EditValueChanged).Handler;
        var saleGr = AddHorizontalLayoutGroup(priceGr);
        _salePrice = AddNumericControl(saleGr, "SalePrice", QuataVik.SME.Common.Resources.MTTAccSalePrice, 16, 2);
        // The sale price is filled only by the handlers below, so it is made read-only.
        _salePrice.IsReadOnly = true;
        AddTextBlock(saleGr, $" / 1 {TradeSettings.TradeCacheService.QntUnit.GetItem(unitCode)?.Brief}");
        var unitGr = AddHorizontalLayoutGroup(priceGr);
        _unitPrice = AddNumericControl(unitGr, "UnitPrice", $"{QuataVik.SME.Common.Resources.Unit} {Common.Resources.PriceLowerCase}", 16, 2);
        _unitPrice.IsReadOnly = true;
        AddTextBlock(unitGr, $" / 1 {TradeSettings.TradeCacheService.QntUnit.GetItem(labelUnit)?.Brief}");
    }
    
    private void LabelPriceType_EditValueChanged(object? sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
    {
        if (!string.IsNullOrWhiteSpace(_priceType.Code))
        {
            // Only the selected type code is requested, and the first entry of the result is used
            // as its price.
            var prices = TradeSettings.CreateTradeClient().CommonServices.GetMTPricesByTypesAndBaseUnit(_id, [_priceType.Code]);
            _salePrice.EditValue = prices.FirstOrDefault().Value.Price.RoundAs(2);
            // A zero coefficient shows a unit price of 0 rather than dividing by zero. For
            // example, a price of 120 with coefficient 12 shows 120.00 and 10.00.
            if (Coeff.Value != 0)
                _unitPrice.EditValue = (prices.FirstOrDefault().Value.Price * 1 / Coeff.Value).RoundAs(2);
            else
                _unitPrice.EditValue = 0m;
        }
        else
        {
            // Clearing the price type resets both preview boxes to zero.
            _salePrice.EditValue = 0m;
            _unitPrice.EditValue = 0m;
        }
    }

    private void LabelPriceDialogCoeff_EditValueChanged(object? sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
    {
        // This divides the sale price as displayed, already rounded to two places. For example,
        // 99.99 with coefficient 3 gives 33.33.
        if (Coeff.Value != 0)
            _unitPrice.EditValue = (_salePrice.Value * 1 / Coeff.Value).RoundAs(2);
        else
            _unitPrice.EditValue = 0m;
    }
}

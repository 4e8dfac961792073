/*
 * Edits a price type: a code with a next-number button, a name, a currency, a rounding degree and
 * a VAT-inclusion flag. New records get a default currency, Round10 rounding and the VAT flag
 * checked after the base load. The code is read-only in edit mode. The currency becomes read-only
 * once the record reports that the type is used in contracts or in prices.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;
using Ardalis.SmartEnum;
using System.Windows;
using Currency = QuataVik.SME.Core.UI.DropDowns.Currency;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Directory;


[DirectoryWindow(Trade.Common.SmartEnums.DirectoryTypeSE.PriceTypeConst)]
public class PriceTypeDialogWindow : DirectoryDialogWindow<PriceType>
{
    private DropDownControl _curr = null;

    private DropDownControl _roundDegree = null;

    private CheckEditExt _isWithInVAT = null;

    public PriceTypeDialogWindow(DialogWindowMode mode, Window owner = null) : base(mode, owner)
    {
    }

    public PriceTypeDialogWindow(PriceType directory, DialogWindowMode mode = DialogWindowMode.NewMode, Window owner = null) : base(directory, mode, owner)
    {
    }

    protected override void ConstructUI()
    {
        // Unlike the other dialogs in this folder, the base ConstructUI runs before this dialog
        // adds its controls.
        base.ConstructUI();
        _code = AddButtonEditControl(Definition.Fields["Code"]);
        _code.AllowMagicButton = true;
        _code.MagicToolTip = CommonResources.CodeNextNumbers;
        _code.MagicClick += new ButtonEditExt.MagicClickEventHandler(base.Code_MagicClick);
        // The name control is not kept in a field; nothing in this class reads it back.
        AddStringControl(Definition.Fields["Name"]);
        _curr = AddDropDownControl(Definition.Fields["Curr"], new Currency());
        _roundDegree = AddSmartEnumDropDownControl(Definition.Fields["RoundDegree"]);
        _isWithInVAT = AddBooleanControl(Definition.Fields["IsWithInVAT"]);
    }

    protected override void LoadDataToControls()
    {
        base.LoadDataToControls();
        // Defaults are applied only in new mode; copy and edit modes keep the loaded currency,
        // rounding and flag.
        if (base.Mode == DialogWindowMode.NewMode)
        {
            _curr.Code = "AMD";
            _roundDegree.Code = RoundDegreesSE.Round10.Value;
            _isWithInVAT.IsChecked = true;
        }
    }

    protected override void SetControlsReadOnlyInner()
    {
        base.SetControlsReadOnlyInner();
        _code.IsReadOnly = base.Mode == DialogWindowMode.EditMode;
        // Either usage flag locks the currency. Example: a type already referenced by a price row
        // keeps its currency even though its other fields stay editable.
        _curr.IsReadOnly = base.Directory.PriceTypeExistenceIntoContracts || base.Directory.PriceTypeExistenceIntoPrices;
    }
}

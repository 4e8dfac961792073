/*
 * Edits one entry in a property's value list, keyed by the parent property (DestCode) and a code.
 * Choosing a property, or the base asking for the next code, fills the code from that property's
 * NextProperty in the property cache. After saving, the grid updates only the row with the
 * (DestCode, Code) key. After each new save the name is cleared for the next entry.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Trade.Client;
using static QuataVik.SME.Trade.Client.Data.Directories.PropertyListDataProvider.DataRow;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.UI.DropDown;
using System.Windows;
using PropertyList = QuataVik.SME.Trade.Common.Models.Directories.PropertyList;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Directory;


[DirectoryWindow(Trade.Common.SmartEnums.DirectoryTypeSE.PropertyListConst)]
public class PropertyListDialogWindow : DirectoryDialogWindow<PropertyList>
{
    private TextEditExt _name = null;

    private DropDownControl _destCode = null;

    /// <summary>
    /// When true, the property picker is read-only even outside edit mode. It is set from outside
    /// this class.
    /// </summary>
    public bool IsFilteredProperty
    {
        get;
        set;
    }

    protected override bool ViewModeIsWithNext => true;

    public PropertyListDialogWindow(DialogWindowMode mode, Window owner = null) : base(mode, owner)
    {
    }

    /// <summary>
    /// With a record supplied, the default mode is NewModeWithNext.
    /// </summary>
    public PropertyListDialogWindow(PropertyList directory, DialogWindowMode mode = DialogWindowMode.NewModeWithNext, Window owner = null) : base(directory, mode, owner)
    {
    }

    protected override void ConstructUI()
    {
        _destCode = AddDropDownControl(Definition.Fields["DestCode"], new Properties());
        _destCode.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(DestCode_EditValueChanged);
        _code = AddButtonEditControl(Definition.Fields["Code"]);
        _code.AllowMagicButton = true;
        _code.MagicToolTip = CommonResources.CodeNextNumbers;
        _code.MagicClick += new ButtonEditExt.MagicClickEventHandler(base.Code_MagicClick);
        _name = AddStringControl(Definition.Fields["Name"]);
    }

    protected override void SetControlsReadOnlyInner()
    {
        base.SetControlsReadOnlyInner();
        // In edit mode both key parts, DestCode and Code, are locked.
        _destCode.IsReadOnly = base.Mode == DialogWindowMode.EditMode || IsFilteredProperty;
        _code.IsReadOnly = base.Mode == DialogWindowMode.EditMode;
    }

    protected override void LoadDataToControls()
    {
        base.LoadDataToControls();
        if (base.Mode == DialogWindowMode.NewModeWithNext)
        {
            // In next-entry mode focus starts on the code when it is empty, otherwise on the name.
            base.SetFocusOnActivation = (string.IsNullOrWhiteSpace(_code.Text) ? _code : _name);
        }
    }

    protected override void OnNewAfterSave()
    {
        base.OnNewAfterSave();
        _name.Text = "";
    }

    protected override void UpdateDataViewPanel(DataViewPanel dvp)
    {
        MTPropertyListRowKey newRowKey = new MTPropertyListRowKey
        {
            DestCode = base.Directory.DestCode,
            Code = base.Directory.Code
        };
        dvp.Update(newRowKey);
    }

    /// <summary>
    /// Next-code requests from the base are answered from the chosen property's NextProperty
    /// instead of any general numbering.
    /// </summary>
    protected override void SetNextCode()
    {
        GetNextPropertyNumberByDestCode();
    }

    private void DestCode_EditValueChanged(object sender, RoutedEventArgs e)
    {
        GetNextPropertyNumberByDestCode();
    }

    private void GetNextPropertyNumberByDestCode()
    {
        // The code becomes empty when no property is chosen, when the cache has no row for it, or
        // when its NextProperty is null.
        _code.EditValue = TradeSettings.TradeCacheService.Property.GetItem(_destCode.Code, false)?.NextProperty ?? string.Empty;
    }
}

/*
 * Edits a property record with a code, which has a next-number button, and a name. The code is
 * read-only in edit mode, where the name takes focus. In new mode the record's NextProperty is
 * seeded after the base load. PropertyListDialogWindow later reads NextProperty from the property
 * cache to prefill list codes.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Trade.Common.Models.Directories;
using System.Windows;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Directory;


[DirectoryWindow(Trade.Common.SmartEnums.DirectoryTypeSE.PropertyConst)]
public class PropertyDialogWindow : DirectoryDialogWindow<Property>
{
    private TextEditExt _name = null;

    public PropertyDialogWindow(DialogWindowMode mode, Window owner = null) : base(mode, owner)
    {
    }

    public PropertyDialogWindow(Property directory, DialogWindowMode mode = DialogWindowMode.NewMode, Window owner = null) : base(directory, mode, owner)
    {
    }

    protected override void ConstructUI()
    {
        _code = AddButtonEditControl(Definition.Fields["Code"]);
        _code.AllowMagicButton = true;
        _code.MagicToolTip = CommonResources.CodeNextNumbers;
        _code.MagicClick += new ButtonEditExt.MagicClickEventHandler(base.Code_MagicClick);
        _name = AddStringControl(Definition.Fields["Name"]);
    }

    protected override void SetControlsReadOnlyInner()
    {
        base.SetControlsReadOnlyInner();
        _code.IsReadOnly = base.Mode == DialogWindowMode.EditMode;

        if (Mode == DialogWindowMode.EditMode)
            SetFocusOnActivation = _name;
    }

    protected override void LoadDataToControls()
    {
        base.LoadDataToControls();
        // Only new mode seeds NextProperty; the other modes leave it as loaded.
        if (base.Mode == DialogWindowMode.NewMode)
        {
            // The seed is produced by NextDocNum from a four-character string of zeros, with a
            // length argument of 4.
            base.Directory.NextProperty = new string('0', 4).NextDocNum(4);
        }
    }
}

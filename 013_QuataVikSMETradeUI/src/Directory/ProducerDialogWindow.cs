/*
 * Edits a producer record with a code, which has a next-number button, and a name. In edit mode
 * the code is read-only and the name control is set to take focus. That focus is assigned both
 * while the UI is built and again when read-only states are applied. Loading defers entirely to
 * the base class.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Trade.Common.Models.Directories;
using System.Windows;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Directory;


[DirectoryWindow(Trade.Common.SmartEnums.DirectoryTypeSE.ProducersConst)]
public class ProducerDialogWindow : DirectoryDialogWindow<QuataVik.SME.Trade.Common.Models.Directories.Producers>
{
    private TextEditExt _name = null;

    public ProducerDialogWindow(DialogWindowMode mode, Window owner = null) : base(mode, owner)
    {
    }

    public ProducerDialogWindow(Producers directory, DialogWindowMode mode = DialogWindowMode.NewMode, Window owner = null) : base(directory, mode, owner)
    {
    }

    protected override void ConstructUI()
    {
        // Unlike PartnerGroupDialogWindow, this ConstructUI never calls the base implementation.
        _code = AddButtonEditControl(Definition.Fields["Code"]);
        _code.AllowMagicButton = true;
        _code.MagicToolTip = CommonResources.CodeNextNumbers;
        _code.MagicClick += new ButtonEditExt.MagicClickEventHandler(base.Code_MagicClick);
        _name = AddStringControl(Definition.Fields["Name"]);
        if (base.Mode == DialogWindowMode.EditMode)
        {
            base.SetFocusOnActivation = _name;
        }
    }
    protected override void SetControlsReadOnlyInner()
    {
        base.SetControlsReadOnlyInner();
        // In edit mode the code is locked; the name remains the only field left to change.
        _code.IsReadOnly = base.Mode == DialogWindowMode.EditMode;

        if (Mode == DialogWindowMode.EditMode)
            SetFocusOnActivation = _name;
    }

    protected override void LoadDataToControls()
    {
        base.LoadDataToControls();
    }
}

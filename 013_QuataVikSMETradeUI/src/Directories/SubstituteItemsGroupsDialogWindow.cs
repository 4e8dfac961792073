/*
 * Edits a substitute-items group made of a code and a name. The code field carries a button that
 * Code_MagicClick handles to offer the next number. When copying, the code is locked and focus
 * starts on the name.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common.Models.Directories;
using System.Windows;
using QuataVik.SME.Common.PersistableObject;

namespace QuataVik.SME.Trade.UI.Directories
{
  [DirectoryWindow(Trade.Common.SmartEnums.DirectoryTypeSE.SubstituteItemsGroupsConst)]
  public class SubstituteItemsGroupsDialogWindow : DirectoryDialogWindow<SubstituteItemsGroups>
  {
    TextEditExt _name;

    public SubstituteItemsGroupsDialogWindow(DialogWindowMode mode, Window owner = null)
      : base(mode, owner)
    {
    }

    public SubstituteItemsGroupsDialogWindow(SubstituteItemsGroups directory, DialogWindowMode mode = DialogWindowMode.EditMode, Window owner = null) :
      base(directory, mode, owner)
    {
    }
    
    protected override void ConstructUI()
    {
      // Создаём элементы на форме
      _code = AddButtonEditControl((Definition.Fields["Code"]));
      // The magic button is enabled with its tooltip before the click handler is attached.
      _code.AllowMagicButton = true;
      _code.MagicToolTip = QuataVik.SME.Common.Resources.CodeNextNumbers;
      _code.MagicClick += new ButtonEditExt.MagicClickEventHandler(Code_MagicClick);
      _name = AddStringControl(Definition.Fields["Name"], false);

      // In copy mode the code cannot be typed, so focus goes straight to the name.
      if (Mode == DialogWindowMode.CreateCopyMode)
        SetFocusOnActivation = _name;
    }

    protected override void SetControlsReadOnlyInner()
    {
      base.SetControlsReadOnlyInner();
      _code.IsReadOnly = Mode == DialogWindowMode.CreateCopyMode;
    }
  }
}

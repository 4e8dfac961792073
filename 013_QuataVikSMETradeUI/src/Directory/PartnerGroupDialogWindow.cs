/*
 * Edits a partner group record with a code that has a next-number button, a name, and a parent
 * group picked from a drop-down fed by the partner-group view. In edit mode, or when no mode is
 * set, loading remembers the stored parent and code and shows the parent's code looked up in the
 * partner-group cache. On save, the typed or the remembered values are used depending on the mode.
 * Validation asks the user to confirm when a stored group still has partners listed under its
 * code. Afterwards the grid is either updated through the base class or fully refreshed, depending
 * on whether the parent or code changed.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.UI.DropDown;
using System;
using System.Collections.Generic;
using System.Windows;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Directory;


[DirectoryWindow(Trade.Common.SmartEnums.DirectoryTypeSE.PartnerGroupConst)]
public class PartnerGroupDialogWindow : DirectoryDialogWindow<PartnerGroup>
{
    private TextEditExt _name = null;

    private DropDownControl _parent = null;

    /// <summary>
    /// Parent value as stored when the dialog loaded in edit or no mode. It becomes the saved
    /// parent in every mode other than new, copy and edit, and it is compared in
    /// UpdateDataViewPanel.
    /// </summary>
    private string _parentOld;

    /// <summary>
    /// Code as loaded in edit or no mode. Outside new and copy mode it is saved as Code, while the
    /// typed text goes to NewCode.
    /// </summary>
    private string _codeOld;

    public PartnerGroupDialogWindow(DialogWindowMode mode, Window owner = null) : base(mode, owner)
    {
    }

    public PartnerGroupDialogWindow(PartnerGroup directory, DialogWindowMode mode = DialogWindowMode.NewMode, Window owner = null) : base(directory, mode, owner)
    {
    }

    protected override void ConstructUI()
    {
        _code = AddButtonEditControl(Definition.Fields["Code"]);
        _code.AllowMagicButton = true;
        _code.MagicToolTip = CommonResources.CodeNextNumbers;
        _code.MagicClick += new ButtonEditExt.MagicClickEventHandler(base.Code_MagicClick);
        _name = AddStringControl(Definition.Fields["Name"]);
        _parent = AddDropDownControl(Definition.Fields["Parent"], new PartnerGroups());
        // In edit mode the name control gets focus on activation; other modes keep the base class
        // choice.
        if (base.Mode == DialogWindowMode.EditMode)
        {
            base.SetFocusOnActivation = _name;
        }
        base.ConstructUI();
    }

    protected override void LoadDataToControls()
    {
        base.LoadDataToControls();
        // The stored Parent is resolved through the cache and the drop-down receives the cache
        // row's Code. A blank parent, or one missing from the cache, leaves the drop-down empty.
        // In new and copy modes the stored Parent is put into the drop-down as is.
        if (base.Mode == DialogWindowMode.EditMode || base.Mode == DialogWindowMode.None)
        {
            _parentOld = base.Directory.Parent;
            _codeOld = base.Directory.Code;
            string code = string.Empty;
            if (!string.IsNullOrWhiteSpace(base.Directory.Parent))
            {
                PartnerGroupCacheRow? parent = TradeSettings.TradeCacheService.PartnerGroup.GetItem(base.Directory.Parent, false);
                if (parent != null)
                {
                    code = parent.Code;
                }
            }
            _parent.Code = code;
            return;
        }
        _parent.Code = base.Directory.Parent;
    }

    protected override void FillDocument()
    {
        base.FillDocument();
        base.Directory.NewCode = _code.Text.Trim();
        // Example: in edit mode a code loaded as "A1" and retyped as "B2" saves Code "A1" and
        // NewCode "B2". In new mode both get "B2", and _codeOld is never read.
        base.Directory.Code = base.Mode == DialogWindowMode.NewMode || base.Mode == DialogWindowMode.CreateCopyMode ? _code.Text.Trim() : _codeOld.Trim();
        // New, copy and edit modes take the drop-down value; every other mode keeps the parent
        // captured at load.
        base.Directory.Parent = base.Mode == DialogWindowMode.NewMode || base.Mode == DialogWindowMode.CreateCopyMode || base.Mode == DialogWindowMode.EditMode ? (_parent.Code.Trim()) : _parentOld.Trim();
    }

    protected override void DialogValidation(DialogWindowValidationArgs args)
    {
        try
        {
            // Only records already in the database are checked. If the partner cache lists any
            // partners for this code, a Yes/No question defaulting to No is shown, and answering
            // No blocks the save without calling the base validation.
            if (base.Directory.StoredInDb)
            {
                IReadOnlyList<PartnerCacheRow> users = TradeSettings.TradeCacheService.Partner.GetPartnersList(base.Directory.Code);
                if (users != null && users.Count > 0 && QuataVik.SME.Core.UI.MessageBox.Show(QuataVik.SME.Trade.Common.Resources.PartnerBelongToPartGroup, QuataVik.SME.Trade.Common.Resources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No)
                {
                    args.isValid = false;
                    return;
                }
            }
            base.DialogValidation(args);
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex);
            args.isValid = false;
        }
    }

    protected override void UpdateDataViewPanel(DataViewPanel dvp)
    {
        // The base row update is used only when both the parent and the code (NewCode) match their
        // load-time values. Example: renaming "A1" to "B2" fails the match, so the whole panel is
        // refreshed instead.
        if (_parentOld == base.Directory.Parent && _codeOld == base.Directory.NewCode)
        {
            base.UpdateDataViewPanel(dvp);
        }
        else
        {
            dvp.Refresh(false);
        }
    }
}

/*
 * CPA-code card window: closes the generic base card over CPACodes and tags it with the CPA
 * classifier directory-type constant; it declares only constructors.
 */
using System.Windows;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Trade.Common.Models.Directories;

namespace QuataVik.SME.Trade.UI.Directories;

/// <summary>
/// CPA-коды. Карточка.
/// </summary>
[DirectoryWindow(Trade.Common.SmartEnums.DirectoryTypeSE.CPAClassifierConst)]
public class CPACodesWindow : CPACodesBaseDialogWindow<CPACodes>
{
    /// <summary>
    /// Takes no CPACodes instance; the mode and owner go straight to the base.
    /// </summary>
    public CPACodesWindow(DialogWindowMode mode, Window owner = null) : base(mode, owner) { }

    /// <summary>
    /// Hands the given CPACodes to the base and opens in EditMode unless told otherwise.
    /// </summary>
    public CPACodesWindow(CPACodes directory, DialogWindowMode mode = DialogWindowMode.EditMode, Window owner = null) :
        base(directory, mode, owner)
    { }
}

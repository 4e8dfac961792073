/*
 * Describes the trade UI's versions to the shared version management base class. It supplies a
 * minimum service version, the last released version, a change number of 0, the ordered list of
 * known versions, and the upgrade classes found by reflection. The constructor only passes the
 * service provider on to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.VersionManagement;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.SmartEnums;
using Microsoft.Win32;
using CashierDisplayInfo = QuataVik.SME.Trade.UI.CustomUIElements.UserControls.CashierDisplayInfo;

namespace QuataVik.SME.Trade.UI.VersionManagement;

public class UIManager : UIManagerBase
{
    public override Version ServiceMinVersion => new(9, 2, 46);

    public override Version LastReleasedVersion => new(9, 2, 37);

    public override int ChangeNumber => 0;

    /// <summary>
    /// Builds a new list on every read, in ascending order from 9.0.0 to 9.2.37. Its last entry
    /// equals LastReleasedVersion.
    /// </summary>
    public override List<Version> VersionNumbers => new()
    {
        new(9, 0, 0),
        new(9, 0, 1),
        new(9, 0, 2),
        new(9, 0, 3),
        new(9, 0, 4),
        new(9, 0, 5),
        new(9, 0, 6),
        new(9, 0, 7),
        new(9, 0, 8),
        new(9, 0, 9),
        new(9, 0, 10),
        new(9, 0, 11),
        new(9, 1, 0),
        new(9, 1, 1),
        new(9, 1, 2),
        new(9, 1, 3),
        new(9, 1, 4),
        new(9, 1, 5),
        new(9, 2, 0),
        new(9, 2, 1),
        new(9, 2, 2),
        new(9, 2, 3),
        new(9, 2, 4),
        new(9, 2, 5),
        new(9, 2, 6),
        new(9, 2, 7),
        new(9, 2, 8),
        new(9, 2, 9),
        new(9, 2, 10),
        new(9, 2, 11),
        new(9, 2, 12),
        new(9, 2, 13),
        new(9, 2, 14),
        new(9, 2, 15),
        new(9, 2, 16),
        new(9, 2, 17),
        new(9, 2, 18),
        new(9, 2, 19),
        new(9, 2, 20),
        new(9, 2, 21),
        new(9, 2, 22),
        new(9, 2, 23),
        new(9, 2, 24),
        new(9, 2, 25),
        new(9, 2, 26),
        new(9, 2, 27),
        new(9, 2, 28),
        new(9, 2, 29),
        new(9, 2, 30),
        new(9, 2, 31),
        new(9, 2, 32),
        new(9, 2, 33),
        new(9, 2, 34),
        new(9, 2, 35),
        new(9, 2, 36),
        new(9, 2, 37)
    };

    public UIManager(IServiceProvider serviceProvider) : base(serviceProvider)
    {
    }

    public override List<Type> GetChangeTypes()
    {
        // Collects every type in this assembly that derives from UpgradeTo, directly or through
        // another subclass, excluding UpgradeTo itself. A new upgrade class is picked up just by
        // being declared here. GetTypes guarantees no order, so nothing here sorts the steps.
        return Assembly.GetExecutingAssembly().GetTypes()
            .Where(p => p.IsSubclassOf(typeof(UpgradeTo)))
            .ToList();
    }
}

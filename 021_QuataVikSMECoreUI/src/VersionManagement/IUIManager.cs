/*
 * Declares the contract for version upgrades: checking for an upgrade, stepping to the next or
 * previous version, and holding a settable database version and change number beside read-only
 * released and current values.
 */
using QuataVik.SME.Core.UI.UserControls;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Controls;

namespace QuataVik.SME.Core.UI.VersionManagement
{
    public interface IUIManager
    {
        bool CheckUpgrade();
        void LastChangeFunction();

        System.Version GetNextVersion(System.Version versionLogNumber);
        List<Type> GetChangeTypes();

        /// <summary>
        /// Each MethodInfo in the result, keyed by an Int16, matches what ExecuteChange takes with
        /// the same object.
        /// </summary>
        Dictionary<Int16, MethodInfo> GetOrderedChangesMethods(Object upgradeObj);

        List<System.Version> VersionNumbers { get; }
        System.Version VersionInDB { get; set; }
        int ChangeNumberInDB { get; set; }

        System.Version ServiceMinVersion { get; }
        System.Version LastReleasedVersion { get; }
        int ChangeNumber { get; }

        void ExecuteChange(Object upgradeObj, MethodInfo mi);

        System.Version GetPreviousVersion();
    }
}

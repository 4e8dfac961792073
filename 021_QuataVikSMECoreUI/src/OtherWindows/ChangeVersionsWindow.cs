/*
 * Constructing this object shows a modal dialog to view and edit the database version and change
 * number and the UI version and change number. The database values are read from and written
 * through the parameters service. The UI values live in two registry dictionaries keyed by the
 * current login database, so each database keeps its own pair. All the work happens inside the
 * constructor, and nothing is saved unless the dialog is confirmed.
 */
using System;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI.HelpClasses;

namespace QuataVik.SME.Core.UI.OtherWindows;

public class ChangeVersionsWindow
{
    public ChangeVersionsWindow()
    {
        var formChangeVersion = new DialogWindow(null)
        {
            Caption = "Change versions",
            Name = "ChangeDBVersion"
        };
        ((TextEditExt)formChangeVersion.AddStringControl("DBVersion", "DB version", 20)).EditValue = Settings.ParametersService.DBVersionNew();
        ((TextEditExt)formChangeVersion.AddStringControl("DBVersionChangeNum", "DB change number", 20)).EditValue = Settings.ParametersService.DBVersionChangeNum();
        var UIVersion = formChangeVersion.AddStringControl("UIVersion", "UI version", 20);
        // When the current database has no entry in the registry dictionary, the UI field starts
        // empty.
        var UIversions = RegistryHelper.ReadDictionaryFromRegistry("UIVersions");
        if (UIversions.TryGetValue(Settings.LoginService.Database, out var v1))
        {
            ((TextEditExt)UIVersion).EditValue = v1;
        }
        var UIVersionChangeNum = formChangeVersion.AddStringControl("UIVersionChangeNum", "UI change number", 20);
        var UIVersionChangeNums = RegistryHelper.ReadDictionaryFromRegistry("UIVersionChangeNums");
        if (UIVersionChangeNums.TryGetValue(Settings.LoginService.Database, out var v2))
        {
            ((TextEditExt)UIVersionChangeNum).EditValue = v2;
        }
        // Values are written only when the dialog returns true. Cancelling or closing it leaves
        // both the service and the registry unchanged.
        if (Convert.ToBoolean(formChangeVersion.ShowDialog()))
        {
            Settings.ParametersService.DBVersionNew_set(Convert.ToString(formChangeVersion["DBVersion"]));
            // The change number is converted with Convert.ToInt32, so non-numeric text throws
            // here, before either registry dictionary is written.
            Settings.ParametersService.DBVersionChangeNum_set(Convert.ToInt32(formChangeVersion["DBVersionChangeNum"]));

            // The entry is updated when it exists and added otherwise, so saving twice for one
            // database keeps a single key.
            if (UIVersionChangeNums.ContainsKey(Settings.LoginService.Database))
            {
                UIVersionChangeNums[Settings.LoginService.Database] = Convert.ToString(formChangeVersion["UIVersionChangeNum"]);
            }
            else
            {
                UIVersionChangeNums.Add(Settings.LoginService.Database, Convert.ToString(formChangeVersion["UIVersionChangeNum"]));
            }
            // The whole dictionary is written back, so entries for other databases are kept as
            // they were read.
            RegistryHelper.StoreToRegistry("UIVersionChangeNums", UIVersionChangeNums);

            if (UIversions.ContainsKey(Settings.LoginService.Database))
            {
                UIversions[Settings.LoginService.Database] = Convert.ToString(formChangeVersion["UIVersion"]);
            }
            else
            {
                UIversions.Add(Settings.LoginService.Database, Convert.ToString(formChangeVersion["UIVersion"]));
            }
            RegistryHelper.StoreToRegistry("UIVersions", UIversions);
        }
    }
}

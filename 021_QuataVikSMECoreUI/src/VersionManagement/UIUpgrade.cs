/*
 * Runs the UI upgrade inside a modal MultilineProgressWindow whose background work calls
 * TryUpgrade, and reports failures on the window's dispatcher. ShowMultilineProgressWindow must
 * run first, because TryUpgrade and UpgradeVersion read Progress and the two phase labels it
 * prepares. The upgrade walks VersionNumbers from VersionInDB to the last entry and runs each
 * matching upgrade class's changes. It then runs LastChangeFunction and records
 * LastReleasedVersion and ChangeNumber in the registry under the current database name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.Models.Job;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI.ExceptionDispatch;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Core.UI.Progress;
using Microsoft.Extensions.DependencyInjection;

#nullable enable

namespace QuataVik.SME.Core.UI.VersionManagement;

public class UIUpgrade
{
    private readonly IUIManager _uiManager;
    private readonly IParametersService _parametersService;
    private MultilineProgressWindow Progress { get; set; }
    private readonly List<string> _phases = [];

    public UIUpgrade()
    {
        _uiManager = Settings.ServiceProvider.GetRequiredService<IUIManager>();
        _parametersService = Settings.ServiceProvider.GetRequiredService<IParametersService>();
    }

    public void ShowMultilineProgressWindow()
    {
        var currentVerNumIndex = _uiManager.VersionNumbers.IndexOf(_uiManager.VersionInDB);
        _phases.Add(string.Format(Resources.VersionChangeToX, _uiManager.VersionNumbers.Last()));
        _phases.Add(Resources.UpdateLastStage);

        Progress = new MultilineProgressWindow()
        {
            Title = Resources.VersionUpgrade
        };
        Progress.AbortButton.Visibility = Visibility.Collapsed;
        Progress.PreparePrimaryPhases(_phases);
        Progress.BackgroundWorkerDoWork += BackgroundWorkerDoWorkEventHandler;

        ExceptionDispatchHelper.ShowDialogWithExceptionHandling(Progress);
    }

    private void BackgroundWorkerDoWorkEventHandler(object sender, DoWorkEventArgs e)
    {
        try
        {
            TryUpgrade();
        }
        catch (Exception err)
        {
            // The error handler is queued onto the progress window's dispatcher instead of being
            // called from the worker.
            Progress.Dispatcher.BeginInvoke(() => { Settings.ErrorHandler(err); });
        }
    }

    public void TryUpgrade()
    {
        if (_uiManager.CheckUpgrade())
        {
            UpgradeVersion();

            DPProgressPhase phaseVerionChange = new()
            {
                Name = _phases[^1],
                DisableCancel = true
            };
            Progress.ProcessPhase(phaseVerionChange);

            // This runs only after every version step has finished, and the registry entries are
            // written after it, so a failure here leaves the recorded version unchanged.
            _uiManager.LastChangeFunction();

            var versionNumberDictionaryFromRegistry = RegistryHelper.ReadDictionaryFromRegistry("UIVersions");
            if (versionNumberDictionaryFromRegistry.ContainsKey(Settings.LoginService.Database))
                versionNumberDictionaryFromRegistry[Settings.LoginService.Database] = _uiManager.LastReleasedVersion.ToString();
            else
                versionNumberDictionaryFromRegistry.Add(Settings.LoginService.Database, _uiManager.LastReleasedVersion.ToString());
            RegistryHelper.StoreToRegistry("UIVersions", versionNumberDictionaryFromRegistry);

            var changeNumDictionaryFromRegistry = RegistryHelper.ReadDictionaryFromRegistry("UIVersionChangeNums");
            if (changeNumDictionaryFromRegistry.ContainsKey(Settings.LoginService.Database))
                changeNumDictionaryFromRegistry[Settings.LoginService.Database] = _uiManager.ChangeNumber.ToString();
            else
                changeNumDictionaryFromRegistry.Add(Settings.LoginService.Database, _uiManager.ChangeNumber.ToString());
            RegistryHelper.StoreToRegistry("UIVersionChangeNums", changeNumDictionaryFromRegistry);

            _uiManager.VersionInDB = Settings.AppVersion;

            phaseVerionChange.EndDate = DateTime.Now;
            Progress.ProcessPhase(phaseVerionChange);
        }
    }

    private void UpgradeVersion()
    {
        try
        {
            // Создаем индикатор
            DPProgressPhase UpgradesProgressPhase = new()
            {
                Name = _phases[0],
                DisableCancel = true
            };
            Progress.ProcessPhase(UpgradesProgressPhase);

            // Counts the steps ahead. With VersionNumbers [1.0, 1.1, 1.2, 2.0] and VersionInDB 1.1
            // (index 1), Total is 4 - 1 - 1 = 2.
            UpgradesProgressPhase.Total = _uiManager.VersionNumbers.Count - _uiManager.VersionNumbers.IndexOf(_uiManager.VersionInDB) - 1;
            UpgradesProgressPhase.Row = 0;

            // This is a do-while, so one pass runs even when VersionInDB already equals the last
            // entry; GetNextVersion then returns that last entry again.
            do
            {
                var nextVersionLogNumber = _uiManager.GetNextVersion(_uiManager.VersionInDB);
                // Upgrade classes are found by name suffix: the major number, then minor and build
                // each padded to two digits, so 2.1.3 matches a name ending in 20103.
                var upgradeType = _uiManager.GetChangeTypes()
                    .FirstOrDefault(p => p.Name
                    .EndsWith($"{nextVersionLogNumber.Major}{nextVersionLogNumber.Minor.ToString().PadLeft(2, '0')}{nextVersionLogNumber.Build.ToString().PadLeft(2, '0')}"));

                if (upgradeType != null)
                {
                    var upgradeObj = Activator.CreateInstance(upgradeType);
                    // Classes marked CurrentVersionAttribute are created but their changes are
                    // skipped. The version still advances, just as it does when no class matches.
                    if (upgradeType.GetCustomAttributes(typeof(CurrentVersionAttribute), false).Count() == 0)
                        ExecuteVersionChanges(nextVersionLogNumber, upgradeObj!);
                }
                _uiManager.VersionInDB = nextVersionLogNumber;
                UpgradesProgressPhase.Row++;
            }
            while (_uiManager.VersionInDB != _uiManager.VersionNumbers.Last());

            UpgradesProgressPhase.EndDate = DateTime.Now;
            Progress.ProcessPhase(UpgradesProgressPhase);
        }
        catch (Exception err)
        {
            // A change's exception arrives here as the inner exception of the wrapper built in
            // ExecuteVersionChanges, so a RESTException is rethrown bare while anything else keeps
            // its wrapper.
            if (err.InnerException?.GetType() == typeof(RESTException))
                throw err.InnerException;
            throw;
        }
    }

    private void ExecuteVersionChanges(Version version, object upgradeObj)
    {
        int lastChangeExecuted = 1;
        // Resumes after the stored change number only when the registry version equals
        // LastReleasedVersion; for example, a ChangeNumberInDB of 3 runs changes numbered 4 and
        // up.
        if (_uiManager.GetPreviousVersion() == _uiManager.LastReleasedVersion) lastChangeExecuted = _uiManager.ChangeNumberInDB + 1;

        foreach (var changeMethod in _uiManager.GetOrderedChangesMethods(upgradeObj!))
            try
            {
                if (lastChangeExecuted > 1)
                {
                    if (changeMethod.Value.GetCustomAttribute<ChangeAttribute>().Number >= lastChangeExecuted)
                        _uiManager.ExecuteChange(upgradeObj!, changeMethod.Value);
                }
                else
                {
                    _uiManager.ExecuteChange(upgradeObj!, changeMethod.Value);
                }
            }
            catch (Exception err)
            {
                // The wrapper's message names the version and the change number, and its inner
                // exception is the change method's own exception, taken from err.InnerException.
                throw new Exception(string.Format(Resources.VersionChangeFuncFailed, version, changeMethod.Key), err.InnerException);
            }
    }
}

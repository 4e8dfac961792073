/*
 * Dialog that edits automatic backup settings for one or more cloud databases: daily, monthly and
 * annual copies with their counts, plus creation on an existing login. The constructor builds the
 * controls and fills them from the single selected database's cloud record or from fixed defaults.
 * It then syncs the enabled state of the spin editors with their checkboxes before attaching the
 * change handlers. On confirmation, DialogValidation packs every value into one update request and
 * sends that same request to each selected database through a cloud client that carries the
 * application token.
 */
using QuataVik.Cloud.Client.PRIVIDEX;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Core.UI.DataViewsData;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace QuataVik.SME.Core.UI.StandartWindow.Backups;

internal class AutoBackupOptionsWindow : DialogWindow
{
    private QuataVik.SME.Core.UI.Controls.CheckEditExt _dailyBackupEnabled;
    private QuataVik.SME.Core.UI.Controls.SpinEditExt _dailyBackupCount;
    private QuataVik.SME.Core.UI.Controls.CheckEditExt _monthlyBackupEnabled;
    private QuataVik.SME.Core.UI.Controls.SpinEditExt _monthlyBackupDay;
    private QuataVik.SME.Core.UI.Controls.SpinEditExt _monthlyBackupCount;
    private QuataVik.SME.Core.UI.Controls.CheckEditExt _annualBackupEnabled;
    private QuataVik.SME.Core.UI.Controls.SpinEditExt _annualBackupDay;
    private QuataVik.SME.Core.UI.Controls.SpinEditExt _annualBackupMonth;
    private QuataVik.SME.Core.UI.Controls.SpinEditExt _annualBackupCount;
    private QuataVik.SME.Core.UI.Controls.CheckEditExt _createOnExistedLogin;
    private Button _restoreAutoBackupDefaultValues;

    /// <summary>
    /// Databases being edited. With exactly one, its current settings are loaded. With several, the
    /// form starts from the defaults and shows a warning.
    /// </summary>
    private readonly List<DatabasesDataProvider.DataRow> _selectedDatabases;

    public AutoBackupOptionsWindow(List<DatabasesDataProvider.DataRow> selectedDatabases) : base()
    {
        _selectedDatabases = selectedDatabases;
        // Only a single database is named in the caption; with several, the caption stays generic.
        if (selectedDatabases.Count == 1)
            Caption = Common.Resources.AutoBackupOptions + " - " + selectedDatabases[0].Name;
        else
            Caption = Common.Resources.AutoBackupOptions;

        ConstructUI();

        LoadDataToControls();

        // The parameterless handlers are called directly because SetEvents runs afterwards;
        // without these calls the spin editors' enabled state would not match the loaded
        // checkboxes.
        DailyBackupEnabled_EditValueChanged();
        MonthlyBackupEnabled_EditValueChanged();
        AnnualBackupEnabled_EditValueChanged();

        SetEvents();
    }

    private void ConstructUI()
    {
        #region основные настройки формы

        Width = 560;

        SizeToContent = SizeToContent.Height;

        // With several databases their current policies are not read, so a warning formatted with
        // the database count is shown, in a red that depends on the dark theme.
        if (_selectedDatabases.Count > 1)
        {
            var tb = AddTextBlock(string.Format(Common.Resources.DifferentBackupPolicies, _selectedDatabases.Count), TextBlockImage.Warning);
            tb.Foreground = (SolidColorBrush)(new BrushConverter().ConvertFrom(Settings.IsDarkTheme ? "#f07174" : "#e40000"));
        }

        #endregion

        var headerLayoutGroup = AddHorizontalLayoutGroup(null);

        AddTextBlock(headerLayoutGroup, Common.Resources.Periodicity);
        var tb2 = AddTextBlock(headerLayoutGroup, Common.Resources.CountOfLastCopies);
        // The text block's parent is cast to Control so the second header can be right-aligned,
        // matching the count editors below it.
        var tb2Configuration = (Control)tb2.Parent;
        tb2Configuration.HorizontalAlignment = HorizontalAlignment.Right;

        var dailyBackupLayoutGroup = AddHorizontalLayoutGroup(null);

        _dailyBackupEnabled = AddBooleanControl(dailyBackupLayoutGroup, nameof(_dailyBackupEnabled), Common.Resources.Daily, false);
        _dailyBackupCount = AddSpinEdit(dailyBackupLayoutGroup, nameof(_dailyBackupCount), "", 1, 45, 50);
        var dailyBackupCountConfiguration = (Control)_dailyBackupCount.Parent;
        dailyBackupCountConfiguration.HorizontalAlignment = HorizontalAlignment.Right;

        var monthlyBackupLayoutGroup = AddHorizontalLayoutGroup(null);

        _monthlyBackupEnabled = AddBooleanControl(monthlyBackupLayoutGroup, nameof(_monthlyBackupEnabled), Common.Resources.PeriodicityMonthly, false);
        _monthlyBackupDay = AddSpinEdit(monthlyBackupLayoutGroup, nameof(_monthlyBackupDay), Common.Resources.Day, 1, 31, 50);
        _monthlyBackupCount = AddSpinEdit(monthlyBackupLayoutGroup, nameof(_monthlyBackupCount), "", 1, 15, 50);
        var monthlyBackupCountConfiguration = (Control)_monthlyBackupCount.Parent;
        monthlyBackupCountConfiguration.HorizontalAlignment = HorizontalAlignment.Right;

        var annualBackupLayoutGroup = AddHorizontalLayoutGroup(null);

        _annualBackupEnabled = AddBooleanControl(annualBackupLayoutGroup, nameof(_annualBackupEnabled), Common.Resources.Annual, false);
        _annualBackupDay = AddSpinEdit(annualBackupLayoutGroup, nameof(_annualBackupDay), Common.Resources.Day, 1, 31, 50);
        _annualBackupMonth = AddSpinEdit(annualBackupLayoutGroup, nameof(_annualBackupMonth), Common.Resources.Month.ToLower(), 1, 12, 50);
        _annualBackupCount = AddSpinEdit(annualBackupLayoutGroup, nameof(_annualBackupCount), "", 1, 5, 50);
        var annualBackupCountConfiguration = (Control)_annualBackupCount.Parent;
        annualBackupCountConfiguration.HorizontalAlignment = HorizontalAlignment.Right;

        AddLine();

        var footerLayoutGroup = AddHorizontalLayoutGroup(null);
        footerLayoutGroup.HorizontalAlignment = HorizontalAlignment.Left;
        _createOnExistedLogin = AddBooleanControl(footerLayoutGroup, nameof(_createOnExistedLogin), Common.Resources.BackupOnExistedLogin, false);
        var _createOnExistedLoginConfiguration = (Control)_createOnExistedLogin.Parent;
        _createOnExistedLoginConfiguration.HorizontalAlignment = HorizontalAlignment.Center;

        // The button is added with a null parent, so it sits outside the footer group. Its click
        // handler goes through SafeEventHandler, as the other handlers do.
        _restoreAutoBackupDefaultValues = AddButton(null, nameof(_restoreAutoBackupDefaultValues), "", Common.Resources.RestoreDefaultValues);
        _restoreAutoBackupDefaultValues.Margin = new Thickness(10, 0, 0, 0);
        _restoreAutoBackupDefaultValues.Click += new SafeEventHandler<RoutedEventArgs>(RestoreDefaultValues_Click).Handler;
    }

    private void LoadDataToControls()
    {
        // Only a single selection reads from the cloud. The client is disposed after use, and the
        // token must be set before GetCloudDatabase is called.
        if (_selectedDatabases.Count == 1)
        {
            var database = _selectedDatabases[0];
            using (var cloudClient = Settings.CloudClient)
            {
                cloudClient.Token = Settings.GetApplicationToken();
                CloudDatabaseInfo cloudDb = cloudClient.PRIVIDEX.GetCloudDatabase(database.DbId);
                _dailyBackupEnabled.IsChecked = cloudDb.DailyBackupEnabled;
                _dailyBackupCount.Value = cloudDb.DailyBackupCount;

                _monthlyBackupEnabled.IsChecked = cloudDb.MonthlyBackupEnabled;
                _monthlyBackupDay.Value = cloudDb.MonthlyBackupDay;
                _monthlyBackupCount.Value = cloudDb.MonthlyBackupCount;

                _annualBackupEnabled.IsChecked = cloudDb.AnnualBackupEnabled;
                _annualBackupDay.Value = cloudDb.AnnualBackupDay;
                _annualBackupMonth.Value = cloudDb.AnnualBackupMonth;
                _annualBackupCount.Value = cloudDb.AnnualBackupCount;

                _createOnExistedLogin.IsChecked = cloudDb.CreateOnExistedLogin;
            }
        }
        else
        {
            // No single record applies to several databases, so the fixed defaults fill the form.
            RestoreDefaultValues();
        }
    }

    private void SetEvents()
    {
        _dailyBackupEnabled.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(DailyBackupEnabled_EditValueChanged).Handler;
        _monthlyBackupEnabled.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(MonthlyBackupEnabled_EditValueChanged).Handler;
        _annualBackupEnabled.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(AnnualBackupEnabled_EditValueChanged).Handler;
    }

    private void DailyBackupEnabled_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        DailyBackupEnabled_EditValueChanged();
    }

    private void DailyBackupEnabled_EditValueChanged()
    {
        // Reads IsChecked.Value, so the check edit must hold true or false, not null; the count
        // editor follows the checkbox.
        _dailyBackupCount.IsEnabled = _dailyBackupEnabled.IsChecked.Value;
    }

    private void MonthlyBackupEnabled_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        MonthlyBackupEnabled_EditValueChanged();
    }

    private void MonthlyBackupEnabled_EditValueChanged()
    {
        _monthlyBackupDay.IsEnabled = _monthlyBackupEnabled.IsChecked.Value;
        _monthlyBackupCount.IsEnabled = _monthlyBackupEnabled.IsChecked.Value;
    }

    private void AnnualBackupEnabled_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        AnnualBackupEnabled_EditValueChanged();
    }

    private void AnnualBackupEnabled_EditValueChanged()
    {
        _annualBackupDay.IsEnabled = _annualBackupEnabled.IsChecked.Value;
        _annualBackupMonth.IsEnabled = _annualBackupEnabled.IsChecked.Value;
        _annualBackupCount.IsEnabled = _annualBackupEnabled.IsChecked.Value;
    }

    private void RestoreDefaultValues_Click(object sender, RoutedEventArgs e)
    {
        RestoreDefaultValues();
    }

    /// <summary>
    /// Defaults: daily on with 35 copies, monthly on day 1 keeping 11, annual on day 15 of month 1
    /// keeping 5, and creation on an existing login on.
    /// </summary>
    private void RestoreDefaultValues()
    {
        _dailyBackupEnabled.IsChecked = true;
        _dailyBackupCount.EditValue = 35;

        _monthlyBackupEnabled.IsChecked = true;
        _monthlyBackupDay.EditValue = 1;
        _monthlyBackupCount.EditValue = 11;

        _annualBackupEnabled.IsChecked = true;
        _annualBackupDay.EditValue = 15;
        _annualBackupMonth.EditValue = 1;
        _annualBackupCount.EditValue = 5;

        _createOnExistedLogin.IsChecked = true;
    }

    /// <summary>
    /// The base validation runs before the request is built. Spin values are cast to short. Any
    /// exception, from the base call or from a cloud update, goes to Settings.ErrorHandler and is
    /// not rethrown.
    /// </summary>
    protected override void DialogValidation(DialogWindowValidationArgs args)
    {
        try
        {
            base.DialogValidation(args);

            // One request object is reused for every selected database, so all of them receive
            // identical settings.
            var updateItem = new CloudDatabaseBackupUpdateRequest
            {
                DailyBackupEnabled = _dailyBackupEnabled.IsChecked.Value,
                DailyBackupCount = (short)_dailyBackupCount.Value,
                MonthlyBackupEnabled = _monthlyBackupEnabled.IsChecked.Value,
                MonthlyBackupDay = (short)_monthlyBackupDay.Value,
                MonthlyBackupCount = (short)_monthlyBackupCount.Value,
                AnnualBackupEnabled = _annualBackupEnabled.IsChecked.Value,
                AnnualBackupDay = (short)_annualBackupDay.Value,
                AnnualBackupMonth = (short)_annualBackupMonth.Value,
                AnnualBackupCount = (short)_annualBackupCount.Value,
                CreateOnExistedLogin = _createOnExistedLogin.IsChecked.Value
            };
            using var cloudClient = Settings.CloudClient;
            cloudClient.Token = Settings.GetApplicationToken();
            // Databases are updated one by one in list order. If a call throws, the remaining
            // databases are skipped, and earlier updates stay applied.
            foreach (var database in _selectedDatabases)
                cloudClient.PRIVIDEX.UpdateCloudDatabaseBackupSettings(database.DbId, updateItem);
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex);
        }
    }
}

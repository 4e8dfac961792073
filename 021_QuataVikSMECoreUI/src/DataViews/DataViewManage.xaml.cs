/*
 * A dialog that lets the user copy, rename, reorder and delete the saved settings of one data
 * view, then store the result. The caller sets IDV and DVSList and calls FillViewNames. Each list
 * entry keeps a Clone() of its setting, with its caption shown as Content, and every button works
 * only on these list entries. Only Save touches stored data: it removes all stored settings for
 * IDV.Name, stores the entries in list order with Ids 1..n, refills DVSList and sets DialogResult
 * to true. Button states follow the list selection through RefreshButtonsState.
 */
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.Services;
using DevExpress.Xpf.Core;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Resources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.DataViews
{
  public partial class DataViewManage : ThemedWindow
  {
    private const string _layoutCaptionConst = "LayoutCaption";

    /// <summary>
    /// Must be set before Edit or Save is clicked; its Name selects which stored settings Save
    /// removes.
    /// </summary>
    public IDataView IDV { get; set; }

    /// <summary>
    /// Must be set before FillViewNames. Save clears it and refills it with the stored settings in
    /// list order, so the caller sees the new list once DialogResult is true.
    /// </summary>
    public List<DataViewSetting> DVSList { get; set; }

    public DataViewManage()
    {
      this.InitializeComponent();
      this.Title = Common.Resources.ManageDataViewSettings;
      this.FontFamily = Settings.FontFamily;
      this.FontSize = Settings.GetFontSize(false);
      this.btCopy.Content = (object) Common.Resources.Copy;
      this.btEdit.Content = (object) Common.Resources.Edit;
      this.btRemove.Content = (object) Common.Resources.Delete;
      this.btMoveDown.Content = (object) Common.Resources.Down;
      this.btMoveUp.Content = (object) Common.Resources.Up;
      this.btSave.Content = (object) Common.Resources.Save;
      this.Icon = ImageService.GetImage("options_16.svg", false, null, new Size(), true);
      // Handled in the preview phase on the window, so Escape works whichever child control has
      // focus.
      this.PreviewKeyDown += new KeyEventHandler(new SafeEventHandler<KeyEventArgs>(new EventHandler<KeyEventArgs>(this.DataViewManage_PreviewKeyDown)).Handler);
      this.ViewNames.SelectionChanged += new SelectionChangedEventHandler(this.ViewNames_SelectionChanged);
      this.btCopy.Click += new RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(new EventHandler<RoutedEventArgs>(this.ButtonCopy_Click)).Handler);
      this.btEdit.Click += new RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(new EventHandler<RoutedEventArgs>(this.ButtonEdit_Click)).Handler);
      this.btRemove.Click += new RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(new EventHandler<RoutedEventArgs>(this.ButtonRemove_Click)).Handler);
      this.btMoveUp.Click += new RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(new EventHandler<RoutedEventArgs>(this.ButtonMoveUp_Click)).Handler);
      this.btMoveDown.Click += new RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(new EventHandler<RoutedEventArgs>(this.ButtonMoveDown_Click)).Handler);
      this.btSave.Click += new RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(new EventHandler<RoutedEventArgs>(this.ButtonSave_Click)).Handler);
    }

    /// <summary>
    /// After Clear nothing is selected, so the first entry gets selected. This raises
    /// SelectionChanged, which sets the button states. An empty list leaves nothing selected.
    /// </summary>
    public void FillViewNames()
    {
      this.ViewNames.Items.Clear();
      foreach (DataViewSetting dvs in this.DVSList)
        this.AddToViewNames(dvs);
      if (this.ViewNames.SelectedItem == null && this.ViewNames.Items.Count > 0)
        this.ViewNames.SelectedItem = this.ViewNames.Items[0];
    }

    /// <summary>
    /// Save reads the caption back from Content, so Content holds the name to keep and dvs holds
    /// the rest of the setting.
    /// </summary>
    private DataViewManage.LVSetting AddToViewNames(
      DataViewSetting dvs)
    {
      DataViewManage.LVSetting lvSetting = new DataViewManage.LVSetting();
      lvSetting.dvs = dvs.Clone();
      lvSetting.Content = (object) dvs.Caption;
      this.ViewNames.Items.Add((object) lvSetting);
      return lvSetting;
    }

    /// <summary>
    /// Copy, Edit and Remove need a selected entry. Up needs an index above 0, and Down needs an
    /// index below the last one. Example: with 3 entries and index 2 selected, Up is enabled and
    /// Down is disabled.
    /// </summary>
    private void RefreshButtonsState()
    {
      int count = this.ViewNames.Items.Count;
      if (count == 0)
        this.btRemove.IsEnabled = false;
      else
        this.btRemove.IsEnabled = this.ViewNames.SelectedItem is DataViewManage.LVSetting lvSetting && lvSetting != null;
      this.btCopy.IsEnabled = this.btRemove.IsEnabled;
      this.btEdit.IsEnabled = this.btRemove.IsEnabled;
      int selectedIndex = this.ViewNames.SelectedIndex;
      this.btMoveUp.IsEnabled = selectedIndex > 0;
      this.btMoveDown.IsEnabled = selectedIndex < count - 1;
    }

    private void ViewNames_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      this.RefreshButtonsState();
    }

    private void DataViewManage_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      // Only a plain Escape with no modifier keys closes the window. DialogResult is left unset,
      // so nothing is saved.
      if (e.Key != Key.Escape || Keyboard.Modifiers != ModifierKeys.None)
        return;
      this.Close();
      e.Handled = true;
    }

    /// <summary>
    /// The name box starts with the current caption. LayoutWindowEditValidation rejects any name
    /// equal to an existing caption, so the user must change it before OK is accepted.
    /// </summary>
    private void ButtonCopy_Click(object sender, RoutedEventArgs e)
    {
      if (this.ViewNames.SelectedIndex < 0)
        return;
      DataViewManage.LVSetting selectedItem = (DataViewManage.LVSetting) this.ViewNames.SelectedItem;
      DialogWindow dialogWindow = new DialogWindow((Window) null);
      dialogWindow.Owner = (Window) this;
      dialogWindow.Title = Common.Resources.DataViewDefinition + Common.Resources.CaptionNew;
      dialogWindow.AddStringControl("LayoutCaption", Common.Resources.Name, (short) 50, true, false, "", false, "").EditValue = (object) (string) selectedItem.Content;
      dialogWindow.WindowValidation += new DialogWindow.WindowValidationEventHandler(this.LayoutWindowEditValidation);
      bool? nullable = dialogWindow.ShowDialog();
      // On cancel the list is left unchanged.
      if (!((bool) nullable))
        return;
      string str = ((string) dialogWindow["LayoutCaption"]).Trim();
      DataViewSetting dvs = selectedItem.dvs.Clone();
      // This Id is only temporary, since Save renumbers every entry. Example: with 3 entries the
      // copy gets Id 4.
      dvs.Id = (short) (this.ViewNames.Items.Count + 1);
      dvs.Caption = str;
      this.AddToViewNames(dvs);
      ListBox viewNames = this.ViewNames;
      ItemCollection items = this.ViewNames.Items;
      viewNames.SelectedItem = items[items.Count - 1];
      this.RefreshButtonsState();
    }

    /// <summary>
    /// CaptionDelegate lets the settings window check for duplicate captions. It scans every entry,
    /// including the one being edited.
    /// </summary>
    private void ButtonEdit_Click(object sender, RoutedEventArgs e)
    {
      if (this.ViewNames.SelectedIndex < 0)
        return;
      DataViewManage.LVSetting selectedItem = (DataViewManage.LVSetting) this.ViewNames.SelectedItem;
      DataViewSettingsWindow dataViewSettingsWindow = new DataViewSettingsWindow(this.IDV, (Window) this, selectedItem.dvs, false);
      dataViewSettingsWindow.CheckCaption = new DataViewSettingsWindow.CaptionDelegate(this.CaptionDelegate);
      bool? nullable = dataViewSettingsWindow.ShowDialog();
      if (!((bool) nullable))
        return;
      // Save takes the caption from Content, so Content must be updated here or a renamed caption
      // would be lost.
      selectedItem.Content = (object) selectedItem.dvs.Caption;
    }

    /// <summary>
    /// Only the list changes here; stored data changes on Save. The selection stays at the same
    /// index, or moves to the new last entry. Example: removing index 2 of 3 selects index 1.
    /// Removing the only entry leaves nothing selected.
    /// </summary>
    private void ButtonRemove_Click(object sender, RoutedEventArgs e)
    {
      int selectedIndex = this.ViewNames.SelectedIndex;
      if (selectedIndex < 0)
        return;
      DataViewManage.LVSetting selectedItem = (DataViewManage.LVSetting) this.ViewNames.SelectedItem;
      this.ViewNames.Items.Remove((object) selectedItem);
      if (this.ViewNames.Items.Count > selectedIndex)
        this.ViewNames.SelectedIndex = selectedIndex;
      else
        this.ViewNames.SelectedIndex = this.ViewNames.Items.Count - 1;
    }

    private void ButtonMoveUp_Click(object sender, RoutedEventArgs e)
    {
      int selectedIndex = this.ViewNames.SelectedIndex;
      if (selectedIndex <= 0)
        return;
      DataViewManage.LVSetting selectedItem = (DataViewManage.LVSetting) this.ViewNames.SelectedItem;
      // Removing the entry clears its selection, so it is selected again after the insert and
      // scrolled into view. Example: index 2 moves to index 1.
      this.ViewNames.Items.Remove((object) selectedItem);
      this.ViewNames.Items.Insert(selectedIndex - 1, (object) selectedItem);
      this.ViewNames.SelectedItem = (object) selectedItem;
      this.ViewNames.ScrollIntoView((object) selectedItem);
    }

    private void ButtonMoveDown_Click(object sender, RoutedEventArgs e)
    {
      int selectedIndex = this.ViewNames.SelectedIndex;
      // The last entry cannot move down, and no action is taken without a selection.
      if (selectedIndex < 0 || selectedIndex >= this.ViewNames.Items.Count - 1)
        return;
      DataViewManage.LVSetting selectedItem = (DataViewManage.LVSetting) this.ViewNames.SelectedItem;
      this.ViewNames.Items.Remove((object) selectedItem);
      this.ViewNames.Items.Insert(selectedIndex + 1, (object) selectedItem);
      this.ViewNames.SelectedItem = (object) selectedItem;
      this.ViewNames.ScrollIntoView((object) selectedItem);
    }

    private void ButtonSave_Click(object sender, RoutedEventArgs e)
    {
      // All stored settings for this view are removed first, and the list is then stored as the
      // full replacement. A new API client is created for each call.
      Settings.CreateApiClient().DataViewSettingsRoutes.RemoveAll(this.IDV.Name, "");
      this.DVSList.Clear();
      // Ids follow display order starting at 1. Example: for the entries A, B, C, they get Ids 1,
      // 2, 3.
      short num = 0;
      foreach (DataViewManage.LVSetting lvSetting in (ItemCollection) this.ViewNames.Items)
      {
        DataViewSetting dvs = lvSetting.dvs;
        ++num;
        dvs.Id = num;
        dvs.Caption = (string) lvSetting.Content;
        Settings.CreateApiClient().DataViewSettingsRoutes.Store(dvs);
        this.DVSList.Add(dvs);
      }
      this.DialogResult = new bool?(true);
      this.Close();
    }

    /// <summary>
    /// Compares the trimmed input with each trimmed caption using ordinal, case-sensitive string
    /// equality. Example: "Sales " matches "Sales" but not "sales". On a match it shows a message
    /// and blocks OK.
    /// </summary>
    private void LayoutWindowEditValidation(
      DialogWindow dialog,
      DialogWindowValidationArgs args)
    {
      string str = ((string) dialog["LayoutCaption"]).Trim();
      foreach (DataViewManage.LVSetting lvSetting in (ItemCollection) this.ViewNames.Items)
      {
        if (((string) lvSetting.Content).Trim() == str)
        {
          MessageBox.Show(string.Format(Common.Resources.DataViewNameDuplicate, (object) str));
          args.isValid = false;
          break;
        }
      }
    }

    /// <summary>
    /// Only the list captions are trimmed; the caption passed in is compared as given. exists is
    /// reset first, so a caller's earlier value never remains.
    /// </summary>
    private void CaptionDelegate(string caption, ref bool exists)
    {
      exists = false;
      foreach (DataViewManage.LVSetting lvSetting in (ItemCollection) this.ViewNames.Items)
      {
        if (((string) lvSetting.Content).Trim() == caption)
        {
          exists = true;
          break;
        }
      }
    }

    /// <summary>
    /// Pairs the setting with its displayed caption. The click handlers cast SelectedItem to this
    /// type, so the list must hold only these items.
    /// </summary>
    private class LVSetting : ListViewItem
    {
      public DataViewSetting dvs;
    }
  }
}

/*
 * Builds a data view parameter dialog that can add a drop-down of data view definitions from the
 * view's group and a tab for choosing columns. ShowDialog loads and filters the definition names,
 * adds the picker, shows the window and, once it is confirmed, runs the ApplyParams and
 * BeforeApplyParam hooks. It then copies the chosen definition's extension control values into its
 * DialogExtension.Values and hands the settings and definition to the IDataView. Selecting a
 * definition builds its controls through ChangeUI, naming each one definition + '_' + field.
 * AddColumnsSelectionTab must run before ShowDialog for column settings to be applied or stored.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.DropDowns.MetaData;
using QuataVik.SME.Core.UI.MetaData;
using QuataVik.SME.Core.UI.Services;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using UIElement = QuataVik.SME.Core.UI.MetaData.UIElement;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using DataViewDefinition = QuataVik.SME.Core.UI.MetaData.DataViewDefinition;
using ColumnOrder = QuataVik.SME.Common.Models.Data.ColumnOrder;

namespace QuataVik.SME.Core.UI.DataViews
{
    /// <summary>
    /// Abstract base class: derived dialogs add their own controls and override ApplyParams(bool,
    /// bool) and BeforeApplyParam, and this class adds the definition picker and column settings
    /// around them.
    /// </summary>
    public abstract class DataViewParametersDialogWindow : DialogWindow
    {
        /// <summary>
        /// The view being configured; it supplies the name, help id, group, provider type and
        /// current definition, and receives the applied settings and definition.
        /// </summary>
        readonly IDataView _idv;

        /// <summary>
        /// Picker of data view definitions; it stays null when the group offers nothing to choose,
        /// which ShowDialog checks through ExtendedView.
        /// </summary>
        DropDownControl _extendedView;
        /// <summary>
        /// Definitions loaded by GetDVD, keyed by name; a null load result is cached too, so each
        /// name is fetched from the service at most once per dialog.
        /// </summary>
        Dictionary<string, DataViewDefinition> _dvds;
        /// <summary>
        /// Definition whose extension controls are shown; null while the group's default entry is
        /// selected.
        /// </summary>
        DataViewDefinition _currentDVD;
        /// <summary>
        /// Layout groups built for definitions' extension controls, keyed by definition name.
        /// ApplyParams(DataViewDefinition) collects values only for a name present here, and
        /// RemoveOldControls clears it on every switch away from a definition.
        /// </summary>
        Dictionary<string, LayoutGroup> _dvdLGs;
        /// <summary>
        /// Visible layout group of the current definition, or null when that definition has no
        /// extension elements.
        /// </summary>
        LayoutGroup _currentDVDLG;
        /// <summary>
        /// Kept from ShowDialog so that AddExtensionControl, which runs later from the picker's
        /// change event, knows whether to prefill from the view's current definition.
        /// </summary>
        bool _useParamValues;

        /// <summary>
        /// Exposes the picker to derived dialogs in the same assembly; it is null until ShowDialog
        /// adds it.
        /// </summary>
        internal DropDownControl ExtendedView
        {
            get { return _extendedView; }
        }


        /// <summary>
        /// Names the dialog after the view, starts with an empty column setting for it, and uses
        /// the hosting environment as owner when none is given.
        /// </summary>
        public DataViewParametersDialogWindow(IDataView idv, Window owner = null) : base()
        {
            _idv = idv;
            // The field is readonly and set to false only here, so the branches in ShowDialog that
            // test it always take their false path.
            _alwaysUseDataViewDefinition = false;
            Name = idv.Name;
            HelpId = idv.HelpId;
            // Initial setting keyed by the view name with an empty group; AddColumnsSelectionTab
            // replaces it with one loaded from the API.
            _currentDVS = new DataViewSetting { ViewName = idv.Name, GroupName = "" };

            if (owner == null)
            {

                Owner = Settings.HostingEnvironment;
            }
            else
            {
                Owner = owner;
            }

            // Parameter templates are allowed only on SME systems; AddColumnsSelectionTab uses
            // this flag to decide whether the menu header content is shown.
            if (Settings.SystemType == SystemTypes.SME)
            {
                AllowParameterTemplates = true;
            }

            // Wrapped in SafeEventHandler; on close it clears the cached buttons that load saved
            // settings.
            this.Closed += new EventHandler(new SafeEventHandler<EventArgs>(DataViewParametersDialogWindow_Closed).Handler);
        }



        /// <summary>
        /// Hook for derived dialogs to read their own controls into the view. It runs after
        /// confirmation, before definition values and column settings are applied, and the base
        /// does nothing.
        /// </summary>
        public virtual void ApplyParams(bool useParamValues, bool isRefreshMode)
        { }


        /// <summary>
        /// Returns true only when the window is confirmed and BeforeApplyParam agrees; on false the
        /// view is left untouched. Definitions are offered only when the view has a group and
        /// enough enabled definitions remain.
        /// </summary>
        public bool ShowDialog(bool useParamValues, bool isRefreshMode)
        {
            List<string> dvdNames = null;
            _useParamValues = useParamValues;
            bool hasDVDs = false;
            bool defaultViewEnabled = true;

            if (!string.IsNullOrWhiteSpace(_idv.DataViewGroup))
            {
                // Wait cursor while the settings handler is created and the definition names are
                // loaded.
                Mouse.OverrideCursor = Cursors.Wait;

                // A group may map to a settings handler type; when none is mapped, every name
                // stays enabled and the default view counts as enabled.
                var dataViewSettingsType = DefinitionMappingsService.ResolveDVS(_idv.DataViewGroup);

                IDataViewSettingsHandler handler = null;

                if (dataViewSettingsType != null)
                {
                    // Created through the service provider so that its constructor dependencies
                    // are injected.
                    handler = (IDataViewSettingsHandler)ActivatorUtilities.CreateInstance(Settings.ServiceProvider, dataViewSettingsType);

                    if (handler != null)
                        defaultViewEnabled = handler.DefaultViewEnabled();
                }


                dvdNames = Settings.ServiceProvider.GetRequiredService<IDVDService>().Load(_idv.DataViewGroup);

                // Walks from the end so that RemoveAt does not shift the indexes still to be
                // visited.
                for (int i = dvdNames.Count - 1; i >= 0; i--)
                {
                    if (handler != null && !handler.IsViewEnabled(dvdNames[i]))
                    {
                        dvdNames.RemoveAt(i);
                    }
                }

                // Example: with the default view disabled and names [A], hasDVDs is false because
                // a single definition leaves nothing to choose, while [A, B] gives true. With the
                // default view enabled, [A] is enough because the default entry is a second
                // choice.
                if (_alwaysUseDataViewDefinition || !defaultViewEnabled)
                {
                    hasDVDs = dvdNames.Count > 1;
                }
                else
                {
                    hasDVDs = dvdNames.Count > 0;
                }

                Mouse.OverrideCursor = null;
            }

            if (hasDVDs)
            {
                LayoutGroup p = null;

                // A separator follows existing controls. In an empty dialog outside refresh mode,
                // a horizontal group with the store-values button is created and the picker goes
                // into it; otherwise p stays null.
                if (HasControls())
                {
                    AddLine();
                }
                else if (!isRefreshMode)
                {
                    p = AddHorizontalLayoutGroup();

                    AddStoreValuesButton(p);
                }


                // The third argument repeats the condition that chose the count threshold above.
                var lst = new DropDowns.MetaData.DataViewDefinitions(_idv.DataViewGroup, _idv.ProviderType, _alwaysUseDataViewDefinition || !defaultViewEnabled);

                _extendedView = AddDropDownControl(p, "DataView", Common.Resources.DataViewDefinition, lst, true, false, true);
                // Every later selection change goes through ExtendedView_EditValueChanged, which
                // builds or hides the extension controls of the chosen definition.
                _extendedView.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeEventHandler<EditValueChangedEventArgs>(ExtendedView_EditValueChanged).Handler);

                // In refresh mode the picker shows the view's current definition, else the default
                // entry, else the first enabled name, and it is locked read-only.
                if (isRefreshMode)
                {
                    if (_idv.DVD != null)
                    {
                        _extendedView.Code = _idv.DVD.Name;
                    }
                    else
                    {
                        if (defaultViewEnabled)
                        {
                            _extendedView.Code = _idv.DataViewGroup;
                        }
                        else
                        {
                            if (dvdNames.Count > 0)
                                _extendedView.Code = dvdNames[0];
                        }
                    }

                    _extendedView.IsReadOnly = true;
                }
                else
                {
                    // Otherwise the dialog opens on the default entry when that is enabled, or
                    // else on the first enabled definition.
                    if (defaultViewEnabled)
                    {
                        _extendedView.Code = _idv.DataViewGroup;
                    }
                    else
                    {
                        if (dvdNames.Count > 0)
                            _extendedView.Code = dvdNames[0];
                    }
                }
            }

            // WPF's ShowDialog returns a nullable bool. BeforeApplyParam runs only after a
            // confirmed close and can still cancel the whole apply step.
            if ((bool)ShowDialog() && BeforeApplyParam())
            {
                ApplyParams(useParamValues, isRefreshMode);

                // Definition handed to the view at the end; it stays null for the default entry,
                // in refresh mode, and when no definition applies.
                DataViewDefinition dvdData = null;

                // Refresh mode keeps the view's existing definition and only gathers its extension
                // values from the controls.
                if (isRefreshMode)
                {
                    if (_idv.DVD != null)
                    {
                        ApplyParams(_idv.DVD);
                    }
                }
                else
                {
                    if (hasDVDs)
                    {
                        // Because _alwaysUseDataViewDefinition is false, this means a definition
                        // other than the default entry was chosen. Example: in group G, code G
                        // applies nothing, while code D1 loads D1, collects its values and records
                        // its last execution date.
                        if (ExtendedView != null &&
                            (_alwaysUseDataViewDefinition && defaultViewEnabled || ExtendedView.Code != _idv.DataViewGroup)
                        )
                        {
                            dvdData = GetDVD(ExtendedView.Code);

                            ApplyParams(dvdData);

                            Settings.ServiceProvider.GetRequiredService<IDVDService>().UpdateLastExecDate(_extendedView.Code);
                        }
                    }
                    else if (dvdNames != null && dvdNames.Count > 0)
                    {
                        dvdData = GetDVD(dvdNames[0]);

                        ApplyParams(dvdData);

                        Settings.ServiceProvider.GetRequiredService<IDVDService>().UpdateLastExecDate(dvdNames[0]);
                    }
                }

                // Columns are handled only when AddColumnsSelectionTab added the chooser. The id
                // is reset to 0, the id the tab loads with, so applying, storing or deleting
                // targets that setting rather than a named one picked from the menu.
                if (_columnsSelectionControl != null)
                {
                    _columnsSelectionControl.Fill(_currentDVS);
                    _currentDVS.Id = 0;
                    _idv.ApplySettings(_currentDVS);

                    // With the store-values box checked the setting is saved through the API;
                    // otherwise its stored copy is deleted.
                    if (AllowStoreValues)
                    {

                        if (StoreValuesIsChecked)
                            Settings.CreateApiClient().DataViewSettingsRoutes.Store(_currentDVS);
                        else
                            Settings.CreateApiClient().DataViewSettingsRoutes.Delete(_currentDVS);
                    }
                }

                // Outside refresh mode the chosen definition is applied, or null for the default
                // entry.
                if (!isRefreshMode)
                {
                    _idv.ApplyDataViewDefinition(dvdData);
                }

                return true;
            }
            else
                return false;
        }



        /// <summary>
        /// Hook run after a confirmed close; returning false makes ShowDialog return false without
        /// applying anything.
        /// </summary>
        protected virtual bool BeforeApplyParam() { return true; }



        /// <summary>
        /// Rebuilds dvd.DialogExtension.Values from the extension controls. The dictionary is
        /// emptied before the name check, so a definition whose controls ChangeUI never built ends
        /// up with no values.
        /// </summary>
        void ApplyParams(DataViewDefinition dvd)
        {
            if (dvd == null) return;
            if (dvd.DialogExtension == null) return;
            if (_dvdLGs == null) return;

            if (dvd.DialogExtension.Values == null)
                dvd.DialogExtension.Values = new Dictionary<string, object>();
            else
                dvd.DialogExtension.Values.Clear();


            if (_dvdLGs.ContainsKey(dvd.Name))
            {
                foreach (var el in dvd.DialogExtension.Elements)
                {
                    ApplyParams(el, dvd);
                }
            }
        }

        /// <summary>
        /// Walks fields and nested groups depth first and reads each field through the dialog's
        /// indexer under definition + '_' + field name. Example: field Year of D1 reads control
        /// D1_Year and stores the result under key Year. Dictionary.Add throws if two fields share
        /// a name.
        /// </summary>
        void ApplyParams(UIElement el, DataViewDefinition dvd)
        {
            if (el is UIField af)
            {
                var cn = dvd.Name + "_" + af.Name;
                dvd.DialogExtension.Values.Add(af.Name, this[cn]);
            }
            else if (el is UIGroup gr)
            {
                foreach (var el1 in gr.Elements)
                {
                    ApplyParams(el1, dvd);
                }
            }
        }

        /// <summary>
        /// Ignores a selection that is already shown: the default entry while no definition is
        /// current, or the current definition's name. Any other code is loaded through the cache
        /// and passed to ChangeUI. Exceptions go to Settings.ErrorHandler instead of leaving the
        /// event.
        /// </summary>
        void ExtendedView_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            try
            {
                if (_currentDVD == null)
                {
                    if (_extendedView.Code == _idv.DataViewGroup)
                        return;
                }
                else if (_currentDVD.Name == _extendedView.Code)
                    return;

                DataViewDefinition dvd = GetDVD(_extendedView.Code);

                ChangeUI(dvd);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Switches the visible extension controls to dvd. A null dvd hides and removes the current
        /// controls. A different definition first removes its predecessor's controls, which also
        /// clears _dvdLGs. A definition with no extension elements becomes current without a group.
        /// </summary>
        void ChangeUI(DataViewDefinition dvd)
        {
            if (_dvdLGs == null)
            {
                _dvdLGs = new Dictionary<string, LayoutGroup>();
            }

            if (dvd == null)
            {
                if (_currentDVDLG != null)
                {
                    _currentDVDLG.Visibility = Visibility.Collapsed;
                }

                _currentDVDLG = null;

                if (_currentDVD != null)
                {
                    RemoveOldControls(_currentDVD.Name);
                }

                _currentDVD = null;
                return;
            }

            // The previous group is collapsed first so that only one extension group is visible.
            if (_currentDVDLG != null)
            {
                _currentDVDLG.Visibility = Visibility.Collapsed;
            }

            // RemoveOldControls also empties _dvdLGs, so the lookup below misses and a new group
            // is built.
            if (_currentDVD != null && _currentDVD.Name != dvd.Name)
            {
                RemoveOldControls(_currentDVD.Name);
                _currentDVDLG = null;
            }

            // The definition still becomes current, so selecting it again is ignored, but no
            // layout group is added.
            if (dvd.DialogExtension == null ||
                dvd.DialogExtension.Elements == null ||
                dvd.DialogExtension.Elements.Count == 0
            )
            {
                _currentDVD = dvd;
                _currentDVDLG = null;
                return;
            }

            if (_dvdLGs.TryGetValue(dvd.Name, out LayoutGroup lg))
            {
                _currentDVDLG = lg;
            }
            else
            {
                // The new group is appended to the dialog and registered before its controls are
                // added to it.
                _currentDVDLG = AddVerticalLayoutGroup();
                _dvdLGs.Add(dvd.Name, _currentDVDLG);

                foreach (var el in dvd.DialogExtension.Elements)
                {
                    AddExtensionControl(_currentDVDLG, el, dvd);
                }
            }

            _currentDVD = dvd;
            _currentDVDLG.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Removes each control of the named definition by its prefixed name, walking the
        /// definition's elements fetched through GetDVD. _dvdLGs is cleared first and in every
        /// case, even when the name is blank or the definition can't be loaded.
        /// </summary>
        void RemoveOldControls(string oldDVDName)
        {
            _dvdLGs.Clear();

            if (string.IsNullOrWhiteSpace(oldDVDName)) return;

            DataViewDefinition oldDVD = GetDVD(oldDVDName);
            if (oldDVD == null) return;
            if (oldDVD.DialogExtension == null) return;
            if (oldDVD.DialogExtension.Elements == null) return;


            foreach (var el in oldDVD.DialogExtension.Elements)
            {
                RemoveExtensionControlFromDialog(el, oldDVDName);
            }
        }

        /// <summary>
        /// Uses the same naming as AddExtensionControl: a field maps to control dvdName + '_' +
        /// field name, and groups are descended recursively.
        /// </summary>
        void RemoveExtensionControlFromDialog(UIElement el, string dvdName)
        {
            if (el is UIField af)
            {
                var cn = dvdName + "_" + af.Name;
                RemoveUIElement(cn);
            }
            else if (el is UIGroup gr)
            {
                foreach (var el1 in gr.Elements)
                {
                    el = el1;
                    RemoveExtensionControlFromDialog(el, dvdName);
                }
            }
        }

        /// <summary>
        /// Creates the control for one element inside container. Groups become nested horizontal or
        /// vertical layout groups headed by their caption. A field's data item picks the editor:
        /// text or one of three drop-down kinds for strings, a tree drop-down for tree nodes, and
        /// matching editors for numbers, dates, times and booleans; other item types add nothing.
        /// </summary>
        void AddExtensionControl(LayoutGroup container, UIElement el, DataViewDefinition dvd)
        {
            HorizontalAlignment ha = HorizontalAlignment.Left;

            if (el is UIField af)
            {
                CheckControlExistence(af.Name);

                var cn = dvd.Name + "_" + af.Name;

                // Maps the metadata alignment to the WPF enum, and any other value keeps Left;
                // only the drop-down comment controls receive it.
                switch (af.HorizontalAlignment)
                {
                    case UI.MetaData.HorizontalAlignment.Stretch:
                        ha = HorizontalAlignment.Stretch;
                        break;
                    case UI.MetaData.HorizontalAlignment.Left:
                        ha = HorizontalAlignment.Left;
                        break;
                    case UI.MetaData.HorizontalAlignment.Right:
                        ha = HorizontalAlignment.Right;
                        break;
                    case UI.MetaData.HorizontalAlignment.Center:
                        ha = HorizontalAlignment.Center;
                        break;
                }

                // The caption is empty when hidden, else the field's caption, falling back to the
                // data item's caption when the field's is blank.
                var cp = string.Empty;

                if (af.HideCaption)
                {
                    cp = string.Empty;
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(af.Caption))
                    {
                        cp = af.DataItem.Caption;
                    }
                    else
                    {
                        cp = af.Caption;
                    }
                }

                // When ShowDialog got useParamValues, the value stored under the field name in the
                // view's current definition is used; a missing or null value falls back to the
                // data item's default.
                object value;

                if (_useParamValues)
                {
                    value = GetParamValue(af.Name);

                    if (value == null)
                    {
                        value = af.DataItem.DefaultValue();
                    }
                }
                else
                {
                    value = af.DataItem.DefaultValue();
                }

                if (af.DataItem is StringDataItem sdi)
                {
                    if (af.DropDownItem == null)
                    {
                        // The length is narrowed to short for the text control; the field's
                        // StoreValue flag is passed to every control kind.
                        var tbc = AddStringControl(container, cn, cp, (short)sdi.Length, sdi.Required, af.StoreValue);
                        tbc.Text = value.ToString();
                    }
                    else
                    {
                        // The drop-down is created for the item's group and given its default
                        // definition; when the item names another definition, that one is loaded
                        // through the definition service.
                        var dd = Settings.ServiceProvider.GetRequiredService<IDropDownService>().CreateDropDown(af.DropDownItem.Group);

                        dd.ApplyDefaultDataViewDefinition();

                        if (af.DropDownItem.Group != af.DropDownItem.Name)
                        {
                            Settings.ServiceProvider.GetRequiredService<IDVDService>().Load(af.DropDownItem.Group, af.DropDownItem.Name);
                        }

                        // The comment variant takes precedence over multi-select; the plain
                        // drop-down is the fallback and is the only one given CheckValue and
                        // ShowComment.
                        if (af.DropDownItem.IsDropDownComment)
                        {
                            var ddc = AddDropDownCommentControl(container, cn, cp, dd, sdi.Required, af.StoreValue, sdi.Length, ha);

                            ddc.IsTextEditable = af.DropDownItem.IsTextEditable;
                            ddc.Text = value.ToString();
                        }
                        else if (af.DropDownItem.IsMultiSelect)
                        {
                            AddMultiSelectDropDownControl(container, cn, cp, dd, sdi.Required, af.StoreValue).SelectedString = value.ToString();
                        }
                        else
                        {
                            var ddc = AddDropDownControl(container, cn, cp, dd, sdi.Required, false, af.StoreValue, true, sdi.Length);
                            ddc.CheckValue = af.DropDownItem.CheckValue;
                            ddc.ShowComment = af.DropDownItem.ShowComment;

                            ddc.Code = value.ToString();
                        }
                    }
                }
                else if (af.DataItem is TreeNodeDataItem tndi)
                {
                    // Tree fields always use a tree drop-down for the tree's id. The comment
                    // variant is sized by caption length and the plain one by code length.
                    var dd = new DropDowns.TreeNodes(tndi.Tree.Id);

                    if (af.DropDownItem != null && af.DropDownItem.IsDropDownComment)
                    {
                        var ddc = AddDropDownCommentControl(container, cn, cp, dd, tndi.Required, af.StoreValue, tndi.Tree.CaptionLen, ha);

                        ddc.IsTextEditable = af.DropDownItem.IsTextEditable;
                        ddc.Text = value.ToString();
                    }
                    else if (af.DropDownItem != null && af.DropDownItem.IsMultiSelect)
                    {
                        AddMultiSelectDropDownControl(container, cn, cp, dd, tndi.Required, af.StoreValue).SelectedString = value.ToString();
                    }
                    else
                    {
                        var ddc = AddDropDownControl(container, cn, cp, dd, tndi.Required, false, af.StoreValue, true, tndi.Tree.CodeLen);
                        if (af.DropDownItem != null)
                        {
                            ddc.CheckValue = af.DropDownItem.CheckValue;
                            ddc.ShowComment = af.DropDownItem.ShowComment;
                        }
                        ddc.Code = value.ToString();
                    }

                }
                else if (af.DataItem is NumberDataItem ndi)
                {
                    var nbc = AddNumericControl(container, cn, cp, ndi.Length, ndi.Precision, ndi.Required, ndi.AllowNegativeNumbers, ndi.UseCurrencyFormat, af.StoreValue);
                    // Convert.ToDecimal(null) returns 0, so a missing value shows as zero.
                    nbc.Value = Convert.ToDecimal(value);
                }
                else if (af.DataItem is DateDataItem ddi)
                {
                    var dtc = AddDateControl(container, cn, cp, ddi.UseLongDate, ddi.Required, af.StoreValue);

                    // A null value leaves the date editor empty; otherwise the value is converted
                    // to DateTime and passed through ToDateOnly.
                    if (value != null)
                    {
                        dtc.EditValue = Convert.ToDateTime(value).ToDateOnly();
                    }
                }
                else if (af.DataItem is TimeDataItem tdi)
                {
                    var tmc = AddTimeControl(container, cn, cp, tdi.ShowSeconds, tdi.Required, af.StoreValue);

                    tmc.EditValue = value.ToString();
                }
                else if (af.DataItem is BooleanDataItem)
                {
                    var ccc = AddBooleanControl(container, cn, cp, af.StoreValue, false);
                    // Convert.ToBoolean(null) returns false, so a missing value leaves the box
                    // unchecked.
                    ccc.IsChecked = Convert.ToBoolean(value);
                }
            }
            else if (el is UIGroup gr)
            {
                LayoutGroup lg;

                if (gr.IsHorizontal)
                {
                    lg = AddHorizontalLayoutGroup(container, header: gr.Caption);
                }
                else
                {
                    lg = AddVerticalLayoutGroup(container, header: gr.Caption);
                }

                foreach (var el1 in gr.Elements)
                {
                    AddExtensionControl(lg, el1, dvd);
                }
            }


        }

        /// <summary>
        /// Looks up by the bare field name, not the prefixed control name; a missing definition,
        /// extension, dictionary or key yields null.
        /// </summary>
        object GetParamValue(string controlName)
        {
            if (_idv.DVD != null)
            {
                var de = _idv.DVD.DialogExtension;

                if (de != null)
                {
                    if (de.Values != null)
                    {
                        if (de.Values.TryGetValue(controlName, out object value))
                        {
                            return value;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Loads a definition of the view's group once by name and serves later calls from _dvds,
        /// including null results. A null name throws in the dictionary lookup.
        /// </summary>
        DataViewDefinition GetDVD(string dvdName)
        {
            if (_dvds == null)
            {
                _dvds = new Dictionary<string, DataViewDefinition>();
            }

            if (_dvds.TryGetValue(dvdName, out DataViewDefinition dvd)) return dvd;

            dvd = Settings.ServiceProvider.GetRequiredService<IDVDService>().Load(_idv.DataViewGroup, dvdName);

            _dvds.Add(dvdName, dvd);

            return dvd;
        }


        /// <summary>
        /// Column chooser created by AddColumnsSelectionTab; ShowDialog skips the column step while
        /// it is null.
        /// </summary>
        DataViewColumnsSelectionControl _columnsSelectionControl;
        BarItemMenuHeader _barItemMenuHeader;
        BarButtonItem _barButtonSaveAs;
        BarButtonItem _barButtonManageViews;
        BarButtonItem _barButtonEditView;
        BarSubItem _barSubItemAvailableViews;
        /// <summary>
        /// Menu buttons that load saved settings; RefreshOptionsPopupMenu relabels them by position
        /// and creates one only when the list grows, so each button keeps a single click
        /// subscription.
        /// </summary>
        List<BarButtonItem> _availableViews;

        /// <summary>
        /// Named column settings of this view fetched from the API; Save As appends to it, and the
        /// manage dialog receives the same list.
        /// </summary>
        List<DataViewSetting> _dvsList;
        /// <summary>
        /// Setting being edited: the one with id 0 loaded with the tab, or one picked from the menu
        /// or created by Save As.
        /// </summary>
        DataViewSetting _currentDVS;

        readonly bool _alwaysUseDataViewDefinition;

        /// <summary>
        /// Adds a Columns tab whose size follows the given layout groups, or is fixed at 400 by 300
        /// when they are null. It holds the chooser loaded with the setting of id 0. When
        /// AllowStoreValues is set, it also builds the menu section for saving, managing, editing
        /// and loading named settings.
        /// </summary>
        public LayoutGroup AddColumnsSelectionTab(DXTabControl tc, LayoutGroup lgBindWidth, LayoutGroup lgBindHeight)
        {
            LayoutGroup tg = AddTabedGroup(tc, Common.Resources.Columns);

            if (lgBindWidth != null)
            {
                // MaxWidth follows the other group's ActualWidth so that the tab never grows wider
                // than that group; the height is bound the same way below.
                Binding bw = new Binding { Path = new PropertyPath("ActualWidth"), Source = lgBindWidth };
                tg.SetBinding(MaxWidthProperty, bw);

                DialogWindow.BindWidth(tg, lgBindWidth);
            }
            else
            {
                tg.Width = 400;
            }

            if (lgBindHeight != null)
            {
                Binding bw = new Binding { Path = new PropertyPath("ActualHeight"), Source = lgBindHeight };
                tg.SetBinding(MaxHeightProperty, bw);

                DialogWindow.BindHeight(tg, lgBindHeight);
            }
            else
            {
                tg.Height = 300;
            }

            _columnsSelectionControl = new DataViewColumnsSelectionControl();
            // Reset appends the view's current sort order to the setting.
            _columnsSelectionControl.ResetClick += ColumnsSelectionControl_ResetClick;
            _columnsSelectionControl.IDV = _idv;
            // Loaded before Configure so that the chooser starts from the stored columns.
            _currentDVS = Settings.CreateApiClient().DataViewSettingsRoutes.Load(_idv.Name, "", 0);
            _columnsSelectionControl.DVS = _currentDVS;
            _columnsSelectionControl.Configure();
            tg.Children.Add(_columnsSelectionControl);

            if (AllowStoreValues)
            {
                if (_optionsPopupMenu == null)
                {
                    InitializeOptionsPopupMenu();
                }

                // Header content is shown only when parameter templates are allowed.
                _barItemMenuHeader = new BarItemMenuHeader { ShowContentHeader = AllowParameterTemplates, Content = Common.Resources.DataViewDefinition };
                _barManager.Items.Add(_barItemMenuHeader);

                _barButtonSaveAs = new BarButtonItem { Content = Common.Resources.SaveAs, Glyph = ImageService.GetImage("save_as_16.svg", false) };
                _barButtonSaveAs.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(BarButtonSaveAs_Click).Handler);
                _barItemMenuHeader.Items.Add(_barButtonSaveAs);

                _barButtonManageViews = new BarButtonItem { Content = Common.Resources.ManageDataViewSettings };
                _barButtonManageViews.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(BarButtonManageViews_Click).Handler);
                _barItemMenuHeader.Items.Add(_barButtonManageViews);

                _barButtonEditView = new BarButtonItem { Content = Common.Resources.EditViewSetting };
                _barButtonEditView.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(BarButtonEditView_ItemClick).Handler);
                _barItemMenuHeader.Items.Add(_barButtonEditView);

                _barSubItemAvailableViews = new BarSubItem { Content = Common.Resources.LayoutLoad };
                _barItemMenuHeader.Items.Add(_barSubItemAvailableViews);

                _availableViews = new List<BarButtonItem>();

                // Fetched once here; later additions are made to the list itself.
                _dvsList = Settings.CreateApiClient().DataViewSettingsRoutes.GetList(_idv.Name, "");

                // One link to the header is added, and RefreshOptionsPopupMenu then fills that
                // header's links.
                _optionsPopupMenu.ItemLinks.Add(_barItemMenuHeader.CreateLink());
                RefreshOptionsPopupMenu();
            }

            return tg;
        }

        /// <summary>
        /// After the base refresh, Save As and Edit are always linked, while Manage and the load
        /// submenu are linked only when named settings exist. Example: with three cached buttons
        /// and two settings, buttons 0 and 1 get the new captions and ids and are linked, and
        /// button 2 keeps a null tag and stays unlinked.
        /// </summary>
        private protected override void RefreshOptionsPopupMenu()
        {
            base.RefreshOptionsPopupMenu();
            if (_barItemMenuHeader != null)
            {
                _barItemMenuHeader.ItemLinks.Clear();

                BarItemLink bil = _barButtonSaveAs.CreateLink();
                _barItemMenuHeader.ItemLinks.Add(bil);

                bil = _barButtonEditView.CreateLink();
                _barItemMenuHeader.ItemLinks.Add(bil);

                if (_dvsList.Count > 0)
                {
                    bil = _barButtonManageViews.CreateLink();
                    _barItemMenuHeader.ItemLinks.Add(bil);

                    bil = _barSubItemAvailableViews.CreateLink();
                    _barItemMenuHeader.ItemLinks.Add(bil);

                    _barSubItemAvailableViews.ItemLinks.Clear();
                    foreach (BarButtonItem bbi in _availableViews)
                    {
                        // Tags are cleared first so that buttons beyond the current list carry no
                        // old id.
                        bbi.Tag = null;
                    }

                    int n = 0;
                    foreach (DataViewSetting dvs in _dvsList)
                    {
                        if (n < _availableViews.Count)
                        {
                            _availableViews[n].Content = dvs.Caption;
                            _availableViews[n].Tag = dvs.Id;
                        }
                        else
                        {
                            var barButton = new BarButtonItem { Content = dvs.Caption, Tag = dvs.Id };
                            // Subscribed without SafeEventHandler; the handler catches its own
                            // exceptions.
                            barButton.ItemClick += new ItemClickEventHandler(LoadAndConfigureDataViewSetting);
                            _availableViews.Add(barButton);
                        }
                        bil = _availableViews[n].CreateLink();
                        _barSubItemAvailableViews.ItemLinks.Add(bil);
                        n += 1;
                    }
                }
            }
        }



        /// <summary>
        /// Drops the cached load buttons when the window closes.
        /// </summary>
        void DataViewParametersDialogWindow_Closed(object sender, EventArgs e)
        {
            if (_availableViews != null)
            {
                _availableViews.Clear();
            }
        }


        /// <summary>
        /// Tag holds the boxed setting id and is unboxed as short, so an id of any other type
        /// throws here and reaches the error handler. The loaded setting becomes current and
        /// reconfigures the chooser.
        /// </summary>
        void LoadAndConfigureDataViewSetting(object sender, RoutedEventArgs e)
        {
            try
            {
                var bbi = (BarButtonItem)sender;
                var id = (short)bbi.Tag;
                _currentDVS = Settings.CreateApiClient().DataViewSettingsRoutes.Load(_idv.Name, "", id);
                _columnsSelectionControl.DVS = _currentDVS;
                _columnsSelectionControl.Configure();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Asks for a name, prefilled with the window title and checked for duplicates. On
        /// confirmation the chooser state is written into the current setting, which is then
        /// cloned; the clone gets id -1 and the name, is stored through the API, appended to the
        /// list, shown in the menu and becomes current.
        /// </summary>
        void BarButtonSaveAs_Click(object sender, RoutedEventArgs e)
        {
            DialogWindow dialog = new DialogWindow { Owner = this, Title = Common.Resources.DataViewDefinition + Common.Resources.CaptionNew };

            var tbc = dialog.AddStringControl("LayoutCaption", Common.Resources.Name, 50, true, false);
            tbc.EditValue = Title;
            dialog.WindowValidation += new DialogWindow.WindowValidationEventHandler(LayoutWindowEditValidation);

            if ((bool)dialog.ShowDialog())
            {
                var layoutCaption = ((string)dialog["LayoutCaption"]).Trim();

                if (_columnsSelectionControl != null)
                {
                    _columnsSelectionControl.Fill(_currentDVS);
                    _currentDVS = _currentDVS.Clone();
                    _currentDVS.Id = -1;
                    _currentDVS.Caption = layoutCaption;
                    Settings.CreateApiClient().DataViewSettingsRoutes.Store(_currentDVS);
                    _dvsList.Add(_currentDVS);
                    RefreshOptionsPopupMenu();
                }
            }
        }

        /// <summary>
        /// Compares the trimmed name case-sensitively with captions freshly fetched from the API; a
        /// match shows a message and sets isValid to false.
        /// </summary>
        void LayoutWindowEditValidation(DialogWindow dialog, DialogWindowValidationArgs args)
        {
            var layoutCaption = ((string)dialog["LayoutCaption"]).Trim();

            if (Settings.CreateApiClient().DataViewSettingsRoutes.GetList(_idv.Name, "").Any(p => p.Caption == layoutCaption))
            {
                MessageBox.Show(string.Format(Common.Resources.LayoutDuplicate, layoutCaption));
                args.isValid = false;
            }
        }

        /// <summary>
        /// The manage dialog works on the shared list; the menu is refreshed only after a confirmed
        /// close.
        /// </summary>
        void BarButtonManageViews_Click(object sender, RoutedEventArgs e)
        {
            DataViewManage dvm = new DataViewManage { Owner = this, IDV = _idv, DVSList = _dvsList };
            dvm.FillViewNames();

            if ((bool)dvm.ShowDialog())
            {
                RefreshOptionsPopupMenu();
            }
        }

        /// <summary>
        /// Writes the chooser state into the current setting, edits it in a separate window that is
        /// told whether its id is 0, and reconfigures the chooser after a confirmed close.
        /// </summary>
        void BarButtonEditView_ItemClick(object sender, ItemClickEventArgs e)
        {
            _columnsSelectionControl.Fill(_currentDVS);
            var dvsw = new DataViewSettingsWindow(_idv, this, _currentDVS, _currentDVS.Id == 0);
            if ((bool)dvsw.ShowDialog())
            {
                _columnsSelectionControl.Configure();
            }
        }

        /// <summary>
        /// Appends each column of the view's current sort order to the setting, keeping existing
        /// entries; errors go to the error handler.
        /// </summary>
        void ColumnsSelectionControl_ResetClick()
        {
            try
            {
                foreach (ViewColumnSorting so in _idv.Columns.SortOrder())
                {
                    _currentDVS.SortOrder.Add(new ColumnOrder { Name = so.Column.Name, Descending = so.Descending });
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }
    }
}

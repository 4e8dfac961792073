/*
 * Base window for modal dialogs that edit one directory record of type T. It finds the directory
 * definition that matches the window type and lets subclasses build controls. Values are copied
 * between the record's properties and the controls by name, using reflection, and the record is
 * stored when the dialog is confirmed. The constructor sets the working mode from the user's edit
 * permission and the with-next flag, and creates a blank record when none is passed. ShowDialog
 * builds the UI, loads data, assigns a code if needed, and applies read-only state. On confirm,
 * DialogValidation writes the controls back, validates, stores and reloads the record, then
 * refreshes the linked data view panel.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Common.Directories;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Services;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Common;
#endregion

namespace QuataVik.SME.Core.UI.Directories
{
    /// <summary>
    /// T must derive from the common Directory model and have a parameterless constructor. The
    /// directory service creates instances of it through Create&lt;T&gt;.
    /// </summary>
    public abstract class DirectoryDialogWindow<T> : DialogWindow, IDirectoryDialogWindow where T : Common.Models.Directories.Directory, new()
    {
        /// <summary>
        /// The record being edited. Store and Next both replace it with a new object, so code
        /// holding the earlier instance does not see the reloaded data.
        /// </summary>
        public T Directory { get; set; }

        /// <summary>
        /// Id of the data view panel to refresh after a successful store. The -1 default means no
        /// panel: DialogValidation skips any panel whose Id is -1.
        /// </summary>
        public int DVPId { get; set; } = -1;

        /// <summary>
        /// Collects the field name of every control added through the FieldDefinition-based Add
        /// overloads below. Being a set, it keeps each name once even if a field is added twice.
        /// </summary>
        private readonly HashSet<string> _dataItemNames;

        protected ButtonEditExt _code;

        private DirectoryDefinition _definition;
        /// <summary>
        /// Resolved lazily and cached in _definition. If resolution fails, the field stays null and
        /// the lookup runs again on the next access. The constructor reads Caption from it first,
        /// so resolution must succeed before any other use.
        /// </summary>
        public DirectoryDefinition Definition
        {
            get
            {
                if (_definition == null)
                {
                    // The boolean result is ignored. Only the directory type mapped to this
                    // window's runtime type is used to look up the definition.
                    DefinitionMappingsService.IsDirectoryWindow(GetType(), out var directoryType);
                    DefinitionMappingsService.TryResolveDirectoryDefinition(directoryType, out _definition);
                }
                return _definition;
            }
        }

        /// <summary>
        /// Subclasses override this to return true when new and copy dialogs should offer a Next
        /// button that keeps the window open for another record.
        /// </summary>
        protected virtual bool ViewModeIsWithNext => false;

        public DirectoryDialogWindow(T directory, DialogWindowMode mode, Window owner = null) :
            base(owner)
        {
            _dataItemNames = new HashSet<string>();

            Caption = Definition.Caption;
            HelpId = Definition.HelpId;

            // Edit is downgraded to View when the user lacks edit permission on the definition's
            // persistable type. In that case the with-next promotion below does not run.
            if ((DialogWindowMode.EditMode == mode) && (!Settings.UserAccessService.GetDirectoryPermission(Definition.POType).AllowEdit))
            {
                Mode = DialogWindowMode.ViewMode;
            }
            else
            {
                // With the flag set, NewMode becomes NewModeWithNext and CreateCopyMode becomes
                // CreateCopyModeWithNext. EditMode and ViewMode pass through unchanged.
                if (ViewModeIsWithNext)
                {
                    if (mode == DialogWindowMode.NewMode)
                    {
                        mode = DialogWindowMode.NewModeWithNext;
                    }
                    else if (mode == DialogWindowMode.CreateCopyMode)
                    {
                        mode = DialogWindowMode.CreateCopyModeWithNext;
                    }
                }

                Mode = mode;
            }

            // A null record means the dialog creates a new one from the definition's persistable
            // type. Otherwise the given instance is edited in place.
            if (directory == null)
            {
                Directory = Settings.DirectoryService.Create<T>(Definition.POType);
            }
            else
            {
                Directory = directory;
            }

            // Next is routed to the virtual OnNext through a SafeEventHandler wrapper, so
            // subclasses change Next behaviour by overriding OnNext.
            NextPressed += new SafeEventHandler<EventArgs>(OnNext).Handler;
        }
        
        public DirectoryDialogWindow(DialogWindowMode mode, Window owner = null) : this(null, mode, owner)
        { }
        
        /// <summary>
        /// Controls are keyed by upper-cased name, so a field name from an exception in any letter
        /// case still finds its control.
        /// </summary>
        protected virtual Control ControlByName(string name)
        {
            DialogWindow.ControlDescriptor control;
            Controls.TryGetValue(name.ToUpper(), out control);
            return control.Control;
        }

        /// <summary>
        /// The order matters. ConstructUI must register controls before LoadDataToControls walks
        /// them, and SetNextCode must run after loading so the loaded code does not overwrite the
        /// generated one. Read-only state is applied last so it covers every control.
        /// </summary>
        public bool? ShowDialog()
        {
            ConstructUI();
            LoadDataToControls();
            // Only NewMode, NewModeWithNext and plain CreateCopyMode receive a generated code
            // here. Edit and View keep the code loaded from the record.
            if (Mode == DialogWindowMode.NewMode || Mode == DialogWindowMode.NewModeWithNext || Mode == DialogWindowMode.CreateCopyMode)
            {
                SetNextCode();
            }
            SetControlsReadOnly();
            // Convert.ToBoolean turns a missing config or a null setting into false, so recording
            // runs only when it is switched on explicitly.
            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordDirectoryDefinition))
            {
                var items = GetControlsInfoForRecord(true);
                CallsRecordingHelper.ExportDirectoryWindowDefinition(Directory.POName, Caption, true, items);
            }
            return base.ShowDialog();
        }

        /// <summary>
        /// Starts the next record after a with-next save. A fresh instance is created from the
        /// definition, the code editor gets the next code, and subclasses can reset their own
        /// controls in OnNewAfterSave.
        /// </summary>
        protected virtual void OnNext(object sender, EventArgs e)
        {
            Directory = Settings.DirectoryService.Create<T>(Definition.POType);
            SetNextCode();
            OnNewAfterSave();
        }

        protected virtual void OnNewAfterSave()
        { }

        /// <summary>
        /// Runs when the user confirms the dialog. Any exception leaves args.isValid false, so the
        /// window stays open with its data intact.
        /// </summary>
        protected override void DialogValidation(DialogWindowValidationArgs args)
        {
            try
            {
                if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordDirectory))
                {
                    var items = GetControlsInfoForRecord(false);
                    CallsRecordingHelper.ExportDirectoryWindow(Directory.POName, items);
                }

                // Control values must be copied into Directory before Validate runs, because
                // subclass checks read the record rather than the controls.
                FillDocument();
                Validate(args);

                // The same request object goes to the store call and then to AfterStore, so
                // subclasses can read what the store put into it.
                var sr = new DirStoreRequest();

                // The stored record is reloaded and replaces Directory. This gives the panel
                // update below the saved Id for a new record.
                Directory = Settings.DirectoryService.StoreAndLoad(Directory, sr);
                AfterStore(sr);

                // The panel lookup runs on every save. With the default DVPId of -1, the Id check
                // skips any panel that comes back.
                var dvp = Settings.HostingEnvironment.FindDataViewPanel(DVPId);
                if (dvp != null && dvp.Id != -1)
                {
                    UpdateDataViewPanel(dvp);
                }
            }
            catch (ASException ex)
            {
                // The ASException branch also moves focus to the control named in FieldName, if
                // one is given, so the user lands on the offending field.
                Settings.ErrorHandler(ex, true);
                args.isValid = false;
                if (!string.IsNullOrWhiteSpace(ex.FieldName))
                {
                    args.SetFocusWhenInvalidSave = ControlByName(ex.FieldName);
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
                args.isValid = false;
            }
        }

        protected virtual void Validate(DialogWindowValidationArgs eventArg) { }

        protected virtual void ConstructUI() { }

        protected virtual void SetControlsReadOnlyInner() { }
        /// <summary>
        /// View mode makes every control read-only. Other modes leave the choice to the subclass
        /// hook, which does nothing by default.
        /// </summary>
        private void SetControlsReadOnly()
        {
            if (Mode == DialogWindowMode.ViewMode)
            {
                SetControlsReadonly(true);
            }
            else
            {
                SetControlsReadOnlyInner();
            }
        }

        /// <summary>
        /// Copies the value of each registered control whose name is a field in the definition onto
        /// the same-named property of Directory. Controls without a matching field, such as helper
        /// buttons, are skipped.
        /// </summary>
        protected virtual void FillDocument()
        {
            foreach (var ctrlDesc in Controls.Values)
            {
                if (Definition.Fields.ContainsKey(ctrlDesc.Name))
                {
                    object value = ControlsHelper.GetControlValue(ctrlDesc.Control);
                    SetPropertyValue(Directory, ctrlDesc.Name, value);
                }
            }
        }

        /// <summary>
        /// Mirror of FillDocument: each control named after a definition field gets the current
        /// value of the matching Directory property.
        /// </summary>
        protected virtual void LoadDataToControls()
        {
            foreach (var ctrlDesc in Controls.Values)
            {
                if (Definition.Fields.ContainsKey(ctrlDesc.Name))
                {
                    ControlsHelper.SetControlValue(ctrlDesc.Control, GetPropertyValue(Directory, ctrlDesc.Name));
                }
            }
        }

        /// <summary>
        /// The lookup ignores case, so a control name in any letter case matches the property. The
        /// value is returned boxed, and any conversion is left to ControlsHelper.
        /// </summary>
        public static object GetPropertyValue(object src, string propName)
        {
            return src.GetType().GetProperty(propName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase).GetValue(src, null);
        }

        /// <summary>
        /// Uses the same case-insensitive public instance lookup as GetPropertyValue. The value is
        /// assigned as given, so its runtime type must be assignable to the property type.
        /// </summary>
        public static void SetPropertyValue(object src, string propName, object value)
        {
            src.GetType().GetProperty(propName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(src, value);
        }

        protected virtual void AfterStore(DirStoreRequest sr)
        { }

        /// <summary>
        /// Метод обновления вьюпанели, который можно переопределить в наследниках
        /// </summary>
        protected virtual void UpdateDataViewPanel(DataViewPanel dvp)
        {
            // A saved record with a positive Id refreshes the panel by Id. Otherwise the panel is
            // refreshed by Code; for example, a record with Id 0 is located by its code string.
            if (Directory.Id > 0)
            {
                dvp.Update(Directory.Id);
            }
            else
            {
                dvp.Update(Directory.Code);
            }
        }

        #region AddControlsMethods

        /// <summary>
        /// Each overload in this region first records the field name in _dataItemNames. It then
        /// hands the definition's name, caption and, where needed, required flag or length to the
        /// name-based overload or to the base implementation.
        /// </summary>
        public override CheckEditExt AddBooleanControl(LayoutGroup container, FieldDefinition definition, bool isNew = false, string helpText = "")
        {
            _dataItemNames.Add(definition.Name);
            return AddBooleanControl(container, definition.Name, definition.Caption, isNew: isNew, helpText: helpText);
        }

        public override CheckEditExt AddBooleanControl(FieldDefinition definition, bool isNew = false, string helpText = "")
        {
            _dataItemNames.Add(definition.Name);
            return base.AddBooleanControl(definition, isNew, helpText);
        }

        public ButtonEditExt AddButtonEditControl(FieldDefinition definition, short estimatedButtonsCount = 1, bool isNew = false, string helpText = "")
        {
            _dataItemNames.Add(definition.Name);
            // This cast requires a StringFieldDefinition, because Length is used as the editor's
            // maximum length. A definition of another type throws InvalidCastException here. The
            // combo box, drop-down comment, memo and container string overloads follow the same
            // rule.
            var stringDef = (StringFieldDefinition) definition;

            return AddButtonEditControl(stringDef.Name, stringDef.Caption, stringDef.Length, 
                stringDef.IsRequired, estimatedButtonsCount, isNew: isNew, helpText: helpText);
        }

        public ButtonEditExt AddButtonEditControl(LayoutGroup container, FieldDefinition definition, short estimatedButtonsCount = 1, bool isNew = false, string helpText = "")
        {
            _dataItemNames.Add(definition.Name);
            var stringDef = (StringFieldDefinition)definition;

            return AddButtonEditControl(container, stringDef.Name, stringDef.Caption, 
                stringDef.Length, stringDef.IsRequired, estimatedButtonsCount, isNew: isNew, helpText: helpText);
        }

        public ComboBoxEditExt AddComboBoxControl(FieldDefinition definition, IEnumerable<string> itemsSource,
            System.Windows.HorizontalAlignment horizontalAlignment = System.Windows.HorizontalAlignment.Left, bool isNew = false, string helpText = "")
        {
            _dataItemNames.Add(definition.Name);
            var stringDef = (StringFieldDefinition)definition;

            return AddComboBoxControl(stringDef.Name, stringDef.Caption,
                stringDef.Length, itemsSource, stringDef.IsRequired, horizontalAlignment: horizontalAlignment, isNew: isNew, helpText: helpText);
        }
        
        public ComboBoxEditExt AddComboBoxControl(LayoutGroup container, FieldDefinition definition, IEnumerable<string> itemsSource,
            System.Windows.HorizontalAlignment horizontalAlignment = System.Windows.HorizontalAlignment.Left, bool isNew = false, string helpText = "")
        {
            _dataItemNames.Add(definition.Name);
            var stringDef = (StringFieldDefinition)definition;

            return AddComboBoxControl(container, stringDef.Name, stringDef.Caption,
                stringDef.Length, itemsSource, stringDef.IsRequired, horizontalAlignment: horizontalAlignment, isNew: isNew, helpText: helpText);
        }

        public override DateEditControl AddDateControl(FieldDefinition definition, bool useLongDate = false, bool isNew = false, string helpText = "")
        {
            _dataItemNames.Add(definition.Name);
            return base.AddDateControl(definition, useLongDate, isNew, helpText);
        }

        public DateEditControl AddDateControl(LayoutGroup container, FieldDefinition definition, bool useLongDate = false, bool isNew = false, string helpText = "")
        {
            _dataItemNames.Add(definition.Name);
            return AddDateControl(container, definition.Name, definition.Caption, 
                useLongDate: useLongDate, isRequired: definition.IsRequired, isNew: isNew, helpText: helpText);
        }

        public DropDownCommentControl AddDropDownCommentControl(FieldDefinition definition, IDropDownView idv,
            HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, bool isNew = false, string helpText = "")
        {
            _dataItemNames.Add(definition.Name);
            var stringDef = (StringFieldDefinition)definition;

            return AddDropDownCommentControl(stringDef.Name, stringDef.Caption, idv,
                stringDef.IsRequired, length: stringDef.Length, horizontalAlignment: horizontalAlignment, isNew: isNew, helpText: helpText);
        }

        public DropDownCommentControl AddDropDownCommentControl(LayoutGroup container, FieldDefinition definition, IDropDownView idv,
            HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, bool isNew = false, string helpText = "")
        {
            _dataItemNames.Add(definition.Name);
            var stringDef = (StringFieldDefinition)definition;

            return AddDropDownCommentControl(container, stringDef.Name, stringDef.Caption, idv,
                stringDef.IsRequired, length: stringDef.Length, horizontalAlignment: horizontalAlignment, isNew: isNew, helpText: helpText);
        }

        public DropDownControl AddSmartEnumDropDownControl(FieldDefinition fieldDefinition, bool allowAdditionButtons = false,
            bool isShowComment = true, int codeWidth = -1, bool isNew = false, string helpText = "")
        {
            // Builds a SmartEnum drop-down source from the definition's enum type, values and
            // value member, then goes through the overridden AddDropDownControl. That call is what
            // records the field name.
            var smartEnumDef = (SmartEnumFieldDefinition)fieldDefinition;

            var smartEnum = new SmartEnum(smartEnumDef.SmartEnumType, smartEnumDef.Values, false,
                valueMember: smartEnumDef.ValueMember);
            
            return AddDropDownControl(fieldDefinition, smartEnum, allowAdditionButtons,
                isShowComment: isShowComment, codeWidth: codeWidth, isNew: isNew, helpText: helpText);
        }
        
        public DropDownControl AddSmartEnumDropDownControl(LayoutGroup container, FieldDefinition fieldDefinition, bool allowAdditionButtons = false,
            bool isShowComment = true, int codeWidth = -1, bool isNew = false, string helpText = "")
        {
            var smartEnumDef = (SmartEnumFieldDefinition)fieldDefinition;

            var smartEnum = new SmartEnum(smartEnumDef.SmartEnumType, smartEnumDef.Values, false,
                valueMember: smartEnumDef.ValueMember);

            return AddDropDownControl(container, fieldDefinition, smartEnum, allowAdditionButtons,
                isShowComment: isShowComment, codeWidth: codeWidth ,isNew: isNew, helpText: helpText);
        }

        public override DropDownControl AddDropDownControl(FieldDefinition definition, IDropDownView idv, bool allowAdditionButtons = false, bool isShowComment = true, int codeWidth = -1, bool isNew = false, string helpText = "")
        {
            _dataItemNames.Add(definition.Name);
            return AddDropDownControl(definition.Name, definition.Caption, idv,
                definition.IsRequired, allowAdditionButtons: allowAdditionButtons, isShowComment: isShowComment, codeLength: codeWidth, isNew: isNew, helpText: helpText);
        }

        public override DropDownControl AddDropDownControl(LayoutGroup container, FieldDefinition definition, IDropDownView idv, bool allowAdditionButtons = false, bool isShowComment = true, int codeWidth = -1, bool isNew = false, string helpText = "")
        {
            _dataItemNames.Add(definition.Name);
            return AddDropDownControl(container, definition.Name, definition.Caption,
                idv, definition.IsRequired, allowAdditionButtons: allowAdditionButtons,
                isShowComment: isShowComment, codeWidth: codeWidth, isNew:isNew, helpText: helpText);
        }

        public MemoEditControl AddMemoControl(FieldDefinition definition, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, bool isNew = false, string helpText = "")
        {
            _dataItemNames.Add(definition.Name);
            var stringDef = (StringFieldDefinition)definition;

            return AddMemoControl(stringDef.Name, stringDef.Caption,
                stringDef.Length, stringDef.IsRequired, horizontalAlignment: horizontalAlignment, isNew: isNew, helpText: helpText);
        }

        public MemoEditControl AddMemoControl(LayoutGroup container, FieldDefinition definition, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, bool isNew = false, string helpText = "")
        {
            _dataItemNames.Add(definition.Name);
            var stringDef = (StringFieldDefinition)definition;

            return AddMemoControl(container, stringDef.Name, stringDef.Caption,
                stringDef.Length, stringDef.IsRequired, horizontalAlignment: horizontalAlignment, isNew: isNew, helpText: helpText);
        }

        public MonthYearControl AddMonthYearControl(FieldDefinition definition, bool isFirstMonthDay, bool isNew = false, string helpText = "")
        {
            _dataItemNames.Add(definition.Name);
            return AddMonthYearControl(definition.Name, definition.Caption,
                isFirstMonthDay: isFirstMonthDay, isRequired: definition.IsRequired, isNew: isNew, helpText: helpText);
        }

        public MonthYearControl AddMonthYearControl(LayoutGroup container, FieldDefinition definition, bool isFirstMonthDay, bool isNew = false, string helpText = "")
        {
            _dataItemNames.Add(definition.Name);
            return AddMonthYearControl(container, definition.Name, definition.Caption,
                isFirstMonthDay: isFirstMonthDay, isRequired: definition.IsRequired, isNew: isNew, helpText: helpText);
        }

        public MultiSelectDropDownControl AddMultiSelectDropDownControl(FieldDefinition definition, IDropDownView idv, bool isNew = false, string helpText = "")
        {
            _dataItemNames.Add(definition.Name);
            return AddMultiSelectDropDownControl(definition.Name, definition.Caption, idv, definition.IsRequired, isNew: isNew, helpText: helpText);
        }

        public MultiSelectDropDownControl AddMultiSelectDropDownControl(LayoutGroup container, FieldDefinition definition, IDropDownView idv, bool isNew = false, string helpText = "")
        {
            _dataItemNames.Add(definition.Name);
            return AddMultiSelectDropDownControl(container, definition.Name, definition.Caption, idv, definition.IsRequired, isNew: isNew, helpText: helpText);
        }

        public override PopupCalcEditExt AddNumericControl(FieldDefinition definition, bool useCurrencyFormat = true, bool isNew = false, string helpText = "")
        {
            _dataItemNames.Add(definition.Name);
            return base.AddNumericControl(definition, useCurrencyFormat, isNew, helpText);
        }

        public override PopupCalcEditExt AddNumericControl(LayoutGroup container, FieldDefinition definition, bool useCurrencyFormat = true, bool isNew = false, string helpText = "")
        {
            _dataItemNames.Add(definition.Name);
            return base.AddNumericControl(container, definition, useCurrencyFormat, isNew, helpText);
        }

        public RadioButtonExt AddRadioButton(FieldDefinition definition, string groupName)
        {
            _dataItemNames.Add(definition.Name);
            return AddRadioButton(definition.Name, definition.Caption, groupName);
        }

        public RadioButtonExt AddRadioButton(LayoutGroup container, FieldDefinition definition, string groupName)
        {
            _dataItemNames.Add(definition.Name);
            return AddRadioButton(container, definition.Name, definition.Caption, groupName);
        }

        public override TextEditExt AddStringControl(FieldDefinition definition, bool isNew = false, string helpText = "")
        {
            _dataItemNames.Add(definition.Name);
            return base.AddStringControl(definition, isNew, helpText);
        }

        public TextEditExt AddStringControl(LayoutGroup container, FieldDefinition definition, 
            HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, bool isNew = false, string helpText = "")
        {
            _dataItemNames.Add(definition.Name);
            var stringDef = (StringFieldDefinition)definition;

            return AddStringControl(container, stringDef.Name, stringDef.Caption,
                stringDef.Length, stringDef.IsRequired, horizontalAlignment: horizontalAlignment, isNew: isNew, helpText: helpText);
        }

        public SpinEditExt AddSpinEditControl(FieldDefinition definition, bool isNew = false, string helpText = "")
        {
            _dataItemNames.Add(definition.Name);
            var spinDef = (SpinFieldDefinition)definition;
            // Requires a SpinFieldDefinition. MinValue and MaxValue bound the editor, and the type
            // is passed as well. The container overload passes only name, caption and bounds and
            // leaves the remaining arguments at their defaults.
            return AddSpinEdit(spinDef.Name, spinDef.Caption, spinDef.MinValue, spinDef.MaxValue, 50d, false, "", spinDef.Type, isNew, helpText);
        }

        public SpinEditExt AddSpinEditControl(LayoutGroup container, FieldDefinition definition, bool isNew = false, string helpText = "")
        {
            _dataItemNames.Add(definition.Name);
            var spinDef = (SpinFieldDefinition)definition;
            return AddSpinEdit(container, spinDef.Name, spinDef.Caption, spinDef.MinValue, spinDef.MaxValue, isNew: isNew, helpText: helpText);
        }

        #endregion
        
        /// <summary>
        /// Handler for the code editor's magic button. An error shown in an active editor is
        /// cleared first. The editor is then revalidated with the new code and its text selected so
        /// the user can type over it.
        /// </summary>
        protected void Code_MagicClick(object sender, MagicClickEventArgs e)
        {
            if (_code.IsEditorActive)
            {
                _code.ClearError();
            }
            SetNextCode();
            _code.DoValidate();
            _code.SelectAll();
        }

        /// <summary>
        /// Writes the next code from the general parameter named by the definition into the code
        /// editor. If the definition has no such parameter, the method returns and the editor keeps
        /// its value.
        /// </summary>
        protected virtual void SetNextCode()
        {
            // The backing field is read directly. It is already filled because the constructor
            // reads Definition before this method can run.
            if (!_definition.NextCodeParamId.HasValue)
            {
                return;
            }

            // Requires _code to have been assigned in ConstructUI whenever the definition has a
            // next-code parameter.
            _code.EditValue = Settings.ParametersService.GetGeneralValue(_definition.NextCodeParamId.Value);
        }
    }
}

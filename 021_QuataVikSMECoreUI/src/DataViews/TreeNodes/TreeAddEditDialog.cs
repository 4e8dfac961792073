/*
 * Builds the form for creating or changing a tree definition and saves it through
 * ITreeDefinitionService when the dialog is validated. The constructor loads an existing
 * definition by name, then adds the input controls. It locks every control when that definition is
 * a system tree. In non-new modes it copies the stored values into the controls. It also records
 * the stored lengths so that CodeLen_Validate can reject smaller values. DialogValidation reads
 * the controls back by the names they were added under, so those names and the indexer keys must
 * stay in step.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Common.MetaData.Tree;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.MetaData;
using QuataVik.SME.Core.UI.PersistableObject;
using DevExpress.Xpf.Editors;
using Microsoft.Extensions.DependencyInjection;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.TreeNodes;
using DevExpress.Xpf.Bars;

namespace QuataVik.SME.Core.UI.DataViews.TreeNodes
{
    internal class TreeAddEditDialog : DialogWindow
    {
        #region Fields & properties

        /// <summary>
        /// True only when a definition was loaded and its System flag is set; a new tree is never
        /// treated as a system tree.
        /// </summary>
        private readonly bool _systemTree;
        /// <summary>
        /// Holds the stored code, caption and spec lengths as minimums, keyed by upper-cased names;
        /// it is assigned only in the edit branch of the constructor.
        /// </summary>
        private readonly ReadOnlyDictionary<string, short> _captionLengths;
        private readonly TextEditExt _nameEdit;
        private readonly DropDownControl _nodeCaptionId;

        private TreeDefinition? _treeDefinition;
        private SpinEditExt? _codeLen;
        private SpinEditExt? captionLen;
        private SpinEditExt? specLen;

        /// <summary>
        /// TrimEnd drops trailing blanks, such as the space placeholder the mask uses for user
        /// trees.
        /// </summary>
        internal string TreeId => _nameEdit.EditText?.TrimEnd();
        /// <summary>
        /// Returns the code chosen in the node caption drop-down, not the directory CaptionId.
        /// </summary>
        internal string TreeCaption => _nodeCaptionId.Code?.TrimEnd();

        #endregion

        #region Constructors

        public TreeAddEditDialog(DialogWindowMode mode = DialogWindowMode.NewMode, string? treeName = null)
            : base()
        {
            if (!string.IsNullOrWhiteSpace(treeName))
            {
                // A non-blank name means an existing tree is being opened; a name the service
                // cannot find stops construction with an exception.
                _treeDefinition = Settings.ServiceProvider.GetRequiredService<ITreeDefinitionService>().Get(treeName!);
                if (_treeDefinition == null)
                    throw new RESTException(string.Format(Common.Resources.DataItemNotExists, treeName));
            }

            _systemTree = _treeDefinition?.System ?? false;

            Mode = mode;
            Caption = Common.Resources.TreeDef;

            _nameEdit = AddStringControl("Name", Common.Resources.Code, 8, isRequired: true);
            // User trees get a regex mask and the prefilled text "UD_", so every code typed for a
            // new user tree starts with that prefix.
            if (!_systemTree)
            {
                _nameEdit.MaskType = MaskType.RegEx;
                _nameEdit.Mask = "UD_.*";
                _nameEdit.Text = "UD_";
                _nameEdit.MaskPlaceHolder = ' ';
            }

            // One StringResources instance supplies the list for all three caption drop-downs.
            var idv = new StringResources();
            var captionId = AddCustomDropDownControl("CaptionId", Common.Resources.DirectoryCaptionId, idv, isRequired: true);
            _nodeCaptionId = AddCustomDropDownControl("NodeCaptionId", Common.Resources.EditingWindowCaptionId, idv, isRequired: true);
            // Defaults for a new tree are code length 20, caption length 150 and spec length 0;
            // edit mode overwrites them below.
            _codeLen = AddSpinEdit("CodeLen", Common.Resources.CodeLen, 1, 20, 60);
            _codeLen.EditValue = (short)20;
            captionLen = AddSpinEdit("CaptionLen", Common.Resources.CaptionLen, 1, 150, 60);
            captionLen.EditValue = (short)150;
            specLen = AddSpinEdit("SpecLen", Common.Resources.SpecLen, 0, 255, 60);
            specLen.EditValue = 0;

            var specCaptionId = AddCustomDropDownControl("SpecCaptionId", Common.Resources.SpecFieldCaptionId, idv);
            var multilevel = AddBooleanControl("Multilevel", Common.Resources.Multilevel, false);
            var isLogAvailable = AddBooleanControl("IsLogAvailable", Common.Resources.History, false);

            // A system tree is shown fully read-only, and DialogValidation then skips saving it.
            _nameEdit.IsReadOnly = _systemTree;
            captionId.IsReadOnly = _systemTree;
            _codeLen.IsReadOnly = _systemTree;
            captionLen.IsReadOnly = _systemTree;
            _nodeCaptionId.IsReadOnly = _systemTree;
            specCaptionId.IsReadOnly = _systemTree;
            specLen.IsReadOnly = _systemTree;
            multilevel.IsReadOnly = _systemTree;
            isLogAvailable.IsReadOnly = _systemTree;

            if (Mode != DialogWindowMode.NewMode && _treeDefinition != null)
            {
                // The name is the key of an existing definition, so it stays read-only in every
                // non-new mode.
                _nameEdit.EditValue = _treeDefinition.Name;
                _nameEdit.IsReadOnly = true;
                captionId.Code = _treeDefinition.CaptionId;
                _codeLen.EditValue = _treeDefinition.CodeLen;
                _nodeCaptionId.Code = _treeDefinition.NodeCaptionId;
                captionLen.EditValue = _treeDefinition.CaptionLen;
                specCaptionId.Code = _treeDefinition.SpecCaptionId;
                specLen.EditValue = _treeDefinition.SpecLen;
                multilevel.EditValue = _treeDefinition.Multilevel;
                isLogAvailable.EditValue = _treeDefinition.IsLogAvailable;
                // Once Multilevel or IsLogAvailable is on in the stored definition, the checkbox
                // is locked so it cannot be switched off.
                multilevel.IsReadOnly = multilevel.IsReadOnly || _treeDefinition.Multilevel;
                isLogAvailable.IsReadOnly = isLogAvailable.IsReadOnly || _treeDefinition.IsLogAvailable;
                //Мінімальні значення на довжину полів
                Dictionary<string, short> captionLengths = new()
                {
                    { "CodeLen".ToUpper(), _treeDefinition.CodeLen },
                    { nameof(captionLen).ToUpper(), _treeDefinition.CaptionLen },
                    { nameof(specLen).ToUpper(), _treeDefinition.SpecLen }
                };
                // Each length editor gets the same minimum-length validator. The validator finds
                // its minimum by looking up the editor's Name in this dictionary.
                _captionLengths = captionLengths.AsReadOnly();
                _codeLen.Validate += new SafeEventHandler<ValidationEventArgs>(CodeLen_Validate).Handler;
                captionLen.Validate += new SafeEventHandler<ValidationEventArgs>(CodeLen_Validate).Handler;
                specLen.Validate += new SafeEventHandler<ValidationEventArgs>(CodeLen_Validate).Handler;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Добавление элемента ввода с возможностью выбора из списка
        /// Подключается валидатор значения для возможности ввода пустого значения
        /// </summary>
        /// <param name="name">Наименование свойства диалога</param>
        /// <param name="caption">Заголовок элемента</param>
        /// <param name="idv">Класс-поставщик данных для списка выбора</param>
        /// <param name="isRequired">Признак обязательного заполнения элемента перед сохранением новой записи</param>
        /// <returns>Ссылка на созданный элемент</returns>
        private DropDownControl AddCustomDropDownControl(string name, string caption, IDropDownView idv, bool isRequired = false)
        {
            DropDownControl dropDownControl = AddDropDownControl(name,
                                                                 caption,
                                                                 idv,
                                                                 isRequired: isRequired);
            // The validator is attached to the inner code editor and accepts any value, as the
            // summary above describes.
            dropDownControl.CodeEdit.Validate += new SafeEventHandler<ValidationEventArgs>(CodeEdit_Validate).Handler;
            return dropDownControl;
        }

        private void CodeEdit_Validate(object? sender, ValidationEventArgs e)
        {
            e.IsValid = true;
            e.Handled = true;
        }

        /// <summary>
        /// Fails only when a minimum is found and it is larger than the new value. For example, a
        /// stored CodeLen of 20 rejects 15 but accepts 20. The entered value must be convertible to
        /// short.
        /// </summary>
        private void CodeLen_Validate(object? sender, ValidationEventArgs e)
        {
            if ((sender is SpinEditExt spinEdit) &&
                _captionLengths.TryGetValue(spinEdit.Name, out short providerLength) &&
                providerLength > Convert.ToInt16(e.Value!))
            {
                e.IsValid = false;
                e.ErrorContent = string.Format(Common.Resources.NewValueMustBeGreaterThanOld, providerLength);
            }
        }

        protected override void DialogValidation(DialogWindowValidationArgs args)
        {
            // System trees return before base validation and before anything is stored.
            if (_systemTree)
                return;

            base.DialogValidation(args);
            // The dialog indexer reads each control by the name it was given when added.
            // IsClosedAvailable is always saved as true, whatever the earlier definition held.
            var treeDefinition = new TreeDefinition()
            {
                Name = _nameEdit.EditText.Trim(),
                CaptionId = (string)this["CaptionId"]!,
                NodeCaptionId = (string)this["NodeCaptionId"]!,
                CaptionLen = Convert.ToInt16(this["CaptionLen"]),
                CodeLen = Convert.ToInt16(this["CodeLen"]),
                IsClosedAvailable = true,
                IsLogAvailable = (bool)this["IsLogAvailable"]!,
                Multilevel = (bool)this["Multilevel"]!,
                SpecCaptionId = (string)this["SpecCaptionId"]!,
                SpecLen = Convert.ToInt16(this["SpecLen"]),
            };

            // The same Store call is used for new and edited definitions; the service gets the
            // whole definition each time.
            Settings.ServiceProvider.GetRequiredService<ITreeDefinitionService>().Store(treeDefinition);
        }

        #endregion
    }
}

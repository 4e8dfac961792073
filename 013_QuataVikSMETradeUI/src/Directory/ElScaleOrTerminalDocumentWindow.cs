/*
 * Builds the edit card for one label scale or data terminal on top of DirectoryDocumentWindow.
 * ConstructUI adds the field controls in order and puts the label and barcode numbers into
 * weight-item and piece-item groups. The device-type drop-down drives the model drop-down: each
 * change rebuilds the model list with Models from the chosen type's code. SetControlsReadonly
 * locks the code once the record is stored, and UpdateDataViewPanel refreshes the list by code.
 */
using System.Linq;
using System.Windows;
using DevExpress.Xpf.Editors;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Directory
{
    /// <summary>
    /// Card of one label scale or data terminal: the fields the export and import to the device read.
    /// </summary>
    [DirectoryDocumentWindow(DirectoryTypeSE.ElScaleOrTerminalConst)]
    public class ElScaleOrTerminalDocumentWindow : DirectoryDocumentWindow<ElScaleOrTerminal>
    {
        /// <summary>
        /// Both are kept so the type-change handler can read the chosen type and replace the model
        /// list. They stay null until ConstructUI has run.
        /// </summary>
        private DropDownControl _elType;
        private DropDownControl _elModel;

        public ElScaleOrTerminalDocumentWindow() : base() { }
        public ElScaleOrTerminalDocumentWindow(ElScaleOrTerminal doc) : base(doc) { }

        protected override void ConstructUI()
        {
            base.ConstructUI();

            // The control goes into the base window's _code, so SetControlsReadonly can lock it
            // later.
            _code = AddButtonEditControl(null, Definition.Fields[nameof(ElScaleOrTerminal.Code)], 1);
            _code.AllowMagicButton = true;
            _code.MagicToolTip = CommonResources.CodeNextNumbers;
            AddStringControl(null, Definition.Fields[nameof(ElScaleOrTerminal.Name)], HorizontalAlignment.Stretch);
            AddBooleanControl(null, Definition.Fields[nameof(ElScaleOrTerminal.IsActive)]);

            // The model list follows the device type: scale models or terminal models.
            _elType = AddSmartEnumDropDownControl(null, Definition.Fields[nameof(ElScaleOrTerminal.ElType)]);
            _elType.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(ElType_EditValueChanged).Handler;
            // The list starts with scale models whatever type the record holds. Terminal models
            // appear only after ElType_EditValueChanged runs.
            _elModel = AddDropDownControl(null, Definition.Fields[nameof(ElScaleOrTerminal.ElModel)], Models(DeviceTypesSE.ElScale));
            AddStringControl(null, Definition.Fields[nameof(ElScaleOrTerminal.ExportFile)], HorizontalAlignment.Stretch);
            AddStringControl(null, Definition.Fields[nameof(ElScaleOrTerminal.Password)]);

            AddDropDownControl(null, Definition.Fields[nameof(ElScaleOrTerminal.PriceList)], new PriceTypes());
            AddDropDownControl(null, Definition.Fields[nameof(ElScaleOrTerminal.Group)], new GoodsGroups());
            AddDropDownControl(null, Definition.Fields[nameof(ElScaleOrTerminal.Segment)], new DropDown.Segments());
            AddSmartEnumDropDownControl(null, Definition.Fields[nameof(ElScaleOrTerminal.AsNameChoose)]);
            AddSmartEnumDropDownControl(null, Definition.Fields[nameof(ElScaleOrTerminal.AsCodeExport)]);
            AddBooleanControl(null, Definition.Fields[nameof(ElScaleOrTerminal.ExportForAdditionalQntUnit)]);
            AddBooleanControl(null, Definition.Fields[nameof(ElScaleOrTerminal.DeleteAllItemsBeforeExporting)]);

            var weightGroup = AddLayoutGroup(header: TradeResources.WeightItemOptions);
            AddNumericControl(weightGroup, Definition.Fields[nameof(ElScaleOrTerminal.WeightLabelN)], false);
            AddNumericControl(weightGroup, Definition.Fields[nameof(ElScaleOrTerminal.WeightBarCodeN)], false);
            var pieceGroup = AddLayoutGroup(header: TradeResources.PieceItemOptions);
            AddNumericControl(pieceGroup, Definition.Fields[nameof(ElScaleOrTerminal.PieceLabelN)], false);
            AddNumericControl(pieceGroup, Definition.Fields[nameof(ElScaleOrTerminal.PieceBarCodeN)], false);
        }

        /// <summary>
        /// Scale models are the built-in ones and the export handlers' keys, as the scales list
        /// resolves them; terminal models are the terminal types.
        /// </summary>
        private static ElScaleOrTerminalTypes Models(string elType)
        {
            // Only the Terminal code selects terminal models. Any other code, an empty one
            // included, falls through to the scale list.
            if (elType == DeviceTypesSE.Terminal)
                return new ElScaleOrTerminalTypes(TerminalTypesSE.List.ToDictionary(x => x.Value, x => x.Caption), false);
            // ToDictionary throws if two built-in scale types share a Value. The built-ins go in
            // first, so TryAdd keeps a built-in caption when a handler key matches it, and adds
            // the handler's ScaleType as the caption only for a key not yet present.
            var types = ElScaleTypesSE.List.ToDictionary(x => x.Value, x => x.Caption);
            foreach (var type in ElScaleAndTerminalHelper.ElScaleTypes)
                types.TryAdd(type.Key, type.Value.ScaleType);
            return new ElScaleOrTerminalTypes(types, true);
        }

        private void ElType_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Only the offered list is replaced. This handler neither clears nor checks the model
            // already chosen.
            _elModel.DataView = Models(_elType.Code);
        }

        protected override void SetControlsReadonly()
        {
            base.SetControlsReadonly();
            // In print mode the code control keeps whatever state the base window gave it.
            if (_viewMode == WindowViewMode.Print) return;
            // The code can be typed only until the device is stored.
            _code.IsReadOnly = StoredInDb;
        }

        protected override void UpdateDataViewPanel(DataViewPanel dvp)
        {
            // The scales list keys its rows by code.
            dvp.Update(PO.Code);
        }
    }
}

/*
 * Edits one quantity unit of a material through a goods drop-down, a unit drop-down, a numeric
 * coefficient field and an image editor. The mode decides which keys can change. The goods code
 * can be changed in new and edit mode, while the unit code can be chosen only when the record is
 * created. To refresh the data view panel, the material is looked up in the trade cache by its
 * code to get its id. The panel is left unchanged when that lookup finds nothing.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using QuataVik.SME.Trade.Common.Models.Directories;

namespace QuataVik.SME.Trade.UI.Directories
{
    using Ardalis.SmartEnum;
    using QuataVik.SME.Common;
    using QuataVik.SME.Common.Models.Directories;
    using QuataVik.SME.Core.UI;
    using QuataVik.SME.Core.UI.Controls;
    using QuataVik.SME.Core.UI.DataViews;
    using QuataVik.SME.Core.UI.Directories;
    using static QuataVik.SME.Core.UI.Settings;
    using QuataVik.SME.Trade.Client.Data.Directories;
    using QuataVik.SME.Trade.Common.Models.Caches;
    using QuataVik.SME.Trade.Common.SmartEnums;
    using DevExpress.Xpf.Editors;

    /// <summary>
    /// Диалоговое окно "Единицы измерения (товары и услуги)".
    /// </summary>
    [DirectoryWindow(20)]
    public class MTQntUnitsDialogWindow : DirectoryDialogWindow<MTQntUnit>
    {
        private DropDownControl _mtCode;
        private DropDownControl _qntUnit;
        private PopupCalcEditExt _coef;
        private ImageEdit _myImageEdit;

        /// <summary>
        /// Конструктор диалогового окна.
        /// </summary>
        /// <param name="mode">Режим диалога: Создание, редактирование, просмотр, удаление.</param>
        /// <param name="owner">Родительское окно.</param>
        public MTQntUnitsDialogWindow(DialogWindowMode mode, System.Windows.Window owner = null) : base(mode, owner) { }
        
        /// <summary>
        /// Конструктор диалогового окна.
        /// </summary>
        /// <param name="directory">Объект класса <see cref="MTQntUnit"/>.</param>
        /// <param name="mode">Режим диалога: Создание, редактирование, просмотр, удаление.</param>
        /// <param name="owner">Родительское окно.</param>
        public MTQntUnitsDialogWindow(MTQntUnit directory, DialogWindowMode mode, System.Windows.Window owner = null) : base(directory, mode, owner) { }
       
        /// <summary>
        /// Строит UI на основе определения директории.
        /// </summary>
        protected override void ConstructUI()
        {
            _mtCode = AddDropDownControl(Definition.Fields["MTCode"], new DropDown.GoodsFilter(true));
            // With IsTabStop off, tabbing through the dialog skips the goods field, though it can
            // still be changed by mouse outside view mode.
            _mtCode.IsTabStop = false;
            _qntUnit = AddDropDownControl(Definition.Fields["Code"], new DropDown.QntUnits());
            _coef = AddNumericControl(Definition.Fields["Coef"], true);
            // The image editor is built by hand rather than from a field definition. It opens the
            // load dialog on click and shows the picture scaled uniformly in a fixed 120 by 120
            // area.
            _myImageEdit = new ImageEdit()
            {
                Name="Image",
                ShowMenu = true,
                ShowMenuMode = ShowMenuMode.Always,
                ShowLoadDialogOnClickMode = ShowLoadDialogOnClickMode.Always,
                IsTabStop = false,
                Height = 120,
                Width = 120,
                Stretch = Stretch.Uniform
            };
            _myImageEdit.EditValueChanged += ImageEditValueCahnged;
            AddControl("Image", Trade.Common.Resources.Picture, _myImageEdit);
        }

        private void ImageEditValueCahnged(object sender, EditValueChangedEventArgs e)
        {
            // The change goes to the shared conversion handler, and the record is then flagged so
            // that the image counts as edited when saved.
            CommonEventHandlers.ConvertImageEditValueChanged(sender, new ImageEditValueChangedEventArgs(e,50));
            Directory.ImageEdited = true;
        }

        /// <summary>
        /// Задаёт в контролах режим только для чтения.
        /// </summary>
        protected override void SetControlsReadOnlyInner()
        {
            base.SetControlsReadOnlyInner();
            _mtCode.IsReadOnly = Mode == DialogWindowMode.ViewMode;
            // The unit code is part of the row key built in UpdateDataViewPanel, and it becomes
            // fixed once the record exists; only new mode leaves it editable.
            _qntUnit.IsReadOnly = Mode != DialogWindowMode.NewMode;
        }

        /// <summary>
        /// Обновляет панель представлений с данными для отображения.
        /// </summary>
        /// <param name="dvp">Панель представлений <see cref="DataViewPanel"/>.</param>
        protected override void UpdateDataViewPanel(DataViewPanel dvp)
        {
            // The key needs the material's numeric id, but the record stores only its code, so the
            // id is taken from the cached material row.
            MaterialCacheRow materialRow = TradeSettings.TradeCacheService.Material.GetItem(Directory.MTCode);
            // If the code is not in the cache, no key can be built and the panel keeps its
            // previous contents.
            if (materialRow != null)
            {
                MTQntUnitsDataProvider.DataRow.MTQntUnitsRowKey key = new MTQntUnitsDataProvider.DataRow.MTQntUnitsRowKey()
                    { MTID = materialRow.Id, QntUnit = Directory.Code };
                dvp.Update(key);
            }
        }
    }
}

using System.Windows;
using QuataVik.SME.Core.UI.Controls;
using DevExpress.Xpf.Editors;

namespace QuataVik.SME.Trade.UI.Directories
{
    using QuataVik.SME.Common.Models.Directories;
    using QuataVik.SME.Core.UI;
    using QuataVik.SME.Core.UI.Directories;
    using static QuataVik.SME.Core.UI.Settings;
    using QuataVik.SME.Core.UI.DataViews;
    using QuataVik.SME.Trade.Client.Data.Directories;
    using QuataVik.SME.Trade.Common.Models.Caches;
    using QuataVik.SME.Trade.Common.SmartEnums;
    using QuataVik.SME.Trade.Common.Models.Directories;

    /// <summary>
    /// Диалоговое окно Минимальные Максимальные остатки "Норматив запаса".
    /// </summary>
    [DirectoryWindow(21)]
    public class OrderMinMaxDialogWindow : DirectoryDialogWindow<OrderMinMax>
    {
        private DropDownControl _code;
        private DropDownControl _storage;
        private PopupCalcEditExt _minQty;
        private PopupCalcEditExt _maxQty;
        private string _storageCodeOld;
        private string _mtCodeOld;

        /// <summary>
        /// С кнопкой "Next".
        /// </summary>
        protected override bool ViewModeIsWithNext => true;

        /// <summary>
        /// Конструктор диалогового окна.
        /// </summary>
        /// <param name="mode">Режим диалога: Создание, редактирование, просмотр, удаление.</param>
        /// <param name="owner">Родительское окно.</param>
        public OrderMinMaxDialogWindow(DialogWindowMode mode, Window owner = null) : base(mode, owner) { }
        
        /// <summary>
        /// Конструктор диалогового окна.
        /// </summary>
        /// <param name="directory">Объект класса <see cref="OrderMinMax"/>.</param>
        /// <param name="mode">Режим диалога: Создание, редактирование, просмотр, удаление.</param>
        /// <param name="owner">Родительское окно.</param>
        public OrderMinMaxDialogWindow(OrderMinMax directory, DialogWindowMode mode = DialogWindowMode.EditMode, Window owner = null) : base(directory, mode, owner) { }

        /// <summary>
        /// Выполняет проверку диалогового окна на корректность.
        /// </summary>
        /// <param name="eventArg"></param>
        protected override void Validate(DialogWindowValidationArgs eventArg)
        {
            base.Validate(eventArg);
        }

        /// <summary>
        /// Строит UI на основе определения директории.
        /// </summary>
        protected override void ConstructUI()
        {
            // The warehouse is added before the goods field, and each warehouse change is checked
            // against the user's access.
            _storage = AddDropDownControl(Definition.Fields["StorageCode"], 
                new DropDown.Storages());
            _storage.EditValueChanged += StorageCode_EditValueChanged;

            // Only goods items are offered for the norm, and the field is marked as parent data.
            _code = AddDropDownControl(Definition.Fields["Code"],
                new DropDown.GoodsFilter(true, ItemTypesSE.Goods));
            _code.IsParentData = true;

            _minQty = AddNumericControl(Definition.Fields["MinQty"],true);
            _maxQty = AddNumericControl(Definition.Fields["MaxQty"],true);
        }

        /// <summary>
        /// Обновляет панель представлений с данными для отображения.
        /// </summary>
        /// <param name="dvp">Панель представлений <see cref="DataViewPanel"/>.</param>
        protected override void UpdateDataViewPanel(DataViewPanel dvp)
        {
            // If the goods code is not found in the cache, no key can be built and the panel keeps
            // its previous content.
            MaterialCacheRow materialRow = TradeSettings.TradeCacheService.Material.GetItem(Directory.Code);
            if (materialRow != null)
            {
                OrderMinMaxDataProvider.DataRow.OrderMinMaxRowKey key = new OrderMinMaxDataProvider.DataRow.OrderMinMaxRowKey()
                    { MTID = materialRow.Id, StorageCode = Directory.StorageCode };
                dvp.Update(key);
            }
        }

        private void StorageCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // The new value is converted with ToString without a null check, so clearing the
            // warehouse field would throw here.
            StoragesCacheRow mol = TradeSettings.TradeCacheService.Storage.GetItem(e.NewValue.ToString());
            if (mol != null)
            {
                // When the user has no access to the chosen warehouse, the event is marked
                // handled, a warning names the user and the warehouse, and the previous code is
                // put back.
                if (!TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(mol.Code))
                {
                    e.Handled = true;
                    MessageBox.Show(string.Format(Trade.Common.Resources.StorageNotAvailForUser, LoginService.UserName, e.NewValue.ToString()), Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    _storage.Code = e.OldValue.ToString();
                }

                // In create and edit modes the new code is then written back to the control, even
                // right after the old code was restored above.
                if (Mode == DialogWindowMode.NewMode || Mode == DialogWindowMode.EditMode)
                {
                    _storage.Code = e.NewValue.ToString();
                }
            }
        }

        /// <summary>
        /// Заполняет контролы данными.
        /// </summary>
        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();
            // The warehouse and goods codes as loaded are kept and sent back on save as the old
            // key values, because either one can be changed in edit mode.
            _storageCodeOld = _storage.Code;
            _mtCodeOld = _code.Code;
        }

        /// <summary>
        /// Задаёт в контролах режим только для чтения.
        /// </summary>
        protected override void SetControlsReadOnlyInner()
        {
            base.SetControlsReadOnlyInner();
            _storage.IsReadOnly = Mode == DialogWindowMode.ViewMode;
            _code.IsReadOnly = Mode == DialogWindowMode.ViewMode;
        }

        /// <summary>
        /// Пополняет документ данными из контролов.
        /// </summary>
        protected override void FillDocument()
        {
            base.FillDocument();
            Directory.StorageCodeOld = _storageCodeOld;
            Directory.OldCode = _mtCodeOld;
        }
    }
}

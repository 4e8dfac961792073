/*
 * Edits the link between a partner's own goods entry (partner, partner item code, name and unit
 * name) and an internal item with its unit and a coefficient. Change handlers chain the lookups:
 * picking a partner fills the tax code, picking an item type narrows the item list, and picking an
 * item limits and presets the internal unit. LoadDataToControls snapshots the partner code,
 * partner item code and unit values before editing, FillDocument copies them into the record's Old
 * properties, and UpdateDataViewPanel uses them to refresh both the new and the previous grid row.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using System.Windows;
using QntUnits = QuataVik.SME.Trade.UI.DropDown.QntUnits;

namespace QuataVik.SME.Trade.UI.Directories
{
  [DirectoryWindow(Trade.Common.SmartEnums.DirectoryTypeSE.PartnersGoodConst)]
  public class PartnersGoodsDialogWindow : DirectoryDialogWindow<PartnersGood>
  {
    /// <summary>
    /// When true, SetControlsReadOnlyInner locks the partner drop-down, so the partner cannot be
    /// changed in this window.
    /// </summary>
    public bool IsFilteredPartner { get; set; }

    private DropDownControl _partner;
    private TextEditExt _tin;
    private TextEditExt _partItemCode;
    private TextEditExt _partItemName;
    private DropDownControl _itemType;
    private DropDownControl _internalQntUnit;
    private TextEditExt _externalQntUnitName;
    private PopupCalcEditExt _coeff;
    private DropDownControl _item;

    protected override bool ViewModeIsWithNext => true;
    /// <summary>
    /// These four snapshots start empty and are set at the end of LoadDataToControls, before any
    /// user edits.
    /// </summary>
    private string _partCodeOld = "";
    private string _partItemCodeOld = "";
    private string _partnerItemUnitOld = "";
    private string _partItemUnitNameOld = "";

    public PartnersGoodsDialogWindow(DialogWindowMode mode, Window owner = null)
      : base(mode, owner)
    {
    }

    public PartnersGoodsDialogWindow(PartnersGood directory, DialogWindowMode mode, Window owner = null) : 
      base(directory, mode, owner)
    {
    }
    
    protected override void ConstructUI()
    {
      base.ConstructUI();

      // Создаём элементы на форме
      _partner = AddDropDownControl((Definition.Fields["Code"]), 
                                                       new PartnersFilter(PartnersFilter.ShowPartnersModeType.CodeCaption, "", false, false), true, true );
      // The handler copies the chosen partner's tax code into the read-only TIN field.
      _partner.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(Partner_EditValueChanged);

      _tin = AddStringControl(Definition.Fields["PartTIN"], false);

      _itemType = AddSmartEnumDropDownControl(Definition.Fields["Type"], Mode == DialogWindowMode.EditMode);
      _itemType.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(ItemType_EditValueChanged);

      _partItemCode = AddStringControl(Definition.Fields["PartItemCode"], false);
      _partItemName = AddStringControl(Definition.Fields["PartItemCaption"], false);

      _externalQntUnitName  = AddStringControl(Definition.Fields["PartItemUnitName"], false);

      _coeff = AddNumericControl((Definition.Fields["Coeff"]), true);

      // The item list starts with the "0" filter, the same one ItemType_EditValueChanged falls
      // back to for types other than goods and services.
      _item = AddDropDownControl(Definition.Fields["ItemCode"], new GoodsFilter(true, "0"));
      _item.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(Item_EditValueChanged);
      // The click handler replaces the control's own drop-down with a modal browser filtered by
      // the current item type.
      _item.ClickDropDown += new DropDownControl.ClickDropDownEventHandler(Item_ClickDropDown);

      // This generic unit list is replaced by the chosen item's own units in
      // Item_EditValueChanged.
      _internalQntUnit = AddDropDownControl((Definition.Fields["ItemUnit"]), new QntUnits(), false, true );
    }

    /// <summary>
    /// The prompt appears only when both unit fields are filled, the internal unit exists in the
    /// cache and its Brief differs from the external name ignoring case. For example, "kg" against
    /// "KG" passes silently, but "kg" against "box" asks. Answering No, which is also the default
    /// button, marks the dialog invalid.
    /// </summary>
    protected override void DialogValidation(DialogWindowValidationArgs args)
    {
      if (!string.IsNullOrWhiteSpace(_internalQntUnit.Code) && !string.IsNullOrWhiteSpace(_externalQntUnitName.Text))
      {
        var internalQntUnit = TradeSettings.TradeCacheService.QntUnit.GetItem(_internalQntUnit.Code, false);

        if (internalQntUnit != null && _externalQntUnitName.Text.ToUpper() != internalQntUnit.Brief.ToUpper() &&
            QuataVik.SME.Core.UI.MessageBox.Show(QuataVik.SME.Common.Resources.InternalExternalUnitsDiff, Caption, MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No, this, 60) == MessageBoxResult.No)
          args.isValid = false;
      }

      // Base validation runs only if the unit check did not already reject the dialog.
      if (args.isValid)
        base.DialogValidation(args);
    }

    protected override void LoadDataToControls()
    {
      base.LoadDataToControls();

      // A new link defaults to the goods type. A copy or assignment takes the type of the cached
      // material behind the loaded item code, and the type is left unchanged when that material is
      // not found.
      if (Mode == DialogWindowMode.NewMode)
        _itemType.Code = GoodsTypesSE.Good.Value;
      else if (Mode == DialogWindowMode.CreateCopyMode || Mode == DialogWindowMode.AssignMode)
      {
        var item = TradeSettings.TradeCacheService.Material.GetItem(_item.Code, false);
        if (item != null)
          _itemType.Code = item.Type;
      }

      // These are taken after the base load so they hold the stored values. The unit code comes
      // from the record itself, because no control shows it.
      _partCodeOld = _partner.Code;
      _partItemCodeOld = _partItemCode.Text;
      _partnerItemUnitOld = Directory.PartItemUnit;
      _partItemUnitNameOld = _externalQntUnitName.Text;
    }

    protected override void FillDocument()
    {
      // When a snapshot is empty, for example on a new link, the current control value is used
      // instead, so the old key equals the new one. A snapshot partner "" with current "P01" gives
      // PartCodeOld "P01". PartItemUnitOld is copied as is, even when empty.
      base.FillDocument();

      // СТАРЫЕ ЗНАЧЕНИЯ ПАРТНЕР С КОТОРЫМ СВЯЗАН ТОВАР И КОД ВНЕШНЕГО СПРАВОЧНИКА
      Directory.PartCodeOld = string.IsNullOrWhiteSpace(_partCodeOld) ? _partner.Code : _partCodeOld;
      Directory.PartItemCodeOld = string.IsNullOrEmpty(_partItemCodeOld) ? _partItemCode.Text : _partItemCodeOld;
      // когда записываем связку товара и партнера то контказываем ед. измерения из внешнего справочника
      // и наименование этой ед. измерения из внешнего справочника
      Directory.PartItemUnitOld = _partnerItemUnitOld;
      Directory.PartItemUnitNameOld = string.IsNullOrWhiteSpace(_partItemUnitNameOld) ? _externalQntUnitName.Text : _partItemUnitNameOld;
    }

    protected override void SetControlsReadOnlyInner()
    {
      base.SetControlsReadOnlyInner();
      
      // TIN is always locked because it is only filled from the partner. The item type is locked
      // when copying, and the internal unit is locked in copy mode while no item is chosen.
      _partner.IsReadOnly = IsFilteredPartner;
      _tin.IsReadOnly = true;
      _itemType.IsReadOnly = Mode == DialogWindowMode.CreateCopyMode;

      // Вычисление доступности элементов на Copy
      if (Mode == DialogWindowMode.CreateCopyMode && string.IsNullOrWhiteSpace(_item.Code))
        _internalQntUnit.IsReadOnly = true;
    }    

    private void Partner_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
    {
      // An empty partner leaves the TIN as it is. A code missing from the partner cache throws
      // ASException, naming the code.
      if (!string.IsNullOrWhiteSpace(_partner.Code))
      {
        var row = TradeSettings.TradeCacheService.Partner.GetItem(_partner.Code, false);
        if (row == null)
          throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.PartnerCodeIsNotExist, _partner.Code));
        _tin.Text = row.TaxCode;
      }
    }

    private void ItemType_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
    {
      // A null new value leaves the item list unchanged. Otherwise the list is rebuilt for the new
      // type, and DoValidate then rechecks the current item code against it.
      if (e.NewValue != null)
      {
        if (e.NewValue.ToString() == ItemTypesSE.Goods.Value)
          _item.DataView = new GoodsFilter(true, ItemTypesSE.Goods.Value);
        else if (e.NewValue.ToString() == ItemTypesSE.Services.Value)
          _item.DataView = new GoodsFilter(true, ItemTypesSE.Services.Value);
        else
          _item.DataView = new GoodsFilter(true, "0");

        _item.DoValidate();
      }
    }

    private void Item_ClickDropDown(object sender, DropDownControlEventArgs e)
    {
      // The filter is chosen the same way as in ItemType_EditValueChanged, but from the type
      // control's current code. The browser opens at the drop-down's position, positioned on the
      // current item, and a confirmed choice sets the item code from the selected row. Cancel is
      // set whether or not anything was chosen.
      var dv = (_itemType.Code == ItemTypesSE.Goods.Value) ? new GoodsFilter(true, ItemTypesSE.Goods.Value)
             : (_itemType.Code == ItemTypesSE.Services.Value) ? new GoodsFilter(true, ItemTypesSE.Services.Value)
             : new GoodsFilter(true, "0");
      ModalBrowser mb = new ModalBrowser(dv) { LookUpValue = _item.Code, Owner = e.Owner, Left = e.Left, Top = e.Top };
      if (mb.Show(false))
      {
        _item.Code = dv.ValueMember(mb.SelectedRowIndex);
      }
      e.Cancel = true;
    }

    private void Item_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
    {
      // Choosing an item limits the unit list to that material's units through its MTCode, presets
      // the material's default unit and unlocks the field. Clearing the item locks and empties the
      // unit. An unknown item code throws ASException.
      if (!string.IsNullOrWhiteSpace(_item.Code))
      {
        var row = TradeSettings.TradeCacheService.Material.GetItem(_item.Code, false);
        if (row == null)
          throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.MaterialNotExist, _item.Code));
        _internalQntUnit.DataView = new MTQntUnits(row.MTCode, false, false, "", "0", true);
        _internalQntUnit.Code = row.Unit;
        _internalQntUnit.IsReadOnly = false;
      }
      else 
      { 
        _internalQntUnit.IsReadOnly = true;
        _internalQntUnit.Code = "";
      }
    }

    protected override void UpdateDataViewPanel(DataViewPanel dvp)
    {
      // Directory.Code holds the partner code from the Code drop-down. The grid key uses the
      // partner's Id, so nothing is refreshed when the partner is not in the cache.
      var part = TradeSettings.TradeCacheService.Partner.GetItem(Directory.Code, false); // проверку уже была выполнена (когда создавали связку)
      if (part != null)
      {
        // Обновление ключа
        PartnersGoodsDataProvider.DataRow.PartnerGoodsRowKey key = new PartnersGoodsDataProvider.DataRow.PartnerGoodsRowKey()
        {
          PartID = part.Id,
          PartItemCode = Directory.PartItemCode,
          PartItemUnit = Directory.PartItemUnit
        };
        dvp.Update(key);

        // Если у товара изменился код партнера и код по партнеру, то нужно удалить предыдущую стоку
        if (Directory.PartItemCode != Directory.PartItemCodeOld || Directory.Code != _partCodeOld)
        {
          part = TradeSettings.TradeCacheService.Partner.GetItem(_partCodeOld, false);
          if (part != null)
          {
            key = new PartnersGoodsDataProvider.DataRow.PartnerGoodsRowKey()
            {
              PartID = part.Id,
              PartItemCode = Directory.PartItemCodeOld,
              PartItemUnit = Directory.PartItemUnitOld
            };
            dvp.Update(key);
          }
        }
      }
    }
  }
}

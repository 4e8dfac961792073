/*
 * Drop-down of values for one property, selected by DestCode, which is used for the caption, the
 * data provider filter and the add and edit dialogs. The _isFromCode flag decides whether the
 * value carried by the field is the entry's code or its caption, and so how an edit finds its
 * entry and which of code and name are written back into value and comment.
 */
using System.Text.Json;
using System.Windows;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using QuataVik.SME.Trade.UI.Directory;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Core.UI.DropDowns;

namespace QuataVik.SME.Trade.UI.DropDown
{
  /// <summary>
  /// Значения свойств справочника "Свойства"
  /// </summary>
  public class PropertyList : DropDownView<PropertyListDataProvider.DataRow, PropertyListDataProvider.Param>
  {
    /// <summary>
    /// Код справочника, к которому привязан справочник свойств
    /// </summary>
    public string DestCode { get; set; }

    public override string Caption
    {
      get
      {
        // With no DestCode, or one missing from the property cache, a generic title is shown;
        // otherwise the title is formatted from the property's code and caption.
        if (string.IsNullOrWhiteSpace(DestCode))
          return Trade.Common.Resources.PropertiesListsValues;
        PropertyCacheRow propertyRow = TradeSettings.TradeCacheService.Property.GetItem(DestCode, false);
        return propertyRow == null ? Trade.Common.Resources.PropertiesListsValues
          : string.Format(Trade.Common.Resources.MTPropValue, propertyRow.Code, propertyRow.Caption);
      }
    }

    public override bool AddNewSupported => Settings.UserAccessService.GetDirectoryPermission(DirectoryTypeSE.PropertyList).AllowAdd;

    public override bool EditSupported => Settings.UserAccessService.GetDirectoryPermission(DirectoryTypeSE.PropertyList).AllowEdit;

    private readonly bool _isFromCode;
    public PropertyList(string destCode = "", bool isFromCode = false)
    {
      DestCode = destCode;
      _isFromCode = isFromCode;
      DataProvider = new PropertyListDataProvider();
      FillColumnsFromDataProvider();
      // DestCode is the same for every row shown, so its column is hidden.
      Columns["DestCode"].Visible = false;
      Columns.AddSorting(column => column.Code, false);
    }
    #region Overridden Members
    protected override void ApplyParametersToDataProvider()
    {
      // The provider receives the current DestCode, so assigning the property after construction
      // changes which values load.
      ParametersProvider.MyDestCode = DestCode;
    }

    public override ReloadMode ReloadMode => ReloadMode.Always;

    public override short ValueMemberLength() => 20;

    public override string ValueMember(int index) => Data[index].Code;

    public override string CommentMember(int index) => Data[index].Caption;

    public override bool AddNew(ref string value, ref string comment, Window owner, double top, double left)
    {
      return this.AddOrEdit(ref value, ref comment, true, owner, top, left);
    }

    public override bool Edit(ref string value, ref string comment, Window owner, double top, double left, object selectedRow)
    {
      return this.AddOrEdit(ref value, ref comment, false, owner, top, left);
    }
    #endregion
    #region Helpers
    /// <summary>
    /// Добавление или редактирование элемента справочника
    /// </summary>
    private bool AddOrEdit(ref string value, ref string comment, bool isNew, Window owner, double top, double left)
    {
      bool retValue = false;
      PropertyListDialogWindow wnd;
      if (isNew)
      {
        // A new entry is tied to the current property by presetting its DestCode.
        wnd = (PropertyListDialogWindow)Settings.DirectoryService.CreateDialogWindow(DirectoryTypeSE.PropertyList, DialogWindowMode.NewMode);
        wnd.Directory.DestCode = DestCode;
      }
      else
      {
        // The entry key joins DestCode with a code that is either the value itself or, when the
        // value holds a caption, the code found by caption within DestCode; it is null if that
        // lookup fails.
        PropertyListDataProvider.DataRow.Key key = new()
        {

          DestCode = DestCode, Code = _isFromCode ? value : TradeSettings.TradeCacheService.PropertyList.GetPropertyByCaption(value, DestCode)?.Code
        };
        // The key is serialised to JSON because the directory service loads entries by a string
        // identifier.
        wnd = (PropertyListDialogWindow)Settings.DirectoryService.CreateDialogWindow(
          Settings.DirectoryService.Load(DirectoryTypeSE.PropertyList, JsonSerializer.Serialize(key),
            false), DialogWindowMode.EditMode);
      }
      // Marks the dialog as filtered whenever a non-blank DestCode is set.
      wnd.IsFilteredProperty = !string.IsNullOrWhiteSpace(DestCode);
      wnd.Owner = owner;
      wnd.Top = top;
      wnd.Left = left;
      // A null dialog result counts as cancelled, leaving value and comment unchanged.
      if (wnd.ShowDialog() ?? false)
      {
        DataLoadedAtLeastOnce = false;
        retValue = true;
        // With _isFromCode, the code goes to value and the name to comment; otherwise they swap,
        // so the field keeps showing the name.
        if (_isFromCode)
        {
          value = wnd.Directory.Code;
          comment = wnd.Directory.Name;
        }
        else
        {
          value = wnd.Directory.Name;
          comment = wnd.Directory.Code;
        }

      }

      return retValue;
    }
    #endregion
  }
}

/*
 * Builds the partner drop-down: the constructor picks the column set once from the display mode,
 * the filter settings go to PartnersFilterDataProvider whenever parameters are applied, and
 * lookup, validation and the add, edit and search dialogs all produce a partner code plus a
 * comment. The comment is the tax code in TINCode mode and the caption in every other mode, a rule
 * repeated in CommentMember, Validate, AddOrEdit and FilteredSearch. Validation and filtered
 * search read the partner cache, while add and edit open the partner window and mark the list as
 * not loaded after a save. Rows whose B2B status is in a fixed set get a custom foreground colour
 * in two columns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.Directory;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using DevExpress.Xpf.Core;
using static QuataVik.SME.Trade.UI.DropDownDataProvider.PartnersFilterDataProvider;
using QuataVik.SME.Core.UI.Enums;
using DirectoryTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DirectoryTypeSE;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DropDown
{
  #region Constructors

  /// <summary>
  /// Партнеры по условию
  /// </summary>
  [DropDown(Trade.Common.SmartEnums.DropDownTypeSE.PartnersConst)]
  public class PartnersFilter : DropDownView<DataRow, Param>
  {
    /// <summary>
    /// Префикс свойства
    /// </summary>
    public string PartType { get; set; } = "";

    /// <summary>
    /// Фильтровать поставщиков
    /// </summary>
    public bool IsFilterBySuppliers { get; set; }

    /// <summary>
    /// Фильтровать покупателей
    /// </summary>
    public bool IsFilterByCustomers { get; set; }

    /// <summary>
    /// Список контрагентов
    /// </summary>
    public List<string> Partners { get; set; }

    /// <summary>
    /// Тип режима показа колонок выпадающего списка
    /// </summary>
    private readonly ShowPartnersModeType _showColumnsModeType;

    #endregion

    #region Public Members

    /// <summary>
    /// Конструктор справочника контрагентов  используемого, как выпадающий список
    /// </summary>
    /// <param name="showColumnsModeType">Тип режима показа колонок выпадающего списка</param>
    public PartnersFilter(ShowPartnersModeType showColumnsModeType = ShowPartnersModeType.CodeCaption,
      string partType = "",
      bool isFilterBySuppliers = false,
      bool isFilterByCustomers = false,
      List<string> partners = null) // потенциально поставщики или покупатели
    {
      // The mode is kept in a readonly field because it fixes the columns here and also decides
      // later whether comments carry the tax code or the caption.
      _showColumnsModeType = showColumnsModeType;
      PartType = partType;
      IsFilterBySuppliers = isFilterBySuppliers;
      IsFilterByCustomers = isFilterByCustomers;
      Partners = partners;
      // The data provider is set before any column is added, and the filter properties set above
      // reach it only through ApplyParametersToDataProvider.
      DataProvider = new PartnersFilterDataProvider();
      // Only TINCode puts the tax code ahead of the code, so that mode lists TaxCode, PartCode,
      // Caption and B2BStatusName.
      if (_showColumnsModeType == ShowPartnersModeType.TINCode)
        Columns.Add(_ => _.TaxCode, CommonResources.OptionsTaxCode);
      Columns.Add(_ => _.PartCode, CommonResources.Code);
      // The settlement-account mode ends up with PartCode, SettlAcc, Caption, TaxCode and MainAIM.
      if (_showColumnsModeType == ShowPartnersModeType.CodeSettlAccCaptionAim)
      {
        //Расширенный список с указанными ниже колонками
        Columns.Add(_ => _.SettlAcc, CommonResources.SettlementAccount);
        Columns.Add(_ => _.Caption, CommonResources.Name);
        Columns.Add(_ => _.TaxCode, CommonResources.OptionsTaxCode);
        Columns.Add(_ => _.MainAIM, CommonResources.PaymentMainAim);
        // This early return skips the B2B status column and the call to
        // AddPartnersConditionalFormatting, so this mode gets no status colouring.
        return;
      }
      else
      {
        Columns.Add(_ => _.Caption, CommonResources.Name);
        // TINCode already has TaxCode as its first column and FindBuyerPOS adds it later, so this
        // check keeps the column from appearing twice.
        if (_showColumnsModeType != ShowPartnersModeType.TINCode && _showColumnsModeType != ShowPartnersModeType.FindBuyerPOS)
        {
          Columns.Add(_ => _.TaxCode, CommonResources.OptionsTaxCode);
        }
        // FindBuyerPOS yields PartCode, Caption, Phone, Email, TaxCode, FullCaption and
        // B2BStatusName, in that order.
        if (_showColumnsModeType == ShowPartnersModeType.FindBuyerPOS)
        {
          Columns.Add(_ => _.Phone, CommonResources.PhoneNumber);
          Columns.Add(_ => _.Email, CommonResources.Email);
          Columns.Add(_ => _.TaxCode, CommonResources.OptionsTaxCode);
          Columns.Add(_ => _.FullCaption, CommonResources.FullCaption);
        }
        // Every mode that reaches this line shows the B2B status, and the conditional formatting
        // below relies on that column.
        Columns.Add(_ => _.B2BStatusName, CommonResources.Partnerb2bStatus);
        // AllColumns keeps the CodeCaption base of PartCode, Caption, TaxCode and B2BStatusName
        // and then appends the remaining partner fields.
        if (_showColumnsModeType == ShowPartnersModeType.AllColumns)
        {
          // расширение списка, когда всем колонкам заданы параметры конфигурации
          Columns.Add(_ => _.Type, CommonResources.Group);
          Columns.Add(_ => _.SettlAcc, CommonResources.SettlementAccount);
          Columns.Add(_ => _.Supplier, CommonResources.Supplier);
          Columns.Add(_ => _.Customer, CommonResources.Buyer);
          Columns.Add(_ => _.Address, CommonResources.LegalAddresses);
          Columns.Add(_ => _.BusinessAddress, CommonResources.BusinessAddresses);
          Columns.Add(_ => _.ManagerFIO, CommonResources.ManagerFIO);
          Columns.Add(_ => _.ManagerPost, CommonResources.ManagerPost);
          Columns.Add(_ => _.ChiefaccFIO, CommonResources.ChAccFIO);
          Columns.Add(_ => _.ChiefaccPost, CommonResources.AccountantPost);
          Columns.Add(_ => _.MainAIM, CommonResources.PaymentMainAim);
          Columns.Add(_ => _.Phone, CommonResources.PhoneNumber);
          Columns.Add(_ => _.Email, CommonResources.Email);
          Columns.Add(_ => _.PartStateRegister, Trade.Common.Resources.PartStateRegister);
          Columns.Add(_ => _.Passport, CommonResources.PassportNum);
          Columns.Add(_ => _.FullCaption, CommonResources.FullCaption);
        }
        // The default CodeCaption mode ends with PartCode, Caption, TaxCode, B2BStatusName and
        // FullCaption.
        if (_showColumnsModeType == ShowPartnersModeType.CodeCaption)
        {
          // добавление поля доп.расширения списка, когда требуется отображение полного названия организации
          Columns.Add(_ => _.FullCaption, CommonResources.FullCaption);
        }
      }
      // This is reached in every mode except CodeSettlAccCaptionAim, which returned earlier.
      AddPartnersConditionalFormatting();
    }

    public override string Caption
    {
      get
      {
        // Suppliers only gives the suppliers title and customers only gives the customers title;
        // both flags set, or neither, fall through to the general partners title.
        if (IsFilterBySuppliers && !IsFilterByCustomers)      // Поставщик
          return CommonResources.Suppliers;
        if (IsFilterByCustomers && !IsFilterBySuppliers)     // Покупатель
          return Trade.Common.Resources.Customers;
        return CommonResources.Partners;                     // Партнер
      }
    }

    /// <summary>
    /// Add and edit availability follow the current user's permissions on the partner directory and
    /// are read each time the property is queried.
    /// </summary>
    public override bool AddNewSupported => Settings.UserAccessService.GetDirectoryPermission(DirectoryTypeSE.Partner).AllowAdd;

    public override bool EditSupported => Settings.UserAccessService.GetDirectoryPermission(DirectoryTypeSE.Partner).AllowEdit;

    public override bool FilteredSearchSupported => true;

    public override ReloadMode ReloadMode => ReloadMode.Always;

    public override short ValueMemberLength()
    {
      return 20;
    }

    public override string ValueMember(int index)
    {
      // The stored value is always the partner code, whatever the display mode.
      return Data[index].PartCode;
    }

    public override string CommentMember(int index)
    {
      // Uses the same tax-code-or-caption rule that Validate and the dialogs use, so typed, picked
      // and edited values show matching comments.
      return _showColumnsModeType == ShowPartnersModeType.TINCode
        ? Data[index].TaxCode
        : Data[index].Caption;
    }

    public override bool Validate(string value, ref string comment, ref string realValue)
    {
      // Typed input is checked against the partner cache, not against the loaded rows, so a
      // partner left out by the supplier or customer filter can still pass.
      PartnerCacheRow partnerRow = TradeSettings.TradeCacheService.Partner.GetItem(value, false);
      if (partnerRow == null)
        return false;
      // On success the comment follows the display mode and realValue becomes the cached PartCode;
      // on a miss both ref arguments stay unchanged.
      comment = _showColumnsModeType == ShowPartnersModeType.TINCode ? partnerRow.TaxCode : partnerRow.Caption;
      realValue = partnerRow.PartCode;
      return true;
    }
    #endregion

    /// <summary>
    /// Передача параметров в провайдер данных
    /// </summary>
    protected override void ApplyParametersToDataProvider()
    {
      // Copies the current property values, so changes made after construction still reach the
      // provider the next time parameters are applied.
      ParametersProvider.PartType = PartType;
      ParametersProvider.IsFilterBySuppliers = IsFilterBySuppliers;
      ParametersProvider.IsFilterByCustomers = IsFilterByCustomers;
      ParametersProvider.Partners = Partners;
    }

    #region Edit Add Operations

    public override bool AddNew(ref string value, ref string comment, Window owner, double top, double left)
    {
      return this.AddOrEdit(ref value, ref comment, true, owner, top, left);
    }

    public override bool Edit(ref string value, ref string comment, Window owner, double top, double left, object selectedRow)
    {
      return this.AddOrEdit(ref value, ref comment, false, owner, top, left);
    }

    /// <summary>
    /// Добавление или редактирование элемента справочника
    /// </summary>
    private bool AddOrEdit(ref string value, ref string comment, bool isNew, Window owner, double top, double left)
    {
      bool retValue = false;
      // A new entry opens an empty partner window; an edit loads the partner directory entry
      // identified by the current value and opens it.
      var wnd = isNew ?
        (PartnerDocumentWindow)Settings.DirectoryService.CreatePOWindow(DirectoryTypeSE.Partner) :
        (PartnerDocumentWindow)Settings.DirectoryService.CreatePOWindow(
          Settings.DirectoryService.Load(DirectoryTypeSE.Partner, value, false));

      wnd.Owner = owner;
      wnd.Top = top;
      wnd.Left = left;
      // A null dialog result counts as cancelled, so value and comment stay untouched and false is
      // returned.
      if (wnd.ShowDialog(isNew ? WindowViewMode.NewCreate : WindowViewMode.Edit) ?? false)
      {
        // Clearing this flag marks the list as not loaded, so a partner that was just added or
        // changed is treated as not yet in the shown data.
        DataLoadedAtLeastOnce = false;
        retValue = true;
        value = wnd.PO.Code;
        // The comment follows the same tax-code-or-caption rule as CommentMember.
        comment = _showColumnsModeType == ShowPartnersModeType.TINCode ? wnd.PO.TaxCode : wnd.PO.Name;
      }

      return retValue;
    }

    /// <summary>
    /// Грид фильтрованного поиска
    /// </summary>
    public override bool FilteredSearch(ref string value, ref string comment, Window owner, double top, double left)
    {
      //------------- Наборы данных
      var filteredSearchWnd = new FilteredSearchWindow(new FilteredSearch()
      {
        FilterDataView = new PartnerGroups("", true, true, true),
        SearchDataView = new PartnersFilter(ShowPartnersModeType.CodeCaption, "", IsFilterBySuppliers, IsFilterByCustomers),
        WindowStartupLocation = WindowStartupLocation.Manual
      }, owner, false) { Top = top, Left = left };
      //------------- Вызов формы одиночный выбор партнера
      if (Convert.ToBoolean(filteredSearchWnd.ShowDialog()))
      {
        // The dialog's simple result is taken as a partner code and resolved through the cache.
        var partnerRow = TradeSettings.TradeCacheService.Partner.GetItem(Convert.ToString(filteredSearchWnd.SimpleResult), false);
        if (partnerRow != null)
        {
          value = partnerRow.PartCode;
          if (_showColumnsModeType == ShowPartnersModeType.TINCode)
            comment = partnerRow.TaxCode;
          else
            comment = partnerRow.Caption;
        }
        // An accepted dialog returns true even if the code is not in the cache, and in that case
        // value and comment keep their old contents.
        return true;
      }
      return false;
    }
    #endregion

    #region Conditional Formatting
    /// <summary>
    /// Builds a filter expression that joins equality tests on B2BStatusName with "or", one per
    /// listed byte value that PartnerStatusInB2BSE recognises; values it does not recognise are
    /// skipped. The string is rebuilt on every access.
    /// </summary>
    private static string PartnerB2BStateExpression   // Модифицированная строка фильтра для ссылочного типа ПартнерыВС
    {
      get
      {
        var sb = new StringBuilder();
        foreach (byte b in new List<byte> { 3, 5, 6, 7, 8, 9, 10, 11, 14, 254 })
        {
          if (PartnerStatusInB2BSE.TryFromValue(b, out PartnerStatusInB2BSE partnerB2BState))
          {
            sb.Append($"[{nameof(DataRow.B2BStatusName)}] = '{partnerB2BState.Caption}' or ");
          }
        }
        // Each part ends with the four-character separator " or ", so Length minus 4 is passed to
        // Left to drop the trailing one.
        return sb.ToString().Left(sb.Length - 4);
      }
    }

    /// <summary>
    /// Добавление условного форматирования для справочника "Партнеры"
    /// </summary>
    private void AddPartnersConditionalFormatting()
    {
      // A single format instance, with a fixed foreground colour, is shared by both rules.
      var format = new UserDefinedFormat { ForegroundColor = "#E50000" };
      ConditionalFormattingList.AddRange(
      [
        new AsCondititionFormat
        {
          // Both rules use the same status expression, so a matching row is coloured in its
          // TaxCode cell and in its B2BStatusName cell.
          Expression = PartnerB2BStateExpression,
          FieldName = nameof(DataRow.TaxCode),
          FormatName = "Custom",
          CustomFormat = format,
          IsFixed = true
        },
        new AsCondititionFormat
        {
          Expression = PartnerB2BStateExpression,
          FieldName = nameof(DataRow.B2BStatusName),
          FormatName = "Custom",
          CustomFormat = format,
          IsFixed = true
        }
      ]);
    }
    #endregion

    /// <summary>
    /// Display modes read by the constructor for columns and by the comment logic; only TINCode
    /// changes what comments contain.
    /// </summary>
    public enum ShowPartnersModeType
    {
      CodeCaption = 0,
      TINCode,
      CodeSettlAccCaptionAim,
      AllColumns,
      FindBuyerPOS
    }
  }
}

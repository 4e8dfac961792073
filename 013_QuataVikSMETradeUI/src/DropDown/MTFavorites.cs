/*
 * Lists a user's favorite items or favorite groups, with all choices fixed in readonly fields at
 * construction. _onlyGroups decides several things: the columns, the value format, which directory
 * type is checked for add and edit permission, and which dialog window opens. AddNew and Edit both
 * go through AddOrEdit. That method opens a modal directory dialog. On confirmation it clears
 * DataLoadedAtLeastOnce and hands back the saved code and name through the ref parameters.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Directories;
using System;
using System.Text.Json;
using System.Windows;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DropDown;

/// <summary>
/// Избранные
/// </summary>
public class MTFavorites : DropDownView<MTFavoritesDataProvider.DataRow, MTFavoritesDataProvider.Param>
{
    private readonly int _userId;
    private readonly bool _onlyGroups;
    private readonly bool _onlyMaterials;
    private readonly DateOnly _date;
    private readonly string _priceType = string.Empty;
    private readonly string _vatType = string.Empty;
    private readonly string _currCode = string.Empty;

    /// <summary>
    /// With the defaults (onlyMaterials true, onlyGroups false) the columns are code, name, unit,
    /// brief name, hot key, hidden row number, group and group name. With both flags false there
    /// are no group columns, and a FavType column is added instead.
    /// </summary>
    public MTFavorites(int userId, bool onlyMaterials = true, bool onlyGroups = false, string priceType = "",
                        DateOnly date = default, string vatType = "", string currCode = "")
    {
        DataProvider = new MTFavoritesDataProvider(TradeSettings.CreateTradeClient());
        _userId = userId;
        _onlyGroups = onlyGroups;
        _onlyMaterials = onlyMaterials;
        _priceType = priceType;
        _date = date;
        _vatType = vatType;
        _currCode = currCode;
        Columns.Add("MTCode", CommonResources.Code);
        Columns.Add("Caption", CommonResources.Name);
        if (!onlyGroups)
        {
            Columns.Add("UnitCode", CommonResources.Unit);
            Columns.Add("UnitBrief", CommonResources.Brief);
        }
        Columns.Add("HotKey", CommonResources.HotKey);
        Columns.Add("OrderNum", Resources.RowNumber).Visible = false;

        // The non-short-circuit & gives the same result as && here, because both operands are
        // plain bools.
        if (!onlyMaterials & !onlyGroups)
        {
            Columns.Add("FavType", "");
        }

        if (onlyMaterials)
        {
            Columns.Add("GroupCode", CommonResources.Group);
            Columns.Add("GroupCaption", CommonResources.Name);
        }
    }

    protected override void ApplyParametersToDataProvider()
    {
        ParametersProvider.OnlyMaterials = _onlyMaterials;
        ParametersProvider.OnlyGroups = _onlyGroups;
        ParametersProvider.UserId = _userId;
        ParametersProvider.PriceType = _priceType;
        ParametersProvider.Date = _date;
        ParametersProvider.VatType = _vatType;
        ParametersProvider.CurrCode = _currCode;
    }

    public override short ValueMemberLength()
    {
        // 24 = 5 + 1 + 18, where the 1 is the "!" that ValueMember puts between the item code and
        // the unit code; groups use the code alone.
        return (short)(_onlyGroups ? 5 : (5 + 1 + 18));
    }

    /// <summary>
    /// For example, MTCode "A1" with UnitCode "PCS" yields "A1!PCS"; in group mode it yields just
    /// "A1".
    /// </summary>
    public override string ValueMember(int index) => Data[index].MTCode + (_onlyGroups ? string.Empty : "!" + Data[index].UnitCode);
    public override string CommentMember(int index) => _onlyGroups ? Data[index].Caption : Data[index].HotKey;

    /// <summary>
    /// Permission comes from the favorites-group directory in group mode and from the
    /// favorite-material directory otherwise; EditSupported does the same.
    /// </summary>
    public override bool AddNewSupported
    {
        get
        {
            if (_onlyGroups)
                return UserAccessService.GetDirectoryPermission((short)DirectoryTypeSE.MTFavoritesGroup).AllowAdd;
            else
                return UserAccessService.GetDirectoryPermission((short)DirectoryTypeSE.MTFavoriteMaterial).AllowAdd;
        }
    }

    public override bool EditSupported
    {
        get
        {
            if (_onlyGroups)
                return UserAccessService.GetDirectoryPermission((short)DirectoryTypeSE.MTFavoritesGroup).AllowEdit;
            else
                return UserAccessService.GetDirectoryPermission((short)DirectoryTypeSE.MTFavoriteMaterial).AllowEdit;
        }
    }

    public override string Caption => _onlyGroups ? Trade.Common.Resources.FavoriteGroups : Trade.Common.Resources.MTFavorites;

    public override bool AddNew(ref string value, ref string comment, Window owner, double top, double left)
    {
        return AddOrEdit(ref value, ref comment, true, owner, top, left);
    }

    public override bool Edit(ref string value, ref string comment, Window owner, double top, double left, object selectedRow)
    {
        return AddOrEdit(ref value, ref comment, false, owner, top, left, (MTFavoritesDataProvider.DataRow)selectedRow);
    }

    /// <summary>
    /// Returns true only when the dialog is confirmed, and only then overwrites value and comment.
    /// selectedRow is read only when editing a group.
    /// </summary>
    private bool AddOrEdit(ref string value, ref string comment, bool isNew, Window owner, double top, double left, MTFavoritesDataProvider.DataRow selectedRow = null)
    {
        var refreshAtLeastOnce = false;

        if (_onlyGroups)
        {
            // Editing a group loads the record by a JSON-serialized key built from this view's
            // user id and the selected row's MTID.
            var window = isNew
                ? (MTFavoritesGroupDialogWindow)DirectoryService.CreateDialogWindow((short)DirectoryTypeSE.MTFavoritesGroup, DialogWindowMode.NewMode)
                : (MTFavoritesGroupDialogWindow)DirectoryService.CreateDialogWindow(DirectoryService.Load((short)DirectoryTypeSE.MTFavoritesGroup, JsonSerializer.Serialize(new MTFavoritesDataProvider.DataRow.MTFavoritesRowKey { UserID = _userId, MTID = selectedRow.MTID }), false), DialogWindowMode.EditMode);

            window.Owner = owner;
            window.Top = top;
            window.Left = left;
            // The view's user id is set on the dialog's directory before the dialog is shown.
            window.Directory.UserId = _userId;
            if (window.ShowDialog().Value)
            {
                // Clearing this flag marks the list as not loaded, so the saved change is not
                // hidden by stale data.
                DataLoadedAtLeastOnce = false;
                refreshAtLeastOnce = true;
                value = window.Directory.Code;
                comment = window.Directory.Name;
            }
        }
        else
        {
            var window = isNew
                ? (MTFavoriteMaterialDialogWindow)DirectoryService.CreateDialogWindow((short)DirectoryTypeSE.MTFavoriteMaterial, DialogWindowMode.NewMode)
                : (MTFavoriteMaterialDialogWindow)DirectoryService.CreateDialogWindow(DirectoryService.Load((short)DirectoryTypeSE.MTFavoriteMaterial, value, false), DialogWindowMode.EditMode);

            window.Owner = owner;
            window.Top = top;
            window.Left = left;
            window.Directory.UserId = _userId;
            if (window.ShowDialog().Value)
            {
                DataLoadedAtLeastOnce = false;
                refreshAtLeastOnce = true;
                value = window.Directory.Code;
                comment = window.Directory.Name;
            }
        }

        return refreshAtLeastOnce;
    }
}

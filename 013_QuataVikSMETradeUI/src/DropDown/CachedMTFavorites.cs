/*
 * Drop-down of a user's favourite materials or groups. Its filters (user, price type, date, VAT
 * type, currency and the two mode flags) are fixed at construction and passed to the provider in
 * ApplyParametersToDataProvider. The flags also decide which columns are hidden and how a row
 * becomes a value. In group mode the value is the bare MTCode, up to 5 characters, with Caption as
 * comment. Otherwise the value is MTCode, "!" and the unit code, up to 24 characters, with HotKey
 * as comment.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using System;

namespace QuataVik.SME.Trade.UI.DropDown
{

    public class CachedMTFavorites : DropDownView<DropDownDataProvider.MTCachedFavoritesDataProvider.DataRow, DropDownDataProvider.MTCachedFavoritesDataProvider.Param> {

        private readonly int _userId;
        private readonly bool _onlyGroups;
        private readonly bool _onlyMaterials;
        private readonly DateOnly _date;
        private readonly string _priceType = string.Empty;
        private readonly string _vatType = string.Empty;
        private readonly string _currCode = string.Empty;

        /// <summary>
        /// date defaults to default(DateOnly) and is passed to the provider unchanged.
        /// </summary>
        public CachedMTFavorites(int userId, bool onlyMaterials = true, bool onlyGroups = false, string priceType = "", DateOnly date = new DateOnly(), string vatType = "", string currCode = "") {
            DataProvider = new DropDownDataProvider.MTCachedFavoritesDataProvider();
            FillColumnsFromDataProvider();

            _userId = userId;
            _onlyGroups = onlyGroups;
            _onlyMaterials = onlyMaterials;
            _priceType = priceType;
            _date = date;
            _vatType = vatType;
            _currCode = currCode;

            if (onlyGroups) {
                Columns["UnitCode"].Visible = false;
                Columns["UnitBrief"].Visible = false;
            }

            // FavType stays visible only when both flags are false.
            if (onlyMaterials | onlyGroups)
                Columns["FavType"].Visible = false;

            // With onlyMaterials false the group columns are hidden, which includes group mode.
            if (!onlyMaterials) {
                Columns["GroupCode"].Visible = false;
                Columns["GroupCaption"].Visible = false;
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
            if (_onlyGroups) 
            {
                return 5;
            }

            return 24;
        }

        public override string ValueMember(int index)
        {
            // Example: MTCode "A1" with unit "PCS" gives "A1!PCS"; in group mode the value is just
            // "A1".
            return Data[index].MTCode + (!_onlyGroups ? "!" + Data[index].UnitCode : string.Empty);
        }

        public override string CommentMember(int index)
        {
            if (_onlyGroups) 
            {
                return Data[index].Caption;
            }

            return Data[index].HotKey;
        }
    }
}

/*
 * Offers a fixed list of strings, given with a caption at construction, as drop-down rows.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDownsData;
using System.Collections.Generic;

namespace QuataVik.SME.Core.UI.DropDowns.MetaData
{
    /// <summary>
    /// Представление одиночных элементов "устаревшей" реализации таблицы/справочника.
    /// </summary>
    [DropDown(Common.SmartEnums.DropDownTypeSE.SingleElementsConst)]
    public class SingleElements : DropDownView<SingleElementsDataProvider.DataRow, QuataVik.SME.Client.Data.ExtendableParameter>
    {
        private const short _valueLength = 20;

        /// <summary>
        /// The items are handed to the provider as given, and the columns are built from it
        /// straight away.
        /// </summary>
        public SingleElements(string caption, IEnumerable<string> items)
        {
            DataProvider = new SingleElementsDataProvider(caption, items);
            FillColumnsFromDataProvider();
        }

        /// <summary>
        /// The row's Name serves as value, comment and key alike, with a value length of 20.
        /// </summary>
        public override string ValueMember(int index) => Data[index].Name;

        public override short ValueMemberLength() => _valueLength;

        public override string CommentMember(int index) => Data[index].Name;

        public override object KeyMember(int index) => Data[index].Name;
    }
}

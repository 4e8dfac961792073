using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Client.Data;
using System.Collections.Generic;
using System.Windows;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Core.UI.DPR;
using System;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.MetaData;
using QuataVik.SME.Common.Models.UIRequests;
using QuataVik.SME.Core.UI.Caches;
using QuataVik.SME.Core.UI.Services;

namespace QuataVik.SME.Core.UI.DataViews
{
    /// <summary>
    /// Визуализация выпадающих списков. Если класс View не имеет ни одной ключевой колонки, то вторым ключом ставится его идентификатор
    /// </summary>
    public abstract partial class DropDownView<R, P> : View<R, P>, IDropDownView where R : ExtendableRow, new() where P : class, new()
    {
        private short? _dropDownType;

        /// <summary>
        /// Возвращает тип справочника для указанного ViewType
        /// </summary>
        public short DropDownType
        {
            get
            {
                if (!_dropDownType.HasValue)
                {
                    // The return value is ignored; if the type is not mapped to a drop-down, the
                    // out value becomes the cached type, 0 for a short.
                    QuataVik.SME.Core.UI.Services.DefinitionMappingsService.IsDropDown(GetType(), out var dropDownType);
                    _dropDownType = dropDownType;
                }
                return _dropDownType.Value;
            }
        }
        private string _dataViewGroup;

        public override bool WithoutAccessCheck => true;

        /// <summary>
        /// Конструктор
        /// </summary>
        public DropDownView()
        {
            // Formatting is built in the constructor, so a ClosedFilterSupported override is read
            // before the derived constructor has run.
            ConditionalFormattingList = new List<AsFormatting>();
            AddConditionalFormatting();
        }


        /// <summary>
        /// Группа визуализации
        /// </summary>
        public override string DataViewGroup => _dataViewGroup ?? (_dataViewGroup = DropDownType != 0 ? Helpers.SmartEnumHelper.GetName(typeof(DropDownTypeSE), DropDownType) : base.DataViewGroup);

        /// <summary>
        /// Класс справочника
        /// </summary>
        public override string Name => DataViewGroup;

        /// <summary>
        /// Находится ли авто-редактор данного справочника в режиме добавления новой записи
        /// </summary>
        public virtual bool AddNewSupported => false;

        /// <summary>
        /// Находится ли авто-редактор данного справочника в режиме редактирования записи
        /// </summary>
        public virtual bool EditSupported => false;

        /// <summary>
        /// Находится ли авто-редактор данного справочника в режиме поиска подходящей записи
        /// </summary>
        public virtual bool FilteredSearchSupported => ClosedFilterSupported;

        /// <summary>
        /// Активен ли контекстный пункт добавления новой записи в справочник
        /// </summary>
        public virtual bool AddNewEnabled => AddNewSupported;

        /// <summary>
        /// Активен ли контекстный пункт редактирования записи в справочнике
        /// </summary>
        public virtual bool EditEnabled => EditSupported;

        /// <summary>
        /// Активен ли контекстный пункт поиска подходящей записи в справочнике 
        /// </summary>
        public virtual bool FilteredSearchEnabled => FilteredSearchSupported;

        /// <summary>
        /// Выводится ли справочник в авто-редакторе как выпадающий список, в котором отдельно отображаются значения ключевого поля и комментария записей 
        /// </summary>
        public virtual bool KeyMemberSupported => false;

        /// <summary>
        /// Открывается ли справочник в авто-редакторе в отдельном диалоговом окне
        /// </summary>
        public virtual bool DialogSupported => false;

        /// <summary>
        /// Стратегия перезагрузки значений выпадающего списка при выделении значения
        /// </summary>
        public virtual ReloadMode ReloadMode => ReloadMode.None;

        public List<AsFormatting> ConditionalFormattingList { get; }

        /// <summary>
        /// Функция выводит диалоговое окно представления с некоторыми настройками, если таковое есть для данного типа
        /// </summary>
        /// <returns>Возвращает результат из ShowDialog() диалогового окна, в случае, если диалоговое окно представления отсутствует, возвращает false</returns>
        public bool ShowDialog()
        {
            // Without dialog support the method returns false and does not call CreateDialog,
            // which returns null by default.
            if (!DialogSupported)
                return false;
            return CreateDialog().ShowDialog();
        }

        /// <summary>
        /// Функция возвращает готовый объект диалогового окна представления с настройками, если таковое есть для данного типа, иначе возвращает null
        /// </summary>
        /// <returns>Возвращае объект TableFilterDialog содержщий корректное отображения фильтров для данного типа</returns>

        public virtual DropDownViewParametersDialogWindow CreateDialog()
        {
            return null;
        }

        /// <summary>
        /// Проверяет, есть ли отличия Value от записей в Грид представления DropDownView, если есть записи с таким же значением Value, то функции
        /// возвращает True, комментарий, действительное значение записи из базы, иначе false комментарий равен пустой строке и реальному значению записи равен null.
        /// При проверке также игнорируются все пробелы в конце Value записи справочника и Value проверяемой записи, таким образом,
        /// если два Value записи справочника отличаются только пробелами в конце, то проверка считается успешной.
        /// </summary>
        /// <param name="value">Значение Value для проверки</param>
        /// <param name="comment">Комментарий совпавших записей, альтернативное отображение записей на элементе управления</param>
        /// <param name="realValue">Действительное значение запис   (не составное, без пробелов в конце)</param>
        /// <returns></returns>
        public virtual bool Validate(string value, ref string comment, ref string realValue)
        {
            // Only trailing spaces are ignored, on both sides; leading spaces and letter case must
            // still match exactly.
            value = value.TrimEnd();

            // Data is loaded lazily on first use, but DataLoadedAtLeastOnce is not set here.
            if (!DataLoadedAtLeastOnce) LoadData(LoadSource.None);

            for (int i = 0; i < Data.Count; i++)
            {
                string strKeyMember = ValueMember(i);
                // Rows with a null value are skipped. The first match wins, and comment and
                // realValue are left unchanged when nothing matches.
                if (strKeyMember != null && strKeyMember.TrimEnd() == value)
                {
                    comment = CommentMember(i);
                    realValue = strKeyMember;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Возвращает ExtendableRow или null, если указанное значение не существует в справочнике
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        object IDropDownView.GetRowByValue(string value)
        {
            return GetRowByValue(value);
        }

        public virtual R GetRowByValue(string value)
        {
            value = value.TrimEnd();

            if (!DataLoadedAtLeastOnce)
                LoadData(LoadSource.None);

            for (int i = 0; i <= Data.Count - 1; i++)
            {
                // Unlike Validate, a row with a null value member throws here.
                if (ValueMember(i).TrimEnd() == value)
                    return Data[i];
            }

            return null;
        }

        /// <summary>
        /// Возвращает список значений, содержащихся в представлении
        /// </summary>
        /// <returns></returns>
        public virtual List<string> ValuesList()
        {
            List<string> result = new List<string>();

            if (!DataLoadedAtLeastOnce)
                LoadData(LoadSource.None);

            for (int i = 0; i <= Data.Count - 1; i++)
            {
                result.Add(ValueMember(i));
            }

            return result;
        }

        public void ReloadRows(LoadSource source = LoadSource.None)
        {
            // The flag is cleared so LoadData treats this as a first load, then set once the load
            // finishes; an exception thrown by LoadData leaves it false.
            DataLoadedAtLeastOnce = false;
            LoadData(source);
            DataLoadedAtLeastOnce = true;
        }

        /// <summary>
        /// Действия с сеткой перед перезагрузкой данных
        /// </summary>
        /// <param name="grid">Грид для которого выполняются действия</param>
        public virtual void BeforeLoadData(GridControl grid)
        {
            //Установка свойств сортировки колонок       
            if (Columns.SortOrder().Count > 0)
            {
                foreach (var keyPair in Columns.SortOrder())
                {
                    // Columns are matched by name ignoring case; a name with no grid column is
                    // ignored.
                    SetColumnSortOrder(grid, keyPair.Column.Name,
                        (Convert.ToBoolean(keyPair.Descending)) ? DevExpress.Data.ColumnSortOrder.Descending : DevExpress.Data.ColumnSortOrder.Ascending);
                }
            }
        }

        /// <summary>
        /// Действия с сеткой после обновления строк
        /// </summary>
        /// <param name="grid">Грид для которого выполняются действия</param>
        public virtual void AfterLoadData(GridControl grid)
        {
        }

        /// <summary>
        /// Устанавливает сортировку для указанного столбца
        /// </summary>
        /// <param name="grid">Грид для которого выполняются действия</param>
        /// <param name="columnName">Колонка</param>
        /// <param name="sortOrder">Порядок сортировки</param>
        protected void SetColumnSortOrder(GridControl grid, string columnName, DevExpress.Data.ColumnSortOrder sortOrder)
        {
            foreach (DevExpress.Xpf.Grid.GridColumn column in grid.Columns)
            {
                if (column.Name.Equals(columnName, StringComparison.CurrentCultureIgnoreCase))
                {
                    column.SortOrder = sortOrder;
                    return;
                }
            }
        }

        public virtual string ValueDoesNotExistInTheListMessage => Common.Resources.ValueDoesNotExistInTheList;

        /// <summary>
        /// Получить строку из Data по индексу выделенных строк
        /// </summary>
        /// <param name="rowIndex">Индекс выделенной строки</param>
        public virtual ExtendableRow GetSelectedRow(int rowIndex)
        {
            // rowIndex indexes Data directly, so it must be within the range of Data.
            return Data[rowIndex];
        }

        /// <summary>
        /// Ограничние на поиск подходящих записей представления способом <see cref="SearchControl.SearchMethodSE.Managed"/> при наборе текста. 
        /// Поиск продолжается пока не будет найдено <see cref="Settings.RecordsToFind"/> подходящих записей и не будут исчерпаны записи представления.
        /// </summary>
        public virtual bool ClosedFilterSupported => false;

        /// <summary>
        /// Формирует условия форматирования
        /// </summary>
        protected void AddConditionalFormatting()
        {
            // When closed entries are supported, rows whose closed column is true are drawn grey,
            // and the rule is marked fixed.
            if (ClosedFilterSupported)
                ConditionalFormattingList.Add(new AsCondititionFormat()
                {
                    Expression = "[" + ClosedColumnName + "]",
                    ApplyToRow = true,
                    FormatName = "Custom",
                    CustomFormat = new UserDefinedFormat { ForegroundColor = "#B3B3B3" },
                    IsFixed = true
                });

        }
    }
}

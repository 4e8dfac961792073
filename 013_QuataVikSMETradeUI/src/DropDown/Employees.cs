/*
 * Employee drop-down that can be narrowed to sales consultants, checks typed codes against the
 * trade employee cache and opens the employee window to add or edit records. AddNew and Edit both
 * run through AddOrEdit, which returns the saved code and name through its ref arguments and marks
 * the list as not loaded.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.PersistableObject;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Directories;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using System.Windows;
using static QuataVik.SME.Trade.UI.DropDownDataProvider.EmployeeDataProvider;

namespace QuataVik.SME.Trade.UI.DropDown
{
    [DropDownAttribute((short)10003)]
    public class Employees : DropDownView<EmployeeDataProvider.DataRow, EmployeeDataProvider.Param>
    {
        /// <summary>
        /// Copied to the provider in ApplyParametersToDataProvider and also used to pick the
        /// caption, so setting it after construction changes both.
        /// </summary>
        public bool IsOnlySalesConsultant { get; set; }
        public Employees(bool isOnlySalesConsultant = false)
        {
            DataProvider = new EmployeeDataProvider();
            FillColumnsFromDataProvider();
            this.IsOnlySalesConsultant = isOnlySalesConsultant;
        }
        /// <summary>
        /// Заголовок выпадающего списка
        /// </summary>
        public override string Caption => IsOnlySalesConsultant ? Trade.Common.Resources.SalesConsultants : QuataVik.SME.Common.Resources.Employees;

        /// <summary>
        /// По умолчанию доступна опция Новый, но если редактировать Employees нельзя, то новый запись тоже нельзя создавать из выпадающего списка
        /// </summary>
        public override bool AddNewSupported => Core.UI.Settings.UserAccessService.GetDirectoryPermission((short)DirectoryTypeSE.Employee).AllowAdd;
        /// <summary>
        /// По умолчанию доступна опция Редактировать, но если редактировать не можно, то опция изменить записьь будет недоступна
        /// </summary>
        public override bool EditSupported => Core.UI.Settings.UserAccessService.GetDirectoryPermission((short)DirectoryTypeSE.Employee).AllowEdit;

        public override ReloadMode ReloadMode =>ReloadMode.Reloadable;
        /// <summary>
        /// Максимальная длина кода
        /// </summary>
        public override short ValueMemberLength()
        {
            return 12;
        }
        /// <summary>
        /// Код выбранного в ddl значения
        /// </summary>
        public override string ValueMember(int index)
        {
            return Data[index].EmployeeCode;
        }
        /// <summary>
        /// Имя выбранного сотрудника
        /// </summary>
        public override string CommentMember(int index)
        {
            return Data[index].Caption;
        }
        public override bool AddNew(ref string value, ref string comment, Window owner, double top, double left)
        {
            return AddOrEdit(ref value, ref comment, true, owner, top, left);
        }
        /// <summary>
        /// selectedRow is not used. The record to edit is found from value, the current employee
        /// code.
        /// </summary>
        public override bool Edit(ref string value, ref string comment, Window owner, double top, double left, object selectedRow)
        {
            return AddOrEdit(ref value, ref comment, false, owner, top, left);
        }
        private bool AddOrEdit(ref string value, ref string comment, bool isNew, Window owner, double top, double left)
        {
            bool Result = false;
            // For a new record the directory service creates an empty employee window. For an edit
            // it first loads the employee whose code is value and then wraps that record in a
            // window. The cast throws if the service returns another window type.
            EmployeeDocumentWindow screen = isNew ? (EmployeeDocumentWindow)Core.UI.Settings.DirectoryService.CreatePOWindow((short)DirectoryTypeSE.Employee) :
                (EmployeeDocumentWindow)Core.UI.Settings.DirectoryService.CreatePOWindow(Core.UI.Settings.DirectoryService.Load((short)DirectoryTypeSE.Employee, value, false));

            screen.Owner = owner;
            screen.Top = top;
            screen.Left = left;
            // Only an explicit true from the dialog counts as saved. False or null leaves value
            // and comment untouched and returns false.
            if (screen.ShowDialog(isNew ? QuataVik.SME.Core.UI.Enums.WindowViewMode.NewCreate : QuataVik.SME.Core.UI.Enums.WindowViewMode.Edit) == true)
            {
                // Clearing the flag marks the list as not yet loaded, so its earlier rows are not
                // treated as current after the save.
                DataLoadedAtLeastOnce = false;
                Result = true;
                value = screen.PO.Code;
                comment = screen.PO.Name;
            }
            return Result;
        }
        protected override void ApplyParametersToDataProvider()//Реализуем применение параметров для запроса
        {
            ParametersProvider.IsOnlySalesConsultant = IsOnlySalesConsultant;
        }
        public override bool Validate(string value, ref string comment, ref string realValue)
        {
            // The value is checked against the cache, not the provider, so the sales-consultant
            // filter is not applied here.
            Trade.Common.Models.Caches.EmployeeCacheRow row = TradeSettings.TradeCacheService.Employee.GetItem(value);
            if (row == null)
                return false;

            // When the code is found, the comment becomes the employee caption and realValue
            // becomes the cached code in place of the text as typed.
            comment = row.Caption;
            realValue = row.EmployeeCode;

            return true;
        }
    }
}

/*
 * Lists discount groups as a directory view and adds a context-menu command that edits a
 * program-wide parameter, the discount merge method. The constructor binds a provider on a new
 * trade client and builds the columns, and loads default to sorting by Code when the user has not
 * sorted. The view opens without a parameter dialog. The context command opens a modal dialog with
 * a drop-down of merge methods, pre-filled from the parameters service, and writes the chosen code
 * back only when the dialog is confirmed.
 */
using DevExpress.Data;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.Client.Data.Directories;

#pragma warning disable 1591
namespace QuataVik.SME.Trade.UI.DataView
{
    /// <summary>
    /// Предоставление доступа к объекту: Категория карты.
    /// </summary>
    [Core.UI.Documents.DataView(DataProviderTypeSE.DiscountGroupsConst)]
    public class DiscountGroups : TradeDirectoryDataView<DiscountGroupsDataProvider.DataRow, DiscountGroupsDataProvider.Param>
    {
        #region [data view creation and binding]
        /// <summary>
        /// Код объекта в соотв. с таблицей Ref
        /// </summary>
        public override short DirectoryType =>
            DirectoryTypeSE.DiscountGroup.Value;

        public DiscountGroups()
            : base()
        {
            DataProvider = new DiscountGroupsDataProvider(TradeSettings.CreateTradeClient());
            FillColumnsFromDataProvider();
        }

        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);

            if (!dvp.IsSorted)
            {
                dvp.Set_ColumnSortOrder("Code", ColumnSortOrder.Ascending);
            }
        }

        /// <summary>
        /// Еще код страницы помощи по выполняемым действиям.
        /// </summary>
        public override string HelpId
        {
            get
            {
                return "Sales_Lists_DiscountsGroups";
            }
        }

        /// <summary>
        /// Поддержка диалогового окна при создании нового Data.View. По умолчанию <b>TRUE</b>.
        /// Объекты, для которых необходим диалог, необходимо переопределить.
        /// </summary>
        public override bool DialogSupported
        {
            // Returning false opens the view directly, with no parameter dialog first.
            get { return false; }
        }


        #region [context functions]
        /// <summary>Инициализация функций контекстного меню созданного Data.View</summary>
        public override void InitContextFunctions()
        {
            base.InitContextFunctions();
            // Adds the merge-method command to the current panel's context menu. It calls the
            // static DiscountsMergeMethod, which does not read the focused row.
            HostingEnvironment.CurrentViewPanel.AddContextFunction(@"ContextFunctions", @"DiscountsMergeMethod", Trade.Common.Resources.DiscountsMergeMethod, DiscountsMergeMethod);
        }
        #endregion

        /// <summary>Метод слияния скидок</summary>
        public static void DiscountsMergeMethod()
        {
            Core.UI.DialogWindow dialog = new Core.UI.DialogWindow();
            dialog.Name = @"DiscountsMergeMethod";
            dialog.Caption = Trade.Common.Resources.Discounts;

            // The control is named after the DiscountsMergeMethod parameter extension, and its
            // choices are the values of DiscountsMergeMethodsSE.
            Core.UI.Controls.DropDownControl discountsMergeMethod = dialog.AddDropDownControl(nameof(ParametersExtensions.DiscountsMergeMethod), Resources.DiscountsMergeMethod, new SmartEnum(typeof(DiscountsMergeMethodsSE)), true, false, false);

            // Pre-selects the currently stored method, so confirming without a change writes the
            // same value back.
            discountsMergeMethod.Code = Core.UI.Settings.ParametersService.DiscountsMergeMethod();

            // Only a confirmed dialog saves. Cancelling leaves the stored method unchanged.
            if (dialog.ShowDialog().Value)
            {
                ParametersExtensions.DiscountsMergeMethod_set(Core.UI.Settings.ParametersService, discountsMergeMethod.Code);
            }
        }
        #endregion
    }
}
#pragma warning restore 1591

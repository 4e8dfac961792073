/*
 * Builds a tabbed settings dialog that edits one user's document defaults, rights, bill fields,
 * hot keys and check printing options. ConstructUI adds General, document constraints and MTBill
 * pages to a single tab control, then passes that tab control to AddPOSTabToDialog for a further
 * page. Most editors and grid rows take their starting value from _paramsBySelectedUser, looked up
 * by a Definitions Id: codes and hot keys are used as raw strings, and flags are converted through
 * CBool. Grids are bound to ObservableCollection fields that stay on the instance after
 * construction. Change handlers are wired either before or after the stored value is loaded, which
 * decides whether loading runs them.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using System.ComponentModel;
using System.Collections.ObjectModel;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Constants;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Definitions = QuataVik.SME.Trade.Common.Parameters.Definitions;
using PrintTemplateDocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.PrintTemplateDocumentTypeSE;
using AWPDefinitions = QuataVik.SME.Core.UI.DropDowns.AWPDefinitions;

namespace QuataVik.SME.Trade.UI.DataView.Reports
{
    /// <inheritdoc />
    public partial class DocDefaultValues : DialogWindow
    {
        /// <summary>
        /// Lays out every page in a fixed order and seeds each editor as it is created, so
        /// _paramsBySelectedUser and _isAdmin must already hold the selected user's values before
        /// this runs. Controls, grids, columns and row collections are kept in fields. Nothing here
        /// writes parameters back; the method only builds the UI and loads values into it.
        /// </summary>
        private void ConstructUI()
        {
            // Every page hangs off this one tab control, so it must exist before any AddTabedGroup
            // call. Pages appear in the order they are added: General, constraints, MTBill, and
            // finally the page added by AddPOSTabToDialog.
            DevExpress.Xpf.Core.DXTabControl mainTabControl = AddTabControl();
            
            // The General page holds the collapsible defaults box and, outside that box, the
            // scanner mode dropdown.
            var mainGroup = AddTabedGroup(mainTabControl, QuataVik.SME.Common.Resources.General);
            
            // The defaults group box starts expanded but can be collapsed. The group boxes on the
            // MTBill page use the same four settings but start collapsed.
            LayoutGroupExt userSettingsGroup = AddVerticalLayoutGroup(mainGroup, LayoutGroupView.GroupBox, QuataVik.SME.Common.Resources.DefaultValues);
            userSettingsGroup.Orientation = Orientation.Vertical;
            userSettingsGroup.HorizontalAlignment = HorizontalAlignment.Stretch;
            userSettingsGroup.IsCollapsible = true;
            userSettingsGroup.IsCollapsed = false;

            // This sets the Name of the dialog window itself. It is separate from the control
            // names passed to the Add helpers below.
            Name = "UsersOptions";

            // Each dropdown follows the same two-step pattern. The helper adds the control under
            // the group with a control name, a caption resource and a list source, and the
            // following line selects the stored code by its Definitions Id. The code can only be
            // assigned once the control exists, so the two steps cannot be swapped.
            _storage = AddDropDownControl(userSettingsGroup, "Storage", QuataVik.SME.Common.Resources.Storage, new Storages());

            _storage.Code = _paramsBySelectedUser[Definitions.DefaultStorage.Id];

            // Supplier and customer both use PartnersFilter, but with different trailing
            // constructor flags. Each therefore gets its own instance and reads its own stored
            // default.
            _supplier = AddDropDownControl(userSettingsGroup, "Supplier", QuataVik.SME.Common.Resources.Supplier, new PartnersFilter(PartnersFilter.ShowPartnersModeType.CodeCaption, "", true));
            _supplier.Code = _paramsBySelectedUser[Definitions.DefaultSupplier.Id];

            _customer = AddDropDownControl(userSettingsGroup, "Customer", QuataVik.SME.Common.Resources.Buyer, new PartnersFilter(PartnersFilter.ShowPartnersModeType.CodeCaption, "", false, true));
            _customer.Code = _paramsBySelectedUser[Definitions.DefaultCustomer.Id];

            // The buying, sale and discount price type dropdowns each get a separate PriceTypes
            // instance and a separate key. Each default is chosen and stored on its own, even
            // though all three lists come from the same source type.
            _buyingPriceType = AddDropDownControl(userSettingsGroup, "BuyingPriceType", Trade.Common.Resources.BuyingPriceType, new DropDown.PriceTypes());
            _buyingPriceType.Code = _paramsBySelectedUser[Definitions.DefaultBuyingPrice.Id];

            _salePriceType = AddDropDownControl(userSettingsGroup, "SalePriceType", Trade.Common.Resources.SalePriceType, new DropDown.PriceTypes());
            _salePriceType.Code = _paramsBySelectedUser[Definitions.DefaultSalePrice.Id];

            _discountPriceType = AddDropDownControl(userSettingsGroup, "DiscountPriceType", Trade.Common.Resources.DiscountPriceType, new DropDown.PriceTypes());
            _discountPriceType.Code = _paramsBySelectedUser[Definitions.DefaultDiscountPrice.Id];

            _cash = AddDropDownControl(userSettingsGroup, "Cash", QuataVik.SME.Common.Resources.Cash, new DropDown.Cashes());
            _cash.Code = _paramsBySelectedUser[Definitions.DefaultCash.Id];

            // The receipt device dropdown is created only when Settings.ParametersService reports
            // that marking is in use. Otherwise _eMarkReceiptDevice is not assigned here, and code
            // that reads it must allow for that. The marking checkboxes on the MTBill page check
            // the user's own UseMarking parameter instead.
            if (Settings.ParametersService.UseMarking())
            {
                _eMarkReceiptDevice = AddDropDownControl(userSettingsGroup, "EMarkReceiptDevice", Trade.Common.Resources.EMarkReceiptDevice, new EMarkReceipApp());
                _eMarkReceiptDevice.Code = _paramsBySelectedUser[Definitions.EMarkReceiptDevice.Id];
            }
            
            // The currency default is stored under the DefaultMTBillCurr key.
            _curr = AddDropDownControl(userSettingsGroup, "Curr", QuataVik.SME.Common.Resources.Curr, new Currency());
            _curr.Code = _paramsBySelectedUser[Definitions.DefaultMTBillCurr.Id];
            _salesConsultant = AddDropDownControl(userSettingsGroup, "SalesConsultant", Trade.Common.Resources.SalesConsultant, new DropDown.Employees());
            _salesConsultant.Code = _paramsBySelectedUser[Definitions.DefaultSalesConsultant.Id];
            // This key is read through the fully qualified Common Parameters.Definitions. The
            // short Definitions alias at the top of the file points at the Trade parameters.
            _userAWP = AddDropDownControl(userSettingsGroup, "UserAWP", QuataVik.SME.Common.Resources.UserAWP, new AWPDefinitions());
            _userAWP.Code = _paramsBySelectedUser[QuataVik.SME.Common.Parameters.Definitions.UserAWPNavigatorName.Id];
            // CBool turns the stored text into the checkbox state, while dropdown codes are
            // assigned as the raw stored strings.
            _showOnlyUserAWP = AddBooleanControl(userSettingsGroup, "ShowOnlyUserAWP", Trade.Common.Resources.ShowOnlyUserAWP);
            _showOnlyUserAWP.IsChecked = _paramsBySelectedUser[Definitions.ShowOnlyUserAWP.Id].CBool();
            // This dropdown is added to mainGroup rather than userSettingsGroup, so it stays
            // visible when the defaults box is collapsed. Its entries come from the ScanerModesSE
            // smart enum, wrapped in a SmartEnum source.
            _scannerReadMode = AddDropDownControl(mainGroup, "ScannerMode", Trade.Common.Resources.ScannerReadMode,
                                 new SmartEnum(typeof(ScanerModesSE)), true);
            _scannerReadMode.Code = _paramsBySelectedUser[Definitions.ScannerMode.Id];

            #region Constraints tab

            // The second page holds the date work period, the current-date switch and the fixed
            // rights grid.
            var дocConstraintsGroup = AddTabedGroup(mainTabControl, Trade.Common.Resources.DocConstraints);
            
            // The checkbox is created first, but its stored value is loaded further down. That
            // happens after both date editors exist and just before its handlers are wired.
            _useCurrentDateInDocs = AddBooleanControl(дocConstraintsGroup, "UseCurrDateInDocs", Trade.Common.Resources.UseCurrentDate);
            
            // A horizontal row places the begin date, the end date and the special-date button
            // side by side, with 4 units between items.
            LayoutGroupExt userRightsDateConstraintsGroupG = AddHorizontalLayoutGroup(дocConstraintsGroup, LayoutGroupView.Group, Trade.Common.Resources.DocConstraints, itemSpace: 4);
            // Only the begin date carries the work-period caption. The end date gets an empty
            // caption so the pair reads as one labelled range.
            _dateBegin = AddDateControl(userRightsDateConstraintsGroupG, "DateBegin", QuataVik.SME.Common.Resources.OptionWorkPeriod);

            // A stored date is applied only when its text is not null, empty or whitespace. Blank
            // text leaves the editor at the value it was created with instead of being parsed.
            // Non-blank text goes through YYYYMMDDToDateOnly, so it must be in that year, month,
            // day form.
            if (!string.IsNullOrWhiteSpace(_paramsBySelectedUser[Definitions.DateBegin.Id]))
            {
                _dateBegin.EditValue = _paramsBySelectedUser[Definitions.DateBegin.Id].YYYYMMDDToDateOnly();
            }

            // The end date follows the same rule: it is created without a caption and filled only
            // from non-blank stored text.
            _dateEnd = AddDateControl(userRightsDateConstraintsGroupG, "DateEnd", string.Empty);

            if (!string.IsNullOrWhiteSpace(_paramsBySelectedUser[Definitions.DateEnd.Id]))
            {
                _dateEnd.EditValue = _paramsBySelectedUser[Definitions.DateEnd.Id].YYYYMMDDToDateOnly();
            }

            // This button is added after both editors are created and receives both of them, so it
            // works on the begin and end dates as a pair.
            AddSpecialDateButton(userRightsDateConstraintsGroupG, _dateBegin, _dateEnd);

            // The order here matters. The stored value is set first and EditValueChanged is
            // subscribed afterwards, so loading does not reach the interactive handler through the
            // event. The ForLoad variant is then called directly, once, to bring dependent
            // controls in line with the loaded value.
            _useCurrentDateInDocs.IsChecked = _paramsBySelectedUser[Definitions.UseCurrentDateInDocs.Id].CBool();
            _useCurrentDateInDocs.EditValueChanged += UseCurrentDateInDocs_EditValueChanged;
            UseCurrentDateInDocs_EditValueChangedForLoad();

            // The rights grid has a fixed size: adding, deleting, duplicating and the grid buttons
            // are all switched off. The rows it shows are exactly the ones built below.
            _userRightsGrid = AddGridControl(дocConstraintsGroup, "GridUserRights");
            _userRightsGrid.AllowAdd = false;
            _userRightsGrid.AllowDelete = false;
            _userRightsGrid.AllowDuplicate = false;
            _userRightsGrid.ShowButtons = false;
            // Fifteen rows are always present, in this order. Each row holds only a caption and a
            // bool, not the Definitions key its value was read from. A row's position and caption
            // are therefore the only link back to its parameter.
            _userRightsRows = new ObservableCollection<UserRightsRow>
                                  {
                                      new UserRightsRow() { ParamName = Trade.Common.Resources.DocAllowchangePrices, ParamValue = _paramsBySelectedUser[Definitions.AllowChangeSalePrices.Id].CBool()
                                      },
                                      new UserRightsRow()
                                      {
                                          ParamName = Trade.Common.Resources.AllowChangeDiscountPrice,
                                          ParamValue = _paramsBySelectedUser[Definitions.AllowChangeDiscountPrice.Id].CBool()
                                      },
                                      new UserRightsRow()
                                      {
                                          ParamName = Trade.Common.Resources.AllowChangePriceType,
                                          ParamValue = _paramsBySelectedUser[Definitions.AllowChangePriceType.Id].CBool()
                                      },
                                      new UserRightsRow()
                                      {
                                          ParamName = Trade.Common.Resources.AllowChangeDiscountPriceType,
                                          ParamValue = _paramsBySelectedUser[Definitions.AllowChangeDiscountPriceType.Id].CBool()
                                      },
                                      new UserRightsRow()
                                      {
                                          ParamName = QuataVik.SME.Common.Resources.AutoCalcDiscount,
                                          ParamValue = _paramsBySelectedUser[Definitions.CalcDiscountAuto.Id].CBool()
                                      },
                                      new UserRightsRow()
                                      {
                                          ParamName = Trade.Common.Resources.AlwaysCalcDiscountAuto,
                                          ParamValue = _paramsBySelectedUser[Definitions.AlwaysCalcDiscountAuto.Id].CBool()
                                      },
                                      new UserRightsRow()
                                      {
                                          ParamName = Trade.Common.Resources.ShowMTInclInPriceList,
                                          ParamValue = _paramsBySelectedUser[Definitions.ShowMTInclInPrList.Id].CBool()
                                      },
                                      new UserRightsRow()
                                      {
                                          ParamName = Trade.Common.Resources.ShowGoodsCostInReportsAndDocs,
                                          ParamValue = _paramsBySelectedUser[Definitions.ShowGoodsCostInReportsAndDocs.Id].CBool()
                                      },
                                      new UserRightsRow()
                                      {
                                          ParamName = Trade.Common.Resources.AllowExceedDebtLimit,
                                          ParamValue = _paramsBySelectedUser[Definitions.AllowExceedDebtLimit.Id].CBool()
                                      },
                                      new UserRightsRow()
                                      {
                                          ParamName = QuataVik.SME.Common.Resources.AllowEditCodeOfDirectories,
                                          ParamValue = _paramsBySelectedUser[QuataVik.SME.Common.Parameters.Definitions.AllowEditCodeOfDirectories.Id].CBool()
                                      },
                                      new UserRightsRow()
                                      {
                                          ParamName = Trade.Common.Resources.AllowUse100PercentSale,
                                          ParamValue = _paramsBySelectedUser[Definitions.AllowUse100PercentSale.Id].CBool()
                                      },
                                      new UserRightsRow()
                                      {
                                          ParamName = Trade.Common.Resources.AllowPurchaseWith0PriceOr100Percent,
                                          ParamValue = _paramsBySelectedUser[Definitions.AllowPurchaseWith0PriceOr100Percent.Id].CBool()
                                      },
                                      new UserRightsRow()
                                      {
                                          ParamName = Trade.Common.Resources.AddMaterialToPartnersMT,
                                          ParamValue = _paramsBySelectedUser[Definitions.AddMaterialToPartnersMT.Id].CBool()
                                      },
                                      new UserRightsRow()
                                      {
                                          ParamName = Trade.Common.Resources.AllowGroupDelete,
                                          ParamValue = _paramsBySelectedUser[Definitions.AllowGroupDelete.Id].CBool()
                                      },
                                      new UserRightsRow
                                      {
                                          ParamName = QuataVik.SME.Common.Resources.AllowOpFromHistoryPanel,
                                          ParamValue = _paramsBySelectedUser[QuataVik.SME.Common.Parameters.Definitions.AllowOpFromHistoryPanel.Id].CBool()
                                      }

                                  };

                // For users who are not admins, a sixteenth row is appended last, for denying
                // access to other owners' documents. For admins the collection stays at fifteen
                // rows, so the number of rows depends on _isAdmin.
                if (!_isAdmin)
                {
                    _userRightsRows.Add(new UserRightsRow()
                    {
                        ParamName = Trade.Common.Resources.DenyAccessToOtherOwnerDocs,
                        ParamValue = _paramsBySelectedUser[Definitions.DenyAccessToOtherOwnerDocs.Id].CBool()
                    });
                }

            // ItemsSource is bound before the columns are added. The same ObservableCollection
            // stays in _userRightsRows, so edited values can be read from the rows after the
            // dialog is shown.
            _userRightsGrid.ItemsSource = _userRightsRows;
            _userRightsTableView = _userRightsGrid.View;
            _userRightsTableView.AllowMoveColumnToDropArea = false;
            _userRightsTableView.IsColumnMenuEnabled = false;
            // The handler is attached to CellValueChanged, so it runs after a cell edit has been
            // posted to the row, not while the edit is still pending.
            _userRightsTableView.CellValueChanged += UserRightsTableView_CellValueChanging;

            // The column is created with width 250 and then widened to 600. The caption column is
            // read-only, so only the boolean value column accepts edits.
            _paramNameCol = _userRightsGrid.AddStringColumn("ParamName", "", 250);
            _paramNameCol.Width = 600;
            _paramNameCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

            // _paramNameCol and _paramValueCol are reassigned when the MTBill columns grid is
            // built. After this method they point at that grid's columns, not at the rights grid's
            // columns.
            _paramValueCol = _userRightsGrid.AddBooleanColumn("ParamValue", string.Empty);
            #endregion //Constraints tab
            
            #region MTBill tab
            // The third page covers the MTBill window: an info line, the simple-mode switch,
            // flags, and several collapsible group boxes for printing, fields, columns, commands
            // and the info panel.
            var mтBillGroup = AddTabedGroup(mainTabControl, Trade.Common.Resources.DocMTBill);
         
            // The info text at the top of the page is drawn with the shared blue foreground brush
            // from ColorsAS.Foreground.
            System.Windows.Controls.Label mtBillPagelabel = new ();
            mtBillPagelabel.Content = new TextBlock
            {
                Text = Trade.Common.Resources.MTBillPageInfo,
                Foreground = QuataVik.SME.Core.UI.Constants.ColorsAS.Foreground.BlueBrush
            };

            // The icon is disabled and borderless, so it renders as a static picture and takes no
            // input or focus. Its source is an SVG fetched by name from ImageService.
            ImageEdit image = new()
            {
                Source = ImageService.GetImage("information_16.svg"),
                IsEnabled = false,
                ShowBorder = false,
                Stretch = Stretch.Fill,
            };

            // These left and top offsets line the icon up with the label placed next to it in the
            // same row.
            image.Margin = new Thickness(10, 3, 0 , 0);

            // The icon and the label share one horizontal group, each with an empty caption, so
            // they appear as a single row without field labels.
            LayoutGroupExt mtBillPageGroup = AddHorizontalLayoutGroup(mтBillGroup, LayoutGroupView.Group);
            AddControl(mtBillPageGroup, "MTBillPageImage", string.Empty, image);
            AddControl(mtBillPageGroup, "MTBillInfoPanel", string.Empty, mtBillPagelabel);

            _mtBillSimpleMode = AddBooleanControl(mтBillGroup, "MTBillSimpleMode", Trade.Common.Resources.MTBillSimpleMode);
            // The handler is subscribed now, but the stored simple-mode value is assigned only
            // near the end of this page, after the fields and columns grids are built. When that
            // assignment reaches the handler, the controls it may touch already exist.
            _mtBillSimpleMode.EditValueChanged += MTBillSimpleMode_EditValueChanged;
            
            System.Windows.Controls.Label mtBillSimpleModelabel = new ();
            mtBillSimpleModelabel.Content = new TextBlock
            {
                Text = Trade.Common.Resources.SimpleModeSettingsInfo,
                TextWrapping = TextWrapping.Wrap,
                Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom(Settings.IsDarkTheme ? "#f07174" : "#e40000"),
                FontSize = 13
            };
            // The wrapped warning text gets a fixed width, scaled through SizeCalculator.Height
            // from a base of 690. The ECR warning further down uses the same value so the two
            // messages wrap alike.
            mtBillSimpleModelabel.Width = SizeCalculator.Height(690);

            // This is a second static icon for the simple-mode warning, set up like the info icon
            // but using the warning image.
            ImageEdit imageSimple = new()
            {
                Source = ImageService.GetImage("warning_circle_16.svg"),
                IsEnabled = false,
                ShowBorder = false,
                Stretch = Stretch.Fill,
            };

            imageSimple.Margin = new Thickness(10, 4, 0, 0);

            // This horizontal group holds the simple-mode warning icon and message as one row,
            // placed directly under the simple-mode checkbox.
            LayoutGroupExt mtBillAllowDifferentStoragesGroup = AddHorizontalLayoutGroup(mтBillGroup, LayoutGroupView.Group);
            AddControl(mtBillAllowDifferentStoragesGroup, "MTBillSimpleModeImage", string.Empty, imageSimple);
            AddControl(mtBillAllowDifferentStoragesGroup, "MTBillSimpleModeMsg", string.Empty, mtBillSimpleModelabel);
            
            _mtBillAllowDifferentStorages = AddBooleanControl(mтBillGroup, "MTBillAllowDifferentStorages", Trade.Common.Resources.MTBillAllowDifferentStorages);
            // The checkbox is seeded from MTBillAllowDifferentStorages.
            _mtBillAllowDifferentStorages.IsChecked = _paramsBySelectedUser[Definitions.MTBillAllowDifferentStorages.Id].CBool();
            // The checkbox stays editable only when the user may change the storage in bills. The
            // same AllowChangeStorageInBill flag seeds the Edit cell of the Storage row in the
            // fields grid. This read-only state is set once here and is not tied to that cell.
            _mtBillAllowDifferentStorages.IsReadOnly = !_paramsBySelectedUser[Definitions.AllowChangeStorageInBill.Id].CBool();
            
            _showPoleDisplay = AddBooleanControl(mтBillGroup, "ShowPoleDisplay", Trade.Common.Resources.PoleDisplay);
            _showPoleDisplay.IsChecked = _paramsBySelectedUser[Definitions.ShowPoleDisplay.Id].CBool();

            // The check price type and check discount price type are separate from the General
            // page price defaults. Each reads its own MTCheck key and uses its own PriceTypes
            // instance.
            _mtCheckPriceType = AddDropDownControl(mтBillGroup, "MTCheckPriceType", Trade.Common.Resources.PriceType, new DropDown.PriceTypes());
            _mtCheckPriceType.Code = _paramsBySelectedUser[Definitions.DefaultMTCheckPriceType.Id];

            _mtCheckDiscountPriceType = AddDropDownControl(mтBillGroup, "MTCheckDiscountPriceType", Trade.Common.Resources.DiscountPriceType, new DropDown.PriceTypes());
            _mtCheckDiscountPriceType.Code = _paramsBySelectedUser[Definitions.DefaultMTCheckDiscountPriceType.Id];
            
            // The flags from here to the marking block are each loaded straight from their own
            // key, with no handler attached.
            _allowChangeMTBillGoodRow = AddBooleanControl(mтBillGroup, "AllowChangeMTBillGoodRow", Trade.Common.Resources.AllowChangeGoodRow);
            _allowChangeMTBillGoodRow.IsChecked = _paramsBySelectedUser[Definitions.AllowChangeMTBillGoodRow.Id].CBool();
            
            _mtBillRecordAllEntries = AddBooleanControl(mтBillGroup, "MTBillRecordAllEntries", Trade.Common.Resources.MTBillRecordAllEntries);
            _mtBillRecordAllEntries.IsChecked = _paramsBySelectedUser[Definitions.MTBillRecordAllEntries.Id].CBool();

            _allowToAddNewBuyerWithNotRegisteredBuyerCard = AddBooleanControl(mтBillGroup, "AllowToAddNewBuyerWithNotRegisteredBuyerCard", Trade.Common.Resources.AllowToAddNewBuyerWithNotRegisteredBuyerCard);
            _allowToAddNewBuyerWithNotRegisteredBuyerCard.IsChecked = _paramsBySelectedUser[Definitions.AllowToAddNewBuyerWithNotRegisteredBuyerCard.Id].CBool();

            // The two marking checkboxes exist only when the user's UseMarking parameter is true.
            // When it is false, neither field is assigned by this method.
            if (_paramsBySelectedUser[Definitions.UseMarking.Id].CBool())
            {
                _openMarkingWindowImmediatly = AddBooleanControl(mтBillGroup, "OpenMarkingDocImmediatly", QuataVik.SME.Common.Resources.OpenMarkingWindow);
                _openMarkingWindowImmediatly.IsChecked = _paramsBySelectedUser[Definitions.OpenMarkingWindowImmediatly.Id].CBool();

                _checkMarkingAndBarCode = AddBooleanControl(mтBillGroup, "CheckMarkingAndBarCode", Trade.Common.Resources.CheckMarkingAndBarCode);
                _checkMarkingAndBarCode.IsChecked = _paramsBySelectedUser[Definitions.CheckMarkingAndBarCode.Id].CBool();
            }

            // The rounding degree choices come from RoundDegreesSE. The always-round-up flag next
            // to it is loaded separately and does not depend on the chosen degree.
            _mtBillRoundDegree = AddDropDownControl(mтBillGroup, "MTBillRoundDegree", Trade.Common.Resources.DocRoundDegree,
                                    new SmartEnum(type: typeof(RoundDegreesSE)));
            _mtBillRoundDegree.Code = _paramsBySelectedUser[Definitions.MTBillRoundDegree.Id];
            _mtBillSummRoundUp = AddBooleanControl(mтBillGroup, "MTBillSummRoundUp", Trade.Common.Resources.AlwaysRoundUp);
            _mtBillSummRoundUp.IsChecked = _paramsBySelectedUser[Definitions.MTBillSummRoundUp.Id].CBool();
            
            // The check print options box starts collapsed. It holds the print-and-new flag and
            // the two check template choices.
            LayoutGroupExt mtBillCheckTemplatesGroup = AddVerticalLayoutGroup(mтBillGroup, LayoutGroupView.GroupBox, Trade.Common.Resources.MTCheckPrintOptions);
            mtBillCheckTemplatesGroup.Orientation = Orientation.Vertical;
            mtBillCheckTemplatesGroup.HorizontalAlignment = HorizontalAlignment.Stretch;
            mtBillCheckTemplatesGroup.IsCollapsible = true;
            mtBillCheckTemplatesGroup.IsCollapsed = true;

            _printMTCheckAndNew = AddBooleanControl(mtBillCheckTemplatesGroup, "PrintCheckAndNew", QuataVik.SME.Common.Resources.PrintECRCheckAndNew);
            _printMTCheckAndNew.IsChecked = _paramsBySelectedUser[Definitions.PrintMTCheckAndNew.Id].CBool();

            // The template list is filtered by document type, which comes from parsing the smart
            // enum Value with short.Parse. A Value that is not a number within short range would
            // throw here and stop the dialog from being built. The return template uses the
            // MTBillReturn type in the same way.
            _mtCheckTemplate = AddDropDownControl(mtBillCheckTemplatesGroup, "CheckTemplate", $"{QuataVik.SME.Common.Resources.PrintTemplate} {Trade.Common.Resources.DocMTBill}",
                                                        new Template(short.Parse(PrintTemplateDocumentTypeSE.MTBill.Value)));
            _mtCheckTemplate.Code = _paramsBySelectedUser[Definitions.MTCheckTemplate.Id];
            _mtRetCheckTemplate = AddDropDownControl(mtBillCheckTemplatesGroup, "RetCheckTemplate", $"{QuataVik.SME.Common.Resources.PrintTemplate} {Trade.Common.Resources.DocMTBillReturn}",
                new Template(short.Parse(PrintTemplateDocumentTypeSE.MTBillReturn.Value)));
            _mtRetCheckTemplate.Code = _paramsBySelectedUser[Definitions.RetCheckTemplate.Id];
            
            // The ECR check options box starts collapsed. It holds printer, credit, bonus,
            // discount and item code and name settings, plus a warning row.
            LayoutGroupExt ecrCheckOptionsGroup = AddVerticalLayoutGroup(mтBillGroup, LayoutGroupView.GroupBox, QuataVik.SME.Common.Resources.ECRCheckOptions);
            ecrCheckOptionsGroup.Orientation = Orientation.Vertical;
            ecrCheckOptionsGroup.HorizontalAlignment = HorizontalAlignment.Stretch;
            ecrCheckOptionsGroup.IsCollapsible = true;
            ecrCheckOptionsGroup.IsCollapsed = true;

            _ecrCheckOnCheckPrinter = AddBooleanControl(ecrCheckOptionsGroup, "ECRCheckOnCheckPrinter", Trade.Common.Resources.PrintOnCheckPrinter);
            _ecrCheckOnCheckPrinter.IsChecked = _paramsBySelectedUser[Definitions.PrintECRCheckOnCheckPrinter.Id].CBool();

            _printECRCheckAndNew = AddBooleanControl(ecrCheckOptionsGroup, "PrintECRCheckAndNew", QuataVik.SME.Common.Resources.PrintECRCheckAndNew);
            _printECRCheckAndNew.IsChecked = _paramsBySelectedUser[Definitions.PrintECRCheckAndNew.Id].CBool();

            _ecrCheckPrintCreditAsCash = AddBooleanControl(ecrCheckOptionsGroup, "CheckPrintCreditAsCash", Trade.Common.Resources.PrintCreditAsCash);
            _ecrCheckPrintCreditAsCash.IsChecked = _paramsBySelectedUser[Definitions.ECRCheckPrintCreditAsCash.Id].CBool();
            // For the credit-as-cash checkbox, the stored value is assigned before the handler is
            // subscribed. Loading therefore does not run the handler; only later changes in the
            // dialog do.
            _ecrCheckPrintCreditAsCash.EditValueChanged += ECRCheckPrintCreditAsCash_EditValueChanged;

            _ecrCheckPrintCreditAsPartial = AddBooleanControl(ecrCheckOptionsGroup, "CheckPrintCreditAsPartial", Trade.Common.Resources.PrintCreditAsCompensation);
            _ecrCheckPrintCreditAsPartial.IsChecked = _paramsBySelectedUser[Definitions.ECRCheckPrintCreditAsPartial.Id].CBool();
            // The credit-as-compensation checkbox follows the same order: load first, subscribe
            // after, so its handler does not fire during construction.
            _ecrCheckPrintCreditAsPartial.EditValueChanged += ECRCheckPrintCreditAsPartial_EditValueChanged;

            _ecrCheckPrintBonusAsCash = AddDropDownControl(ecrCheckOptionsGroup, "CheckPrintBonusAsCash", Trade.Common.Resources.PrintBonusAs,
                                              new SmartEnum(typeof(PrintBonusTypesSE)));
            // Here the order is reversed. The handler is subscribed before the stored code is
            // assigned, and the prepayment checkbox is created in between. When the Code
            // assignment below reaches the handler, the checkbox it may adjust already exists.
            _ecrCheckPrintBonusAsCash.EditValueChanged += ECRCheckPrintBonusAsCash_EditValueChanged;
            _printPrepaymentCheckSeparately = AddBooleanControl(ecrCheckOptionsGroup, "PrintPrepaymentCheckSeparately", Trade.Common.Resources.PrintPrepaymentCheckSeparately);
            
            _ecrCheckPrintBonusAsCash.Code = _paramsBySelectedUser[Definitions.ECRCheckPrintBonusType.Id];
          
            _printPrepaymentCheckSeparately.IsChecked = _paramsBySelectedUser[Definitions.PrintPrepaymentCheckSeparately.Id].CBool();
            // The read-only state is then recomputed from the loaded code. The prepayment checkbox
            // is editable only when the bonus print type equals DiscountAndPrePayment; any other
            // value locks it, whatever the handler did during the load.
            _printPrepaymentCheckSeparately.IsReadOnly = _ecrCheckPrintBonusAsCash.Code != PrintBonusTypesSE.DiscountAndPrePayment.Value;

            _ecrCheckPrintDiscount = AddBooleanControl(ecrCheckOptionsGroup, "ECRCheckPrintDiscount", Trade.Common.Resources.PrintDiscount);
            _ecrCheckPrintDiscount.IsChecked = _paramsBySelectedUser[Definitions.PrintECRCheckDiscount.Id].CBool();

            // The discount type choices come from ECRRowDiscountTypesSE. The trailing true
            // argument is passed just as for the scanner mode dropdown.
            _ecrDiscountType = AddDropDownControl(ecrCheckOptionsGroup, "ECRDiscountType", Trade.Common.Resources.DiscountType,
                                      new SmartEnum(typeof(ECRRowDiscountTypesSE)), true);
            _ecrDiscountType.Code = _paramsBySelectedUser[Definitions.ECRDiscountType.Id];

            // The item code and item name dropdowns both show a Description caption column and are
            // marked required. Leaving either empty fails the required check on the dialog.
            _asECRCheckItemCode = AddDropDownControl(ecrCheckOptionsGroup, "ASECRCheckItemCode", QuataVik.SME.Common.Resources.ASECRCheckItemCode,
                                      new SmartEnum(typeof(ECRCheckItemCodeSE), captionColumnCaption: QuataVik.SME.Common.Resources.Description));
            _asECRCheckItemCode.Code = _paramsBySelectedUser[Definitions.ASECRCheckItemCode.Id];
            _asECRCheckItemCode.IsRequired = true;

            _asECRCheckItemName = AddDropDownControl(ecrCheckOptionsGroup, "ASECRCheckItemName", QuataVik.SME.Common.Resources.ASECRCheckItemName,
                                      new SmartEnum(typeof(ECRCheckItemNameSE), captionColumnCaption: QuataVik.SME.Common.Resources.Description));
            _asECRCheckItemName.Code = _paramsBySelectedUser[Definitions.ASECRCheckItemName.Id];
            _asECRCheckItemName.IsRequired = true;
            // This warning about the ECR item code and name choices uses the same theme-dependent
            // red, font size and width as the simple-mode warning.
            System.Windows.Controls.Label mtBillECRInfoLabel = new ();
            mtBillECRInfoLabel.Content = new TextBlock
            {
                Text = Trade.Common.Resources.ECRCodeNameWarning,
                TextWrapping = TextWrapping.Wrap,
                Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom(Settings.IsDarkTheme ? "#f07174" : "#e40000"),
                FontSize = 13
            };
            mtBillECRInfoLabel.Width = SizeCalculator.Height(690);

            ImageEdit imageECRWarning = new()
            {
                Source = ImageService.GetImage("warning_circle_16.svg"),
                IsEnabled = false,
                ShowBorder = false,
                Stretch = Stretch.Fill,
            };

            imageECRWarning.Margin = new Thickness(10, 4, 0, 0);

            // The warning icon and text sit as one row inside the ECR box, directly after the two
            // required dropdowns.
            LayoutGroupExt groupMTBillEcrInfoLabel = AddHorizontalLayoutGroup(ecrCheckOptionsGroup, LayoutGroupView.Group);
            AddControl(groupMTBillEcrInfoLabel, "MTBillPageEcrInfoImage", string.Empty, imageECRWarning);
            AddControl(groupMTBillEcrInfoLabel, "MTBillECRInfoPanel", string.Empty, mtBillECRInfoLabel);

            // Permission to change the ECR check number is a plain flag loaded from its own key.
            _allowChangeECRCheckNum = AddBooleanControl(ecrCheckOptionsGroup, "ChangeECRCheckNum", QuataVik.SME.Common.Resources.AllowChangeECRCheckNum);
            _allowChangeECRCheckNum.IsChecked = _paramsBySelectedUser[Definitions.AllowChangeECRCheckNum.Id].CBool();
            
            // This box is created by the vertical group helper but then switched to horizontal
            // orientation. It starts collapsed like the other boxes.
            LayoutGroupExt mtBillFieldsOptionsGroup = AddVerticalLayoutGroup(mтBillGroup, LayoutGroupView.GroupBox, Trade.Common.Resources.MTBillFieldsOptions);
            mtBillFieldsOptionsGroup.Orientation = Orientation.Horizontal;
            mtBillFieldsOptionsGroup.HorizontalAlignment = HorizontalAlignment.Stretch;
            mtBillFieldsOptionsGroup.IsCollapsible = true;
            mtBillFieldsOptionsGroup.IsCollapsed = true;

            // The fields grid has a fixed row set with no add, delete, duplicate or buttons, and a
            // fixed height of 140.
            _mtBillFieldsGrid = AddGridControl(mtBillFieldsOptionsGroup, "GridMTBillFields");
            _mtBillFieldsGrid.AllowAdd = false;
            _mtBillFieldsGrid.AllowDelete = false;
            _mtBillFieldsGrid.AllowDuplicate = false;
            _mtBillFieldsGrid.ShowButtons = false;
            _mtBillFieldsGrid.Height = 140;
            // Eleven rows, one per bill field, each with Show and Edit values read from a show key
            // and an allow-change key. AllowEditBooleanCell and AllowEditBooleanCellEdit are set
            // only on rows that need them; other rows keep the MTFillRowFilds defaults.
            _mtBillFieldsRows = new ObservableCollection<MTFillRowFilds>
            {
                new ()
                {
                    // The date and document number rows leave AllowEditBooleanCell unset. The
                    // discount row sets it to the inverse of DiscountUse, so it is off when
                    // discounts are in use. The buyer row sets only Edit. The cashier shift row
                    // sets AllowEditBooleanCell true and AllowEditBooleanCellEdit false.
                    Row = QuataVik.SME.Common.Resources.DateWord,
                    Show = _paramsBySelectedUser[Definitions.ShowDateInMTBill.Id].CBool(),
                    Edit = _paramsBySelectedUser[Definitions.AllowChangeDateInBill.Id].CBool()
                },
                new ()
                {
                    Row = QuataVik.SME.Common.Resources.DocNumber,
                    Show = _paramsBySelectedUser[Definitions.ShowDocNumInMTBill.Id].CBool(),
                    Edit = _paramsBySelectedUser[Definitions.AllowChangeDocNumberInBill.Id].CBool()
                },
                new ()
                {
                    Row = Trade.Common.Resources.DiscountPercentSymbol,
                    Show = _paramsBySelectedUser[Definitions.ShowDiscountInMTBill.Id].CBool(),
                    Edit = _paramsBySelectedUser[Definitions.AllowChangeDiscountInBill.Id].CBool(),
                    AllowEditBooleanCell = !_paramsBySelectedUser[Definitions.DiscountUse.Id].CBool()
                },
                new ()
                {
                    Row = QuataVik.SME.Common.Resources.Storage,
                    Show = _paramsBySelectedUser[Definitions.ShowStorageInMTBill.Id].CBool(),
                    Edit = _paramsBySelectedUser[Definitions.AllowChangeStorageInBill.Id].CBool(),
                    AllowEditBooleanCell = true
                },
                new ()
                {
                    Row = QuataVik.SME.Common.Resources.Cash,
                    Show = _paramsBySelectedUser[Definitions.ShowCashInMTBill.Id].CBool(),
                    Edit = _paramsBySelectedUser[Definitions.AllowChangeCashInBill.Id].CBool(),
                    AllowEditBooleanCell = true
                },
                new ()
                {
                    Row = Trade.Common.Resources.CashierShiftNum,
                    Show = _paramsBySelectedUser[Definitions.ShowCashierShiftNumInMTBill.Id].CBool(),
                    Edit = _paramsBySelectedUser[Definitions.AllowChangeCashierShiftNumInMTBill.Id].CBool(),
                    AllowEditBooleanCell = true,
                    AllowEditBooleanCellEdit = false
                },
                new ()
                {
                    Row = QuataVik.SME.Common.Resources.Buyer,
                    Edit = _paramsBySelectedUser[Definitions.AllowChangeBuyerInBill.Id].CBool()
                },
                new ()
                {
                    Row = QuataVik.SME.Common.Resources.PrintExpenseJustifyingCheck,
                    Show = _paramsBySelectedUser[Definitions.ShowPrintExpJustifyingCheckInMTBill.Id].CBool(),
                    Edit = _paramsBySelectedUser[Definitions.AllowChangePrintExpJustifyingCheckInMTBill.Id].CBool(),
                    AllowEditBooleanCell = true
                },
                new ()
                {
                    Row = Trade.Common.Resources.SalesConsultant,
                    Show = _paramsBySelectedUser[Definitions.ShowSalesConsultantInMTBill.Id].CBool(),
                    Edit = _paramsBySelectedUser[Definitions.AllowChangeSaleConsultantInBill.Id].CBool(),
                    AllowEditBooleanCell = true
                },
                new ()
                {
                    Row = QuataVik.SME.Common.Resources.Comment,
                    Show = _paramsBySelectedUser[Definitions.ShowCommentInMTBill.Id].CBool(),
                    Edit = _paramsBySelectedUser[Definitions.AllowChangeCommentInMTBill.Id].CBool(),
                    AllowEditBooleanCell = true
                },
                    new ()
                {
                    Row = QuataVik.SME.Common.Resources.DocOwner,
                    Show = _paramsBySelectedUser[Definitions.ShowOwnerInMTBill.Id].CBool(),
                    Edit = _paramsBySelectedUser[Definitions.AllowChangeOwnerInMTBill.Id].CBool(),
                    AllowEditBooleanCell = true
                }

            };
            // The grid is bound to the collection kept in _mtBillFieldsRows, so edits land on
            // those row objects.
            _mtBillFieldsGrid.ItemsSource = _mtBillFieldsRows;
            _mtBillFieldTableView = _mtBillFieldsGrid.View;
            _mtBillFieldTableView.AllowMoveColumnToDropArea = false;
            _mtBillFieldTableView.IsColumnMenuEnabled = false;
            // This grid handles two events: CellValueChanged after an edit is posted, and
            // CellValueChanging while a value is still being edited.
            _mtBillFieldTableView.CellValueChanged += MTBillFieldTableView_CellValueChanged;
            _mtBillFieldTableView.CellValueChanging += MTBillFieldTableView_CellValueChanging;
            // The name column is read-only, so only the Show and Edit boolean cells take input.
            _rowCol = _mtBillFieldsGrid.AddStringColumn("Row", QuataVik.SME.Common.Resources.Name, 250);
            _rowCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            _showCol = _mtBillFieldsGrid.AddBooleanColumn("Show", Trade.Common.Resources.Showing);
            _editCol = _mtBillFieldsGrid.AddBooleanColumn("Edit", Trade.Common.Resources.MTBillFields);
            // Editing is enabled explicitly on the Edit column. The cell template assigned below
            // decides how each row's cell is presented.
            _editCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
            // Show and Edit use two different cell templates, looked up in application resources.
            // FindResource throws when a key is missing, so both keys must be defined before this
            // dialog is built.
            _showCol.CellTemplate = (System.Windows.DataTemplate)Application.Current.FindResource("ReadOnlyBooleanCellTemplate");
            _editCol.CellTemplate = (System.Windows.DataTemplate)Application.Current.FindResource("ReadOnlyBooleanCellTemplate2");
            
            // The columns box starts collapsed and holds the auto-width flag plus a grid of
            // visible-column switches.
            LayoutGroupExt mtBillColsOptionsGroup = AddVerticalLayoutGroup(mтBillGroup, LayoutGroupView.GroupBox, Trade.Common.Resources.MTBillColsOptions);
            mtBillColsOptionsGroup.Orientation = Orientation.Vertical;
            mtBillColsOptionsGroup.HorizontalAlignment = HorizontalAlignment.Stretch;
            mtBillColsOptionsGroup.IsCollapsible = true;
            mtBillColsOptionsGroup.IsCollapsed = true;
            // The grid auto-width flag is loaded from its own key and stands apart from the
            // per-column rows below.
            _mtBillGridAutoWidth = AddBooleanControl(mtBillColsOptionsGroup, "MTBillGridAutoWidth", Trade.Common.Resources.GridColumnAutoWidth);
            _mtBillGridAutoWidth.IsChecked = _paramsBySelectedUser[Definitions.MTBillGridAutoWidth.Id].CBool();
            // Like the other option grids, this one has a fixed row set, with its height set to
            // 170.
            _mtBillColsGrid = AddGridControl(mtBillColsOptionsGroup, "GridMTBillCols");
            _mtBillColsGrid.AllowAdd = false;
            _mtBillColsGrid.AllowDelete = false;
            _mtBillColsGrid.AllowDuplicate = false;
            _mtBillColsGrid.ShowButtons = false;
            _mtBillColsGrid.Height = 170;
            // Nine rows, each naming a bill grid column with its visibility flag. The grid reuses
            // UserRightsRow, so it binds the same ParamName and ParamValue fields as the rights
            // grid.
            _mtBillColsRows = new ObservableCollection<UserRightsRow>
                                  {
                                      new UserRightsRow
                                      {
                                          ParamName = QuataVik.SME.Common.Resources.Unit,
                                          ParamValue = _paramsBySelectedUser[Definitions.ShowUnitCodeColInBill.Id].CBool()
                                      },
                                      new UserRightsRow
                                      {
                                          ParamName = QuataVik.SME.Common.Resources.DiscountPercent,
                                          ParamValue = _paramsBySelectedUser[Definitions.ShowDiscountPercentColInBill.Id].CBool()
                                      },
                                      new UserRightsRow
                                      {
                                          ParamName = QuataVik.SME.Common.Resources.DiscountedPrice,
                                          ParamValue = _paramsBySelectedUser[Definitions.ShowDiscountedPriceColInBill.Id].CBool()
                                      },
                                      new UserRightsRow
                                      {
                                          ParamName = Trade.Common.Resources.DiscountSumm,
                                          ParamValue = _paramsBySelectedUser[Definitions.ShowDiscountSummColInBill.Id].CBool()
                                      },
                                      new UserRightsRow
                                      {
                                          ParamName = QuataVik.SME.Common.Resources.OptionsVAT,
                                          ParamValue = _paramsBySelectedUser[Definitions.ShowVATColInBill.Id].CBool()
                                      },
                                      new UserRightsRow
                                      {
                                          ParamName = Trade.Common.Resources.AccumulateBonus,
                                          ParamValue = _paramsBySelectedUser[Definitions.ShowAccumulatedBonusColInBill.Id].CBool()
                                      },
                                      new UserRightsRow
                                      {
                                          ParamName = Trade.Common.Resources.BonusUse,
                                          ParamValue = _paramsBySelectedUser[Definitions.ShowUsedBonusColInBill.Id].CBool()
                                      },
                                      new UserRightsRow
                                      {
                                          ParamName = QuataVik.SME.Common.Resources.Party,
                                          ParamValue = _paramsBySelectedUser[Definitions.ShowPartyColInBill.Id].CBool()
                                      },
                                      new UserRightsRow
                                      {
                                          ParamName = QuataVik.SME.Common.Resources.Description,
                                          ParamValue = _paramsBySelectedUser[Definitions.ShowRowDescrColInBill.Id].CBool()
                                      }
                                  };

            // The collection stays in _mtBillColsRows so the visibility flags can be read from it
            // later.
            _mtBillColsGrid.ItemsSource = _mtBillColsRows;
            _mtBillColsTableView = _mtBillColsGrid.View;
            _mtBillColsTableView.AllowMoveColumnToDropArea = false;
            _mtBillColsTableView.IsColumnMenuEnabled = false;
            // Only CellValueChanging is handled for this grid; no CellValueChanged handler is
            // attached.
            _mtBillColsTableView.CellValueChanging += MTBillColsTableView_CellValueChanging;
            // This reassigns the two column fields that first held the rights grid's columns. From
            // here on they refer to this grid.
            _paramNameCol = _mtBillColsGrid.AddStringColumn("ParamName", "", 250);
            _paramNameCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

            _paramValueCol = _mtBillColsGrid.AddBooleanColumn("ParamValue", "");
            // Headers are set after the columns exist, by looking them up by field name in
            // Grid.Columns. This replaces the empty captions passed to the Add calls.
            _mtBillColsGrid.Grid.Columns["ParamName"].Header = QuataVik.SME.Common.Resources.Name;
            _mtBillColsGrid.Grid.Columns["ParamValue"].Header = Trade.Common.Resources.MTBillVisibileCols;

            // The simple-mode value is loaded only now, after the fields and columns grids exist.
            // Its handler was subscribed earlier, so this assignment can run it through the event.
            _mtBillSimpleMode.IsChecked = _paramsBySelectedUser[Definitions.MTBillSimpleMode.Id].CBool();

            // The commands box starts collapsed and holds a reset button and the hot key grid.
            LayoutGroupExt mtBillCommandsOptionsGroup = AddVerticalLayoutGroup(mтBillGroup, LayoutGroupView.GroupBox,  Trade.Common.Resources.Commands);
            mtBillCommandsOptionsGroup.Orientation = Orientation.Vertical;
            mtBillCommandsOptionsGroup.HorizontalAlignment = HorizontalAlignment.Stretch;
            mtBillCommandsOptionsGroup.IsCollapsible = true;
            mtBillCommandsOptionsGroup.IsCollapsed = true;

            // A button with no image, captioned with the DefaultValues resource, for restoring the
            // default hot keys.
            _setMTBillDefaultHotKeys = AddButton(mtBillCommandsOptionsGroup, "SetMTBillDefaultHotKeys", imageURI: null, caption: QuataVik.SME.Common.Resources.DefaultValues, imgWidth: 16, imgHeight: 16);
            // The next line blanks the label of the button's layout item by casting its parent to
            // LayoutItemWithRequired. If the parent were any other type, the cast would throw
            // InvalidCastException.
            _setMTBillDefaultHotKeys.Click += SetMTBillDefaultHotKeys_Click;
            ((LayoutItemWithRequired)_setMTBillDefaultHotKeys.Parent).Label = string.Empty;
            // Delete, duplicate and grid buttons are off for the hot key grid, and its height is
            // 170. ItemsSource is bound only after every conditional row has been added.
            _mtBillOperAdjustmentsGrid = AddGridControl(mtBillCommandsOptionsGroup, "MTBillWindowHotKeys");
            _mtBillOperAdjustmentsGrid.AllowDelete = false;
            _mtBillOperAdjustmentsGrid.AllowDuplicate = false;
            _mtBillOperAdjustmentsGrid.ShowButtons = false;
            _mtBillOperAdjustmentsGrid.Height = 170;
            // The list always starts with these ten rows. Only the last three of them (prepayment,
            // card payment and credit) load a ShowButton flag and turn AllowEditBooleanCell on;
            // the first seven carry just a hot key.
            _mtBillOperAdjustmentsRows = new ObservableCollection<MTBillOperAdjustmentsRow>
                                             {
                                                 new MTBillOperAdjustmentsRow()
                                                 {
                                                     Operation = Trade.Common.Resources.InputBoxCaption,
                                                     HotKey = _paramsBySelectedUser[Definitions.MTBillInputValueHotKey.Id],
                                                 },
                                                 new MTBillOperAdjustmentsRow()
                                                 {
                                                     Operation = Trade.Common.Resources.CashPaymentForPrint,
                                                     HotKey = _paramsBySelectedUser[Definitions.MTBillSummaCashHotKey.Id],
                                                 },
                                                 new MTBillOperAdjustmentsRow()
                                                 {
                                                     Operation = Trade.Common.Resources.cmdBarCodeEnter,
                                                     HotKey = _paramsBySelectedUser[Definitions.MTBillBarCodeEnterHotKey.Id],
                                                 },
                                                 new MTBillOperAdjustmentsRow()
                                                 {
                                                     Operation = Trade.Common.Resources.cmdCodeEnter,
                                                     HotKey = _paramsBySelectedUser[Definitions.MTBillCodeEnterHotKey.Id],
                                                 },
                                                 new MTBillOperAdjustmentsRow()
                                                 {
                                                     Operation = Trade.Common.Resources.cmdNameEnter,
                                                     HotKey = _paramsBySelectedUser[Definitions.MTBillMTListLikeNameHotKey.Id],
                                                 },
                                                 new MTBillOperAdjustmentsRow()
                                                 {
                                                     Operation = Trade.Common.Resources.cmdQtyEnter,
                                                     HotKey = _paramsBySelectedUser[Definitions.MTBillQtyEnterHotKey.Id],
                                                 },
                                                 new MTBillOperAdjustmentsRow()
                                                 {
                                                     Operation = Trade.Common.Resources.SalePriceShort,
                                                     HotKey = _paramsBySelectedUser[Definitions.MTBillSalePriceHotKey.Id],
                                                 },
                                                 new MTBillOperAdjustmentsRow()
                                                 {
                                                     Operation = Trade.Common.Resources.UsePrePaymentShort,
                                                     HotKey = _paramsBySelectedUser[Definitions.MTBillUsePrePaymentHotKey.Id],
                                                     ShowButton = _paramsBySelectedUser[Definitions.MTBillUsePrePaymentShowButton.Id].CBool(),
                                                     AllowEditBooleanCell = true,
                                                 },
                                                 new MTBillOperAdjustmentsRow()
                                                 {
                                                     Operation = Trade.Common.Resources.PlasticCartPayment,
                                                     HotKey = _paramsBySelectedUser[Definitions.MTBillPlCardPaymentHotKey.Id],
                                                     ShowButton = _paramsBySelectedUser[Definitions.MTBillPlCardPaymentShowButton.Id].CBool(),
                                                     AllowEditBooleanCell = true,
                                                 },
                                                 new MTBillOperAdjustmentsRow()
                                                 {
                                                     Operation = Trade.Common.Resources.CreditSaleShort,
                                                     HotKey = _paramsBySelectedUser[Definitions.MTBillCreditHotKey.Id],
                                                     ShowButton = _paramsBySelectedUser[Definitions.MTBillCreditShowButton.Id].CBool(),
                                                     AllowEditBooleanCell = true,
                                                 },
                                             };
            
            // Bonus rows are added at three separate points, each guarded by UseBonus, and
            // substitute items and marking add one row each. The list has 27 rows with none of
            // these and 32 with all of them, so the index of any later row differs between users.
            if (_paramsBySelectedUser[Definitions.UseBonus.Id].CBool())
            {
                _mtBillOperAdjustmentsRows.Add(new MTBillOperAdjustmentsRow()
                                                   {
                                                       Operation = Trade.Common.Resources.BonusUseShort,
                                                       HotKey = _paramsBySelectedUser[Definitions.MTBillUseBonusHotKey.Id]
                                                   });
            }

            // From here, rows are appended in display order. Rows that expose a button load a
            // matching ShowButton key and set AllowEditBooleanCell; the others carry only a hot
            // key.
            _mtBillOperAdjustmentsRows.Add(new MTBillOperAdjustmentsRow()
                                               {
                                                   Operation = QuataVik.SME.Common.Resources.ECRC,
                                                   HotKey = _paramsBySelectedUser[Definitions.MTBillPrintECRCheckHotKey.Id],
                                                   ShowButton = _paramsBySelectedUser[Definitions.MTBillPrintECRCheckShowButton.Id].CBool(),
                                                   AllowEditBooleanCell = true,
                                               });
                                             
                                             
            _mtBillOperAdjustmentsRows.Add(new MTBillOperAdjustmentsRow()
                                               {
                                                   Operation = QuataVik.SME.Common.Resources.Print,
                                                   HotKey = _paramsBySelectedUser[Definitions.MTBillPrintBillHotKey.Id],
                                                   ShowButton = _paramsBySelectedUser[Definitions.MTBillPrintBillShowButton.Id].CBool(),
                                                   AllowEditBooleanCell = true,
                                               });

            _mtBillOperAdjustmentsRows.Add(new MTBillOperAdjustmentsRow()
                                               {
                                                   Operation = Trade.Common.Resources.Weight,
                                                   HotKey = _paramsBySelectedUser[Definitions.MTBillWeightHotKey.Id],
                                               });

            _mtBillOperAdjustmentsRows.Add(new MTBillOperAdjustmentsRow()
                                               {
                                                   Operation = QuataVik.SME.Common.Resources.Complect,
                                                   HotKey = _paramsBySelectedUser[Definitions.MTBillComplectHotKey.Id],
                                                   ShowButton = _paramsBySelectedUser[Definitions.MTBillComplectShowButton.Id].CBool(),
                                                   AllowEditBooleanCell = true,
                                               });
            
            _mtBillOperAdjustmentsRows.Add(new MTBillOperAdjustmentsRow()
                                               {
                                                   Operation = Trade.Common.Resources.GiveDiscount,
                                                   HotKey = _paramsBySelectedUser[Definitions.MTBillDiscountHotKey.Id],
                                               });

            // The second UseBonus-guarded row, for calculating bonuses, has a hot key only.
            if (_paramsBySelectedUser[Definitions.UseBonus.Id].CBool())
            {
                _mtBillOperAdjustmentsRows.Add(new MTBillOperAdjustmentsRow()
                                                   {
                                                       Operation = Trade.Common.Resources.CalcBonusesShort,
                                                       HotKey = _paramsBySelectedUser[Definitions.MTBillCalcBonusHotKey.Id]
                                                   });
            }

            _mtBillOperAdjustmentsRows.Add(new MTBillOperAdjustmentsRow()
                                               {
                                                   Operation = QuataVik.SME.Common.Resources.Prices,
                                                   HotKey = _paramsBySelectedUser[Definitions.MTBillPricesHotKey.Id],
                                                   ShowButton = _paramsBySelectedUser[Definitions.MTBillPricesShowButton.Id].CBool(),
                                                   AllowEditBooleanCell = true,
                                               });
                                             
            _mtBillOperAdjustmentsRows.Add(new MTBillOperAdjustmentsRow()
                                               {
                                                   Operation = Trade.Common.Resources.SetFocusOnGrid,
                                                   HotKey = _paramsBySelectedUser[Definitions.MTBillSetFocusOnGridHotKey.Id],
                                               });

            _mtBillOperAdjustmentsRows.Add(new MTBillOperAdjustmentsRow()
                                               {
                                                   Operation = Trade.Common.Resources.GroupAddition,
                                                   HotKey = _paramsBySelectedUser[Definitions.MTBillFilteredSearchHotKey.Id],
                                                   ShowButton = _paramsBySelectedUser[Definitions.MTBillFilteredSearchShowButton.Id].CBool(),
                                                   AllowEditBooleanCell = true,
                                               });

            _mtBillOperAdjustmentsRows.Add(new MTBillOperAdjustmentsRow()
                                               {
                                                   Operation = QuataVik.SME.Common.Resources.RibbonPageFavorites,
                                                   HotKey = _paramsBySelectedUser[Definitions.MTBillFavoritesHotKey.Id],
                                                   ShowButton = _paramsBySelectedUser[Definitions.MTBillFavoritesShowButton.Id].CBool(),
                                                   AllowEditBooleanCell = true,
                                               });
            
            _mtBillOperAdjustmentsRows.Add(new MTBillOperAdjustmentsRow()
                                               {
                                                   Operation = Trade.Common.Resources.ErasePayments,
                                                   HotKey = _paramsBySelectedUser[Definitions.MTBillErasePaymentsHotKey.Id],
                                               });
          
            // The third UseBonus-guarded row, for adding to the bonus, also has a hot key only and
            // sits just before the POS rows.
            if (_paramsBySelectedUser[Definitions.UseBonus.Id].CBool())
            {
                _mtBillOperAdjustmentsRows.Add(new MTBillOperAdjustmentsRow()
                                                   {
                                                       Operation = QuataVik.SME.Trade.Common.Resources.AddToBonusShort,
                                                       HotKey = _paramsBySelectedUser[Definitions.MTBillAddToBonusHotKey.Id]
                                                   });
            }
            
            // Continue, Defer and the buyer card row read POS-prefixed keys for both the hot key
            // and the button flag.
            _mtBillOperAdjustmentsRows.Add(new MTBillOperAdjustmentsRow()
                                               {
                                                   Operation = Trade.Common.Resources.Continue,
                                                   HotKey = _paramsBySelectedUser[Definitions.POSContinueHotKey.Id],
                                                   ShowButton = _paramsBySelectedUser[Definitions.POSContinueShowButton.Id].CBool(),
                                                   AllowEditBooleanCell = true,
                                               });

            _mtBillOperAdjustmentsRows.Add(new MTBillOperAdjustmentsRow()
                                               {
                                                   Operation = Trade.Common.Resources.Defer,
                                                   HotKey = _paramsBySelectedUser[Definitions.POSDeferSaleHotKey.Id],
                                                   ShowButton = _paramsBySelectedUser[Definitions.POSDeferSaleShowButton.Id].CBool(),
                                                   AllowEditBooleanCell = true,
                                               });

            _mtBillOperAdjustmentsRows.Add(new MTBillOperAdjustmentsRow()
                                               {
                                                   Operation = $"{Trade.Common.Resources.Buyers} {Trade.Common.Resources.Card}",
                                                   HotKey = _paramsBySelectedUser[Definitions.POSPartnerCardHotKey.Id],
                                                   ShowButton = _paramsBySelectedUser[Definitions.POSPartnerCardShowButton.Id].CBool(),
                                                   AllowEditBooleanCell = true,
                                               });

            // The return row takes its hot key from the POS key but its ShowButton flag from the
            // MTBill return key.
            _mtBillOperAdjustmentsRows.Add(new MTBillOperAdjustmentsRow()
                                               {
                                                   Operation = Trade.Common.Resources.ReturnWord,
                                                   HotKey = _paramsBySelectedUser[Definitions.POSReturnHotKey.Id],
                                                   ShowButton = _paramsBySelectedUser[Definitions.MTBillReturnBillShowButton.Id].CBool(),
                                                   AllowEditBooleanCell = true,
                                               });

            _mtBillOperAdjustmentsRows.Add(new MTBillOperAdjustmentsRow()
                                               {
                                                   Operation = Trade.Common.Resources.ActualQuantitiesCheck,
                                                   HotKey = _paramsBySelectedUser[Definitions.ActualQuantitiesCheckHotKey.Id],
                                                   ShowButton = _paramsBySelectedUser[Definitions.ActualQuantitiesCheckShowButton.Id].CBool(),
                                                   AllowEditBooleanCell = true,
                                               });

            // The substitute items row is added only when EnableSubstituteItems is on in the
            // user's parameters.
            if (_paramsBySelectedUser[Definitions.EnableSubstituteItems.Id].CBool())
            {
                _mtBillOperAdjustmentsRows.Add(new MTBillOperAdjustmentsRow()
                                                   {
                                                       Operation = Trade.Common.Resources.SubstituteItems,
                                                       HotKey = _paramsBySelectedUser[Definitions.MTBillSubstituteItemsHotKey.Id],
                                                       ShowButton = _paramsBySelectedUser[Definitions.MTBillSubstituteItemsShowButton.Id].CBool(),
                                                       AllowEditBooleanCell = true,
                                                   });
            }

            _mtBillOperAdjustmentsRows.Add(new MTBillOperAdjustmentsRow()
                                               {
                                                   Operation = QuataVik.SME.Common.Resources.QRCode,
                                                   HotKey = _paramsBySelectedUser[Definitions.MTBillQRHotKey.Id],
                                                   ShowButton = _paramsBySelectedUser[Definitions.MTBillQRShowButton.Id].CBool(),
                                                   AllowEditBooleanCell = true,
                                               });

            // ShowButton is set to false explicitly and AllowEditBooleanCell is left unset, so the
            // change-unit row only binds a hot key.
            _mtBillOperAdjustmentsRows.Add(new MTBillOperAdjustmentsRow()
                                               {
                                                   Operation = Trade.Common.Resources.ChangeUnit,
                                                   HotKey = _paramsBySelectedUser[Definitions.UnitCodeSwitchHotKey.Id],
                                                   ShowButton = false,
                                               });

            // The e-mark receipt row uses the parameter service check, the same condition that
            // controls the receipt device dropdown on the General page.
            if (Settings.ParametersService.UseMarking())
            {
                _mtBillOperAdjustmentsRows.Add(new MTBillOperAdjustmentsRow()
                {
                    Operation = Trade.Common.Resources.EMarkReceiptButton,
                    HotKey = _paramsBySelectedUser[Definitions.EMarkReceiptHotKey.Id],
                    ShowButton = _paramsBySelectedUser[Definitions.EMarkReceiptShowButton.Id].CBool(),
                    AllowEditBooleanCell = true,
                });
            }

            // Binding happens after every conditional Add, so the grid's first display already
            // includes all rows for this user.
            _mtBillOperAdjustmentsGrid.ItemsSource = _mtBillOperAdjustmentsRows;
            _mtBillOperAdjustmentsTableView = _mtBillOperAdjustmentsGrid.View;
            _mtBillOperAdjustmentsTableView.AllowMoveColumnToDropArea = false;
            _mtBillOperAdjustmentsTableView.IsColumnMenuEnabled = false;
            _operationCol = _mtBillOperAdjustmentsGrid.AddStringColumn("Operation", Trade.Common.Resources.Command, 50);
            _operationCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            // The hot key column is a dropdown over HotKeysSE values with a width of 100. Stored
            // hot key strings are shown and chosen through that list.
            _hotKeyCol = _mtBillOperAdjustmentsGrid.AddDropDownColumn("HotKey", QuataVik.SME.Common.Resources.HotKey,
                            new SmartEnum(typeof(HotKeysSE)));
            _hotKeyCol.Width = 100;
            _showButtonCol = _mtBillOperAdjustmentsGrid.AddBooleanColumn("ShowButton", Trade.Common.Resources.Showing);
            // The ShowButton column reuses the first read-only boolean template, the same one as
            // the fields grid's Show column.
            _showButtonCol.CellTemplate = (System.Windows.DataTemplate)Application.Current.FindResource("ReadOnlyBooleanCellTemplate");

            // The info panel box starts collapsed. It holds the main info panel switch and three
            // related display checkboxes.
            LayoutGroupExt groupShowInfoPanel = AddVerticalLayoutGroup(mтBillGroup, LayoutGroupView.GroupBox, Trade.Common.Resources.MTBillInfoPanel);
            groupShowInfoPanel.Orientation = Orientation.Vertical;
            groupShowInfoPanel.HorizontalAlignment = HorizontalAlignment.Stretch;
            groupShowInfoPanel.IsCollapsible = true;
            groupShowInfoPanel.IsCollapsed = true;

            _showInfoPanel = AddBooleanControl(groupShowInfoPanel, "ShowInfoPanel", QuataVik.SME.Trade.Common.Resources.ShowInfoPanel);
            // This inverts whatever value the checkbox was created with. Convert.ToBoolean treats
            // null as false, so a null starting value becomes true. It runs before the handler is
            // subscribed, so the handler does not see this step.
            _showInfoPanel.IsChecked = !Convert.ToBoolean(_showInfoPanel.IsChecked);

            _showItemPictureOnInfoPanel = AddBooleanControl(groupShowInfoPanel, "ShowItemPictureOnInfoPanel", QuataVik.SME.Trade.Common.Resources.ShowItemPictureOnInfoPanel);
            // The picture, storage availability, whole availability and description flags are each
            // loaded from their own key, with no handler attached.
            _showItemPictureOnInfoPanel.IsChecked = _paramsBySelectedUser[Definitions.ShowItemPictureOnInfoPanel.Id].CBool();

            _showStorageAvailabilityOnInfoPanel = AddBooleanControl(groupShowInfoPanel, "ShowStorageAvailaibilityOnInfoPanel", QuataVik.SME.Trade.Common.Resources.ShowStorageAvailabilityOnInfoPanel);
            _showStorageAvailabilityOnInfoPanel.IsChecked = _paramsBySelectedUser[Definitions.ShowStorageAvailabilityOnInfoPanel.Id].CBool();

            _showWholeAvailabilityOnInfoPanel = AddBooleanControl(groupShowInfoPanel, "ShowWholeAvailabilityOnInfoPanel", QuataVik.SME.Trade.Common.Resources.ShowWholeAvailabilityOnInfoPanel);
            _showWholeAvailabilityOnInfoPanel.IsChecked = _paramsBySelectedUser[Definitions.ShowWholeAvailabilityOnInfoPanel.Id].CBool();

            _showDescriptionOnInfoPanel = AddBooleanControl(groupShowInfoPanel, "ShowDescriptionOnInfoPanel", QuataVik.SME.Trade.Common.Resources.ShowDescriptionOnInfoPanel);
            _showDescriptionOnInfoPanel.IsChecked = _paramsBySelectedUser[Definitions.ShowDescriptionOnInfoPanel.Id].CBool();

            // The handler is subscribed only after the three other info panel checkboxes exist,
            // and then the stored flag is assigned. When the stored flag differs from the value
            // set by the inversion, the change reaches the handler: a null start becomes true, and
            // a stored false then fires it. When the two match, no value change occurs.
            _showInfoPanel.EditValueChanged += ShowInfoPanel_EditValueChanged;
            _showInfoPanel.IsChecked = _paramsBySelectedUser[Definitions.ShowMTBillInfoPanel.Id].CBool();
            
            // The AS info checkbox is placed directly on the MTBill page, outside the info panel
            // box.
            _showASInfoInMTBill = AddBooleanControl(mтBillGroup, "ShowASInfoInMTBill", QuataVik.SME.Common.Resources.ShowASInfo);
            _showASInfoInMTBill.IsChecked = _paramsBySelectedUser[Definitions.ShowASInfoInMTBill.Id].CBool();
            #endregion //MTBill tab

            // The POS page is added last, through a helper given the same tab control, so it
            // appears after the MTBill page.
            AddPOSTabToDialog(mainTabControl);
        }
    }
}

/*
 * Builds a resizable dialog for viewing and editing one user's additional options and rights. The
 * constructor stores the user's name, id and admin flag, loads that user's stored parameter values
 * from ParametersService into a dictionary keyed by short, sets the caption, help id and size, and
 * finally calls ConstructUI. The fields hold drop-downs, check boxes, date editors and grids for
 * rights, POS rights and MTBill fields, columns and operation adjustments, with their table views,
 * columns and row collections.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Parameter;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common;
using DevExpress.Xpf.Grid;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using WkWindow = System.Windows.Window;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView.Reports
{
    public partial class DocDefaultValues : DialogWindow
    {
        /// <summary>
        /// Inserted into the window caption by the constructor.
        /// </summary>
        private readonly string _userName;
        private readonly int _userId;
        private readonly bool _isAdmin;
        /// <summary>
        /// Loaded once in the constructor, before ConstructUI runs, so it is already filled when
        /// ConstructUI is called; being readonly, the reference cannot be replaced after
        /// construction.
        /// </summary>
        private readonly Dictionary<short, string> _paramsBySelectedUser;
        /// <summary>
        /// Starts empty through the collection expression; the list reference is readonly, though
        /// its items can still be added and removed.
        /// </summary>
        private readonly List<ParameterStoreRequestModel> _editedParameters = [];

        /// <summary>
        /// Not readonly and not assigned by the constructor shown, so these controls stay null
        /// until something else in the class assigns them.
        /// </summary>
        private DropDownControl _storage;
        private DropDownControl _supplier;
        private DropDownControl _customer;
        private DropDownControl _buyingPriceType;
        private DropDownControl _salePriceType;
        private DropDownControl _discountPriceType;
        private DropDownControl _cash;
        private DropDownControl _eMarkReceiptDevice;
        private DropDownControl _curr;
        private DropDownControl _salesConsultant;
        private DropDownControl _scannerReadMode;
        private DropDownControl _userAWP;
        private CheckEditExt _showOnlyUserAWP;
        private CheckEditExt _mtBillAllowDifferentStorages;
        private CheckEditExt _showInfoPanel;
        private CheckEditExt _showItemPictureOnInfoPanel;
        private CheckEditExt _showStorageAvailabilityOnInfoPanel;
        private CheckEditExt _showWholeAvailabilityOnInfoPanel;
        private CheckEditExt _showDescriptionOnInfoPanel;
        private CheckEditExt _mtBillGridAutoWidth;
        private CheckEditExt _showPoleDisplay;
        private CheckEditExt _mtBillSimpleMode;
        private CheckEditExt _useCurrentDateInDocs;
        private DateEditControl _dateBegin;
        private DateEditControl _dateEnd;
        private CheckEditExt _ecrCheckPrintDiscount;
        private DropDownControl _ecrDiscountType;
        private CheckEditExt _ecrCheckOnCheckPrinter;
        private DropDownControl _mtCheckPriceType;
        private DropDownControl _mtCheckDiscountPriceType;
        private CheckEditExt _allowChangeMTBillGoodRow;
        private CheckEditExt _mtBillRecordAllEntries;
        private CheckEditExt _openMarkingWindowImmediatly;
        private CheckEditExt _checkMarkingAndBarCode;
        private CheckEditExt _allowToAddNewBuyerWithNotRegisteredBuyerCard;
        private DropDownControl _mtBillRoundDegree;
        private CheckEditExt _mtBillSummRoundUp;
        private CheckEditExt _showASInfoInMTBill;
        private CheckEditExt _printECRCheckAndNew;
        private CheckEditExt _printMTCheckAndNew;
        private CheckEditExt _ecrCheckPrintCreditAsCash;
        private CheckEditExt _ecrCheckPrintCreditAsPartial;
        private DropDownControl _ecrCheckPrintBonusAsCash;
        private CheckEditExt _printPrepaymentCheckSeparately;
        private CheckEditExt _allowChangeECRCheckNum;
        private DropDownControl _mtCheckTemplate;
        private DropDownControl _mtRetCheckTemplate;
        private DropDownControl _asECRCheckItemCode;
        private DropDownControl _asECRCheckItemName;
        private DropDownControl _transitCash;

        private Button _setMTBillDefaultHotKeys;

        // Rights
        private DocumentGridControl _userRightsGrid;
        private DocumentGridControl _userPOSRightsGrid;

        private DocumentGridColumn _paramNameCol;
        private DocumentGridColumn _paramValueCol;

        private TableView _userRightsTableView;
        private TableView _userPOSRightsTableView;

        /// <summary>
        /// ObservableCollection raises change notifications when rows are added or removed, unlike
        /// a plain List.
        /// </summary>
        private ObservableCollection<UserRightsRow> _userRightsRows;
        private ObservableCollection<UserRightsRow> _userPOSRightsRows;

        // MTBill Fields Grid
        private DocumentGridControl _mtBillFieldsGrid;
        private DocumentGridControl _mtBillColsGrid;
        private DocumentGridControl _mtBillOperAdjustmentsGrid;

        private TableView _mtBillFieldTableView;
        private TableView _mtBillColsTableView;
        private TableView _mtBillOperAdjustmentsTableView;

        private ObservableCollection<MTFillRowFilds> _mtBillFieldsRows;
        /// <summary>
        /// Uses the UserRightsRow type, the same row type as the two rights grids, rather than its
        /// own row type.
        /// </summary>
        private ObservableCollection<UserRightsRow> _mtBillColsRows;
        private ObservableCollection<MTBillOperAdjustmentsRow> _mtBillOperAdjustmentsRows;

        private DocumentGridColumn _operationCol;
        private DocumentGridColumn _hotKeyCol;
        private DocumentGridColumn _showButtonCol;
        private DocumentGridColumn _rowCol;
        private DocumentGridColumn _showCol;
        private DocumentGridColumn _editCol;

        /// <summary>
        /// The order matters: the user fields and the parameter dictionary are set first, then the
        /// window properties, and ConstructUI is called last.
        /// </summary>
        public DocDefaultValues(string userName, int userId, bool isAdmin)
            : base((WkWindow)null)
        {
            _userName = userName;
            _userId = userId;
            _isAdmin = isAdmin;
            // The second argument is passed as false; the values come back as strings keyed by
            // short.
            _paramsBySelectedUser = ParametersService.GetValuesFromService(_userId, false);

            // The user name is substituted into the UserAdditionalOptions resource format string.
            Caption = string.Format(CommonResources.UserAdditionalOptions, userName);
            HelpId = "AdminTools_Users";
            Height = 670;
            Width = 1000;
            ResizeMode = ResizeMode.CanResize;
            // With Manual, WPF keeps the explicit 1000 by 670 size set above instead of sizing the
            // window to its content.
            SizeToContent = SizeToContent.Manual;
            // Called after every field and window property above is set.
            ConstructUI();
        }
    }
}

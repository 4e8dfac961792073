/*
 * Maps readable constant names to image file names, as a flat list of public string constants with
 * no methods, shared state or call order to keep. Most values are a bare file name ending in a
 * pixel size and an extension, such as add_16.svg. The bank logo names get their folder from
 * BankPathConst, and only one other value carries a folder of its own. A name and its value are
 * chosen independently, so the file an entry shows is read from its value, not worked out from its
 * name. Every member is a const, so its value is copied into each assembly that reads it, and a
 * changed value only reaches callers after they are rebuilt.
 */
namespace QuataVik.SME.Core.UI.Constants
{
	/// <summary>
	/// Sealed, and with no constructor declared the compiler still adds a public parameterless one;
	/// an instance is of no use, since const members are read through the type, as in
	/// ImageURIs.Add16.
	/// </summary>
	public sealed class ImageURIs
	{
		/// <summary>
		/// GroupDelete16 and GroupEdit16 write their file names in camel case, while most values
		/// below use lower case words joined by underscores; no spelling rule is enforced, so each
		/// value stands exactly as typed.
		/// </summary>
		public const string GroupDelete16 = "groupDelete_16.svg";
		public const string GroupEdit16 = "groupEdit_16.svg";
		/// <summary>
		/// Where a name ends in a number, the value usually holds the same number before the
		/// extension, so GridFillDown32 is grid_fill_down_32.svg; a caller picks the size by
		/// picking the constant, and nothing here scales an image.
		/// </summary>
		public const string GridFillDown32 = "grid_fill_down_32.svg";
		public const string GridFillDown16 = "grid_fill_down_16.svg";
		public const string FillDown16 = "fill_down_16.svg";
		public const string FillLeft16 = "fill_left_16.svg";
		/// <summary>
		/// Up16 and Down16 hold up_16.svg and down_16.svg, not the arrow_up_16.svg and
		/// arrow_down_16.svg of ArrowUp16 and ArrowDown16 further down, so trading one constant for
		/// the other changes the image.
		/// </summary>
		public const string Down16 = "down_16.svg";
		public const string Up16 = "up_16.svg";
		/// <summary>
		/// The four flag entries all follow flag_&lt;country&gt;_16.svg and exist only at size 16
		/// in this class.
		/// </summary>
		public const string FlagArmenia16 = "flag_armenia_16.svg";
		public const string FlagGreatBritain16 = "flag_great_britain_16.svg";
		public const string FlagGeorgia16 = "flag_georgia_16.svg";
		public const string FlagRussia16 = "flag_russia_16.svg";
		/// <summary>
		/// NewDoc16 and DocNew16 name different files: NewDoc16 is doc_new_16.svg and DocNew16 is
		/// doc_new_16_new.svg. The same New and NewEn scheme recurs for Table16, Action16, Report16
		/// and Journal16, where New appends _new and NewEn appends _new_en to the base value, for
		/// example report_16.svg, report_16_new.svg and report_16_new_en.svg.
		/// </summary>
		public const string NewDoc16 = "doc_new_16.svg";
		public const string DocNew16 = "doc_new_16_new.svg";
		public const string DocNew16En = "doc_new_16_new_en.svg";
		public const string TableExportExcel16 = "table_export_excel_16.svg";
		public const string TableExportExcel32 = "table_export_excel_32.svg";
		public const string TableExportPDF16 = "table_export_pdf_16.svg";
		public const string TableExportPDF32 = "table_export_pdf_32.svg";
		/// <summary>
		/// ExcelAddin16 and ExcelAddin32 are PNG files; the SVG images with the same base names sit
		/// under ExcelAddin16_svg and ExcelAddin32_svg further down, so the extension is what tells
		/// the pairs apart.
		/// </summary>
		public const string ExcelAddin16 = "excelAddin_16.png";
		public const string ExcelAddin32 = "excelAddin_32.png";
		public const string DocExportExcel16 = "doc_export_excel_16.svg";
		public const string DocExportExcel32 = "doc_export_excel_32.svg";
		public const string DocExportWord16 = "doc_export_word_16.svg";
		public const string DocExportWord32 = "doc_export_word_32.svg";
		public const string DocView16 = "doc_view_16.svg";
		public const string DocView32 = "doc_view_32.svg";
		public const string DocAccept16 = "doc_accept_16.svg";
		public const string DocAccept32 = "doc_accept_32.svg";
		/// <summary>
		/// TDocAccept16, TDocDelete16 and the other T-prefixed siblings of constants in this class
		/// mostly hold a value starting with t_, such as t_doc_accept_16.svg, and every one of them
		/// comes only at size 16.
		/// </summary>
		public const string TDocAccept16 = "t_doc_accept_16.svg";
		public const string DocDelete16 = "doc_delete_16.svg";
		public const string DocDelete32 = "doc_delete_32.svg";
		public const string TDocDelete16 = "t_doc_delete_16.svg";
		public const string DocCancel16 = "doc_cancel_16.svg";
		public const string DocCancel32 = "doc_cancel_32.svg";
		public const string TDocCancel16 = "t_doc_cancel_16.svg";
		public const string DocPreview16 = "doc_preview_16.svg";
		public const string DocPreview32 = "doc_preview_32.svg";
		public const string DocExportXML16 = "doc_export_xml_16.svg";
		public const string DocExportXML32 = "doc_export_xml_32.svg";
		public const string DocExport16 = "doc_export_16.svg";
		public const string DocExport32 = "doc_export_32.svg";
		public const string TDocExport16 = "t_doc_export_16.svg";
		public const string DocUpdate16 = "doc_update_16.svg";
		public const string DocUpdate32 = "doc_update_32.svg";
		public const string TDocUpdate16 = "t_doc_update_16.svg";
		/// <summary>
		/// ImageIcon has no size in either its name or its value, and its file name joins words
		/// with a hyphen.
		/// </summary>
		public const string ImageIcon = "image-icon.svg";
		public const string Favorite16 = "favorite_16.svg";
		public const string Favorite32 = "favorite_32.svg";
		/// <summary>
		/// Cloud color variants put the color after the size in the value, as cloud_16_white.svg
		/// here and cloud_16_red.svg, cloud_14_gray.svg and cloud_16_blue.svg below, whatever order
		/// the constant name uses.
		/// </summary>
		public const string CloudWhite16 = "cloud_16_white.svg";
		/// <summary>
		/// Wand16 and Autofill16 hold the same string, wand_16.svg, so they show one image; being
		/// separate constants, changing one leaves the other as it is.
		/// </summary>
		public const string Wand16 = "wand_16.svg";
		/// <summary>
		/// Apart from the two path constants at the end of the class, Back32 is the only value
		/// containing a folder, Tiles/, and the 32 in its name does not appear in its file name.
		/// </summary>
		public const string Back32 = "Tiles/back.svg";
		public const string PowerButtonOn16 = "power_button_on_16.svg";
		public const string PowerButtonOn32 = "power_button_on_32.svg";
		public const string PowerButtonOff16 = "power_button_off_16.svg";
		public const string PowerButtonOff32 = "power_button_off_32.svg";
		public const string User16 = "user_16.svg";
		public const string User32 = "user_32.svg";
		public const string User24 = "user_24in32";
		public const string Options16 = "options_16.svg";
		public const string Options32 = "options_32.svg";
		public const string Close16 = "close_16.svg";
		public const string Close32 = "close_32.svg";
		public const string Recent16 = "recent_16.svg";
		public const string Recent32 = "recent_32.svg";
		public const string Home16 = "home_16.svg";
		public const string Home32 = "home_32.svg";
		public const string Calculator16 = "Calculator_16.svg";
		public const string Calculator32 = "Calculator_32.svg";
		public const string CloseAllWindows16 = "close_all_windows_16.svg";
		public const string CloseAllWindows32 = "close_all_windows_32.svg";
		public const string PaneExpand16 = "pane_expand_16.svg";
		public const string PaneExpand32 = "pane_expand_32.svg";
		public const string Spreadsheet16 = "spreadsheet_16.svg";
		public const string Spreadsheet32 = "spreadsheet_32.svg";
		/// <summary>
		/// GoOnline16 and GoOnline32 hold network_cloud files: the name describes an action and the
		/// value a picture, so only the value says which file is meant.
		/// </summary>
		public const string GoOnline16 = "network_cloud_16.svg";
		public const string GoOnline32 = "network_cloud_32.svg";
		public const string Open16 = "open_16.svg";
		public const string Open32 = "open_32.svg";
		public const string Add16 = "add_16.svg";
		public const string Add32 = "add_32.svg";
		public const string Edit16 = "edit_16.svg";
		public const string Edit32 = "edit_32.svg";
		public const string Delete16 = "delete_16.svg";
		/// <summary>
		/// Besides 16 and 32, sizes 12, 14, 20, 24, 48, 64, 96 and 160 appear, mostly spelled the
		/// same way in name and value, as with Delete20 and delete_20.svg.
		/// </summary>
		public const string Delete20 = "delete_20.svg";
		public const string Delete32 = "delete_32.svg";
		public const string Cancel16 = "cancel_16.svg";
		public const string Copy14 = "copy_14.svg";
		public const string Copy16 = "copy_16.svg";
		public const string Copy32 = "copy_32.svg";
		public const string Paste16 = "paste_16.svg";
		public const string Paste32 = "paste_32.svg";
		public const string CancelTrue16 = "cancel_true_16.svg";
		public const string DocCopy16 = "doc_copy_16.svg";
		public const string DocCopy32 = "doc_copy_32.svg";
		public const string TableRefresh16 = "table_refresh_16.svg";
		public const string TableRefresh32 = "table_refresh_32.svg";
		public const string TableShowDetails16 = "table_show_details_16.svg";
		public const string TableShowDetails32 = "table_show_details_32.svg";
		public const string GroupPanel16 = "group_panel_16.svg";
		public const string GroupPanel32 = "group_panel_32.svg";
		public const string Grouping16 = "grouping_16.svg";
		public const string Grouping32 = "grouping_32.svg";
		public const string TableFilterRow16 = "table_filter_row_16.svg";
		public const string TableFilterRow32 = "table_filter_row_32.svg";
		public const string Find16 = "find_16.svg";
		public const string Find32 = "find_32.svg";
		public const string SortClearAll16 = "sort_clear_all_16.svg";
		public const string SortClearAll32 = "sort_clear_all_32.svg";
		public const string Ungroup16 = "ungroup_16.svg";
		public const string Ungroup32 = "ungroup_32.svg";
		public const string SelectRowCondition16 = "select_row_condition_16.svg";
		public const string SelectRowCondition32 = "select_row_condition_32.svg";
		public const string SelectAll16 = "select_all_16.svg";
		public const string SelectAll32 = "select_all_32.svg";
		public const string Filter16 = "filter_16.svg";
		public const string Filter32 = "filter_32.svg";
		public const string FilterSmall32 = "filter_small_32.svg";
		/// <summary>
		/// FilterSelected and FilterClear values start with a capital F while filter_16.svg and
		/// filter_equal_16.svg do not; the strings differ in case and are kept as written.
		/// </summary>
		public const string FilterSelected16 = "Filter_selected_16.svg";
		public const string FilterSelected32 = "Filter_selected_32.svg";
		public const string FilterClear16 = "Filter_clear_16.svg";
		public const string FilterClear32 = "Filter_clear_32.svg";
        public const string FilterEqual16 = "filter_equal_16.svg";
        public const string FilterEqual32 = "filter_equal_32.svg";
		public const string FilterNotEqual16 = "filter_not_equal_16.svg";
        public const string FilterNotEqual32 = "filter_not_equal_32.svg";
        public const string TablePreview16 = "table_preview_16.svg";
        public const string TablePreview32 = "table_preview_32.svg";
		public const string SelectColumn16 = "select_column_16.svg";
		public const string SelectColumn32 = "select_column_32.svg";
		public const string TableFunctions16 = "table_functions_16.svg";
		public const string TableFunctions32 = "table_functions_32.svg";
		public const string CardView16 = "Card_View_16.svg";
		public const string CardView32 = "Card_View_32.svg";
		/// <summary>
		/// TreeView16 and TreeView32 join the size to the word with no underscore, as do most
		/// layout, calculate and auto-calculate values further down, so a value cannot be built by
		/// adding _16.svg to a base name.
		/// </summary>
		public const string TreeView16 = "TreeView16.svg";
		public const string TreeView32 = "TreeView32.svg";
		public const string Print16 = "print_16.svg";
		public const string Print32 = "print_32.svg";
		public const string PageSetup16 = "page_setup_16.svg";
		public const string PageSetup32 = "page_setup_32.svg";
		public const string History16 = "history_16.svg";
		public const string History32 = "history_32.svg";
		public const string Help16 = "help_16.svg";
		public const string Help32 = "help_32.svg";
		public const string Information16 = "information_16.svg";
		public const string Information32 = "information_32.svg";
		public const string BooksStack16 = "books_stack_16.svg";
		public const string BooksStack32 = "books_stack_32.svg";
		public const string TeamViewer16 = "TeamViewer_16.svg";
		public const string TeamViewer32 = "TeamViewer_32.svg";
		public const string AnyDesk16 = "AnyDesk_16.svg";
		public const string AnyDesk32 = "AnyDesk_32.svg";
		public const string Telegram16 = "Telegram_16.svg";
		public const string Telegram32 = "Telegram_32.svg";
		public const string Chat16 = "Chat_16.svg";
		public const string Chat32 = "Chat_32.svg";
		public const string ChartBar16 = "chart_bar_icon_16.svg";
		public const string ChartStock16 = "chart_stock_icon_16.svg";
		public const string Download16 = "download_16.svg";
		public const string Download32 = "download_32.svg";
		public const string Update16 = "update_16.svg";
		public const string Update32 = "update_32.svg";
		public const string B2BCheck16 = "b2b_check_16.svg";
		public const string B2BCheck32 = "b2b_check_32.svg";
		public const string ACSCheck16 = "acs_check_16.svg";
		public const string ACSCheck32 = "acs_check_32.svg";
		public const string SoftwareUpdateAvailable16 = "software_update_available_16.svg";
		public const string SoftwareUpdateAvailable32 = "software_update_available_32.svg";
		public const string Smartphone16 = "smartphone_16.svg";
		public const string Smartphone32 = "smartphone_32.svg";
		public const string Internet16 = "internet_16.svg";
		public const string Internet32 = "internet_32.svg";
		public const string Youtube16 = "Youtube_16.svg";
		public const string Youtube32 = "Youtube_32.svg";
		public const string FavoriteDelete16 = "favorite_delete_16.svg";
		public const string FavoriteDelete32 = "favorite_delete_32.svg";
		public const string Notification16 = "notification_16.svg";
		public const string Table16 = "table_16.svg";
		public const string Table16New = "table_16_new.svg";
		public const string Table16NewEn = "table_16_new_en.svg";
		/// <summary>
		/// The red table entries put red before the size, table_red_16.svg, while the cloud colors
		/// above put it after; the New and NewEn forms then append to that, giving
		/// table_red_16_new.svg.
		/// </summary>
		public const string Table16Red = "table_red_16.svg";
		public const string Table16RedNew = "table_red_16_new.svg";
		public const string Table16RedNewEn = "table_red_16_new_en.svg";
		public const string TableCloud16 = "table_cloud_16.svg";
		public const string Table32 = "table_32.svg";
		public const string AddSmall32 = "add_small_32.svg";
		public const string Help16Black = "help_16_black.svg";
        public const string Test16 = "test_16.svg";
        public const string Test32 = "test_32.svg";
        public const string GiftSmall16 = "gift_small_16.svg";
		public const string DataMatrixBlue16 = "datamatrix_blue_16.svg";
		public const string DataMatrixRed16 = "datamatrix_red_16.svg";
		/// <summary>
		/// Order in this class carries no meaning; FolderExcel32 comes before FolderExcel16, and
		/// const values do not depend on position.
		/// </summary>
		public const string FolderExcel32 = "folder_excel_32.svg";
		public const string FolderExcel16 = "folder_excel_16.svg";
		public const string Action16 = "action_16.svg";
		public const string Action16New = "action_16_new.svg";
		public const string Action16NewEn = "action_16_new_en.svg";
		public const string Action32 = "action_32.svg";
		public const string LocationPoint32 = "locationPoint_32.svg";
		public const string LocationStartPoint32 = "locationStartPoint_32.svg";
		public const string LocationEndPoint32 = "locationEndPoint_32.svg";
		public const string DocBased16 = "doc_based_on_16.svg";
		public const string DocBased32 = "doc_based_on_32.svg";
		/// <summary>
		/// Autofill32 is wand_32.svg, the 32 form of the wand image; there is no Wand32 constant,
		/// so Autofill32 is the only name this class gives it.
		/// </summary>
		public const string Autofill16 = "wand_16.svg";
		public const string Autofill32 = "wand_32.svg";
		public const string Error16 = "error_16.svg";
		public const string Error32 = "error_32.svg";
		public const string ErrorGo16 = "error_go_16.svg";
		public const string OpenStreetMap16 = "openstreetmap_16.png";
		/// <summary>
		/// MapIcon32's value carries no size while MapIcon16's does, so this pair does not follow
		/// the usual number-in-both pattern.
		/// </summary>
		public const string MapIcon32 = "map_red.svg";
		public const string MapIcon16 = "map_red_16.svg";
		public const string DisableAutoCalculate16 = "disableAutoCalculate16.svg";
        public const string DisableAutoCalculate32 = "disableAutoCalculate32.svg";
        public const string EnableAutoCalculate16 = "enableAutoCalculate16.svg";
		public const string EnableAutoCalculate32 = "enableAutoCalculate32.svg";
		public const string Calculate16 = "calculate16.svg";
		public const string Calculate32 = "calculate32.svg";
		/// <summary>
		/// The call entries come in 16 and 32 pairs, except MissedOutgoingCall16, Call16 and
		/// FinishCall16, which exist only at 16.
		/// </summary>
		public const string IncomingCall16 = "incoming_call_16.svg";
		public const string IncomingCall32 = "incoming_call_32.svg";
		public const string OutgoingCall16 = "outgoing_call_16.svg";
		public const string OutgoingCall32 = "outgoing_call_32.svg";
		public const string RingingPhone16 = "ringing_phone_16.svg";
		public const string RingingPhone32 = "ringing_phone_32.svg";
		public const string MissedCall16 = "missed_call_16.svg";
		public const string MissedCall32 = "missed_call_32.svg";
		public const string MissedOutgoingCall16 = "missed_outgoing_call_16.svg";
        public const string Call16 = "call_16.svg";
        public const string FinishCall16 = "finish_call_16.svg";
        public const string Report16 = "report_16.svg";
		public const string Report16New = "report_16_new.svg";
		public const string Report16NewEn = "report_16_new_en.svg";
		public const string Report32 = "report_32.svg";
		public const string Journal16 = "journal_16.svg";
		public const string Journal16New = "journal_16_new.svg";
		public const string Journal16NewEn = "journal_16_new_en.svg";
		public const string Journal32 = "journal_32.svg";
		/// <summary>
		/// Folder16 holds table_16.svg, the same string as Table16, so both constants show one
		/// image.
		/// </summary>
		public const string Folder16 = "table_16.svg";
		/// <summary>
		/// Operation16 shares its base file, page_white_gear, with TDocSettings16, whose value is
		/// this one with t_ in front; the T form uses a different word in its name.
		/// </summary>
		public const string Operation16 = "page_white_gear_16.svg";
		public const string Operation32 = "page_white_gear_32.svg";
		public const string Users16 = "users_16.svg";
		public const string LoginHistory16 = "login_history_16.svg";
		public const string Databases16 = "databases_16.svg";
		public const string DatabaseSave16 = "database_save_16.svg";
		public const string DatabaseConnect16 = "database_connect_16.svg";
		public const string DatabaseError16 = "database_error_16.svg";
		public const string DatabaseLightning16 = "database_lightning_16.svg";
		public const string DataMerge16 = "data_merge_16.svg";
		public const string DocEdit16 = "doc_edit_16.svg";
		public const string Import16 = "Import_16.svg";
		public const string Import32 = "Import_32.svg";
		public const string ScaleImport16 = "scale_import_16.svg";
		public const string ScaleExport16 = "scale_export_16.svg";
		public const string ScaleView16 = "scale_view_16.svg";
		/// <summary>
		/// RSLogo16 is one of four PNG values, with OpenStreetMap16 and the two ExcelAddin entries
		/// near the top; most others end in .svg.
		/// </summary>
		public const string RSLogo16 = "RS_Logo_16.png";
		public const string Refresh16 = "refresh_16.svg";
		public const string Refresh32 = "refresh_32.svg";
		public const string RefreshSmall16 = "refresh_small_16.svg";
        public const string CallService16 = "phone_discussion_16.svg";

		public const string B2B16 = "b2b_16.svg";
		public const string B2B64 = "b2b_64.svg";

        /// <summary>
        /// The AWP and SS entries are mostly size 24, and their values often share no word with
        /// their names, for example SalesAWP24 is graph_24.svg and StorageSS24 is
        /// Materials_green_24.svg.
        /// </summary>
        public const string B2BAWP24 = "b2b_sm_24.svg";
		public const string DirectoriesAWP24 = "directory_info_24.svg";
		public const string ProductsAWP24 = "package_24.svg";
		public const string SalesAWP24 = "graph_24.svg";
		public const string PricesAWP24 = "tag_price_percent_24.svg";
		public const string AdminToolsAWP24 = "tools_sm_24.svg";
		/// <summary>
		/// Several values contain a space, such as admin tools_green_16.svg here and fixed
		/// assets_24.svg and short life items_24.svg below; the space is part of the string. Only
		/// the Green variants carry a color word, while the Blue ones hold the plain admin tools
		/// files.
		/// </summary>
		public const string AdminToolsAWP16Green = "admin tools_green_16.svg";
		public const string AdminToolsAWP24Green = "admin tools_green_24.svg";
		public const string AdminToolsAWP16Blue = "admin tools_16.svg";
		public const string AdminToolsAWP24Blue = "admin tools_24.svg";
		public const string RoutesAWP24 = "location_map_24.svg";
		public const string CallCenterAWP24 = "call_operator_24.svg";
		public const string MerchandisingAWP24 = "merchandising_24.svg";
		public const string SalesSS24 = "SaleSS_24.svg";
		public const string Materials24 = "Materials_24.svg";
		public const string PurchaseSS24 = "Purchase_24.svg";
		public const string SalarySS24 = "salary_32.svg";
		public const string FixedAssetsSS24 = "fixed assets_24.svg";
		public const string ShortLifeSS24 = "short life items_24.svg";
        public const string StorageSS24 = "Materials_green_24.svg";
		public const string BankSS24 = "Bank_green_24.svg";
        public const string Bank24 = "bank_24.svg";
        public const string AnalysisSS24 = "Analysis_green_24.svg";
		/// <summary>
		/// TaxService comes in filled and _line forms at 16, 24 and 32; the _line suffix on a name
		/// maps to _line before the size in the value, as in TaxService_line_16.svg.
		/// </summary>
		public const string TaxServiceSS16 = "TaxService_16.svg";
		public const string TTaxServiceSS16 = "t_TaxService_16.svg";
		public const string TaxServiceSS24 = "TaxService_24.svg";
		public const string TaxServiceSS32 = "TaxService_32.svg";
		public const string TaxServiceSS16_line = "TaxService_line_16.svg";
		public const string TaxServiceSS24_line = "TaxService_line_24.svg";
		public const string TaxServiceSS32_line = "TaxService_line_32.svg";
		public const string B2BSS24 = "b2b_green_24.svg";
		public const string POSSS24 = "POS_SS_24.svg";
		public const string AccountingSS24 = "accounting_24.svg";
        /// <summary>
        /// DotGreen16's value, dot_16.svg, has no color word, while DotOrange16's value does.
        /// </summary>
        public const string DotGreen16 = "dot_16.svg";
		public const string DotOrange16 = "dot_orange_16.svg";
		public const string Warning16 = "warning_16.svg";
		public const string Warning32 = "warning_32.svg";
		public const string Warning16White = "warning_16_white.svg";
		public const string Widgets16 = "widgets_16.svg";
		public const string CloudGray14 = "cloud_14_gray.svg";
		public const string Cloud16 = "cloud_16.svg";
		public const string Cloud16Red = "cloud_16_red.svg";
		public const string CloudUpdate16 = "cloud_update_16.svg";
		public const string Key16 = "key_16.svg";
		public const string Key32 = "key_32.svg";
        public const string SendMail16 = "send_mail_16.svg";
		public const string InformationWhite16 = "info_16_white.svg";
		public const string ArrowRightBig = "Arrow_right_Big.svg";
        /// <summary>
        /// EInvoicing16 and EInvoicing32 have their own files, but EInvoicingWhite16 holds
        /// TaxService_16_white.svg from the TaxService family.
        /// </summary>
        public const string EInvoicing16 = "e_invoicing_16.svg";
        public const string EInvoicing32 = "e_invoicing_32.svg";
        public const string EInvoicingWhite16 = "TaxService_16_white.svg";
		public const string Doc16 = "doc_16.svg";
        /// <summary>
        /// DeleteDoc16 and DocDelete16 near the top name different files, deleteDoc_16.svg and
        /// doc_delete_16.svg, so the two are not interchangeable.
        /// </summary>
        public const string DeleteDoc16 = "deleteDoc_16.svg";
		public const string ComputerNetworkRed16 = "computer_network_red_16.svg";
		public const string USBFlashDrive16 = "usb_flash_drive_16.svg";
		public const string USBFlashDrive32 = "usb_flash_drive_32.svg";
		public const string Dropbox16 = "dropbox_16.svg";
		public const string Dropbox32 = "dropbox_32.svg";
		public const string CloudAdd16 = "Cloud_Add_16.svg";
		public const string Reload16 = "reload_16.svg";
		public const string Reload32 = "reload_32.svg";
		public const string AddProducts = "addProducts_16.svg";
		public const string MoveRows16 = "moveRows_16.svg";
		public const string Phone16 = "phone_16.svg";
		public const string Phone64 = "phone_64.svg";
		public const string QRCode16 = "qrCode_16.svg";
		/// <summary>
		/// The pushpin entries are size 32 only and differ by color word; most values start with
		/// Pushpin, but pushpin_blue_location_32.svg is lower case, so each is copied as written.
		/// </summary>
		public const string PushpinBlueGreen32 = "Pushpin_blue_green_32.svg";
		public const string PushpinBlueLocation32 = "pushpin_blue_location_32.svg";
		public const string PushpinBlueYellow32 = "Pushpin_blue_yellow_32.svg";
		public const string PushpinPink32 = "Pushpin_pink_32.svg";
		public const string PushpinPurple32 = "Pushpin_purple_32.svg";
		public const string PushpinGreen32 = "Pushpin_green_32.svg";
		public const string PushpinRed32 = "Pushpin_red_32.svg";
		public const string PushpinBlue32 = "Pushpin_blue_32.svg";
		public const string PushpinYellow32 = "Pushpin_yellow_32.svg";
		public const string PushpinLightBlue32 = "Pushpin_lightblue_32.svg";
		public const string PushpinOrange32 = "Pushpin_orange_32.svg";
		/// <summary>
		/// Each grey entry from CompanyGrey32 to ProductsPresenceImportGrey32 has an orange twin
		/// below, with the same words and hyphens and only grey swapped for orange, for example
		/// Company-grey_32.svg and Company-orange_32.svg; keeping the pairs in step means adding
		/// both forms. CustomerGrey32 and CustomerOrange32 hold Customers with an s.
		/// </summary>
		public const string CompanyGrey32 = "Company-grey_32.svg";
		public const string SalesAgentsGrey32 = "Sales-agents-grey_32.svg";
		public const string CustomerGrey32 = "Customers-grey_32.svg";
		public const string CustomerRemaindersInputsGrey32 = "Customer-remainders-inputs-grey_32.svg";
		public const string ProductsGrey32 = "Products-grey_32.svg";
		public const string PriceListGrey32 = "Price-list-grey_32.svg";
		public const string ProductsPresenceImportGrey32 = "Products-presence-import-grey_32.svg";
		public const string CompanyOrange32 = "Company-orange_32.svg";
		public const string SalesAgentsOrange32 = "Sales-agents-orange_32.svg";
		public const string CustomerOrange32 = "Customers-orange_32.svg";
		public const string CustomerRemaindersInputsOrange32 = "Customer-remainders-inputs-orange_32.svg";
		public const string ProductsOrange32 = "Products-orange_32.svg";
		public const string PriceListOrange32 = "Price-list-orange_32.svg";
		public const string ProductsPresenceImportOrange32 = "Products-presence-import-orange_32.svg";
		public const string Analysis16 = "Analysis_16.svg";
		public const string ArrowUp16 = "arrow_up_16.svg";
		public const string ArrowDown16 = "arrow_down_16.svg";
		public const string ArrowLeft16 = "arrow_left_red_16.svg";
		public const string ArrowRight16 = "arrow_right_16.svg";
		public const string OpenLink16 = "open_link_16.svg";
		public const string AskedQuestions32 = "Asked-Questions-32.svg";
		public const string Questions32 = "question_32.svg";
		public const string Questions48 = "question_48.svg";
		/// <summary>
		/// These are the SVG images matching the PNG ExcelAddin16 and ExcelAddin32 near the top;
		/// the _svg suffix on the name is all that tells them apart in code.
		/// </summary>
		public const string ExcelAddin16_svg = "excelAddin_16.svg";
		public const string ExcelAddin32_svg = "excelAddin_32.svg";
		public const string ASLogo32_svg = "AS_Logo_32.svg";
		public const string Check16 = "check_16.svg";
		public const string CheckedAll16 = "cheked_all_16.svg";
		public const string WarningCircle16 = "warning_circle_16.svg";
		public const string BulletYellow16 = "bullet_yellow_16.svg";
		public const string Accept16 = "accept_16.svg";
		public const string Accept32 = "accept_32.svg";
		public const string CheckingUpdate48 = "checking_update_48.svg";
		public const string Save16 = "save_16.svg";
		public const string Save32 = "save_32.svg";
		public const string SaveAs16 = "save_as_16";

		public const string SaveClose16 = "save_close_16.svg";
		public const string SaveClose32 = "save_close_32.svg";
		public const string SaveNew16 = "save_new_16.svg";
		public const string SaveNew32 = "save_new_32.svg";
		public const string Export16 = "export_16.svg";
		public const string Export32 = "export_32.svg";
		public const string DocExportPdf16 = "doc_export_pdf_16.svg";
		public const string DocExportPdf32 = "doc_export_pdf_32.svg";
		public const string Draft16 = "draft_16.svg";
		public const string Draft32 = "draft_32.svg";
		public const string Dialog16 = "Dialog_16.svg";
		public const string Dialog32 = "Dialog_32.svg";
		public const string GridRow16 = "Grid_row_16.svg";
		public const string GridRow32 = "Grid_row_32.svg";
		public const string Isn16 = "isn_16.svg";
		public const string Isn32 = "isn_32.svg";
		public const string AttachFile16 = "attach_file_16.svg";
		public const string AttachFile32 = "attach_file_32.svg";
		public const string AttachLink16 = "attach_link_16.svg";
		public const string AttachLink32 = "attach_link_32.svg";
		public const string AttachDocumentLink16 = "attach_document_link_16.svg";
		public const string AttachDocumentLink32 = "attach_document_link_32.svg";
		public const string Attach16 = "attach_16.svg";
		public const string Attach32 = "attach_32.svg";

		public const string BulletArrowRight2 = "bullet-arrow-right2.svg";

		public const string Plus16 = "plus_16.svg";
		public const string Plus32 = "plus_32.svg";
		public const string PlusMinus16 = "plus_minus_16.svg";
		public const string PlusMinus32 = "plus_minus_32.svg";
		public const string Minus16 = "minus_16.svg";
		public const string Minus32 = "minus_32.svg";

		public const string Hint16 = "hint_16.svg";

		public const string CloudBlue16 = "cloud_16_blue.svg";

		public const string DocJumpTo16 = "doc_JumpTo_16.svg";
		public const string DocJumpTo32 = "doc_JumpTo_32.svg";

		public const string ReportLink16 = "report_link_16.svg";
		public const string ReportLink32 = "report_link_32.svg";

		public const string Check20 = "check_20.svg";
		public const string Check32 = "check_32.svg";
		public const string Run32 = "run_32.svg";
		public const string Run20 = "run_20.svg";
		public const string CheckDisable20 = "check_disable_20.svg";

		public const string ShowRowDetails16 = "show_row_details_16.svg";
        public const string ShowRowDetails32 = "show_row_details_32.svg";

        public const string ShowTransactions16 = "show_transactions_16.svg";
        public const string ShowTransactions32 = "show_transactions_32.svg";

        public const string TableDiscount16 = "table_discount_16.svg";
        public const string TableDiscount32 = "table_discount_32.svg";

		public const string LoginClose16 = "Login_close_16.svg";
		public const string TAdd16 = "t_add_16.svg";
		public const string TEdit16 = "t_edit_16.svg";
		public const string TDelete16 = "t_delete_16.svg";
		public const string TCopy16 = "t_doc_copy_16.svg";
		public const string TPreview16 = "t_doc_preview_16.svg";
		public const string TTableRefresh16 = "t_table_refresh_16.svg";
		public const string TRefresh16 = "t_refresh_16.svg";
		public const string TTableExportExcel16 = "t_table_export_excel_16.svg";
        public const string TTablePreview16 = "t_table_preview_16.svg";
        /// <summary>
        /// Unlike the t_ values around it, TTableDeleteAll16 holds table_delete_all_rows_16.svg.
        /// </summary>
        public const string TTableDeleteAll16 = "table_delete_all_rows_16.svg";
		public const string TPrint16 = "t_print_16.svg";
		public const string TExportExcel16 = "t_doc_export_excel_16.svg";
		public const string THistory16 = "t_history_16.svg";
		/// <summary>
		/// TLayout16 is the t_ form of LayoutIcon16's file, though its name drops Icon;
		/// LayoutGreen16 and LayoutGreen32 below are the only layout values with an underscore
		/// before the size.
		/// </summary>
		public const string TLayout16 = "t_layout_icon16.svg";
		public const string LayoutIcon16 = "layout_icon16.svg";
		public const string LayoutIcon32 = "layout_icon32.svg";
		public const string LayoutAdd16 = "layout_add16.svg";
		public const string LayoutAdd32 = "layout_add32.svg";
		public const string LayoutEdit16 = "layout_edit16.svg";
		public const string LayoutEdit32 = "layout_edit32.svg";
		public const string LayoutGreen16 = "layout_green_16.svg";
		public const string LayoutGreen32 = "layout_green_32.svg";
		public const string TSave16 = "t_save_16.svg";
		public const string TSaveClose16 = "t_save_close_16.svg";
		public const string TSaveNew16 = "t_save_new_16.svg";
		public const string TDraft16 = "t_draft_16.svg";
		public const string TFileSaveAs16 = "t_file_save_as_16.svg";
		public const string TFileSaveAsAll16 = "t_file_save_as_all_16.svg";
		public const string TAttach16 = "t_attach_16.svg";
        public const string FileSaveAs16 = "file_save_as_16.svg";
		public const string FileSaveAs32 = "file_save_as_32.svg";
		public const string FileSaveAsAll16 = "file_save_as_all_16.svg";
		public const string FileSaveAsAll32 = "file_save_as_all_32.svg";
		public const string FileXML16 = "file_xml_16.svg";
        public const string TImport16 = "t_import_16.svg";
		public const string TReport16 = "t_report_16.svg";
		public const string TExport16 = "t_export_16.svg";
		public const string TJumpTo16 = "t_doc_JumpTo_16.svg";
		public const string TAction16 = "t_action_16.svg";
		public const string TTable16 = "t_table_16.svg";
		public const string TJournal16 = "t_journal_16.svg";
		public const string TDocSettings16 = "t_page_white_gear_16.svg";
		public const string TDocBasedOn16 = "t_doc_based_on_16.svg";
		public const string TReportLink16 = "t_report_link_16.svg";
		public const string TCloseAllWindows16 = "t_close_all_windows_16.svg";
		public const string TPaneExpand16 = "t_pane_expand_16.svg";
		public const string THome16 = "t_home_16.svg";
		public const string RefreshAll16 = "refresh_all_16.svg";
		public const string RefreshAll32 = "refresh_all_32.svg";

		public const string CloudSettings16 = "wingear_16.svg";
		/// <summary>
		/// CLoudKey16 holds key_16.svg, the same value as Key16, so both show one image.
		/// </summary>
		public const string CLoudKey16 = "key_16.svg";
		/// <summary>
		/// B2B160's value gives two sizes, 160x80, where the other B2B values give one; the name
		/// keeps only the first.
		/// </summary>
		public const string B2B160 = "b2b_160x80.svg";

		// Scanner
		public const string ScanBarCode = "ScanBarcode.svg";
		public const string LockOpen16 = "lock_open_16.svg";
		public const string Lock16 = "lock_16.svg";

		// ESS
		public const string EmployeeCard96 = "employee_card_96.svg";
		public const string Calendar16 = "calendar_16.svg";

		public const string CalendarDaySimple16 = "calendar_day_simple_16.svg";
		public const string InvoicNew16 = "invoice_new_16.svg";
		public const string ClosedFilterChecked16 = "closed_filter_checked_16.svg";
		public const string ClosedFilterUnchecked16 = "closed_filter_unchecked_16.svg";
		
		/// <summary>
		/// EMark16 is lower case emark, while the accept and error variants spell it eMark, as in
		/// eMarkAccept_16.svg.
		/// </summary>
		public const string EMark16 = "emark_16.svg";
		public const string EMarkAccept32 = "eMarkAccept_32.svg";
		public const string EMarkAccept16 = "eMarkAccept_16.svg";
		public const string EMarkError32 = "eMarkError_32.svg";
		public const string EMarkError16 = "eMarkError_16.svg";

		/// <summary>
		/// The bank logo names carry no folder. Appending one to BankPathConst gives its path, for
		/// example "Bank/" + "fentevex.svg" gives "Bank/fentevex.svg".
		/// </summary>
		public const string BankFentevex = "fentevex.svg";
		public const string BankArarat = "ararat.svg";
		public const string BankAmeria = "ameria.svg";
		public const string BankAlronor = "alronor.svg";
		public const string BankConverse = "converse.svg";
		public const string BankByblos = "byblos.svg";
		public const string BankArmswiss = "armswiss.svg";
		public const string BankArmEconom = "aeb.svg";
		public const string BankAshib = "ashib.svg";
		/// <summary>
		/// BankQuataVikDemo holds default.svg, so with BankPathConst in front it gives
		/// Bank/default.svg.
		/// </summary>
		public const string BankQuataVikDemo = "default.svg";
		public const string POSConnect32 = "pos_connect_32.svg";
		public const string POSDisconnect32 = "pos_disconnect_32.svg";

		public const string CalendarAlert32 = "calendar_alert_32.svg";
		public const string CalendarAlert16 = "calendar_alert_16.svg";

        /// <summary>
        /// Connected12 and DisConnected12 are the only size 12 entries.
        /// </summary>
        public const string Connected12 = "connected_12.svg";
        public const string DisConnected12 = "disconnected_12.svg";

        public const string POS_ComboBox_Down_Button = "pos_comboBox_down_button.svg";

        /// <summary>
        /// Ends with a slash, so a bank value is joined to it with plain concatenation and no
        /// separator of its own; putting it in front of a value that already has a folder would
        /// nest the folders.
        /// </summary>
        public const string BankPathConst = "Bank/";
        /// <summary>
        /// Same form as BankPathConst, a folder name with a trailing slash for building paths by
        /// concatenation; no constant in this class has it built in.
        /// </summary>
        public const string CalendarPathConst = "Calendar/";
    }
}

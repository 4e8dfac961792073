/*
 * Provides the edit dialog for a cash desk directory entry. ConstructUI lays out the main fields,
 * an ECR tab with network and operator settings, and a tab of four POS terminal groups whose
 * controls are named with a POS1–POS4 prefix. LoadDataToControls copies the stored Cash into the
 * controls, with per-terminal values read from Directory.NonCashInfoList, and FillDocument writes
 * them back into that list keyed by terminal type. The ECR buttons build a connection from the IP,
 * port and password boxes, then open it, run one request and close it within the same click
 * handler. The partner-code handler shared by the four terminal containers is kept in a field so
 * it can be detached while data loads and attached again afterwards.
 */
#nullable enable

using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Core.UI.ECR;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using QuataVik.ECRConnector;
using static QuataVik.ECRConnector.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using Operator = QuataVik.SME.Core.UI.ECR.Operator;
using Department = QuataVik.SME.Core.UI.ECR.Department;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using Resources = QuataVik.SME.Common.Resources;
using ASException = QuataVik.SME.Core.UI.ASException;
using StringField = QuataVik.SME.Common.PersistableObject.StringFieldDefinition;
using BooleanField = QuataVik.SME.Common.PersistableObject.BoolFieldDefinition;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Directory;

/// <summary>
/// Кассы
/// </summary>
[DirectoryWindow(Trade.Common.SmartEnums.DirectoryTypeSE.CashConst)]
public class CashDialogWindow : DirectoryDialogWindow<Cash>
{
	#region Variables

	/// <summary>
	/// Наименование
	/// </summary>
	private TextEditExt _name = null!;
	/// <summary>
	/// СледНомерПрих
	/// </summary>
	private TextEditExt _nextNumIn = null!;
	/// <summary>
	/// СледНомерРасх
	/// </summary>
	private TextEditExt _nextNumOut = null!;
	/// <summary>
	/// СледНомерМТБ
	/// </summary>
	private TextEditExt _nextMTBillNum = null!;
	/// <summary>
	/// СледНомерМТБВозврат
	/// </summary>
	private TextEditExt _nextMTBillReturnNum = null!;
	/// <summary>
	/// СледНомерСмены
	/// </summary>
	private TextEditExt _cashierShiftNum = null!;
	/// <summary>
	/// Незабаном
	/// </summary>
	private CheckEditExt _isDefault = null!;
	/// <summary>
	/// ККМ
	/// </summary>
	private CheckEditExt _isECR = null!;
	/// <summary>
	/// ИП
	/// </summary>
	private TextEditExt _ecrIP = null!;
	/// <summary>
	/// МАКАдрес
	/// </summary>
	private TextEditExt _ecrMacAddress = null!;
	/// <summary>
	/// Порт
	/// </summary>
	private TextEditExt _ecrPort = null!;
	/// <summary>
	/// ПарольККМ
	/// </summary>
	private TextEditExt _ecrPassword = null!;
	/// <summary>
	/// КодОператора
	/// </summary>
	private TextEditExt _ecrOperator = null!;
	/// <summary>
	/// ПарльОператор
	/// </summary>
	private TextEditExt _ecrOperatorPassword = null!;
	/// <summary>
	/// ПроверитьIP
	/// </summary>
	private Button _checkECRIP = null!;
	/// <summary>
	/// НайтиККМ
	/// </summary>
	private Button _searchECR = null!;
	/// <summary>
	/// ОбновитьIP
	/// </summary>
	private Button _updateECRIP = null!;
	/// <summary>
	/// ОтделыККМ
	/// </summary>
	private Button _ecrDeps = null!;
	/// <summary>
	/// ТестПечать
	/// </summary>
	private Button _printTestCheck = null!;


	#region ЭККМ
	/// <summary>
	/// Replaced by InitECR on each click of the operators-and-departments or test-print button;
	/// both handlers connect, use and disconnect it within one call, so no connection stays open
	/// between clicks.
	/// </summary>
	private ECR _ecr = null!;
	#endregion
	#endregion

	#region POS

	/// <summary>
	/// Partner and contract controls for terminals 1–4. They are assigned in
	/// AddPosTerminalsLayoutGroup, so they stay unset until ConstructUI has run, and the handler
	/// and read-only code dereference all four.
	/// </summary>
	private PartnerContractGroupControls _bankAcquiringContainerPOS1 = null!;
	private PartnerContractGroupControls _bankAcquiringContainerPOS2 = null!;
	private PartnerContractGroupControls _bankAcquiringContainerPOS3 = null!;
	private PartnerContractGroupControls _bankAcquiringContainerPOS4 = null!;
	private SafeEventHandler<EditValueChangedEventArgs>? _bankAcquiringContainer_PartnerCodeEditValueChangedHandler; // этот обработчик будем сохранять и использовать при очистке/установке обработчика ивента 
	/// <summary>
	/// Режим просмотра
	/// </summary>
	private readonly bool _fromPOS;
	#endregion

	#region ECR_support

	/// <summary>
	/// Read-only viewer for the reply of GetOperatorsAndDeps, with one grid of operators and one of
	/// departments; the column field names such as Id and Name must match properties of the
	/// Operator and Department wrapper types.
	/// </summary>
	private class ECROperatorsAndDepsDialogWindow : DialogWindow
	{
		public ECROperatorsAndDepsDialogWindow(Window owner, GetOperatorsAndDepsResponse result) : base(owner)
		{
			Caption = CommonResources.ECROpersAndDeps;
			Mode = DialogWindowMode.ViewMode;
			var mainGroup = AddVerticalLayoutGroup();
			// Операторы
			var operatorsGrid = AddGridControl(mainGroup, "ECROperatorsGrid");
			operatorsGrid.Caption = CommonResources.Operators;
			operatorsGrid.AddStringColumn("Id", CommonResources.ECROperator, 10, true);
			operatorsGrid.AddStringColumn("Name", CommonResources.Name, 10, true);
			operatorsGrid.AddStringColumn("AvailableDepartments", CommonResources.ECRAvailableDepartments, 10, true);
			operatorsGrid.IsReadOnly = true;
			operatorsGrid.ShowButtons = false;
			var operators = new BindingList<Operator>();
			// Each entry of result.c becomes one Operator row in a BindingList, which is then set
			// as the grid's source.
			foreach (var o in result.c)
			{
				operators.Add(new Operator(o));
			}
			operatorsGrid.ItemsSource = operators;
			// Отделы
			var departmentsGrid = AddGridControl(mainGroup, "ECRDepartmentsGrid");
			departmentsGrid.Caption = CommonResources.Departments;
			departmentsGrid.AddStringColumn("Id", CommonResources.ECRDep, 10, true);
			departmentsGrid.AddStringColumn("Name", CommonResources.Name, 10, true);
			departmentsGrid.AddStringColumn("Type", CommonResources.TypeWord, 10, true);
			departmentsGrid.AddStringColumn("DepartmentType", CommonResources.ECRDepartmentType, 20, true);
			departmentsGrid.IsReadOnly = true;
			departmentsGrid.ShowButtons = false;
			var departments = new BindingList<Department>();
			// Each entry of result.d becomes one Department row, built the same way as the
			// operator rows.
			foreach (var d in result.d)
			{
				departments.Add(new Department(d));
			}
			departmentsGrid.ItemsSource = departments;
		}
	}

	#endregion

	#region Конструктор

	/// <summary>
	/// <see cref="DialogWindow"/>
	/// </summary>
	/// <param name="mode"><see cref="DialogWindowMode"/></param>
	/// <param name="owner"><see cref="Window"/></param>
	public CashDialogWindow(DialogWindowMode mode, Window? owner = null) : base(mode, owner) { }
	/// <summary>
	/// <see cref="DialogWindow"/>
	/// </summary>
	/// <param name="directory"><see cref="Cash"/></param>
	/// <param name="mode"><see cref="DialogWindowMode"/></param>
	/// <param name="owner"><see cref="Window"/></param>
	public CashDialogWindow(Cash directory, DialogWindowMode mode = DialogWindowMode.NewMode, Window? owner = null) : base(directory, mode, owner) { }
	/// <summary>
	/// <see cref="DialogWindow"/>
	/// </summary>
	/// <param name="directory"><see cref="Cash"/></param>
	/// <param name="mode"><see cref="DialogWindowMode"/></param>
	/// <param name="owner"><see cref="Window"/></param>
	/// <param name="fromPOS">Метод вызван из POS </param>
	public CashDialogWindow(Cash directory, DialogWindowMode mode, Window? owner, bool fromPOS) : base(directory, mode, owner)
	{
		// When true, SetControlsReadOnlyInner locks the name, the number counters, the default and
		// ECR flags and the four POS containers; the other constructors leave it false.
		_fromPOS = fromPOS;
	}

	#endregion

	#region Формирование UI

	/// <summary>
	/// Создание UI
	/// </summary>
	protected override void ConstructUI()
	{
		// The code box gets a magic button handled by Code_MagicClick. The code becomes read-only
		// in EditMode, as set in SetControlsReadOnlyInner.
		_code = AddButtonEditControl((StringField)Definition.Fields["Code"]);
		_code.AllowMagicButton = true;
		_code.MagicToolTip = CommonResources.CodeNextNumbers;
		_code.MagicClick += Code_MagicClick;

		// Each control is bound to a field of the Cash definition by its name, so these names must
		// exist in Definition.Fields.
		_name = AddStringControl((StringField)Definition.Fields["Name"]);
		_nextNumIn = AddStringControl((StringField)Definition.Fields["NextNumIn"]);
		_nextNumOut = AddStringControl((StringField)Definition.Fields["NextNumOut"]);
		_nextMTBillNum = AddStringControl((StringField)Definition.Fields["NextMTBillNum"]);
		_nextMTBillReturnNum = AddStringControl((StringField)Definition.Fields["NextMTBillReturnNum"]);
		_cashierShiftNum = AddStringControl((StringField)Definition.Fields["NextCashierShiftNum"]);
		_isDefault = AddBooleanControl((BooleanField)Definition.Fields["IsDefault"]);

		var tabControl = AddTabControl();

		// The ECR tab holds the device connection fields, the lookup buttons and the operator
		// settings used for the test print.
		var ecrTab = AddTabedGroup(tabControl, CommonResources.ECR);
		_isECR = AddBooleanControl(ecrTab, (BooleanField)Definition.Fields["IsECR"]);
		// ECRSN and ECRCrn are bound but not kept in fields, because no code here reads them.
		this.AddStringControl(ecrTab, (StringField)Definition.Fields["ECRSN"]);
		this.AddStringControl(ecrTab, (StringField)Definition.Fields["ECRCrn"]);
		var groupIP = AddHorizontalLayoutGroup(ecrTab, LayoutGroupView.Group);
		_ecrIP = AddStringControl(groupIP, (StringField)Definition.Fields["ECRIP"]);
		// The regex mask accepts a dotted IPv4 address whose first octet is 1–255 and whose other
		// three octets are 0–255. A leading 0 octet, or any octet above 255, is rejected.
		_ecrIP.MaskType = MaskType.RegEx;
		_ecrIP.Mask = @"([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}";
		_ecrIP.Width = 122;
		// CheckIP pings the typed address, and SearchECR scans the network on the port taken from
		// _ecrPort.
		_checkECRIP = AddButton(groupIP, "CheckIP", "", CommonResources.ECRCheckConnection);
		_checkECRIP.Click += CheckECRIP_Click;
		_searchECR = AddButton(groupIP, "SearchECR", "", CommonResources.SearchECR);
		_searchECR.Click += SearchECR_Click;
		_searchECR.Width = 120;
		var groupECRAddress = AddHorizontalLayoutGroup(ecrTab, LayoutGroupView.Group);
		_ecrMacAddress = AddStringControl(groupECRAddress, (StringField)Definition.Fields["ECRMacAddress"], HorizontalAlignment.Stretch);
		_ecrMacAddress.MaskType = MaskType.RegEx;
		// The MAC mask requires six two-digit hex pairs joined by hyphens. GetIpAddressFromMac
		// matches this text literally against arp output, so the form typed here must match how
		// arp prints it.
		_ecrMacAddress.Mask = @"([0-9A-Fa-f]{2}-){5}[0-9A-Fa-f]{2}";
		_updateECRIP = AddButton(groupECRAddress, "UpdateIP", "", CommonResources.UpdateIP);
		_updateECRIP.Click += UpdateECR_Click;
		_updateECRIP.Width = 120;
		_ecrPort = AddStringControl(ecrTab, (StringField)Definition.Fields["ECRPort"]);
		_ecrPort.MaskType = MaskType.RegEx;
		// The port mask accepts 1–65535 without leading zeros; the alternatives cover 1–9999,
		// 10000–59999, 60000–64999, 65000–65499, 65500–65529 and 65530–65535.
		_ecrPort.Mask = @"([1-9][0-9]{0,3}|[1-5][0-9]{4}|6[0-4][0-9]{3}|65[0-4][0-9]{2}|655[0-2][0-9]|6553[0-5])";
		_ecrPassword = AddStringControl(ecrTab, (StringField)Definition.Fields["ECRPassword"]);
		// Local IPv4 addresses fill a non-editable combo. With exactly one address it is
		// preselected; otherwise the user picks one.
		var ipLocal = GetLocalIPAddresses();
		var comboCompIPAddesses = AddComboBoxControl(ecrTab, "CompIPAddesses", CommonResources.ECRCompIP, 15, ipLocal,false, false, HorizontalAlignment.Left);
		comboCompIPAddesses.IsTextEditable = false;
		if (ipLocal.Count() == 1) comboCompIPAddesses.SelectedIndex = 0;
		_ecrDeps = AddButton(ecrTab, "ECRDeps", "", CommonResources.ViewECROpersAndDeps, horizontalAlignment: HorizontalAlignment.Left);
		_ecrDeps.Click += ECRDeps_Click;
		AddStringControl(ecrTab, (StringField)Definition.Fields["ECRDepWithVAT"]);
		AddStringControl(ecrTab, (StringField)Definition.Fields["ECRDepWithOutVAT"]);
		AddSmartEnumDropDownControl(ecrTab, (SmartEnumFieldDefinition)Definition.Fields["CashSummLimitType"]);
		AddBooleanControl(ecrTab, (BooleanField)Definition.Fields["ShowECRTracking"]);
		// The operator code and password are read only by PrintTestCheck_Click, which needs a
		// numeric code.
		_ecrOperator = AddStringControl(ecrTab, (StringField)Definition.Fields["ECROperator"]);
		_ecrOperatorPassword = AddStringControl(ecrTab, (StringField)Definition.Fields["ECROperatorPassword"]);
		_printTestCheck = AddButton(ecrTab, "PrintTestCheck", "", CommonResources.ECRPrintTestCheck);
		_printTestCheck.Click += PrintTestCheck_Click;

		// Builds the POS tab and attaches the partner-code handlers. This must run before
		// LoadDataToControls, whose first step detaches them.
		AddPOSTerminalsTab(tabControl, this);
		if (Mode == DialogWindowMode.EditMode)
		{
			// In EditMode the code is read-only, so focus starts on the name instead.
			SetFocusOnActivation = _name;
		}
	}

	protected override void LoadDataToControls()
	{
		// This relies on ConstructUI having attached the handler through AddPOSTerminalsTab,
		// because RemoveEditValueChangedHandlers dereferences the stored handler.
		RemoveEditValueChangedHandlers(); //убираем обработчики, чтобы в процессе загрузки не вызывались лишние события. 
		base.LoadDataToControls();
		// A new Cash has no stored terminal entries yet, and ConfigurePosTerminalValues indexes
		// NonCashInfoList directly, so it is skipped in NewMode. The entries are created on save
		// by FillNonCashInfo.
		if (Mode != DialogWindowMode.NewMode)
		{
			ConfigurePosTerminalValues();
		}
		AddEditValueChangedHandlers(); //добавляем после того как все загрузилось 
	}

	protected override void FillDocument()
	{
		// The base fills the bound fields first; then the four terminals' control values are
		// copied into NonCashInfoList.
		base.FillDocument();
		//ПОСТерминалы
		FillNonCashInfo();
	}

	/// <summary>
	/// Ввод информации по каждому POS терминалу.
	/// </summary>
	private void FillNonCashInfo()
	{
		//Данные заполняются по номеру.

		if (!Directory.NonCashInfoList.TryGetValue((short)CommonConst.CashDeskNonCashTye.POS1, out var nonCashInf))
		{
			// A missing entry is created and added under the terminal's type key. After
			// FillNonCashInfo the list therefore holds an entry for each of POS1–POS4, and
			// existing entries are updated in place.
			nonCashInf = new Cash.NonCashInfo();
			Directory.NonCashInfoList.Add((short)CommonConst.CashDeskNonCashTye.POS1, nonCashInf);
		}

		// Type is set even on existing entries so it always equals the key. The suffix passed on
		// must be the digit that AddPosTerminalsLayoutGroup put after "POS" in the control names,
		// e.g. "1" for POS1Caption.
		nonCashInf.Type = (short)CommonConst.CashDeskNonCashTye.POS1;
		SetPosTerminalValues(nonCashInf, CommonConst.CashDeskNonCashTye.POS1.ToString().Right(1));

		if (!Directory.NonCashInfoList.TryGetValue((short)CommonConst.CashDeskNonCashTye.POS2, out nonCashInf))
		{
			nonCashInf = new Cash.NonCashInfo();
			Directory.NonCashInfoList.Add((short)CommonConst.CashDeskNonCashTye.POS2, nonCashInf);
		}

		nonCashInf.Type = (short)CommonConst.CashDeskNonCashTye.POS2;
		SetPosTerminalValues(nonCashInf, CommonConst.CashDeskNonCashTye.POS2.ToString().Right(1));

		if (!Directory.NonCashInfoList.TryGetValue((short)CommonConst.CashDeskNonCashTye.POS3, out nonCashInf))
		{
			nonCashInf = new Cash.NonCashInfo();
			Directory.NonCashInfoList.Add((short)CommonConst.CashDeskNonCashTye.POS3, nonCashInf);
		}

		nonCashInf.Type = (short)CommonConst.CashDeskNonCashTye.POS3;
		SetPosTerminalValues(nonCashInf, CommonConst.CashDeskNonCashTye.POS3.ToString().Right(1));

		if (!Directory.NonCashInfoList.TryGetValue((short)CommonConst.CashDeskNonCashTye.POS4, out nonCashInf))
		{
			nonCashInf = new Cash.NonCashInfo();
			Directory.NonCashInfoList.Add((short)CommonConst.CashDeskNonCashTye.POS4, nonCashInf);
		}

		nonCashInf.Type = (short)CommonConst.CashDeskNonCashTye.POS4;
		SetPosTerminalValues(nonCashInf, CommonConst.CashDeskNonCashTye.POS4.ToString().Right(1));
	}

	/// <summary>
	/// Reads one terminal's controls through the dialog indexer by names built as "POS" +
	/// terminalName + suffix, and casts each value to string. The device combo holds a caption,
	/// which is converted back into a type code.
	/// </summary>
	private void SetPosTerminalValues(Cash.NonCashInfo nonCachInfoItem, string terminalName)
	{
		nonCachInfoItem.Partner = (string)this["POS" + terminalName + "PartnerCode"];
		nonCachInfoItem.Contract = (string)this["POS" + terminalName + "Contract"];
		nonCachInfoItem.Caption = (string)this["POS" + terminalName + "Caption"];
		nonCachInfoItem.Device = POSTerminalHelpers.GetPOSTerminalTypeCodeByCaption((string)this["POS" + terminalName + "Device"]);
		nonCachInfoItem.POSTerminalID = (string)this["POS" + terminalName + "TerminalID"];
		nonCachInfoItem.POSTerminalAddress = (string)this["POS" + terminalName + "TerminalAddress"];

		// ECRPaymentMethod changes only when a payment system is selected; with no selection the
		// entry keeps its previous method.
		var cbECRTerm = (ComboBoxExt)GetUIElement("POS" + terminalName + "ECRTerminal");
		if (cbECRTerm.SelectedItem != null)
		{
			var posMethod = ((NonCashPaymentHelpers.NonCashPaymentItem)cbECRTerm.SelectedItem).PaymentType;
			nonCachInfoItem.ECRPaymentMethod = posMethod;
		}
	}

	protected override void SetControlsReadOnlyInner()
	{
		// Название кассы, номер чеков и другие параметры нельзя редактировать при вызове формы из POS.
		base.SetControlsReadOnlyInner();
		// The code stays editable for new entries and is locked in EditMode whatever _fromPOS is.
		// The assignments below depend only on _fromPOS and come after the base call, so they
		// decide the final state of these controls.
		_code.IsReadOnly = Mode == DialogWindowMode.EditMode;
		_name.IsReadOnly = _fromPOS;
		_nextNumIn.IsReadOnly = _fromPOS;
		_nextNumOut.IsReadOnly = _fromPOS;
		_nextMTBillNum.IsReadOnly = _fromPOS;
		_nextMTBillReturnNum.IsReadOnly = _fromPOS;
		_cashierShiftNum.IsReadOnly = _fromPOS;
		_isDefault.IsReadOnly = _fromPOS;
		_isECR.IsReadOnly = _fromPOS;
		// The POS containers are locked as well, so a cash desk opened from POS cannot change a
		// terminal's partner or contract.
		_bankAcquiringContainerPOS1.IsReadOnly = _fromPOS;
		_bankAcquiringContainerPOS2.IsReadOnly = _fromPOS;
		_bankAcquiringContainerPOS3.IsReadOnly = _fromPOS;
		_bankAcquiringContainerPOS4.IsReadOnly = _fromPOS;
	}
	#endregion

	#region ECR

	private void CheckECRIP_Click(object sender, RoutedEventArgs e)
	{
		// The mask check runs first, and blank text is rejected separately before any ping is
		// sent.
		if (!_ecrIP.DoValidate() || string.IsNullOrWhiteSpace(_ecrIP.Text)) return;
		// On success the message mimics a ping reply line with the payload size, the round-trip
		// time in milliseconds and the TTL. On failure an error box names the address.
		if (PingIP(_ecrIP.Text, out var pingReply))
			MessageBox.Show(string.Format(CommonResources.PingECRIPOK, _ecrIP.Text.Trim())
				+ "\r\nReply from " + _ecrIP.Text.Trim() + ": bytes=" + pingReply!.Buffer.Length + " time=" + pingReply.RoundtripTime + "ms TTL=" + pingReply.Options!.Ttl);
		else
			MessageBox.Show(string.Format(CommonResources.PingECRIPNotOK, _ecrIP.Text.Trim()), "", MessageBoxButton.OK, MessageBoxImage.Error);
	}

	private void SearchECR_Click(object sender, RoutedEventArgs e)
	{
		// A non-numeric port falls back to 1025 for the search only; the port box itself is not
		// changed.
		if (!int.TryParse(_ecrPort.Text, out var тcpPort)) тcpPort = 1025;
		// ResultIPList and Canceled are read straight after construction, so the search has
		// finished by the time the constructor returns; this dialog is passed as its owner.
		var sipadd = new SearchIPAddresses(тcpPort, this);
		var ipDD = new QuataVik.SME.Trade.UI.DropDown.IPAddress(CommonResources.ECR);
		ipDD.ParamIPEndPoints = sipadd.ResultIPList;
		// If the search was cancelled nothing is shown, and the IP and MAC boxes keep their
		// values.
		if (!sipadd.Canceled)
		{
			var dropint = new ModalBrowser(ipDD, false, true)
			{
				WindowStartupLocation = WindowStartupLocation.CenterOwner,
				Owner = this
			};
			if (dropint.Show(false))
			{
				// The chosen row's value is split at ':' and only the part before it is kept, so
				// an entry like host:port yields just the host. The row's comment goes into the
				// MAC box.
				_ecrIP.Text = ipDD.ValueMember(dropint.SelectedRowIndex).Split(':').FirstOrDefault();
				_ecrMacAddress.Text = ipDD.CommentMember(dropint.SelectedRowIndex);
			}
		}
	}

	private void UpdateECR_Click(object sender, RoutedEventArgs e)
	{
		// First tries the current ARP cache for the typed MAC. A null or empty result (empty comes
		// from a failed arp run) counts as not found.
		var ipaddress = GetIpAddressFromMac(_ecrMacAddress.Text);
		if (!string.IsNullOrWhiteSpace(ipaddress))
		{
			_ecrIP.Text = ipaddress;
			return;
		}
		else
		{
			var res = MessageBox.Show(string.Format(CommonResources.NothingWasFound + "\r\n" + CommonResources.PerformՕperationQuestion, CommonResources.SearchECR),
				CommonResources.UpdateIP, MessageBoxButton.YesNo, MessageBoxImage.Question);
			if (res == MessageBoxResult.No)
				return;
			// Uses the same 1025 fallback as SearchECR_Click. The search object is not kept; the
			// second lookup repeats the same arp query, so it can only succeed if the search left
			// new entries in the ARP cache.
			if (!int.TryParse(_ecrPort.Text, out var тcpPort)) тcpPort = 1025;
			new SearchIPAddresses(тcpPort, this);
			ipaddress = GetIpAddressFromMac(_ecrMacAddress.Text);
			if (!string.IsNullOrWhiteSpace(ipaddress))
			{
				_ecrIP.Text = ipaddress;
				return;
			}
			else
			{
				// Both attempts found nothing, so the IP box is left as it was.
				MessageBox.Show(CommonResources.NothingWasFound, CommonResources.SearchECR);
			}
		}
	}

	// Список локальных ip адресов, только IPv4
	static IEnumerable<string> GetLocalIPAddresses()
	{
		// Resolves this machine's host name and keeps only IPv4 entries. The Where/Select query is
		// lazy and is enumerated by each caller, e.g. by Count() in ConstructUI and then by the
		// combo.
		var host = Dns.GetHostEntry(Dns.GetHostName());

		return host.AddressList
			.Where(ip => ip.AddressFamily == AddressFamily.InterNetwork) // только IPv4
			.Select(ip => ip.ToString());
	}

	// IP-адрес по мак-адресу
	public static string? GetIpAddressFromMac(string macAddress)
	{
		// Blank input returns null. Any exception from starting or reading arp returns an empty
		// string, which callers treat like null through IsNullOrWhiteSpace.
		if (string.IsNullOrWhiteSpace(macAddress)) return null;
		try
		{
			var psi = new ProcessStartInfo
			{
				FileName = "arp",
				Arguments = "-a",
				RedirectStandardOutput = true,
				UseShellExecute = false,
				CreateNoWindow = true
			};
			using var process = Process.Start(psi);
			if (process == null) return null;
			// Standard output is read to the end before WaitForExit, so the process cannot block
			// on a full output pipe while this thread waits for it.
			var output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();

			// The pattern wants a dotted four-number address, whitespace, then the MAC text
			// escaped literally and matched case-insensitively. Group 1 is the address, and only
			// the first matching line is used.
			var pattern = @"(\d+\.\d+\.\d+\.\d+)\s+" + Regex.Escape(macAddress);
			var match = Regex.Match(output, pattern, RegexOptions.IgnoreCase);
			return match.Success
				? match.Groups[1].Value
				: null;
		}
		catch
		{
			return string.Empty;
		}
	}

	private static bool PingIP(string ip, out PingReply? pingReply)
	{
		// pingReply stays null for blank input; otherwise it holds the reply even when the status
		// is not a success.
		pingReply = null;
		if (string.IsNullOrWhiteSpace(ip)) return false;

		var ping = new Ping();
		// Ping.Send waits up to 1000 ms. Only IPStatus.Success gives true, so timeouts and
		// unreachable hosts give false.
		pingReply = ping.Send(ip, 1000);
		if (pingReply != null && pingReply.Status == IPStatus.Success)
			return true;
		else
			return false;
	}

	private void ECRDeps_Click(object sender, RoutedEventArgs e)
	{
		// Only the IP mask is checked here. A missing port or password makes InitECR throw
		// ASException, which the general catch hands to the error handler.
		if (!_ecrIP.DoValidate()) return;
		bool connectionOpened = false;

		try
		{
			InitECR();
			if (_ecr == null)
			{
				MessageBox.Show(CommonResources.ECRInitFailed, CommonResources.ViewECROpersAndDeps, MessageBoxButton.OK, MessageBoxImage.Information);
				return;
			}
			// connectionOpened is set only after Connect returns, so finally disconnects only a
			// connection that was actually opened.
			_ecr.Connect();
			connectionOpened = true;
			var result = _ecr.GetOperatorsAndDeps();
			var win = new ECROperatorsAndDepsDialogWindow(this, result);
			win.ShowDialog();
		}
		catch (ECRException ex)
		{
			// Errors from the ECR library are wrapped in ASException with just their message;
			// other exceptions go to the handler unchanged.
			Settings.ErrorHandler(new ASException(ex.Message), true);
		}
		catch (Exception ex)
		{
			Settings.ErrorHandler(ex, true);
		}
		finally
		{
			try
			{
				// Errors while disconnecting are swallowed, so they cannot replace the error
				// already reported or escape the click handler.
				if (connectionOpened)
				{
					_ecr.DisConnect();
				}
			}
			catch
			{
			}
		}
	}

	private void PrintTestCheck_Click(object sender, RoutedEventArgs e)
	{
		if (!_ecrIP.DoValidate()) return;
		bool connectionOpened = false;
		bool logged = false;

		try
		{
			// Both the code and the password are required before any connection is made. The code
			// must be numeric because it is later parsed with int.Parse for OperatorLogin.
			string ecrOperator = _ecrOperator.Text;
			string ecrOperatorPassword = _ecrOperatorPassword.Text;
			if (string.IsNullOrWhiteSpace(ecrOperator) || string.IsNullOrWhiteSpace(ecrOperatorPassword))
			{
				// The message is formatted with the cash desk code so the user sees which entry
				// lacks operator data.
				MessageBox.Show(
					string.Format(Trade.Common.Resources.ValidateECROperatorOrECROperatorPin, _code.Text),
					CommonResources.ECRPrintTemplate, MessageBoxButton.OK, MessageBoxImage.Information);
				return;
			}
			// A non-numeric operator code is reported with the generic ECRInitFailed message.
			if (!ecrOperator.IsNumeric())
			{
				MessageBox.Show(CommonResources.ECRInitFailed, CommonResources.ECRPrintTemplate, MessageBoxButton.OK, MessageBoxImage.Information);
				return;
			}

			InitECR();
			if (_ecr == null)
			{
				MessageBox.Show(CommonResources.ECRInitFailed, CommonResources.ECRPrintTemplate, MessageBoxButton.OK, MessageBoxImage.Information);
				return;
			}
			_ecr.Connect();
			connectionOpened = true;
			// logged is set only after a successful login, so finally logs out before
			// disconnecting only in that case; after a failed login it just disconnects.
			_ecr.OperatorLogin(int.Parse(ecrOperator), ecrOperatorPassword);
			logged = true;

			// The test print runs after login, and success is confirmed with a message.
			_ecr.PrintTemplate();
			MessageBox.Show(Trade.Common.Resources.IsDone, CommonResources.ECRPrintTemplate, MessageBoxButton.OK, MessageBoxImage.Information);
		}
		catch (ECRException ex)
		{
			Settings.ErrorHandler(new ASException(ex.Message), true);
		}
		catch (Exception ex)
		{
			Settings.ErrorHandler(ex, true);
		}
		finally
		{
			try
			{
				if (connectionOpened)
				{
					if (logged)
					{
						_ecr.OperatorLogout();
					}
					_ecr.DisConnect();
				}
			}
			catch
			{
			}
		}
	}

	private void InitECR()
	{
		// Each call builds a new ECR from the trimmed IP, port and password and replaces _ecr. A
		// blank value or a non-numeric port throws ASException, so callers never reach Connect
		// with a partial setup.
		string ipAddress = _ecrIP.Text.Trim();
		string tcpPort = _ecrPort.Text.Trim();
		string ecrPassword = _ecrPassword.Text.Trim();
		if (!string.IsNullOrWhiteSpace(ipAddress) && !string.IsNullOrWhiteSpace(tcpPort) && !string.IsNullOrWhiteSpace(ecrPassword))
		{
			// IsNumeric is checked before int.Parse, so a non-numeric port gives ECRInitFailed
			// instead of a format exception.
			if (!tcpPort.IsNumeric())
			{
				throw new ASException(CommonResources.ECRInitFailed);
			}
			_ecr = new ECR(ipAddress, int.Parse(tcpPort), ecrPassword);
		}
		else
		{
			throw new ASException(CommonResources.ECRInitFailed);
		}
	}

	#endregion

	#region POS

	private void AddPOSTerminalsTab(DXTabControl tabControl, DialogWindow dialog)
	{
		// Four collapsible groups are added under one tab, with the prefixes POS1–POS4. These
		// prefixes are the keys that FillNonCashInfo, ConfigurePosTerminalValues and the click
		// handlers use to find controls.
		var parentControl = dialog.AddTabedGroup(tabControl, Trade.Common.Resources.POSTerminals);

		AddPosTerminalsLayoutGroup(dialog, parentControl, Trade.Common.Resources.POSTerminal + " N1", "POS1");

		AddPosTerminalsLayoutGroup(dialog, parentControl, Trade.Common.Resources.POSTerminal + " N2", "POS2");

		AddPosTerminalsLayoutGroup(dialog, parentControl, Trade.Common.Resources.POSTerminal + " N3", "POS3");

		AddPosTerminalsLayoutGroup(dialog, parentControl, Trade.Common.Resources.POSTerminal + " N4", "POS4");

		// Handlers are attached only after all four containers exist, because
		// AddEditValueChangedHandlers subscribes on each of them.
		AddEditValueChangedHandlers();
	}

	private void AddPosTerminalsLayoutGroup(DialogWindow dialog, LayoutGroup posTerminalsTab, string header, string termName)
	{
		// Each group starts collapsed and lays out its controls vertically.
		var terminalHeader = dialog.AddHorizontalLayoutGroup(posTerminalsTab, LayoutGroupView.Group);
		terminalHeader.Orientation = System.Windows.Controls.Orientation.Vertical;
		terminalHeader.HorizontalAlignment = HorizontalAlignment.Stretch;
		terminalHeader.Header = header;
		terminalHeader.View = LayoutGroupView.GroupBox;
		terminalHeader.IsCollapsible = true;
		terminalHeader.IsCollapsed = true;

		// Every control name starts with termName, e.g. POS2Caption, POS2Device, POS2TerminalID,
		// POS2TerminalAddress, POS2ECRTerminal and POS2PRINTPOSREPORT. The handlers take the first
		// four characters of a name to find its sibling controls.
		dialog.AddStringControl(terminalHeader, $"{termName}Caption", CommonResources.Name, 50, false);

		// The switch stores each container in its own field, and any termName other than POS1–POS4
		// creates no container. For each terminal the contract currency and partner group controls
		// are hidden.
		switch (termName)
		{
			case "POS1":
				_bankAcquiringContainerPOS1 = new PartnerContractGroupControls(dialog);
				_bankAcquiringContainerPOS1.ConstructDlgUI(terminalHeader, true, "", false, false, true, false, "", "", false, true, false, termName, false, true);
				_bankAcquiringContainerPOS1.ContractCurrCode.ControlVisibility = Visibility.Collapsed;
				_bankAcquiringContainerPOS1.PartnerGroup.ControlVisibility = Visibility.Collapsed;
				break;
			case "POS2":
				_bankAcquiringContainerPOS2 = new PartnerContractGroupControls(dialog);
				_bankAcquiringContainerPOS2.ConstructDlgUI(terminalHeader, true, "", false, false, true, false, "", "", false, true, false, termName, false, true);
				_bankAcquiringContainerPOS2.ContractCurrCode.ControlVisibility = Visibility.Collapsed;
				_bankAcquiringContainerPOS2.PartnerGroup.ControlVisibility = Visibility.Collapsed;
				break;
			case "POS3":
				_bankAcquiringContainerPOS3 = new PartnerContractGroupControls(dialog);
				_bankAcquiringContainerPOS3.ConstructDlgUI(terminalHeader, true, "", false, false, true, false, "", "", false, true, false, termName, false, true);
				_bankAcquiringContainerPOS3.ContractCurrCode.ControlVisibility = Visibility.Collapsed;
				_bankAcquiringContainerPOS3.PartnerGroup.ControlVisibility = Visibility.Collapsed;
				break;
			case "POS4":
				_bankAcquiringContainerPOS4 = new PartnerContractGroupControls(dialog);
				_bankAcquiringContainerPOS4.ConstructDlgUI(terminalHeader, true, "", false, false, true, false, "", "", false, true, false, termName, false, true);
				_bankAcquiringContainerPOS4.ContractCurrCode.ControlVisibility = Visibility.Collapsed;
				_bankAcquiringContainerPOS4.PartnerGroup.ControlVisibility = Visibility.Collapsed;
				break;
			default:
				break;
		}


		// The device list shows type captions sorted by their Value, and SetPosTerminalValues
		// converts the chosen caption back to a code.
		var terminalDevice = dialog.AddComboBoxControl(terminalHeader, termName + "Device", Trade.Common.Resources.PluggedDevice,
			20, POSTerminalTypesSE.List.OrderBy(x => x.Value).Select(x => x.Caption).ToList(), false, false, HorizontalAlignment.Left);
		// Device_Edit shows or hides the controls below according to the chosen type.
		terminalDevice.EditValueChanged += Device_Edit;

		var paymentSystems = new ComboBoxExt()
		{
			ItemTemplate = (DataTemplate)System.Windows.Application.Current.Resources["PlasticCardTemplate"],
			ItemsSource = NonCashPaymentHelpers.GetNonCashPayments(),
		};
		dialog.AddControl(terminalHeader, termName + "ECRTerminal", CommonResources.ECR + " " + CommonResources.PaymentSystem, paymentSystems);
		paymentSystems.IsEnabled = true;
		paymentSystems.Width = terminalDevice.Width - 18;
		// The payment system, terminal ID, address and report controls start hidden, and
		// Device_Edit makes the ones for the selected type visible.
		paymentSystems.ControlVisibility = Visibility.Collapsed;

		var contactTerminalCode = dialog.AddStringControl(terminalHeader, termName + "TerminalID", Trade.Common.Resources.TerminalCode, 12);
		contactTerminalCode.ControlVisibility = Visibility.Collapsed;

		var ipAndPort = dialog.AddStringControl(terminalHeader, termName + "TerminalAddress",
			CommonResources.IPAddress + " : " + CommonResources.TCPPort.ToLower(), 21);
		ipAndPort.MaskType = MaskType.RegEx;
		// Uses the same IP mask as the ECR IP, followed by a required ':' and a port of 0–65535.
		// The longest accepted value is 21 characters: 15 for the address, 1 for ':' and 5 for the
		// port.
		ipAndPort.Mask = @"([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}(:([0-9]|[1-9][0-9]{1,3}|[1-5][0-9]{4}|6([0-4][0-9]{3}|5([0-4][0-9]{2}|5([0-2][0-9]|3[0-5])))))";
		ipAndPort.ControlVisibility = Visibility.Collapsed;

		var printPOSReport = dialog.AddButton(terminalHeader, termName + "PRINTPOSREPORT", "", $"POS {CommonResources.Report}");
		// The report button's name carries the termName prefix, which PrintPosReport_Click uses to
		// find the matching address box.
		printPOSReport.Click += PrintPosReport_Click;
	}

	private void PrintPosReport_Click(object sender, RoutedEventArgs e)
	{
		var btnReport = (Button)sender;
		// The first four characters of a name such as POS3PRINTPOSREPORT give POS3, so the address
		// is read from POS3TerminalAddress and passed to the settlement report helper.
		var terminalParam = btnReport.Name.Left(4);
		var addressControl = (TextEditExt)GetUIElement(terminalParam + "TerminalAddress");
		TorviLiaHelper.SettlementReport(addressControl.Text);
	}

	/// <summary>
	/// Выбор типа терминала из списка.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void Device_Edit(object sender, EditValueChangedEventArgs e)
	{
		// Shared by all four device combos; the sender's name prefix selects which terminal's
		// controls change.
		var cbTerminalType = (ComboBoxEditExt)sender;
		var terminalParam = cbTerminalType.Name.Left(4);
		var terminalID = (TextEditExt)GetUIElement(terminalParam + "TerminalID");
		var addressControl = (TextEditExt)GetUIElement(terminalParam + "TerminalAddress");
		var btnReport = (Button)GetUIElement(terminalParam + "PRINTPOSREPORT");
		var cbEcrTerminal = (ComboBoxExt)GetUIElement(terminalParam + "ECRTerminal");

		// No selection or the None type hides the payment system, terminal ID, address and the
		// report button's container, sets the payment system to None.Value, and clears the ID and
		// address text, so FillDocument saves them empty.
		if (cbTerminalType.SelectedItem == null || string.IsNullOrWhiteSpace(cbTerminalType.SelectedItem.ToString()) ||
		    cbTerminalType.SelectedItem.ToString() == POSTerminalTypesSE.None.Value)
		{
			cbEcrTerminal.ControlVisibility = Visibility.Collapsed;
			cbEcrTerminal.SelectedItem = NonCashPaymentMethodsSE.None.Value;
			terminalID.ControlVisibility = Visibility.Collapsed;
			terminalID.Text = "";
			addressControl.Text = "";
			addressControl.ControlVisibility = Visibility.Collapsed;
			((Control)btnReport.Parent).Visibility = Visibility.Collapsed;
		}
		else if (cbTerminalType.SelectedItem.ToString() == POSTerminalTypesSE.ECRPOS.Caption)
		{
			// This type shows only the payment system choice. The ID and address keep their text
			// but stay hidden.
			cbEcrTerminal.ControlVisibility = Visibility.Visible;
			terminalID.ControlVisibility = Visibility.Collapsed;
			addressControl.ControlVisibility = Visibility.Collapsed;
			((Control)btnReport.Parent).Visibility = Visibility.Collapsed;
		}
		else if (cbTerminalType.SelectedItem.ToString() == POSTerminalTypesSE.IngenicoACRUS.Caption)
		{
			// This branch shows only the terminal ID box and resets the payment system to
			// None.Value.
			cbEcrTerminal.ControlVisibility = Visibility.Collapsed;
			cbEcrTerminal.SelectedItem = NonCashPaymentMethodsSE.None.Value;
			terminalID.ControlVisibility = Visibility.Visible;
			addressControl.ControlVisibility = Visibility.Collapsed;
			((Control)btnReport.Parent).Visibility = Visibility.Collapsed;
		}
		else if (cbTerminalType.SelectedItem.ToString() == POSTerminalTypesSE.FeitianIXVOTRA.Caption)
		{
			// This branch shows the address box and the report button's container, which matches
			// PrintPosReport_Click reading that address.
			cbEcrTerminal.ControlVisibility = Visibility.Collapsed;
			cbEcrTerminal.SelectedItem = NonCashPaymentMethodsSE.None.Value;
			terminalID.ControlVisibility = Visibility.Collapsed;
			addressControl.ControlVisibility = Visibility.Visible;
			((Control)btnReport.Parent).Visibility = Visibility.Visible;
		}
	}

	/// <summary>
	/// Загрузка в контролы данных POS терминалов.
	/// </summary>
	private void ConfigurePosTerminalValues()
	{
		// Each terminal is read by its type key and copied into the controls with its prefix; the
		// device combo receives a caption converted from the stored code.
		var nonCashInfo = Directory.NonCashInfoList[(short)CommonConst.CashDeskNonCashTye.POS1];
		if (nonCashInfo != null)
		{
			// The device is set before the ID and address. If Device_Edit runs on that change and
			// clears them for an empty or None type, the assignments that follow put the stored
			// values back.
			this["POS1Contract"] = nonCashInfo.Contract;
			this["POS1PartnerCode"] = nonCashInfo.Partner;
			((ComboBoxEditExt)GetUIElement("POS1Device")).SelectedItem = POSTerminalHelpers.GetPOSTerminalTypeCaptionByCode(nonCashInfo.Device);
			this["POS1Caption"] = nonCashInfo.Caption;
			this["POS1TerminalID"] = nonCashInfo.POSTerminalID;
			this["POS1TerminalAddress"] = nonCashInfo.POSTerminalAddress;
			((ComboBoxExt)GetUIElement("POS1ECRTerminal")).SelectedItem = NonCashPaymentHelpers.GetPaymentItem(nonCashInfo.ECRPaymentMethod);
		}

		nonCashInfo = Directory.NonCashInfoList[(short)(CommonConst.CashDeskNonCashTye.POS2)];
		if (nonCashInfo != null)
		{
			this["POS2Contract"] = nonCashInfo.Contract;
			this["POS2PartnerCode"] = nonCashInfo.Partner;
			((ComboBoxEditExt)GetUIElement("POS2Device")).SelectedItem = POSTerminalHelpers.GetPOSTerminalTypeCaptionByCode(nonCashInfo.Device);
			this["POS2Caption"] = nonCashInfo.Caption;
			this["POS2TerminalID"] = nonCashInfo.POSTerminalID;
			this["POS2TerminalAddress"] = nonCashInfo.POSTerminalAddress;
			((ComboBoxExt)GetUIElement("POS2ECRTerminal")).SelectedItem = NonCashPaymentHelpers.GetPaymentItem(nonCashInfo.ECRPaymentMethod);
		}

		nonCashInfo = Directory.NonCashInfoList[(short)(CommonConst.CashDeskNonCashTye.POS3)];
		if (nonCashInfo != null)
		{
			this["POS3Contract"] = nonCashInfo.Contract;
			this["POS3PartnerCode"] = nonCashInfo.Partner;
			((ComboBoxEditExt)GetUIElement("POS3Device")).SelectedItem = POSTerminalHelpers.GetPOSTerminalTypeCaptionByCode(nonCashInfo.Device);
			this["POS3Caption"] = nonCashInfo.Caption;
			this["POS3TerminalID"] = nonCashInfo.POSTerminalID;
			this["POS3TerminalAddress"] = nonCashInfo.POSTerminalAddress;
			((ComboBoxExt)GetUIElement("POS3ECRTerminal")).SelectedItem = NonCashPaymentHelpers.GetPaymentItem(nonCashInfo.ECRPaymentMethod);
		}

		nonCashInfo = Directory.NonCashInfoList[(short)(CommonConst.CashDeskNonCashTye.POS4)];
		if (nonCashInfo != null)
		{
			this["POS4Contract"] = nonCashInfo.Contract;
			this["POS4PartnerCode"] = nonCashInfo.Partner;
			((ComboBoxEditExt)GetUIElement("POS4Device")).SelectedItem = POSTerminalHelpers.GetPOSTerminalTypeCaptionByCode(nonCashInfo.Device);
			this["POS4Caption"] = nonCashInfo.Caption;
			this["POS4TerminalID"] = nonCashInfo.POSTerminalID;
			this["POS4TerminalAddress"] = nonCashInfo.POSTerminalAddress;
			((ComboBoxExt)GetUIElement("POS4ECRTerminal")).SelectedItem = NonCashPaymentHelpers.GetPaymentItem(nonCashInfo.ECRPaymentMethod);
		}
	}

	/// <summary>
	/// Удаляем обработчики ивента
	/// </summary>
	private void RemoveEditValueChangedHandlers()
	{
		// Uses the wrapper stored in the field, so it removes exactly what
		// AddEditValueChangedHandlers subscribed. The field must already be set, which is true
		// once ConstructUI has run.
		_bankAcquiringContainerPOS1.PartnerCodeEditValueChanged -= _bankAcquiringContainer_PartnerCodeEditValueChangedHandler!.Handler;
		_bankAcquiringContainerPOS2.PartnerCodeEditValueChanged -= _bankAcquiringContainer_PartnerCodeEditValueChangedHandler!.Handler;
		_bankAcquiringContainerPOS3.PartnerCodeEditValueChanged -= _bankAcquiringContainer_PartnerCodeEditValueChangedHandler!.Handler;
		_bankAcquiringContainerPOS4.PartnerCodeEditValueChanged -= _bankAcquiringContainer_PartnerCodeEditValueChangedHandler!.Handler;
	}
	/// <summary>
	/// Добавляем обработчики ивентов на контролы
	/// </summary>
	private void AddEditValueChangedHandlers()
	{
		// Every call creates and stores a fresh wrapper and adds its Handler to all four
		// containers. Calls must alternate with RemoveEditValueChangedHandlers, because once the
		// field is replaced the previous wrapper can no longer be reached to detach it.
		_bankAcquiringContainer_PartnerCodeEditValueChangedHandler = new SafeEventHandler<EditValueChangedEventArgs>(BankAcquiringContainer_PartnerCodeEditValueChanged);
		_bankAcquiringContainerPOS1.PartnerCodeEditValueChanged += _bankAcquiringContainer_PartnerCodeEditValueChangedHandler.Handler;
		_bankAcquiringContainerPOS2.PartnerCodeEditValueChanged += _bankAcquiringContainer_PartnerCodeEditValueChangedHandler.Handler;
		_bankAcquiringContainerPOS3.PartnerCodeEditValueChanged += _bankAcquiringContainer_PartnerCodeEditValueChangedHandler.Handler;
		_bankAcquiringContainerPOS4.PartnerCodeEditValueChanged += _bankAcquiringContainer_PartnerCodeEditValueChangedHandler.Handler;
	}


	/// <summary>
	/// Подставляем основной договор
	/// </summary>
	private void BankAcquiringContainer_PartnerCodeEditValueChanged(object sender, EditValueChangedEventArgs e)
	{
		// The sender is the container whose partner changed. When its partner code is not blank,
		// the partner's default contract is looked up in the trade cache and put into the contract
		// box; with no default contract the current contract is left unchanged.
		var controls = (PartnerContractGroupControls)sender;
		if (controls != null && !string.IsNullOrWhiteSpace(controls.PartnerCode!.Code))
		{
			var contract = TradeSettings.TradeCacheService.Partner.GetDefaultContract(controls.PartnerCode.Code);
			if (contract != null)
			{
				controls.Contract!.Code = contract.Contract;
			}
		}
	}

	#endregion

	#region DataViewDirectory

	protected override void UpdateDataViewPanel(DataViewPanel dvp)
	{
		// For the default cash desk the whole panel is refreshed with Refresh(false); other
		// entries use the base update.
		if (Directory.IsDefault)
			dvp.Refresh(false);
		else
			base.UpdateDataViewPanel(dvp);
	}

	#endregion
}

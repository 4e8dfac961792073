/*
 * Provides a generic base window for trade documents and a set of static validators for codes
 * entered on such documents. The window overrides the base value, read-back and read-only hooks so
 * that a composite PartnerContractGroupControls is handled as a single PartnerContractGroup value,
 * while every other control is passed to DocumentWindow. AddPartnerContractGroupControls builds
 * that group and registers it through AddControl; AddInfoDisplayControls only builds an info panel
 * into a container. TradePropertyValidator methods report problems by writing into an ErrorInfo;
 * most of them run the required-field check first, let blank optional values pass, then look the
 * value up in a cache and set a Critical error on the first failed lookup.
 */
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.CustomTypes;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DataView;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Collections.Generic;
using System.Windows;
using QuataVik.SME.Core.UI.DataViews;
using DevExpress.Xpf.Bars;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Ribbon;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Trade.Common.SmartEnums;
using Ardalis.SmartEnum;
using QuataVik.SME.Trade.Common.Parameters;
using static QuataVik.SME.Trade.Common.Models.Caches.PropertyListCacheRow;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.UI;

namespace QuataVik.SME.Trade.UI.Documents
{
    /// <summary>
    /// Base for windows whose document type derives from TradeDocument; the new() constraint is
    /// carried over from DocumentWindow, and every window built on it shares the partner/contract
    /// handling below.
    /// </summary>
    public abstract class TradeDocumentWindow<T> : DocumentWindow<T> where T : TradeDocument, new()
    {
        public TradeDocumentWindow()
            : base()
        {
        }

        public TradeDocumentWindow(T doc)
            : base(doc)
        {
        }

        /// <summary>
        /// Returns true unconditionally, so every derived window reports child-document creation as
        /// allowed unless it overrides this property again.
        /// </summary>
        protected override bool AllowCreateChildDoc
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Byte arrays keyed by Guid, available to derived windows; the field is readonly, so the
        /// dictionary instance lives as long as the window, though its entries can change.
        /// </summary>
        protected readonly Dictionary<System.Guid, byte[]> _images = new Dictionary<System.Guid, byte[]>();

        protected override void SetControlValue(Control control, object value)
        {
            // The base call runs first for every control, including the composite group, so this
            // override only adds handling on top of what DocumentWindow already does.
            base.SetControlValue(control, value);

            if (control is null)
                return;

            if (control is PartnerContractGroupControls partnerContractControls)
            {
                // The value must be a PartnerContractGroup whenever the control is the composite
                // group; the direct cast throws for any other type.
                var partnerContractGroup = (PartnerContractGroup)value;
                partnerContractControls.PartnerCode.Code = partnerContractGroup.PartnerCode;
                partnerContractControls.Contract.Code = partnerContractGroup.ContractCode;
                // The sum-part editor is optional on the group, so the group's SummaPart is
                // written only when that editor exists and is otherwise ignored.
                if (partnerContractControls.SummaPart is not null)
                    partnerContractControls.SummaPart.EditValue = partnerContractGroup.SummaPart;
            }

        }

        protected override object GetControlValue(Control control)
        {
            // Mirrors SetControlValue by building a new PartnerContractGroup from the two code
            // fields; with no sum-part editor the amount is decimal.Zero, so partner "P1" and
            // contract "C1" read back as ("P1", "C1", 0).
            if (control is PartnerContractGroupControls partnerContractControls)
                return new PartnerContractGroup(partnerContractControls.PartnerCode.Code, partnerContractControls.Contract.Code, partnerContractControls.SummaPart is not null ? partnerContractControls.SummaPart.Value : decimal.Zero);

            return base.GetControlValue(control);
        }

        /// <summary>Добавить группу элементов, которые отвечают за контрагента и договор
        /// </summary>
        /// <param name="container">Контейнер, куда нужно добавить<param>
        /// <param name="docDateControl">Элемент содержащий дату документа<param>
        /// <param name="docCurrCodeControl">Элемент содержащий код валюты документа<param>
        /// <param name="docSummaControl">Элемент содержащий сумму документа<param>
        /// <param name="docSummaNCCControl">Элемент содержащий сумму НСС документа<param>
        /// <param name="isShowContractCurrCode">Отображать код валюты договора<param>
        /// <param name="isShowSummaDebt">Отображать сумму долга<param>
        /// <param name="showOnlyCurCodeNCC">Отображать только код валюты НСС<param>
        /// <param name="isContractRequired">Договор является обязательными, при добавлении нового контрагента. <param>
        /// <param name="allowPartnerAdditionalButtons">При добавлении нового контрагента, добавлять и кнопку вызова новой карточки контрагента. <param>
        public PartnerContractGroupControls AddPartnerContractGroupControls(LayoutGroup container, PartnerContractGroupDefinition partnerContractGroupDefinition, DateEditControl docDateControl, DropDownControl docCurrCodeControl, PopupCalcEditExt docSummaControl, PopupCalcEditExt docSummaNCCControl = null, bool isShowContractCurrCode = true, bool isShowSummaDebt = true, bool showOnlyCurCodeNCC = false, bool isContractRequired = true, bool allowPartnerAdditionalButtons = true)
        {

            // Unpacks the definition into the explicit overload: the partner caption and
            // supplier/customer filters come from PartnerFieldDefinition, the sum part is visible
            // only when SummaPartFieldDefinition is not null, the bonus-only filter and caption
            // come from ContractFieldDefinition, and the definition's Name becomes the data item
            // name. The definition and both field definitions it reads must be non-null.
            return AddPartnerContractGroupControls(container, docDateControl, docCurrCodeControl, docSummaControl, docSummaNCCControl, partnerCaption: partnerContractGroupDefinition.PartnerFieldDefinition.Caption, isFilterBySuppliers: partnerContractGroupDefinition.PartnerFieldDefinition.IsSupplier, isFilterByCustomers: partnerContractGroupDefinition.PartnerFieldDefinition.IsCustomer, isVisibleSummaPart: partnerContractGroupDefinition.SummaPartFieldDefinition is not null, showOnlyBonusContracts: partnerContractGroupDefinition.ContractFieldDefinition.IsBonusCard, contractCaption: partnerContractGroupDefinition.ContractFieldDefinition.Caption, isShowContractCurrCode: isShowContractCurrCode, isShowSummaDebt: isShowSummaDebt, showOnlyCurCodeNCC: showOnlyCurCodeNCC, isContractRequired: isContractRequired, allowPartnerAdditionalButtons: allowPartnerAdditionalButtons, dataItemName: partnerContractGroupDefinition.Name);
        }

        /// <summary>Добавить группу элементов, которые отвечают за контрагента и договор
        /// </summary>
        /// <param name="container">Контейнер, куда нужно добавить<param>
        /// <param name="docDateControl">Элемент содержащий дату документа<param>
        /// <param name="docCurrCodeControl">Элемент содержащий код валюты документа<param>
        /// <param name="docSummaControl">Элемент содержащий сумму документа<param>
        /// <param name="docSummaNCCControl">Элемент содержащий сумму НСС документа<param>
        /// <param name="partnerCaption">Название контрагента<param>
        /// <param name="isFilterByCustomers">Фильтровать по покупателям<param>
        /// <param name="isFilterBySuppliers">Фильтровать по поставщикам<param>
        /// <param name="isVisibleSummaPart">Видимость окна ввода суммы закр<param>
        /// <param name="showOnlyBonusContracts">Показывать только бонусные договоры<param>
        /// <param name="contractCaption">Название договора<param>
        /// <param name="isShowContractCurrCode">Отображать код валюты договора<param>
        /// <param name="isShowSummaDebt">Отображать сумму долга<param>
        /// <param name="showOnlyCurCodeNCC">Отображать только код валюты НСС<param>
        /// <param name="isContractRequired">Договор является обязательными, при добавлении нового контрагента. <param>
        /// <param name="allowPartnerAdditionalButtons">При добавлении нового контрагента, добавлять и кнопку вызова новой карточки контрагента. <param>
        public PartnerContractGroupControls AddPartnerContractGroupControls(LayoutGroup container, DateEditControl docDateControl, DropDownControl docCurrCodeControl, PopupCalcEditExt docSummaControl, PopupCalcEditExt docSummaNCCControl = null, string partnerCaption = "", bool isFilterBySuppliers = false, bool isFilterByCustomers = false, bool isVisibleSummaPart = true, bool showOnlyBonusContracts = false, string contractCaption = "", bool isShowContractCurrCode = true, bool isShowSummaDebt = true, bool showOnlyCurCodeNCC = false, bool isContractRequired = true, bool allowPartnerAdditionalButtons = true, string dataItemName = "")
        {
            // The group is created with a reference to this window before any of its UI exists.
            var control = new PartnerContractGroupControls(this);
            // ConstructUI places the group's editors into the container and passes on the document
            // date, currency and sum controls together with every display and filter option, in
            // the same order as this method's parameters.
            control.ConstructUI(container, docDateControl, docCurrCodeControl, docSummaControl, docSummaNCCControl, partnerCaption, isFilterBySuppliers, isFilterByCustomers, isVisibleSummaPart, showOnlyBonusContracts, contractCaption, isShowContractCurrCode, isShowSummaDebt, showOnlyCurCodeNCC, isContractRequired, allowPartnerAdditionalButtons, dataItemName);
            // Registers the group with the window under the partner caption and the data item
            // name; callers keep the returned instance to reach its individual editors.
            AddControl(control, partnerCaption, null, dataItemName: dataItemName);
            return control;
        }

        protected override void SetControlReadonly(Control control, bool value)
        {
            // For the composite group the value argument is not used: the sum editors are only
            // ever set to read-only, and the partner and contract editors are left as they are.
            if (control is PartnerContractGroupControls partnerContractControls)
            {
                PopupCalcEditExt summaPartCalcEdit = partnerContractControls.SummaPart;

                // When the group has no sum-part editor the method returns here, so SummaPartDebt
                // is not touched in that case either.
                if (summaPartCalcEdit is null)
                    return;
                summaPartCalcEdit.IsReadOnly = true;

                PopupCalcEditExt summaPartDebtCalcEdit = partnerContractControls.SummaPartDebt;
                if (summaPartDebtCalcEdit is null)
                    return;
                summaPartDebtCalcEdit.IsReadOnly = true;
            }
            else base.SetControlReadonly(control, value);
        }

        /// <summary>Добавить группу элементов, которые отвечают за общую информацию: основная информация (остаток, цена, iskey,..) + картинка)
        /// </summary>
        /// <param name="documetType">Тип документа в котором добавляются элементы управления </param>
        /// <param name="isShowItemPictureOnInfoPanel">Показать картинку товара <param>
        /// <param name="isShowStorageAvailabilityOnInfoPanel">Показать отстаток на выбранном складе <param>
        /// <param name="isShowPriceAvailabilityOnInfoPanel">Показать цену товара <param>
        /// <param name="showDescriptionOnInfoPanel">Показывать описание <param>
        /// <param name="fontSizeLarge">Размер шрифта для основной информации <param>
        /// <param name="enableSubstituteItems">Добавить заменители в раздел основных данных </param>
        /// <param name="container">Выбрать контейнер, куда добавиться группа </param>
        public InfoDisplayControls AddInfoDisplayControls(DocumentTypeSE documetType, bool isShowItemPictureOnInfoPanel = false, bool isShowStorageAvailabilityOnInfoPanel = false, bool isShowWholeAvailabilityOnInfoPanel = false, bool isShowPriceAvailabilityOnInfoPanel = false, bool showDescriptionOnInfoPanel = false, bool enableSubstituteItems = false, double fontSizeLarge = 22, LayoutGroup container = null)
        {
            // The flags choose which parts of the info panel are shown and fontSizeLarge sets the
            // size of its main text; unlike the partner group, this control is not registered
            // through AddControl.
            var control = new InfoDisplayControls(this, documetType, isShowItemPictureOnInfoPanel, isShowStorageAvailabilityOnInfoPanel,
                isShowWholeAvailabilityOnInfoPanel, isShowPriceAvailabilityOnInfoPanel, showDescriptionOnInfoPanel, enableSubstituteItems, fontSizeLarge);

            // The container argument defaults to null and is passed to ConstructUI as given.
            control.ConstructUI(container);

            return control;
        }

        /// <summary>
        /// Прдочерние документы ветки
        /// </summary>
        protected override void BarButtonDocumentLinkedList_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Stays empty when PO.POType is not a defined DocumentTypeSE value, because
            // TryFromValue is used here rather than FromValue.
            string docTypeName = "";

            if (DocumentTypeSE.TryFromValue(PO.POType, out DocumentTypeSE dt))
                docTypeName = dt.Caption;

            // The linked-documents window receives the document's ISN, number, base document ISN
            // and date as text; the casts assume PO is both a Document and a TradeDocument.
            DocumentLinkedList linkedDocsWnd = new DocumentLinkedList
            {
                DocISN = ((global::QuataVik.SME.Common.Models.PersistableObject)PO).ISN,
                DocumentTypeName = docTypeName,
                DocNum = ((global::QuataVik.SME.Common.Models.Documents.Document)PO).DocNum,
                BaseDocISN = ((TradeDocument)PO).BaseISN,
                DocDate = Convert.ToString(((global::QuataVik.SME.Common.Models.Documents.Document)PO).DocDate)
            };

            // The list is limited to the document's owner only when DenyAccessToOtherOwnerDocs
            // returns true for the current parameters; otherwise DocOwner is null.
            linkedDocsWnd.DocOwner = ParametersExtensions.DenyAccessToOtherOwnerDocs(Settings.ParametersService) ? ((TradeDocument)PO).Owner : null;
            linkedDocsWnd.Show();
            // Keyboard focus is moved to the window's DVP element after Show, so the user can work
            // with the list straight away.
            Keyboard.Focus(linkedDocsWnd.DVP);
        }

        /// <summary>
        /// Fills the DocDescr format with the document type caption and number; SmartEnum FromValue
        /// throws when POType is not a defined DocumentTypeSE value, unlike the TryFromValue lookup
        /// in the linked-list handler.
        /// </summary>
        protected string GetReportsAdditionalCaption() =>
            string.Format(QuataVik.SME.Common.Resources.DocDescr, SmartEnum<DocumentTypeSE, short>.FromValue(PO.POType).Caption, PO.DocNum);

    }
}

// Validation TradeDocumentWindow
namespace QuataVik.SME.Trade.UI.Documents
{
    /// <summary>
    /// Static checks for trade fields; each method leaves an ErrorInfo untouched when the value
    /// passes and sets ErrorType.Critical plus a formatted ErrorText when it fails.
    /// </summary>
    public class TradePropertyValidator : PropertyValidator
    {
        #region General methods

        /// <summary>
        /// Accepts only existing items that are not services.
        /// </summary>
        public static void ValidateMaterialCode(string value, ErrorInfo info, FieldDefinition definition)
        {
            ValidateGoodCode(value, info, definition, verifyingOnlyGoods: true);
        }

        /// <summary>
        /// Turns the goods-only check off and the service-only check on, so an existing item of the
        /// Goods type is rejected.
        /// </summary>
        public static void ValidateServiceCode(string value, ErrorInfo info, FieldDefinition definition)
        {
            ValidateGoodCode(value, info, definition, verifyingOnlyGoods: false, verifyingOnlyService: true);
        }

        /// <summary>
        /// Takes the caption and the required flag from the field definition and passes both filter
        /// flags on unchanged.
        /// </summary>
        public static void ValidateGoodCode(string value, ErrorInfo info, FieldDefinition definition, bool verifyingOnlyGoods = true, bool verifyingOnlyService = false)
        {
            ValidateGoodCode(value, info, definition.Caption, verifyingOnlyGoods, verifyingOnlyService, definition.IsRequired);
        }

        public static void ValidateGoodCode(string value, ErrorInfo info, string caption, bool verifyingOnlyGoods = true, bool verifyingOnlyService = false, bool isRequired = true)
        {
            // EmptyStringValidate from the base validator does the required check; a Critical
            // result there ends the method so the cache is never queried for a missing value.
            if (isRequired)
            {
                EmptyStringValidate(value, info, caption);
                if (info.ErrorType is ErrorType.Critical)
                    return;
            }

            // Optional values that are null, empty or whitespace pass without any cache lookup.
            if (String.IsNullOrWhiteSpace(value))
                return;

            MaterialCacheRow goodCacheRow = TradeSettings.TradeCacheService.Material.GetItem(value);
            if (goodCacheRow is null)
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = string.Format(Resources.MaterialNotExist, value);
                return;
            }
            // The two filters are independent: with both flags false any existing item passes, and
            // with both true a service fails here while a goods item fails at the next check.
            if (verifyingOnlyGoods && goodCacheRow.Type == ItemTypesSE.Services.Value)
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = string.Format(Resources.NotInMaterials, value);
                return;
            }
            if (verifyingOnlyService && goodCacheRow.Type == ItemTypesSE.Goods.Value)
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = String.Format(Resources.NotInService, value);
                return;
            }
        }

        public static void ValidateUnitCode(string value, ErrorInfo info, string caption, bool isRequired = true)
        {
            if (isRequired)
            {
                EmptyStringValidate(value, info, caption);
                if (info.ErrorType is ErrorType.Critical)
                    return;
            }

            if (String.IsNullOrWhiteSpace(value))
                return;

            // Units are looked up only by code in the QntUnit cache; the good they belong to is
            // checked by ValidateGoodUnitCode.
            QntUnitCacheRow row = TradeSettings.TradeCacheService.QntUnit.GetItem(value);
            if (row is null)
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = string.Format(Resources.ValueDoesNotExistInTheListWithName, Resources.QntUnit, value, QuataVik.SME.Common.Resources.MeasureUnits);
                return;
            }
        }

        public static void ValidateGoodUnitCode(string value, string goodCode, ErrorInfo info, FieldDefinition definition)
        {
            ValidateGoodUnitCode(value, goodCode, info, definition.Caption, definition.IsRequired);
        }

        public static void ValidateGoodUnitCode(string value, string goodCode, ErrorInfo info, string caption, bool isRequired = true)
        {
            // The generic unit check runs first; if it leaves the ErrorInfo Critical, for example
            // for unknown code "XX", the good-specific check is skipped.
            ValidateUnitCode(value, info, caption, isRequired);
            if (info.ErrorType is ErrorType.Critical)
                return;

            // Checks that the unit is defined for this good. A blank optional value is not
            // short-circuited here and still goes to GetQntUnit, and goodCode itself is not
            // validated by this method.
            if (TradeSettings.TradeCacheService.Material.GetQntUnit(goodCode, value) is null)
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = String.Format(Resources.InvalidMTQntUnit, goodCode, value);
                return;
            }
        }

        #endregion

        #region PartnerContDocWindow

        public static void ValidateStorage(string value, ErrorInfo info, FieldDefinition definition)
        {
            ValidateStorage(value, info, definition.Caption, definition.IsRequired);
        }

        /// <summary>
        /// Runs the required check, then the storage cache lookup, then a user-availability query,
        /// stopping at the first failure.
        /// </summary>
        public static void ValidateStorage(string value, ErrorInfo info, string caption, bool isRequired)
        {
            if (isRequired)
            {
                EmptyStringValidate(value, info, caption);
                if (info.ErrorType is ErrorType.Critical)
                    return;
            }

            if (String.IsNullOrWhiteSpace(value))
                return;

            StoragesCacheRow row = TradeSettings.TradeCacheService.Storage.GetItem(value);
            if (row is null)
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = string.Format(Resources.StorageNotExist, value);
                return;
            }

            // A new trade client is created on every call to ask CommonServices whether the
            // storage is available; the error text names the current login user together with the
            // storage code.
            if (!TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(value, -1))
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = string.Format(Resources.StorageNotAvailForUser, Settings.LoginService.UserName, value);
                return;
            }
        }

        public static void ValidatePartner(string value, ErrorInfo info, FieldDefinition definition)
        {
            ValidatePartner(value, info, definition.Caption, definition.IsRequired);
        }

        /// <summary>
        /// Checks only that the code exists in the partner cache; contracts are checked separately
        /// by ValidateContract.
        /// </summary>
        public static void ValidatePartner(string value, ErrorInfo info, string caption, bool isRequired)
        {
            if (isRequired)
            {
                EmptyStringValidate(value, info, caption);
                if (info.ErrorType is ErrorType.Critical)
                    return;
            }

            if (String.IsNullOrWhiteSpace(value))
                return;

            PartnerCacheRow row = TradeSettings.TradeCacheService.Partner.GetItem(value);
            if (row is null)
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = string.Format(Resources.PartnerCodeIsNotExist, value);
                return;
            }
        }

        public static void ValidateContract(string partCode, string contract, ErrorInfo info, FieldDefinition definition, bool isBonusCard = false)
        {
            ValidateContract(partCode, contract, info, definition.Caption, definition.IsRequired, isBonusCard);
        }

        /// <summary>
        /// The required and blank checks apply to the contract, not the partner: a blank optional
        /// contract passes even when partCode is empty.
        /// </summary>
        public static void ValidateContract(string partCode, string contract, ErrorInfo info, string caption, bool isRequired, bool isBonusCard = false)
        {
            if (isRequired)
            {
                EmptyStringValidate(contract, info, caption);
                if (info.ErrorType is ErrorType.Critical)
                    return;
            }

            if (String.IsNullOrWhiteSpace(contract))
                return;

            // A non-blank contract is checked against its partner, so partCode must name a cached
            // partner or the partner-not-found error is reported for this field.
            PartnerCacheRow row = TradeSettings.TradeCacheService.Partner.GetItem(partCode);
            if (row is null)
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = string.Format(Resources.PartnerCodeIsNotExist, partCode);
                return;
            }
            // The contract is looked up within the found partner row rather than globally, so the
            // same contract code under another partner fails here.
            PartnerCacheRow.ContractRow contractRow = TradeSettings.TradeCacheService.Partner.GetContract(row, contract);
            if (contractRow is null)
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = string.Format(Resources.ErrContractNotExists, contract, row.PartCode);
                return;
            }
            // Only when the caller asks for a bonus card does a contract have to carry
            // IsBonusCard; otherwise any existing contract passes.
            if (isBonusCard && !contractRow.IsBonusCard)
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = string.Format(Resources.ContractIsNotBonusCard, contract, row);
                return;
            }
        }

        #endregion

        #region MessageWindow

        public static void ValidateCountry(string value, ErrorInfo info, FieldDefinition definition)
        {
            ValidateCountry(value, info, definition.Caption, definition.IsRequired);
        }

        /// <summary>
        /// Country codes are checked against the Country cache, which holds the shared code/caption
        /// rows.
        /// </summary>
        public static void ValidateCountry(string value, ErrorInfo info, string caption, bool isRequired)
        {
            if (isRequired)
            {
                EmptyStringValidate(value, info, caption);
                if (info.ErrorType is ErrorType.Critical)
                    return;
            }

            if (String.IsNullOrWhiteSpace(value))
                return;

            QuataVik.SME.Common.Models.Caches.CodeCaptionPairsCacheRow row = TradeSettings.TradeCacheService.Country.GetItem(value);
            if (row is null)
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = String.Format(Resources.NotInCountry, value);
                return;
            }
        }

        public static void ValidateProducer(string value, ErrorInfo info, FieldDefinition definition)
        {
            ValidateProducer(value, info, definition.Caption, definition.IsRequired);
        }

        /// <summary>
        /// Same pattern as the country check, using the Producer cache and the shared producer
        /// captions in the error text.
        /// </summary>
        public static void ValidateProducer(string value, ErrorInfo info, string caption, bool isRequired)
        {
            if (isRequired)
            {
                EmptyStringValidate(value, info, caption);
                if (info.ErrorType is ErrorType.Critical)
                    return;
            }

            if (String.IsNullOrWhiteSpace(value))
                return;

            ProducerCacheRow row = TradeSettings.TradeCacheService.Producer.GetItem(value);
            if (row is null)
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = string.Format(Resources.ValueDoesNotExistInTheListWithName, QuataVik.SME.Common.Resources.Producer, value, QuataVik.SME.Common.Resources.Producers);
                return;
            }
        }

        public static void ValidateProperty(string value, string goodsCode, bool isProperty1, ErrorInfo info, FieldDefinition definition)
        {
            ValidateProperty(value, goodsCode, isProperty1, info, definition.Caption, definition.IsRequired);
        }

        /// <summary>
        /// Treats value as a property code. The good must exist first, because its Property1 or
        /// Property2 supplies the list the code must belong to.
        /// </summary>
        public static void ValidateProperty(string value, string goodsCode, bool isProperty1, ErrorInfo info, string caption, bool isRequired)
        {
            if (isRequired)
            {
                EmptyStringValidate(value, info, caption);
                if (info.ErrorType is ErrorType.Critical)
                    return;
            }

            if (String.IsNullOrWhiteSpace(value))
                return;

            MaterialCacheRow row = TradeSettings.TradeCacheService.Material.GetItem(goodsCode);
            if (row is null)
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = string.Format(Resources.MaterialNotExist, goodsCode);
                return;
            }

            // The cache key pairs the good's property list with the entered code; for isProperty1
            // with Property1 "COLOR" and value "RED" the key is (COLOR, RED).
            var propertyRow = new RowKey
            {
                DestCode = isProperty1 ? row.Property1 : row.Property2,
                Code = value
            };

            PropertyListCacheRow propertyListRow = TradeSettings.TradeCacheService.PropertyList.GetItem(propertyRow);
            if (propertyListRow is null)
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = string.Format(Resources.ValueDoesNotExistInTheListWithName, isProperty1 ? Resources.Attribute1 : Resources.Attribute2, value, Resources.PropertiesListsValues);
                return;
            }
        }

        public static void ValidatePropertyValue(string value, string goodsCode, bool isProperty1 , ErrorInfo info, FieldDefinition definition)
        {
            ValidatePropertyValue(value, goodsCode, isProperty1, info, definition.Caption, definition.IsRequired);
        }

        /// <summary>
        /// Unlike ValidateProperty, value is matched by its caption in the good's property list
        /// rather than by code.
        /// </summary>
        public static void ValidatePropertyValue(string value, string goodsCode, bool isProperty1, ErrorInfo info, string caption, bool isRequired)
        {
            if (isRequired)
            {
                EmptyStringValidate(value, info, caption);
                if (info.ErrorType is ErrorType.Critical)
                    return;
            }

            if (String.IsNullOrWhiteSpace(value))
                return;

            MaterialCacheRow row = TradeSettings.TradeCacheService.Material.GetItem(goodsCode);
            if (row is null)
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = string.Format(Resources.MaterialNotExist, goodsCode);
                return;
            }

            PropertyListCacheRow propertyRow = TradeSettings.TradeCacheService.PropertyList.GetPropertyByCaption(value, isProperty1? row.Property1 : row.Property2);
            if (propertyRow is null)
            {
                info.ErrorType = ErrorType.Critical;
                // The error text names the property list code taken from the good, not the caption
                // of the field.
                info.ErrorText = String.Format(Resources.PropertyValueDoesNotExist, (isProperty1 ? row.Property1 : row.Property2), value);
                return;
            }
        }

        #endregion
        
        #region Ones

        public static void ValidateCurr(string value, ErrorInfo info, FieldDefinition definition)
        {
            ValidateCurr(value, info, definition.Caption, definition.IsRequired);
        }

        /// <summary>
        /// Follows the same required, blank and lookup steps, but queries the core Currency cache
        /// instead of the trade cache.
        /// </summary>
        public static void ValidateCurr(string value, ErrorInfo info, string caption, bool isRequired)
        {
            if (isRequired)
            {
                EmptyStringValidate(value, info, caption);
                if (info.ErrorType is ErrorType.Critical)
                    return;
            }

            if (String.IsNullOrWhiteSpace(value))
                return;

            if (QuataVik.SME.Core.UI.Settings.CoreCacheService.Currency.GetItem(value) is null)
            {
                info.ErrorType = ErrorType.Critical;
                // This is the last step, so no return is needed after setting the error.
                info.ErrorText = string.Format(QuataVik.SME.Common.Resources.ValidateEntriesRowInvalidCurrCode, value);
            }
        }

        #endregion

        public static void ValidatePriceType(string value, ErrorInfo info, FieldDefinition definition)
        {
            ValidatePriceType(value, info, definition.Caption, definition.IsRequired);
        }

        /// <summary>
        /// Price types are checked only for existence in the PriceType cache, with the same
        /// required and blank handling as the other validators.
        /// </summary>
        public static void ValidatePriceType(string value, ErrorInfo info, string caption, bool isRequired)
        {
            if (isRequired)
            {
                EmptyStringValidate(value, info, caption);
                if (info.ErrorType is ErrorType.Critical)
                    return;
            }

            if (String.IsNullOrWhiteSpace(value))
                return;

            if (TradeSettings.TradeCacheService.PriceType.GetItem(value) is null)
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = string.Format(Resources.ValidatePartnerRowInvalidPriceType, value);
            }
        }
    }
}

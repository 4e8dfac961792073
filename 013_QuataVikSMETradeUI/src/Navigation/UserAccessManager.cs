using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Navigation;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using System.Xml;
using QuataVik.SME.Core.UI.ConstantsUI;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Catalogues.WorkPlaces.List;
using QuataVik.SME.Trade.Catalogues.WorkPlaces.NotModal;
using QuataVik.SME.Trade.DataServices;
using QuataVik.SME.Trade.DataServices.NomenclatureServices;
using QuataVik.SME.Trade.DataServices.SourceSystem;
using QuataVik.SME.Trade.DataServices.SourceSystem.Xml;
using QuataVik.SME.Trade.LoadFromFileXml;
using QuataVik.SME.Trade.LoadFromFileXml.EDI;
using QuataVik.SME.Trade.LoadFromFileXml.Notification;
using QuataVik.SME.Trade.UI.Catalogues.Banks.Modal;
using QuataVik.SME.Trade.UI.Catalogues.CashBoxes.Modal;
using QuataVik.SME.Trade.UI.Catalogues.CashBoxes.NotModal;
using QuataVik.SME.Trade.UI.Catalogues.Discount.Corporate.List;
using QuataVik.SME.Trade.UI.Catalogues.Discount.Manual;
using QuataVik.SME.Trade.UI.Catalogues.Discount.Standard;
using QuataVik.SME.Trade.UI.Catalogues.Discount.Standard.NotModal;
using QuataVik.SME.Trade.UI.Catalogues.ExportSchemas.MarkingSystemAttributesList.List;
using QuataVik.SME.Trade.UI.Catalogues.ExportSchemas.MarkingSystemAttributesList.Modal;
using QuataVik.SME.Trade.UI.Catalogues.ExportSchemas.MarkingSystemAttributesTemplates.List;
using QuataVik.SME.Trade.UI.Catalogues.ExportSchemas.MarkingSystemAttributesTemplates.Modal;
using QuataVik.SME.Trade.UI.Catalogues.MarkingObjects;
using QuataVik.SME.Trade.UI.Catalogues.MarkingObjects.List;
using QuataVik.SME.Trade.UI.Catalogues.MovementTypes.List;
using QuataVik.SME.Trade.UI.Catalogues.NomenclatureGroups.List;
using QuataVik.SME.Trade.UI.Catalogues.NomenclatureGroups.Modal;
using QuataVik.SME.Trade.UI.Catalogues.Nomenclatures.List;
using QuataVik.SME.Trade.UI.Catalogues.Nomenclatures.List.NomenclatureSchemes;
using QuataVik.SME.Trade.UI.Catalogues.Nomenclatures.List.NomenclatureSchemes2;
using QuataVik.SME.Trade.UI.Catalogues.Nomenclatures.List.NomenclatureSet;
using QuataVik.SME.Trade.UI.Catalogues.Nomenclatures.List.NomenclaturesWithPriceWriteOff;
using QuataVik.SME.Trade.UI.Catalogues.Nomenclatures.List.NomenclatureTypes;
using QuataVik.SME.Trade.UI.Catalogues.Nomenclatures.List.NomenclatureTypes.NotModal;
using QuataVik.SME.Trade.UI.Catalogues.Nomenclatures.List.Ratios;
using QuataVik.SME.Trade.UI.Catalogues.Nomenclatures.List.SetItem;
using QuataVik.SME.Trade.UI.Catalogues.Nomenclatures.List.StorageCardInSubmissionStorages;
using QuataVik.SME.Trade.UI.Catalogues.Nomenclatures.List.StoragesInTransit;
using QuataVik.SME.Trade.UI.Catalogues.Nomenclatures.List.StoreCardsInInvoices;
using QuataVik.SME.Trade.UI.Catalogues.Nomenclatures.List.UnknownMarking;
using QuataVik.SME.Trade.UI.Catalogues.Nomenclatures.Modal;
using QuataVik.SME.Trade.UI.Catalogues.Nomenclatures.Modal.BatchesWithNegativeBalance;
using QuataVik.SME.Trade.UI.Catalogues.Nomenclatures.Modal.ListOfNomenclatures;
using QuataVik.SME.Trade.UI.Catalogues.Nomenclatures.Modal.ListOfNomenclaturesWithOpenBalances;
using QuataVik.SME.Trade.UI.Catalogues.Nomenclatures.Modal.ListOfNomenclaturesWithPrice;
using QuataVik.SME.Trade.UI.Catalogues.Nomenclatures.Modal.NomenclatureGiftCertificatesInSalesInvoices;
using QuataVik.SME.Trade.UI.Catalogues.Nomenclatures.Modal.NomenclatureSets;
using QuataVik.SME.Trade.UI.Catalogues.Nomenclatures.Modal.SerialNumbersByNomenclature;
using QuataVik.SME.Trade.UI.Catalogues.Organizations.List;
using QuataVik.SME.Trade.UI.Catalogues.Organizations.Modal;
using QuataVik.SME.Trade.UI.Catalogues.PaymentMethods.List;
using QuataVik.SME.Trade.UI.Catalogues.PriceGroups.List;
using QuataVik.SME.Trade.UI.Catalogues.Projects.Modal;
using QuataVik.SME.Trade.UI.Catalogues.ReturnReasons.List;
using QuataVik.SME.Trade.UI.Catalogues.Staffs.List;
using QuataVik.SME.Trade.UI.Catalogues.Staffs.Modal;
using QuataVik.SME.Trade.UI.Catalogues.Storages.List;
using QuataVik.SME.Trade.UI.Catalogues.Storages.Modal;
using QuataVik.SME.Trade.UI.Catalogues.Taxes.Add;
using QuataVik.SME.Trade.UI.Catalogues.Taxes.TaxSystemLogger;
using QuataVik.SME.Trade.UI.Catalogues.TradingObjects.List;
using QuataVik.SME.Trade.UI.Catalogues.TradingObjects.List.Tabs;
using QuataVik.SME.Trade.UI.Catalogues.TradingObjects.Modal;
using QuataVik.SME.Trade.UI.Catalogues.WorkloadQueues.NotModal;
using QuataVik.SME.Trade.UI.DecreeFormsUI.MarkingStatusDecree.Modal;
using QuataVik.SME.Trade.UI.DecreeFormsUI.TransferToAnotherOrganizationDecree.Modal;
using QuataVik.SME.Trade.UI.DecreeFormsUI.WriteOffOfFixedAssetsDecree.NotModal;
using QuataVik.SME.Trade.UI.Documents.BankCashOrders.Modal;
using QuataVik.SME.Trade.UI.Documents.BankCashOrders.NotModal;
using QuataVik.SME.Trade.UI.Documents.FixedAssetsInvoice.Modal;
using QuataVik.SME.Trade.UI.Documents.FixedAssetsInvoice.Modal.Import;
using QuataVik.SME.Trade.UI.Documents.FixedAssetsInvoice.NotModal;
using QuataVik.SME.Trade.UI.Documents.IndividualsGiftCertificates.Modal.IndividualsGiftCertificatesModal;
using QuataVik.SME.Trade.UI.Documents.IndividualsGiftCertificates.NotModal.IndividualsGiftCertificatesNotModal;
using QuataVik.SME.Trade.UI.Documents.LabelsPrinting.Modal;
using QuataVik.SME.Trade.UI.Documents.LabelsPrinting.NotModal;
using QuataVik.SME.Trade.UI.Documents.PackingList.Modal.Import;
using QuataVik.SME.Trade.UI.Documents.PackingList.NotModal;
using QuataVik.SME.Trade.UI.Documents.ReportFormSettlementSheet.Modal;
using QuataVik.SME.Trade.UI.Documents.ReportFormSettlementSheet.NotModal;
using QuataVik.SME.Trade.UI.Documents.ReportFormZReport.Modal;
using QuataVik.SME.Trade.UI.Documents.ReportFormZReport.NotModal;
using QuataVik.SME.Trade.UI.Documents.ReportRetailSales.Modal;
using QuataVik.SME.Trade.UI.Documents.ReportRetailSales.Modal.ReportGroupItemComponent;
using QuataVik.SME.Trade.UI.Documents.ReportRetailSales.NotModal;
using QuataVik.SME.Trade.UI.Documents.RetailRegistersAccounting.Modal;
using QuataVik.SME.Trade.UI.Documents.RetailRegistersAccounting.NotModal;
using QuataVik.SME.Trade.UI.Documents.RetailSales.Modal;
using QuataVik.SME.Trade.UI.Documents.RetailSales.Modal.GiftCertificateRetailSales;
using QuataVik.SME.Trade.UI.Documents.RetailSales.Modal.GoodsWriteOffReceipt;
using QuataVik.SME.Trade.UI.Documents.RetailSales.Modal.GoodsWriteOffReceipt.AddSerialNumber;
using QuataVik.SME.Trade.UI.Documents.RetailSales.Modal.GoodsWriteOffReceipt.Form;
using QuataVik.SME.Trade.UI.Documents.RetailSales.Modal.ImportRetailSalesWithScaleModal;
using QuataVik.SME.Trade.UI.Documents.RetailSales.Modal.MarkXProductsErrors;
using QuataVik.SME.Trade.UI.Documents.RetailSales.Modal.ReturnNomenclatureDialog;
using QuataVik.SME.Trade.UI.Documents.RetailSales.NotModal;
using QuataVik.SME.Trade.UI.Documents.RetailSales.NotModal.qwe;
using QuataVik.SME.Trade.UI.Documents.RetailSales.NotModal.Sale;
using QuataVik.SME.Trade.UI.Documents.SalesInvoice.Modal;
using QuataVik.SME.Trade.UI.Documents.SalesInvoice.Modal.ResolvingExceedances;
using QuataVik.SME.Trade.UI.Documents.SalesInvoice.NotModal;
using QuataVik.SME.Trade.UI.Documents.StoreCardInvoice.Modal;
using QuataVik.SME.Trade.UI.Documents.StoreCardInvoice.NotModal;
using QuataVik.SME.Trade.UI.Documents.StoreCardInvoice.NotModal.Markings;
using QuataVik.SME.Trade.UI.Documents.StoreCardInvoice.Transfer;
using QuataVik.SME.Trade.UI.Documents.TechnologicalCardManual.NotModal;
using QuataVik.SME.Trade.UI.Documents.TechnologicalEncryptionOfAAI.NotModal;
using QuataVik.SME.Trade.UI.Documents.TechnologicalInventoryAccounting.NotModal;
using QuataVik.SME.Trade.UI.Documents.TransferItemsForRepair.NotModal;
using QuataVik.SME.Trade.UI.Reports;
using QuataVik.SME.Trade.UI.Services.BarcodeScales.Modal;
using QuataVik.SME.Trade.UI.Services.MTMove.Modal;
using QuataVik.SME.Trade.UI.Services.MTMove.Modal.DocumentRoastingElements;
using QuataVik.SME.Trade.UI.Services.ShiftClosingWithTradeScales.NotModal;
using System.Collections.Generic;

namespace QuataVik.SME.Trade.UI.Navigation;

public partial class UserAccessManager : UserAccessManagerBase
{
    /// <summary>
    /// Feature switches are captured once, at construction. If a setting changes later, this
    /// manager does not see it until a new instance is created.
    /// </summary>
    private readonly bool _useBonus;
    private readonly bool _useDiscountServer;
    private readonly bool _enableSubstituteItems;
    private readonly bool _useDiscount;
    private readonly bool _retailAccounting;
    private readonly bool _mtMoveWithConfirmation;
    private readonly bool _useMarking;

    /// <summary>
    /// checkAccess goes to the base class before any field here is set. The settings are read and
    /// the tree is built whatever value is passed.
    /// </summary>
    public UserAccessManager(bool checkAccess = true) : base(checkAccess)
    {
        _useBonus = Settings.ParametersService.UseBonus();
        // The discount server is only used when bonuses are on. If UseBonus is false, this stays
        // false whatever the server-connection setting says, and the second setting is not read.
        _useDiscountServer = _useBonus && Settings.ParametersService.ConnectTob2bquatavikDiscountServer();
        _enableSubstituteItems = Settings.ParametersService.EnableSubstituteItems();
        _useDiscount = Settings.ParametersService.DiscountUse();
        _retailAccounting = Settings.ParametersService.RetailAccounting();
        _mtMoveWithConfirmation = Settings.ParametersService.MTMoveWithConfirmation();
        _useMarking = Settings.ParametersService.UseMarking();

        // Every setting is read into a field before the tree is built. The Build methods read
        // these fields, so moving this call above the assignments would build the tree with every
        // flag false.
        BuildAccessTree();
    }
    private void BuildAccessTree()
    {
        // Start each build from a fresh, empty root list. A second call then replaces the tree
        // instead of adding duplicate subsystem roots.
        SubSystemRoots = new();
        // The subsystems are added in a fixed order: purchase, sale, point of sale, storage,
        // cash/bank, reports, tax service. Admin tools and the user workplace come after them, so
        // they always sit after the standard subsystems.
        BuildPurchaseTree();
        BuildSaleTree();
        BuildPointOfSaleTree();
        BuildStorageTree();
        BuildCashBankTree();
        BuildAnalysisReportsTree();
        BuildTaxServiceTree();

        // The admin tools subtree is added only for an admin login. Its nodes never exist for
        // other users, so they cannot be reached from this tree at all.
        if (Settings.LoginService.IsAdmin) FillAdminToolsTree();
        // The per-user workplace navigator is added only when the app is online. Offline, it is
        // skipped without reading the navigator-name setting.
        if (!Settings.IsOffline)
        {
            var userAWPNavigatorName = Settings.ParametersService.UserAWPNavigatorName();
            // A null, empty or whitespace-only navigator name means no user workplace, so nothing
            // is added.
            if (!string.IsNullOrWhiteSpace(userAWPNavigatorName))
            {
                BuildUserAWP(userAWPNavigatorName);
            }
        }
    }
    /// <summary>
    /// No workplace metadata is written for this manager. The writer and the dictionary are left
    /// untouched.
    /// </summary>
    public override void ExportAPWsMetadata(XmlWriter writer, Dictionary<string, string> stringResourcesDictionary)
    {
    }
    /// <summary>
    /// A short that no UserAccessIdSE value matches makes SmartEnum's FromValue throw, not return
    /// null. Callers must pass a number the enum defines.
    /// </summary>
    public override string GetCommandName(short command) => UserAccessIdSE.FromValue(command).Name;
    /// <summary>
    /// Name lookup goes through SmartEnum's FromName, which throws on an unknown name. Together
    /// with GetCommandName this round-trips: a name taken from GetCommandName gives back the same
    /// command number.
    /// </summary>
    public override short GetCommandByName(string name) => UserAccessIdSE.FromName(name).Value;
}

/*
 * Trade-side directory service that sends API calls through the trade client, imports partners
 * from the b2b registry and opens directory windows. StorePartnerFromB2BData chains
 * GetOrganization, which checks the tax code and fetches the organization, with
 * StorePartnerFromOrganization, which maps it onto a new Partner and stores it.
 * StorePartnerBankAccount appends a settlement account to an existing partner, and ShowWindow
 * opens either a PO window or a modal dialog for a directory entry. The static helpers reach
 * shared services through Settings, not through the instance.
 */
using QuataVik.b2b.V2;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Directory;
using QuataVik.SME.Trade.UI.Printing;

namespace QuataVik.SME.Trade.UI.Services
{
    public class TradeDirectoryService : DirectoryService
    {
        /// <summary>
        /// Используется подключение клиента к сервису сделок
        /// </summary>
        protected override ApiClient Client => TradeSettings.CreateTradeClient();

        /// <summary>
        /// Сохраняет партнера из данных b2b
        /// </summary>
        /// <param name="tin">ЕГР, по которому запрашиваются данные</param>
        /// <param name="supplierBankAccount">Счет</param>
        /// <param name="supplierBankName">Расчетный банк</param>
        /// <exception cref="ASException"></exception>
        public static void StorePartnerFromB2BData(string tin, string supplierBankAccount, string supplierBankName)
        {
            // Any exception from the lookup ends the import before a partner is created or a
            // partner code is taken.
            Organization organization = GetOrganization(tin);

            StorePartnerFromOrganization(organization, supplierBankAccount, supplierBankName);
        }

        /// <summary>
        /// Возвращает организацию b2b по ИНН
        /// </summary>
        /// <param name="tin">ИНН</param>
        /// <returns></returns>
        public static Organization GetOrganization(string tin)
        {
            try
            {
                // Only an 8-character code is looked up; a 9-character code throws ASException
                // with the formatted length message, then ': ' and the code itself.
                if (tin.Length != 8)
                {
                    throw new ASException($"{string.Format(Resources.FieldLengthMustBeEqualTo, Resources.OptionsTaxCode, (short)8)}: {tin}");
                }

                // The using block disposes the client returned by Settings.B2BClient when the
                // lookup returns or throws.
                using (var bCl = Settings.B2BClient)
                {
                    var organizationFromB2B = bCl.BusinessUnits.GetOrganization(tin);

                    // A null response becomes an ASException naming the code, so callers get
                    // either an organization or an exception.
                    if (organizationFromB2B == null)
                    {
                        throw new ASException(string.Format(Resources.PartnerNotExistInB2B, tin));
                    }
                    return organizationFromB2B;
                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Сохраняет партнера из организации
        /// </summary>
        static void StorePartnerFromOrganization(Organization org, string supplierBankAccount, string supplierBankName)
        {
            // Creates an empty partner through the shared directory service and numbers it with
            // the next partner code from the parameters service before the b2b fields are copied.
            Partner partner = Settings.DirectoryService.Create<Partner>((short)DirectoryTypeSE.Partner);
            partner.Code = ParametersExtensions.NextPartner(Settings.ParametersService);
            partner.TaxCode = org.TaxCode;
            // The short legal status is appended after a space only when it is non-blank; Name is
            // then derived from this caption with Left(50).
            partner.FullCaption = org.FullName + (string.IsNullOrWhiteSpace(org.LegalStatusShort) ? "" : " " + org.LegalStatusShort);
            partner.Name = partner.FullCaption.Left(50);
            partner.Address = org.LegalAddress.FullPath;

            // When the b2b business address is blank, the legal address is reused so the field is
            // not left empty.
            partner.BusinessAddress = string.IsNullOrWhiteSpace(org.BusinessAddress.FullPath) ? org.LegalAddress.FullPath : org.BusinessAddress.FullPath;
            partner.ManagerPost = org.Manager.Position;
            partner.ManagerFIO = org.Manager.Name;
            partner.ChiefaccPost = org.Accountant.Position;
            partner.ChiefaccFIO = org.Accountant.Name;
            partner.Email = org.MailAddress;

            // An account is added only when both the account and the bank name are non-blank. The
            // account is trimmed and marked default, and the bank name is cut to its first 50
            // characters, so a 60-character name keeps 50.
            if (!string.IsNullOrWhiteSpace(supplierBankAccount) && !string.IsNullOrWhiteSpace(supplierBankName))
            {
                partner.SettlementAccounts.Add(new Partner.PartnerSettlementAccount()
                {
                    SettlAccount = supplierBankAccount.Trim(),
                    IsDefault = true,
                    Caption = supplierBankName.Length > 50 ? supplierBankName.Substring(0, 50) : supplierBankName
                });
            }

            Settings.DirectoryService.Store(partner, new DirStoreRequest() { LogComment = Resources.LogCommentImportedFromB2B });
        }

        /// <summary>
        /// Сохраняет банковский счет партнера
        /// </summary>
        /// <param name="partnerCode">Код партнера</param>
        /// <param name="supplierBankAccount">Счет</param>
        /// <param name="supplierBankName">Расчетный банк</param>
        public static void StorePartnerBankAccount(string partnerCode, string supplierBankAccount, string supplierBankName)
        {
            // A blank account or bank name makes the method do nothing, without loading the
            // partner.
            if (!string.IsNullOrWhiteSpace(supplierBankAccount) && !string.IsNullOrWhiteSpace(supplierBankName))
            {
                Partner p = Settings.DirectoryService.Load<Partner>((short)DirectoryTypeSE.Partner, partnerCode, true, true);

                // Trimming before the existence check means ' 123 ' and '123' count as the same
                // account.
                supplierBankAccount = supplierBankAccount.Trim();

                // An account that is already present is neither added nor stored again. A new
                // account becomes the default only when the partner had no accounts.
                if (!p.SettlementAccounts.Exists(p => p.SettlAccount == supplierBankAccount))
                {
                    p.SettlementAccounts.Add(new Partner.PartnerSettlementAccount()
                    {
                        SettlAccount = supplierBankAccount,
                        IsDefault = p.SettlementAccounts.Count == 0,
                        Caption = supplierBankName.Length > 50 ? supplierBankName.Substring(0, 50) : supplierBankName
                    });

                    // Saved with WithoutAccessCheck set, unlike the b2b import path.
                    Settings.DirectoryService.Store(p, new DirStoreRequest() { WithoutAccessCheck = true });
                }
            }
        }

        public override void ShowWindow(QuataVik.SME.Common.Models.Directories.Directory directory, bool isPOWindow, WindowViewMode viewMode, int dvpId = -1)
        {
            // PO windows are shown non-modally in the requested view mode. Goods get a full or a
            // simple goods window depending on the GoodAddSimpleMode parameter; other types get
            // the base CreatePOWindow result.
            if (isPOWindow)
            {
                IPOWindow window;

                if (directory.POType == (short)DirectoryTypeSE.Goods)
                {
                    if (!Settings.ParametersService.GoodAddSimpleMode())
                    {
                        window = new GoodDocumentWindow((Good)directory);
                    }
                    else
                    {
                        window = new GoodDocumentSimpleWindow((Good)directory);
                    }
                }
                else
                {
                    window = CreatePOWindow(directory);
                }

                // -1 is the default and means no DVP id; any other value is passed to the window.
                if (dvpId != -1)
                {
                    window.DVPID = dvpId;
                }

                window.Show(viewMode);
            }
            else
            {
                // View modes other than Data, Copy, Delete and Joining stay DialogWindowMode.None.
                DialogWindowMode dialogWindowMode = DialogWindowMode.None;

                if (viewMode == WindowViewMode.Data)
                {
                    dialogWindowMode = DialogWindowMode.Data;
                }
                else if (viewMode == WindowViewMode.Copy)
                {
                    dialogWindowMode = DialogWindowMode.CreateCopyMode;
                }
                else if (viewMode == WindowViewMode.Delete)
                {
                    dialogWindowMode = DialogWindowMode.DeleteMode;
                }
                else if (viewMode == WindowViewMode.Joining)
                {
                    dialogWindowMode = DialogWindowMode.Joining;
                }

                IDirectoryDialogWindow dialogWindow = CreateDialogWindow(directory, dialogWindowMode);
                if (dvpId != -1)
                {
                    dialogWindow.DVPId = dvpId;
                }

                // Unlike the PO path, this path ends in ShowDialog, a modal call.
                dialogWindow.ShowDialog();
            }
        }
    }
}

/*
 * Lists e-mark receipt application entries as a directory view and adds a context command that
 * checks the focused entry's activation through the e-mark API. The check asks the API for
 * activation, loads the matching directory record by the row's code, and copies the activation
 * flag and CRN into it. When the entry is activated it also fetches fresh tokens. The record is
 * stored and the grid row refreshed before the metadata upload and the result message. Copies of
 * entries cannot be created.
 */
using System;
using System.Threading;
using QuataVik.EMarkReceiptClient.Exceptions;
using QuataVik.EMarkReceiptClient.Services;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Client.Models;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.DataView
{
    [DataView(DataProviderTypeSE.EMarkReceiptAppConst)]
    public class EMarkReceiptApp : TradeDirectoryDataView<EMarkReceiptAppDataProvider.DataRow, EMarkReceiptAppDataProvider.Param>
    {
        public EMarkReceiptApp()
        {
            DataProvider = new EMarkReceiptAppDataProvider(TradeSettings.CreateTradeClient());
            FillColumnsFromDataProvider();
        }

        public override short DirectoryType => DirectoryTypeSE.EMarkReceipt.Value;

        public override string Caption => Common.Resources.EMarkReceiptIntegration;

        public override string HelpId => "AdminTools_E-Mark_Receipt_Application";

        /// <summary>
        /// Разрешить создание копий.
        /// Строку приложения не имеет смысла копировать.
        /// </summary>
        public override bool AllowCreateCopy => false;

        public override void InitContextFunctions()
        {
            base.InitContextFunctions();
            HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "CheckStatus", Common.Resources.CheckStatus, CheckStatus);
        }

        private void CheckStatus()
        {
            try
            {
                // When no row is focused, currentRow is null and the command does nothing.
                var currentRow = (EMarkReceiptAppDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
                if (currentRow != null)
                {
                    // The API client is bound to this row: the row's Id is passed as the
                    // data-matrix file id in the options.
                    var eMarkApiClient = new EMarkApiClient(new QuataVik.EMarkReceiptClient.Configuration.EMarkOptions
                    {
                        Datamatrix_file_id = currentRow.Id,
                    });
                    var checkActivationResponse =
                        eMarkApiClient.CheckActivation(true, CancellationToken.None);

                    // The stored directory record is looked up by the row's Code, while the API
                    // call uses the row's Id.
                    var refModel = Settings.DirectoryService.Load<Common.Models.Directories.EMarkReceiptApp>(
                        DirectoryTypeSE.EMarkReceipt.Value,
                        currentRow.Code);
                    // Enabled follows the activation result, so an inactive response disables the
                    // record. The tokens are overwritten only when the entry is activated, so an
                    // inactive result keeps the old ones.
                    refModel.Enabled = checkActivationResponse.activated;
                    if (checkActivationResponse.activated)
                    {
                        var refreshToken =
                            eMarkApiClient.GetRefreshToken(CancellationToken.None);
                        refModel.Token = refreshToken.token;
                        refModel.RefreshToken = refreshToken.refresh_token;
                    }

                    refModel.CRN = checkActivationResponse.crn;
                    // The record is stored before the metadata upload, so the activation state and
                    // tokens are saved even if the upload then throws. Afterwards the grid row is
                    // refreshed by its code.
                    Settings.DirectoryService.Store(refModel, new DirStoreRequest { WithoutAccessCheck = true }, false);
                    HostingEnvironment.CurrentViewPanel.Update(currentRow.Code);

                    if (checkActivationResponse.activated)
                    {
                        // Sends the device id, the record's name read through the base Directory
                        // type, and an image byte array under a fixed file name.
                        eMarkApiClient.UploadMetadata(refModel.DeviceId, ((SME.Common.Models.Directories.Directory)refModel).Name,
                            Directory.EMarkReceiptDialogWindow.ImageSourceToByteArray(), "ASTrade_128.png",
                            CancellationToken.None);
                        MessageBox.Show(SME.Common.Resources.OperationSucceeded,
                            Settings.ProgramName, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Information, System.Windows.MessageBoxResult.OK);
                    }
                    else
                    {
                        MessageBox.Show(SME.Common.Resources.OperationNotSucceededTryAgain,
                            Settings.ProgramName, System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Error, System.Windows.MessageBoxResult.OK);
                    }
                }
            }
            catch (Exception ex)
            {
                // API exceptions are rethrown as ASException carrying only the message, and they
                // leave this method. Every other exception goes to the common error handler.
                if (ex is EMarkApiException apiException)
                    throw new ASException(apiException.Message);
                Settings.ErrorHandler(ex);
            }
        }
    }
}

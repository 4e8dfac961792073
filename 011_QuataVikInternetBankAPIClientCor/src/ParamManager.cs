/*
 * Reads server-side settings through a shared ClientBase, one endpoint under "params/" per member.
 * Nothing is cached, so each property read sends a fresh request. VerifyUserCreate, VerifyUserEdit
 * and IBVersion do this synchronously, and the rest start a new Task. Only IBVersion handles an
 * error itself; the other members let exceptions from the client reach the caller.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QuataVik.InternetBank.Web.API.Common;
using QuataVik.InternetBank.Web.API.Common.Models;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.APIClient.Core
{
    public class ParamManager
    {
        /// <summary>
        /// Supplied by the constructor and shared with whatever else uses the same client instance.
        /// </summary>
        private readonly ClientBase client;

        /// <summary>
        /// Internal, so instances can only be created within this assembly.
        /// </summary>
        internal ParamManager(ClientBase client)
        {
            this.client = client;
        }

        /// <summary>
        /// Blocks the calling thread until the response arrives, and does so on every read.
        /// </summary>
        public UserVerificationOptions VerifyUserCreate =>
        client.Get<UserVerificationOptions>("params/verifyUserCreate");

        public UserVerificationOptions VerifyUserEdit =>
            client.Get<UserVerificationOptions>("params/verifyUserEdit");

        public string IBVersion
        {
            get
            {
                try
                {
                    // The result is read as object and turned into text with ToString, so any JSON
                    // value becomes a string. The false argument is also passed by
                    // GetInitialParams and by the app-name and registration members.
                    return client.Get<object>("params/version", false).ToString();
                }
                catch (NotFoundException)
                {
                    // Only a 404 maps to "0.0.0", the lowest three-part version. Any other
                    // exception propagates to the caller.
                    return "0.0.0"; // for backward compatibility
                }
            }
        }

        /// <summary>
        /// Reading this property twice sends two requests, so keep the Task if one result is needed
        /// in several places.
        /// </summary>
        public Task<int> DocumentAttachmentMaxSize =>
            client.GetAsync<int>("params/documentMaxAttachmentSize");

        public Task<bool> AllowIntrabankCurrencyConversion =>
            client.GetAsync<bool>("params/allowIntrabankCurrencyConversion");

        public Task<bool> AllowCardTransferToOtherProcessingCards =>
            client.GetAsync<bool>("params/allowTransfersToOtherProcessingCards");

        public Task<bool> ShowCommission =>
            client.GetAsync<bool>("params/showCommission");

        /// <summary>
        /// The document type is wrapped in a GetDocumentCommissionEnabledParams object and sent by
        /// POST. The two nulls fill the client method's remaining arguments.
        /// </summary>
        public async Task<bool> GetDocumentCommissionEnabled(string docType)
        {
            var parameters = new GetDocumentCommissionEnabledParams() { DocumentType = docType };
            return await client.PostAsync<bool>("params/isDocumentCommissionEnabled", true, null, null, parameters);
        }

        public Task<List<string>> GetCommissionEnabledDocumentTypes =>
            client.GetAsync<List<string>>("params/getCommissionEnabledDocumentTypes");

        public Task<ParamsForUrgentTransfer> GetParamsForUrgentTransfer =>
            client.GetAsync<ParamsForUrgentTransfer>("params/urgentTransfer"); 
        
        public Task<InitialParams> GetInitialParams =>
            client.GetAsync<InitialParams>("params/initialParams", false);

        public Task<bool> AllowLoanRepaymentFromCardAccounts =>
            client.GetAsync<bool>("params/allowCreditRepaymentFromCardAccounts");

        public Task<bool> GetOfferReceiverNameInBudgetaryPayments =>
            client.GetAsync<bool>("params/offerReceiverNameInBudgetaryPayments");

        public Task<bool> GetAttachedCardsAvailablity =>
            client.GetAsync<bool>("params/attachedCardsAvailable");

        public Task<decimal> GetAttachCardTransactionAmount =>
            client.GetAsync<decimal>("params/attachCardTransactionAmount");

        public Task<List<string>> GetArcaMerchantTransactionAllowedCurrencies =>
            client.GetAsync<List<string>>("params/arcaMerchantTransactionAllowedCurrencies");

        public Task<ParamsForCardSettings> GetCardSettingsParamsAsync =>
            client.GetAsync<ParamsForCardSettings>("params/cardSettingsParams");

        /// <summary>
        /// Typed as object, so the caller receives whatever the deserializer produces and must
        /// convert it.
        /// </summary>
        public Task<object> GetNewMobileAppNameAsync =>
            client.GetAsync<object>("params/newMobileAppName", false);

        public Task<ParamsForRegistrationButton> GetRegistrationParamsAsync =>
            client.GetAsync<ParamsForRegistrationButton>("params/registrationButtonParams", false);

        public Task<ParamsForBankClientRegistration> GetParamsForBankClientRegistration =>
            client.GetAsync<ParamsForBankClientRegistration>("params/bankClientRegistrationParams", false);

        public Task<ParamsForBankClientRegistration> GetParamsForBankLegalClientRegistration =>
            client.GetAsync<ParamsForBankClientRegistration>("params/bankLegalClientRegistrationParams", false);

        public Task<List<DigitalCardType>> GetDigitalCardTypesAsync =>
            client.GetAsync<List<DigitalCardType>>("params/digitalCardTypes");

        public Task<bool> GetShowBalancesInAccountsListAsync =>
            client.GetAsync<bool>("params/showBalancesInAccountsList");

        public Task<bool> GetArCaP2PSettingsAvailabilityAsync =>
            client.GetAsync<bool>("params/enableArCaP2PSettings");

        public Task<ParamsForPersonalDataModifications> GetParamsForPersonalDataModificationsAsync =>
            client.GetAsync<ParamsForPersonalDataModifications>("params/personalDataModificationParams");

        public Task<int> ImportedDocumentsMaxCount =>
            client.GetAsync<int>("params/importedDocumentsMaxCount");

        /// <summary>
        /// Uses the non-generic GetAsync, which yields a string rather than a deserialized typed
        /// value.
        /// </summary>
        public Task<string> GetCashOutByPhoneInformationAsync =>
            client.GetAsync("params/cashOutByPhoneInformation");
    }
}

/*
 * Wraps the card endpoints of the internet bank API through the client inherited from BaseManager.
 * It can list cards and read transactions, settings, limits, details, balances, fee data and the
 * CVV. It can also change block state, settings, limits, PIN, design, order indexes and notes.
 * Only note updates and the online balance have awaitable forms. Card listing picks its request
 * shape from the server version in ParamManager.IBVersion, and the CVV and PIN calls add optional
 * password and one-time-code headers.
 */
using QuataVik.InternetBank.APIClient.Core;
using QuataVik.InternetBank.Web.API.Common;
using QuataVik.InternetBank.Web.API.Common.Models;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.APIClient
{
    public class CardManager : BaseManager
    {
        internal CardManager(Client client) : base(client) { }

        #region Cards

        public List<Card> GetCards(bool includeAccountBalances = true, int? subuserId = null)
        {
            // Versions below 8.6.0 get a GET that carries only includeAccountBalances, so
            // subuserId is dropped there; 8.6.0 and later get a POST with a CardParams body. For
            // example, "8.5.9" takes the GET and "8.6.1" takes the POST. "8.6" also takes the GET,
            // because Version treats a missing build part as lower than 0. A null or unparsable
            // IBVersion makes Version.Parse throw.
            if (Version.Parse(client.ParamManager.IBVersion).CompareTo(new Version(8, 6, 0)) < 0)
            {
                var parameters = new Dictionary<string, object>
                {
                    {"includeAccountBalances", includeAccountBalances }
                };

                return client.Get<List<Card>>("cards", true, null, parameters);
            }
            else
            {
                var model = new CardParams
                {
                    IncludeAccountBalances = includeAccountBalances,
                    SubUserId = subuserId
                };

                return client.Post<List<Card>>("cards", true, null, null, model);
            }
        }

        public List<CardOnlineTransaction> GetCardOnlineTransactions(string cardNumber)
        {
            return client.Get<List<CardOnlineTransaction>>($"cards/{cardNumber}/onlinetransactions");
        }

        public void BlockCard(string cardNumber)
        {
            // Block and unblock post to the card's path with no parameters, body or headers.
            client.Post($"cards/{cardNumber}/blockCard");
        }

        public void UnblockCard(string cardNumber)
        {
            client.Post($"cards/{cardNumber}/unblockCard");
        }

        public void UpdateCardSettings(string cardNumber,
            CardReceiveTransactionInfoOption cardReceiveTransactionInfoOption = CardReceiveTransactionInfoOption.NotToReceive,
            bool receive3DSecureMessagesViaEmail = false,
            decimal? transactionMinAmount = null,
            string mobile = "",
            CardSmsFormat smsFormat = CardSmsFormat.NotSet,
            CardSmsLanguage smsLanguage = CardSmsLanguage.NotSet,
            string email = "")
        {
            // All seven settings are sent on every call. Any argument left at its default
            // (NotToReceive, false, null, an empty mobile or email, NotSet format or language) is
            // sent with that default value rather than left out.
            var parameters = new Dictionary<string, object>
            {
                 {"receive3DSecureMessagesViaEmail", receive3DSecureMessagesViaEmail},
                 {"cardReceiveTransactionInfoOption", cardReceiveTransactionInfoOption},
                 {"transactionMinAmount", transactionMinAmount},
                 {"mobile", mobile},
                 {"smsFormat",smsFormat},
                 {"smsLanguage",smsLanguage},
                 {"email",email}

            };

            client.Post($"cards/{cardNumber}/updateSettings", true, null, parameters);
        }

        public CardSetting GetCardSettings(string cardNumber)
        {
            return client.Get<CardSetting>($"cards/{cardNumber}/settings");
        }

        public void UpdateCardLimits(string cardNumber,
            decimal? cashDailyLimit = null,
            decimal? cashDailyTransactionsCount = null)
        {
            // Both limits are sent even when null.
            var parameters = new Dictionary<string, object>()
            {
                {"cashDailyLimit", cashDailyLimit },
                {"cashDailyTransactionsCount", cashDailyTransactionsCount }
            };

            client.Post($"cards/{cardNumber}/updateCardLimits", true, null, parameters);
        }

        public CardLimits GetCardLimits(string cardNumber)
        {
            return client.Get<CardLimits>($"cards/{cardNumber}/limits");
        }


        public CardDetails GetCardDeatils(string cardNumber)
        {
            return client.Get<CardDetails>($"cards/{cardNumber}/details");
        }

        public decimal? GetCardOnlineBalance(string cardNumber)
        {
            return client.Get<decimal?>($"cards/{cardNumber}/onlineBalance");
        }

        public void UpdateIndexes(List<UserCardIndex> userCardsIndexes)
        {
            // The whole index list is wrapped in one CardsIndexesParams and posted in a single
            // call.
            var model = new CardsIndexesParams()
            {
                UserCardsIndexes = userCardsIndexes,
            };
            client.Post("cards/updateIndexes", true, null, null, model);
        }

        public CardServiceFeeData GetCardServiceFeeData(string cardNumber)
        {
            var model = new CardServiceFeeDataParams()
            {
                CardNumber = cardNumber
            };
            // The fee data comes back wrapped in ResponseResult, and only its Value is returned.
            var result = client.Post<ResponseResult<CardServiceFeeData>>("cards/cardServiceFeeData", true, null, null, model);
            return result.Value;
        }

        public string GetCardCvv(int id, string password = null, string otp = null)
        {
            // Names the card by its int id, not by the card number most other methods use.
            // X-Password and X-Token are added only for non-empty values, so with both null the
            // call carries neither header.
            var headers = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(password))
                headers["X-Password"] = password;

            if (!string.IsNullOrEmpty(otp))
                headers["X-Token"] = otp;

            var model = new CardCvvParams()
            {
                Id = id
            };
            var result = client.Post<ResponseResult<CardCvv>>("cards/cvv", true, null, null, model, headers);
            // Only the Cvv string from the wrapped result is returned.
            return result.Value.Cvv;
        }

        public void SetCardPin(int id, string pin, string password = null, string otp = null)
        {
            // Same header rule as GetCardCvv; the PIN travels in the body together with the int
            // id.
            var headers = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(password))
                headers["X-Password"] = password;

            if (!string.IsNullOrEmpty(otp))
                headers["X-Token"] = otp;

            var model = new CardPinParams()
            {
                Id = id,
                Pin = pin
            };
            client.Post("cards/setPin", true, null, null, model, headers);
        }

        public void UpdateCardDesign(int cardId, string cardDesign)
        {
            // Uses the int card id, as the CVV and PIN calls do.
            var model = new DigitalCardDesignParams()
            {
                CardId = cardId,
                Design = cardDesign
            };
            client.Post("cards/updateDesign", true, null, null, model);
        }

        public void UpdateCardNote(int cardId, string note)
        {
            // The note string itself is the body.
            client.Post($"cards/{cardId}/updateNote", true, null, null, note);
        }

        public Task UpdateCardNoteAsync(int cardId, string note)
        {
            // Returns the client's task directly, without async or await, so the caller awaits the
            // post itself.
            return client.PostAsync($"cards/{cardId}/updateNote", true, null, null, note);
        }

        public async Task<decimal?> GetCardOnlineBalancesAsync(string cardNumber)
        {
            // Same endpoint as GetCardOnlineBalance, awaited.
            return await client.GetAsync<decimal?>($"cards/{cardNumber}/onlineBalance");
        }
        #endregion
    }
}

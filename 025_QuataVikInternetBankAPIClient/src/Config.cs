/*
 * Holds the per-bank API base URLs and credentials that Client's Bank constructor reads by key.
 * The static constructor fills both dictionaries once, before Config is first accessed. It adds
 * one URL entry and one credentials entry for each Bank value it lists. Because both dictionaries
 * must share the same keys, adding a bank means adding an entry to each; a key present in only one
 * makes that Client constructor throw.
 */
using System.Collections.Generic;

namespace QuataVik.InternetBank.APIClient
{
    internal static class Config
    {
        /// <summary>
        /// Setters are public on an internal class, so code in this assembly can replace a whole
        /// dictionary; Client reads whatever is current when it is constructed.
        /// </summary>
        public static Dictionary<Bank, string> ApiUrls { get; set; }
        public static Dictionary<Bank, string> ApiCredentials { get; set; }

        /// <summary>
        /// Same number as the timeout default in Client's constructors, which repeat the literal
        /// rather than referring to this constant.
        /// </summary>
        public const int Timeout = 90000;

        static Config()
        {
            ApiUrls = new Dictionary<Bank, string>();
            ApiCredentials = new Dictionary<Bank, string>();

            ApiUrls[Bank.Alrabex] = "https://online.bank-one.example/InternetBank/Api";
            ApiCredentials[Bank.Alrabex] = "<BANK_ONE_API_CREDENTIALS>";

            ApiUrls[Bank.Velviro] = "https://direct.bank-two.example/internetbank/Api";
            ApiCredentials[Bank.Velviro] = "<BANK_TWO_API_CREDENTIALS>";

            ApiUrls[Bank.Fentevex] = "https://internetbank.bank-three.example/InternetBank/Api";
            ApiCredentials[Bank.Fentevex] = "<BANK_THREE_API_CREDENTIALS>";

            ApiUrls[Bank.PrisaLia] = "https://client.bank-four.example/InternetBank/Api";
            ApiCredentials[Bank.PrisaLia] = "<BANK_FOUR_API_CREDENTIALS>";

            ApiUrls[Bank.Obroza] = "https://online.bank-five.example/InternetBank/Api";
            ApiCredentials[Bank.Obroza] = "<BANK_FIVE_API_CREDENTIALS>";

            ApiUrls[Bank.Converse] = "https://ebanking.bank-six.example/InternetBank/Api";
            ApiCredentials[Bank.Converse] = "<BANK_SIX_API_CREDENTIALS>";

            ApiUrls[Bank.Alronor] = "https://online.bank-seven.example/InternetBank/Api/";
            ApiCredentials[Bank.Alronor] = "<BANK_SEVEN_API_CREDENTIALS>";

            ApiUrls[Bank.Demo] = "https://internetbank.vendor.example:9443/InternetBank/api/";
            ApiCredentials[Bank.Demo] = "<DEMO_API_CREDENTIALS>";

            ApiUrls[Bank.Ameria] = "https://online.bank-eight.example/InternetBank/Api";
            ApiCredentials[Bank.Ameria] = "<BANK_EIGHT_API_CREDENTIALS>";

            ApiUrls[Bank.Ararat] = "https://online.bank-nine.example/InternetBank/Api";
            ApiCredentials[Bank.Ararat] = "<BANK_NINE_API_CREDENTIALS>";

            ApiUrls[Bank.ArmSwiss] = "https://online.bank-ten.example/InternetBank/Api";
            ApiCredentials[Bank.ArmSwiss] = "<BANK_TEN_API_CREDENTIALS>";

            ApiUrls[Bank.Byblos] = "https://online.bank-eleven.example/InternetBank/Api";
            ApiCredentials[Bank.Byblos] = "<BANK_ELEVEN_API_CREDENTIALS>";

            ApiUrls[Bank.AEB] = "https://online.bank-twelve.example/InternetBank/Api";
            ApiCredentials[Bank.AEB] = "<BANK_TWELVE_API_CREDENTIALS>";
        }
    }
}

/*
 * Plain data shapes for calls to the cloud service: a token request by key and secret, payment
 * details, and an offline-database report in which a station gives one entry per document date and
 * type with its total and not-synchronised counts. SystemType and IBOperation declare no values,
 * so their members are numbered in declaration order from 0.
 */
using System;
using System.Collections.Generic;

namespace QuataVik.Cloud.Client.PRIVIDEX
{
    public class UpdateRequest
    {
    }

    public class UpdateResponse
    {
    }

    public class UploadCertificateRequest
    {
    }

    public class UploadCertificateResponse
    {
    }

    public class TokenRequest
    {
        public string Key { get; set; }
        public string Secret { get; set; }
    }

    public class CloudKey
    {
    }

    public class PaymentDetails
    {
        public string CompanyName { get; set; }
        public string BankAccount { get; set; }
        public string BankName { get; set; }
    }

    public class OfflineDBInfoRequest
    {
        public Guid StationId { get; set; }
        public string StationName { get; set; }
        public DateTime LastOfflineDocDate { get; set; }
        public List<OfflineDBInfoDocInfo> DocInfo { get; set; }
    }

    public class OfflineDBInfoDocInfo
    {
        public DateTime DocDate { get; set; }
        public string DocType { get; set; }
        public int Total { get; set; }
        public int NotSynchronized { get; set; }
    }

    public class OfflineDBInfoResponse
    {
    }

    public enum ApiType : byte
    {
    }

    /// <summary>
    /// Account is 0 and PurchaseManagement is 3.
    /// </summary>
    public enum SystemType
    {
        Account,
        Trade,
        SalesManagement,
        PurchaseManagement
    }

    /// <summary>
    /// All is 0 and CurrencyConversion is 19, so inserting or reordering a member shifts the number
    /// of every member after it.
    /// </summary>
    public enum IBOperation
    {
        All,
        Job,
        Accounts,
        GetAccountBalances,
        Transactions,
        IBDprBankStatement,
        Deposits,
        Credits,
        Cards,
        Bonds,
        PurchasedSecurities,
        MerchantTransactions,
        Applications,
        Payments,
        CreatePayments,
        SignPayments,
        RemovePayments,
        CancelLocalPayment,
        ExportPayments,
        CurrencyConversion
    }
}

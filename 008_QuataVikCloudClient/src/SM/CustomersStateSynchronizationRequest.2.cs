/*
 * Nested types for the customer-state synchronization request, kept in a second part of the
 * partial class. CustomerState holds one sales point's totals, hash, phone numbers and access
 * flags. It also holds lists of container debts, open sales and documents. Properties without
 * attributes serialize under their C# names, and nullable amounts are left out when null through
 * RESTClient's shared settings.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace QuataVik.Cloud.Client.SM
{
    public partial class CustomersStateSynchronizationRequest
    {
        public class ContainerDebt
        {
            public string Name { get; set; }

            public decimal Quantity { get; set; }
        }

        public class DebtAperture
        {
            public Guid Id { get; set; }

            public string SaleNum { get; set; }

            /// <summary>
            /// Goes through OnlyDateConverter rather than the shared local-time date handling; the
            /// other two Date fields in this file do the same.
            /// </summary>
            [JsonConverter(typeof(OnlyDateConverter))]
            public DateTime Date { get; set; }

            public decimal SaleSum { get; set; }

            public decimal Debt { get; set; }

            public int DelayDays { get; set; }
        }

        public class DataAccessState
        {
            public bool CustomerRems { get; set; }

            public bool DepositProducts { get; set; }

            public bool SalesOrders { get; set; }

            public bool Sales { get; set; }

            public bool SalesReturns { get; set; }

            public bool Payments { get; set; }

            public bool CustomerPayments { get; set; }
        }

        public class DocumentInfo
        {
            public Guid Id { get; set; }

            public DocumentType Type { get; set; }

            [JsonConverter(typeof(OnlyDateConverter))]
            public DateTime Date { get; set; }

            public decimal Amount { get; set; }

            public string DocNum { get; set; }

            public Guid? BaseId { get; set; }

            /// <summary>
            /// Holds an arbitrary JSON object, so its contents are not bound to any type here.
            /// </summary>
            public JObject Data { get; set; }
        }

        public class CustomerState
        {
            public int SalesPointId { get; set; }

            [JsonConverter(typeof(OnlyDateConverter))]
            public DateTime Date { get; set; }

            public decimal? Debt { get; set; }

            public decimal? PrepaymentSum { get; set; }

            public decimal? SalesReturnSum { get; set; }

            public Int64 Hash { get; set; }

            public bool TrustB2BPhones { get; set; }

            public List<ContainerDebt> ContainersDebts { get; set; }

            public List<DebtAperture> DebtAperture { get; set; }

            public List<DocumentInfo> Documents { get; set; }

            public List<string> PhoneNumbers { get; set; }

            public DataAccessState DataAccessState { get; set; }

            /// <summary>
            /// Guids are written in Newtonsoft's default hyphenated form, unlike UrlQuery, which
            /// writes them without hyphens.
            /// </summary>
            public List<Guid> NotChangedDocsISN { get; set; }
        }
    }
}

// The service contract and messages of the exchange-rate gate that GateSoapClient calls, with the
// members the program reads and sets.
namespace CBA.ExchangeRates {
    using System.ServiceModel;
    using System.Threading.Tasks;

    /// <summary>
    /// The ConfigurationName is the name an endpoint in the client configuration uses to pick this
    /// contract. The Namespace setting places the contract's messages and elements in the gate's
    /// XML namespace.
    /// </summary>
    [ServiceContract(Namespace = GateSoap.Namespace, ConfigurationName = "CBA.ExchangeRates.GateSoap")]
    public interface GateSoap {
        /// <summary>
        /// Every SOAP action below is built by appending the operation name to this constant. This
        /// keeps the actions, the message wrappers and the data types in one namespace, so changing
        /// it moves all of them together.
        /// </summary>
        public const string Namespace = "http://www.cba.am/";

        /// <summary>
        /// ReplyAction "*" lets the client accept a reply whatever action header it carries. Each
        /// sync method and its Async twin share one Action, so WCF treats the pair as a single
        /// operation and a caller can use either.
        /// </summary>
        [OperationContract(Action = Namespace + "ISOCodesDetailed", ReplyAction = "*")]
        ISOCodesDetailedResponse ISOCodesDetailed(ISOCodesDetailedRequest request);

        [OperationContract(Action = Namespace + "ISOCodesDetailed", ReplyAction = "*")]
        Task<ISOCodesDetailedResponse> ISOCodesDetailedAsync(ISOCodesDetailedRequest request);

        [OperationContract(Action = Namespace + "ISOCodes", ReplyAction = "*")]
        ISOCodesResponse ISOCodes(ISOCodesRequest request);

        [OperationContract(Action = Namespace + "ISOCodes", ReplyAction = "*")]
        Task<ISOCodesResponse> ISOCodesAsync(ISOCodesRequest request);

        [OperationContract(Action = Namespace + "ExchangeRatesLatestByISO", ReplyAction = "*")]
        ExchangeRatesLatestByISOResponse ExchangeRatesLatestByISO(ExchangeRatesLatestByISORequest request);

        [OperationContract(Action = Namespace + "ExchangeRatesLatestByISO", ReplyAction = "*")]
        Task<ExchangeRatesLatestByISOResponse> ExchangeRatesLatestByISOAsync(ExchangeRatesLatestByISORequest request);

        [OperationContract(Action = Namespace + "ExchangeRatesByDateByISO", ReplyAction = "*")]
        ExchangeRatesByDateByISOResponse ExchangeRatesByDateByISO(ExchangeRatesByDateByISORequest request);

        [OperationContract(Action = Namespace + "ExchangeRatesByDateByISO", ReplyAction = "*")]
        Task<ExchangeRatesByDateByISOResponse> ExchangeRatesByDateByISOAsync(ExchangeRatesByDateByISORequest request);

        [OperationContract(Action = Namespace + "ExchangeRatesByDate", ReplyAction = "*")]
        ExchangeRatesByDateResponse ExchangeRatesByDate(ExchangeRatesByDateRequest request);

        [OperationContract(Action = Namespace + "ExchangeRatesByDate", ReplyAction = "*")]
        Task<ExchangeRatesByDateResponse> ExchangeRatesByDateAsync(ExchangeRatesByDateRequest request);

        [OperationContract(Action = Namespace + "ExchangeRatesLatest", ReplyAction = "*")]
        ExchangeRatesLatestResponse ExchangeRatesLatest(ExchangeRatesLatestRequest request);

        [OperationContract(Action = Namespace + "ExchangeRatesLatest", ReplyAction = "*")]
        Task<ExchangeRatesLatestResponse> ExchangeRatesLatestAsync(ExchangeRatesLatestRequest request);

        [OperationContract(Action = Namespace + "ExchangeRatesByDateRangeByISO", ReplyAction = "*")]
        ExchangeRatesByDateRangeByISOResponse ExchangeRatesByDateRangeByISO(ExchangeRatesByDateRangeByISORequest request);

        [OperationContract(Action = Namespace + "ExchangeRatesByDateRangeByISO", ReplyAction = "*")]
        Task<ExchangeRatesByDateRangeByISOResponse> ExchangeRatesByDateRangeByISOAsync(ExchangeRatesByDateRangeByISORequest request);
    }

    /// <summary>
    /// The rates of one day, and the next day the gate has rates for (none after the last).
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = GateSoap.Namespace)]
    public class ExchangeRates {
        /// <summary>
        /// This is the day the returned rates belong to.
        /// </summary>
        public System.DateTime CurrentDate { get; set; }
        /// <summary>
        /// It is nullable so that a missing next day can arrive as null instead of a default date.
        /// </summary>
        public System.DateTime? NextAvailableDate { get; set; }
        /// <summary>
        /// Each entry is one currency's rate for CurrentDate.
        /// </summary>
        public ExchangeRate[] Rates { get; set; }
    }

    /// <summary>
    /// The rate of one currency: Rate units of the local currency for Amount units of ISO.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = GateSoap.Namespace)]
    public class ExchangeRate {
        public string ISO { get; set; }
        /// <summary>
        /// Amount is the count of foreign units that Rate is quoted for. The rate for one unit is
        /// Rate / Amount, so Amount 100 with Rate 500 gives 5 local units per foreign unit.
        /// </summary>
        public double Amount { get; set; }
        /// <summary>
        /// Rate is a binary double, so decimal figures such as 0.1 may not be held exactly, and
        /// sums of many rates can drift in the last digits.
        /// </summary>
        public double Rate { get; set; }
    }

    /// <summary>
    /// This wrapped message has no body members, so its body is an empty element named after
    /// WrapperName.
    /// </summary>
    [MessageContract(WrapperName = "ISOCodesDetailed", WrapperNamespace = GateSoap.Namespace, IsWrapped = true)]
    public class ISOCodesDetailedRequest { }

    [MessageContract(WrapperName = "ISOCodesDetailedResponse", WrapperNamespace = GateSoap.Namespace, IsWrapped = true)]
    public class ISOCodesDetailedResponse { }

    [MessageContract(WrapperName = "ISOCodes", WrapperNamespace = GateSoap.Namespace, IsWrapped = true)]
    public class ISOCodesRequest { }

    [MessageContract(WrapperName = "ISOCodesResponse", WrapperNamespace = GateSoap.Namespace, IsWrapped = true)]
    public class ISOCodesResponse {
        /// <summary>
        /// ISOCodesResult is the only body member, read from an element of the same name inside the
        /// ISOCodesResponse wrapper.
        /// </summary>
        [MessageBodyMember(Namespace = GateSoap.Namespace, Order = 0)]
        public string[] ISOCodesResult;
    }

    [MessageContract(WrapperName = "ExchangeRatesLatestByISO", WrapperNamespace = GateSoap.Namespace, IsWrapped = true)]
    public class ExchangeRatesLatestByISORequest { }

    [MessageContract(WrapperName = "ExchangeRatesLatestByISOResponse", WrapperNamespace = GateSoap.Namespace, IsWrapped = true)]
    public class ExchangeRatesLatestByISOResponse { }

    [MessageContract(WrapperName = "ExchangeRatesByDateByISO", WrapperNamespace = GateSoap.Namespace, IsWrapped = true)]
    public class ExchangeRatesByDateByISORequest {
        /// <summary>
        /// Order fixes the element sequence in the wrapper, with date first and ISO second. The
        /// element names come from the field names, so renaming a field changes what is sent to the
        /// gate.
        /// </summary>
        [MessageBodyMember(Namespace = GateSoap.Namespace, Order = 0)]
        public System.DateTime date;

        /// <summary>
        /// This is the currency code sent with the date. Its element name "ISO" is taken as written
        /// and must match what the gate expects.
        /// </summary>
        [MessageBodyMember(Namespace = GateSoap.Namespace, Order = 1)]
        public string ISO;
    }

    [MessageContract(WrapperName = "ExchangeRatesByDateByISOResponse", WrapperNamespace = GateSoap.Namespace, IsWrapped = true)]
    public class ExchangeRatesByDateByISOResponse {
        /// <summary>
        /// The whole reply is read into one ExchangeRates object, which holds the day, the next day
        /// with rates and the list of rates.
        /// </summary>
        [MessageBodyMember(Namespace = GateSoap.Namespace, Order = 0)]
        public ExchangeRates ExchangeRatesByDateByISOResult;
    }

    /// <summary>
    /// This request carries no date member, so only the empty ExchangeRatesByDate wrapper is sent.
    /// </summary>
    [MessageContract(WrapperName = "ExchangeRatesByDate", WrapperNamespace = GateSoap.Namespace, IsWrapped = true)]
    public class ExchangeRatesByDateRequest { }

    [MessageContract(WrapperName = "ExchangeRatesByDateResponse", WrapperNamespace = GateSoap.Namespace, IsWrapped = true)]
    public class ExchangeRatesByDateResponse { }

    [MessageContract(WrapperName = "ExchangeRatesLatest", WrapperNamespace = GateSoap.Namespace, IsWrapped = true)]
    public class ExchangeRatesLatestRequest { }

    [MessageContract(WrapperName = "ExchangeRatesLatestResponse", WrapperNamespace = GateSoap.Namespace, IsWrapped = true)]
    public class ExchangeRatesLatestResponse { }

    /// <summary>
    /// Like the other memberless requests, this one sends only its wrapper element.
    /// </summary>
    [MessageContract(WrapperName = "ExchangeRatesByDateRangeByISO", WrapperNamespace = GateSoap.Namespace, IsWrapped = true)]
    public class ExchangeRatesByDateRangeByISORequest { }

    /// <summary>
    /// This reply declares no body members, so no result is read out of it.
    /// </summary>
    [MessageContract(WrapperName = "ExchangeRatesByDateRangeByISOResponse", WrapperNamespace = GateSoap.Namespace, IsWrapped = true)]
    public class ExchangeRatesByDateRangeByISOResponse { }
}

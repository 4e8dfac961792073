/*
 * Sends commands to an ECR device over TCP and returns its decoded replies. Each command object is
 * serialized to JSON with DataContractJsonSerializer and encrypted with TripleDES (ECB, PKCS7).
 * BuildRequest wraps it in a frame: fixed prefix, opcode, zero byte and big-endian length.
 * SendAndReceiveAsync writes the frame and reads an 11-byte reply header plus body, and
 * ReadCipheredResponse decrypts the body with the same key. The listing and login operations use a
 * key derived from the password; every other operation uses the session key that
 * OperatorLoginAsync stores, so Connect and then login must come first. Each synchronous method
 * wraps its async counterpart through AsyncHelper.RunSync.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using QuataVik.ECRConnector.Helpers;
using static QuataVik.ECRConnector.Utilities;

namespace QuataVik.ECRConnector
{
    /// <summary>
    /// One instance owns one TCP connection, one session key and one sequence counter, and every
    /// operation method reads or updates them.
    /// </summary>
    public class ECR
    {
        private readonly int _port;
        private readonly string _ip = "";
        private readonly string _password = "";
        /// <summary>
        /// Holds the first 24 of the 32 SHA-256 bytes of the password, which is the length of a
        /// three-key TripleDES key.
        /// </summary>
        private readonly byte[] _passwordKey = new byte[24];
        /// <summary>
        /// Written right after the opcode, so the two opcode bytes of every frame are the operation
        /// code followed by zero.
        /// </summary>
        private readonly byte ZERO = 0x00;
        /// <summary>
        /// Set by OperatorLoginAsync and cleared by OperatorLogoutAsync; GetKey returns it for
        /// every operation except listing and login.
        /// </summary>
        private byte[] _sessionKey;
        private TcpClient _tcpClient;
        private NetworkStream _networkStream;
        /// <summary>
        /// Starts at zero, so the first GetRequestSequenceNo call returns 1.
        /// </summary>
        private int _requestSequenceNumber;
        /// <summary>
        /// Fixed 8-byte prefix that BuildRequest writes at the start of every request frame.
        /// </summary>
        private static readonly byte[] REQUEST_HEADER = { 0xD5, 0x80, 0xD4, 0xB4, 0xD5, 0x84, 0x00, 0x07 };
        private static readonly short REQUEST_HEADER_OP_LENGTH = 2;
        private static readonly short REQUEST_HEADER_PAYLOAD_LENGHT = 2;
        /// <summary>
        /// 8 prefix bytes + 2 opcode bytes + 2 length bytes = 12.
        /// </summary>
        private static readonly short REQUEST_HEADER_LENGTH = 
            (short)(REQUEST_HEADER.Length + REQUEST_HEADER_OP_LENGTH + REQUEST_HEADER_PAYLOAD_LENGHT);

        /// <summary>
        /// Single-byte operation codes placed after the frame prefix; GetKey and the log banners
        /// also compare against the listing, login and logout codes.
        /// </summary>
        private readonly byte OP_LIST_OPS_AND_DEPS = 0x01;
        private readonly byte OP_OPS_LOGIN = 0x02;
        private readonly byte OP_OPS_LOGOUT = 0x03;
        private readonly byte OP_PRINT_RECEIPT = 0x04;
        private readonly byte OP_PRINT_LAST_RECEIPT = 0x05;
        private readonly byte OP_PRINT_RETURN_RECEIPT = 0x06;
        private readonly byte OP_SETUP_HEADERFOOTER = 0x07;
        private readonly byte OP_SETUP_HEADERLOGO = 0x08;
        private readonly byte OP_PRINT_FISCAL_REPORT = 0x09;
        private readonly byte OP_GET_RECEIPT = 0x0A;
        private readonly byte OP_PRINT_CASH_IN_OUT = 0x0B;
        private readonly byte OP_GET_DATE_AND_TIME = 0x0C;
        private readonly byte OP_PRINT_TEMPLATE = 0X0D;
        private readonly byte OP_SYNC = 0x0E;
        private readonly byte OP_GET_PAYMENT_SYSTEMS = 0x0F;
        private readonly byte OP_CHECK_EMARK = 0x10;
        /// <summary>
        /// Header and footer lines kept between calls; AddHeader and AddFooter only append while a
        /// list holds fewer than 2 entries.
        /// </summary>
        private List<HeaderFooter> _headers = new List<HeaderFooter>();
        private List<HeaderFooter> _footers = new List<HeaderFooter>();

        /// <summary>
        /// Only stores the settings and derives the password key; no connection is opened until
        /// Connect or ConnectAsync is called.
        /// </summary>
        public ECR(string ip, int port, string password)
        {
            _ip = ip;
            _port = port;
            _password = password;
            // Copies bytes 0 to 23 of the hash into _passwordKey and drops the last 8.
            Array.Copy(SHA256.HashData(Encoding.UTF8.GetBytes(password)), _passwordKey, 24);
        }

        public void Connect()
        {
            AsyncHelper.RunSync(() => ConnectAsync());
        }

        /// <summary>
        /// Creates a new TcpClient on each call, so calling it again replaces the previous client
        /// and stream fields without closing them.
        /// </summary>
        public async Task ConnectAsync(CancellationToken cancellationToken = default)
        {
            try
            {
                _tcpClient = new TcpClient();
                await _tcpClient.ConnectAsync(_ip, _port, cancellationToken);
                _networkStream = _tcpClient.GetStream();
                // 180000 ms is 3 minutes for both read and write timeouts on the stream.
                _networkStream.ReadTimeout = 180000;
                _networkStream.WriteTimeout = 180000;
            }
            catch (OperationCanceledException)
            {
                // Cancellation is rethrown unchanged so callers can tell it apart from a
                // connection failure.
                throw;
            }
            catch (Exception exception)
            {
                // Other failures become ECRException, with the target address and port appended to
                // the message.
                throw new ECRException($"{exception.Message} {_ip} {_port}");
            }
        }

        /// <summary>
        /// Does nothing when the client was never created or is already disconnected; close errors
        /// are rethrown as ECRException.
        /// </summary>
        public void DisConnect()
        {
            try
            {
                if (_tcpClient is not null && _tcpClient.Connected)
                {
                    _tcpClient.Close();
                    _networkStream.Close();
                }
            }
            catch (Exception exception)
            {
                throw new ECRException(exception.Message);
            }
        }

        public int GetRequestSequenceNo()
        {
            // Pre-increment: the counter advances before the value is returned, so consecutive
            // calls return 1, 2, 3 and so on.
            return ++_requestSequenceNumber;
        }

        public OperatorLoginResponse OperatorLogin(int cashierID, string cashierPin)
        {
            return AsyncHelper.RunSync(() => OperatorLoginAsync(cashierID, cashierPin));
        }

        /// <summary>
        /// The request carries the password, cashier and PIN but no sequence number, and GetKey
        /// encrypts it with the password key.
        /// </summary>
        public async Task<OperatorLoginResponse> OperatorLoginAsync(int cashierID, string cashierPin, CancellationToken cancellationToken = default)
        {
            OperatorLoginRequest operatorLoginRequest = new()
            {
                password = _password,
                cashier = cashierID,
                pin = cashierPin
            };
            OperatorLoginResponse operatorLoginResponse = DeserializeObject<OperatorLoginResponse>(
                await SendRequestAndGetResponseAsync(OP_OPS_LOGIN, operatorLoginRequest, cancellationToken));
            // Later operations are encrypted with this key, so the session key must be stored
            // before any other call.
            _sessionKey = operatorLoginResponse.GetKeyBytes();
            return operatorLoginResponse;
        }

        public bool OperatorLogout()
        {
            return AsyncHelper.RunSync(() => OperatorLogoutAsync());
        }

        /// <summary>
        /// The reply body is not decrypted; the method returns true whenever the exchange finishes
        /// with status 200, because any other status throws.
        /// </summary>
        public async Task<bool> OperatorLogoutAsync(CancellationToken cancellationToken = default)
        {
            OperatorLogoutRequest operatorLogoutRequest = new()
            {
                seq = GetRequestSequenceNo()
            };
            // Building this request also appends the "Process End" banner to the log, because
            // AddFooter checks for the logout code.
            byte[] request = BuildRequest(OP_OPS_LOGOUT, operatorLogoutRequest);
            await SendAndReceiveAsync(request, cancellationToken);
            // After this, operations other than listing and login have no key until the next
            // login.
            _sessionKey = null;
            return true;
        }

        public GetOperatorsAndDepsResponse GetOperatorsAndDeps()
        {
            return AsyncHelper.RunSync(() => GetOperatorsAndDepsAsync());
        }

        /// <summary>
        /// Like login, this uses the password key and sends the password without a sequence number,
        /// so it works before a session exists.
        /// </summary>
        public async Task<GetOperatorsAndDepsResponse> GetOperatorsAndDepsAsync(CancellationToken cancellationToken = default)
        {
            GetOperatorsAndDepsRequest operatorsDepsRequest = new()
            {
                password = _password
            };
            return DeserializeObject<GetOperatorsAndDepsResponse>(
                await SendRequestAndGetResponseAsync(OP_LIST_OPS_AND_DEPS, operatorsDepsRequest, cancellationToken));
        }

        public PrintReceiptResponse PrintReceipt(int printMode, List<Item> itemsList,
                                                         double paidAmount, double partialAmount = 0,
                                                         double prePaymentAmount = 0, double paidAmountCard = 0,
                                                         bool useExtPOS = true,
                                                         string partnerTin = null,
                                                         int? paymentSystem = null,
                                                         List<string> emarksList = null,
                                                         string rrn = null,
                                                         string terminalId = null)
        {
            return AsyncHelper.RunSync(() => PrintReceiptAsync(printMode, itemsList, paidAmount, partialAmount, prePaymentAmount, paidAmountCard, useExtPOS, partnerTin, paymentSystem, emarksList, rrn, terminalId));
        }

        public PrintReceiptResponse PrintReceipt(PrintReceiptRequest request)
        {
            return AsyncHelper.RunSync(() => PrintReceiptAsync(request));
        }

        /// <summary>
        /// Builds the request with a new sequence number and validates each item and eMark in list
        /// order. The first invalid entry throws before anything is sent. A null item or eMark list
        /// is skipped rather than rejected.
        /// </summary>
        public async Task<PrintReceiptResponse> PrintReceiptAsync(int printMode, List<Item> itemsList,
                                                         double paidAmount, double partialAmount = 0,
                                                         double prePaymentAmount = 0, double paidAmountCard = 0,
                                                         bool useExtPOS = true, string partnerTin = null,
                                                         int? paymentSystem = null, List<string> eMarksList = null, string rrn = null, string terminalId = null, CancellationToken cancellationToken = default)
        {
            PrintReceiptRequest printReceiptRequest = new()
            {
                mode = printMode,
                seq = GetRequestSequenceNo(),
                paidAmount = paidAmount,
                partialAmount = partialAmount,
                prePaymentAmount = prePaymentAmount,
                paidAmountCard = paidAmountCard,
                useExtPOS = useExtPOS,
                partnerTin = String.IsNullOrWhiteSpace(partnerTin) ? null : partnerTin,
                PaymentSystem = paymentSystem,
                rrn = rrn,
                terminalId = terminalId
            };
            if (itemsList is not null)
            {
                foreach (Item item in itemsList)
                {
                    ValidateItem(item);
                    printReceiptRequest.addItem(item);
                }
            }
            if (eMarksList is not null)
            {
                for (int i = 0; i < eMarksList.Count; i++)
                {
                    var eMark = eMarksList[i];
                    ValidateEMark(ref eMark);
                    printReceiptRequest.addEMark(eMark);
                }
            }
            return DeserializeObject<PrintReceiptResponse>(
                await SendRequestAndGetResponseAsync(OP_PRINT_RECEIPT, printReceiptRequest, cancellationToken));
        }

        /// <summary>
        /// The request's items and eMarks lists must be non-null, since both are walked without a
        /// null check. Any sequence number already in the request is overwritten.
        /// </summary>
        public async Task<PrintReceiptResponse> PrintReceiptAsync(PrintReceiptRequest request, CancellationToken cancellationToken = default)
        {
            request.items.ForEach(ValidateItem);
            request.seq = GetRequestSequenceNo();
            for (int i = 0; i < request.eMarks.Count; i++)
            {
                var eMark = request.eMarks[i];
                ValidateEMark(ref eMark);
                request.eMarks[i] = eMark;
            }
            return DeserializeObject<PrintReceiptResponse>(
                await SendRequestAndGetResponseAsync(OP_PRINT_RECEIPT, request, cancellationToken));
        }

        public PrintReceiptResponse PrintPrePaymentReceipt(List<Item> itemsList,
                                                         double paidAmount, double paidAmountCard = 0,
                                                         bool useExtPOS = true, string partnerTin = "", int? paymentSystem = null, List<string> eMarksList = null)
        {
            // rrn and terminalId are not passed through here, so they stay null.
            return AsyncHelper.RunSync(() => PrintPrePaymentReceiptAsync(itemsList, paidAmount, paidAmountCard, useExtPOS, partnerTin, paymentSystem, eMarksList));
        }

        /// <summary>
        /// Prepayment receipts are ordinary receipts with mode 3, sent with partialAmount and
        /// prePaymentAmount left at 0.
        /// </summary>
        public Task<PrintReceiptResponse> PrintPrePaymentReceiptAsync(List<Item> itemsList,
                                                         double paidAmount, double paidAmountCard = 0,
                                                         bool useExtPOS = true, string partnerTin = "", int? paymentSystem = null, List<string> eMarksList = null, string rrn = null, string terminalId = null, CancellationToken cancellationToken = default)
        {
            return PrintReceiptAsync(printMode: 3, itemsList: itemsList,
                                paidAmount: paidAmount, paidAmountCard: paidAmountCard,
                                useExtPOS: useExtPOS, partnerTin: partnerTin, paymentSystem: paymentSystem, eMarksList: eMarksList, rrn: rrn, terminalId: terminalId, cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Names longer than 50 characters throw ECRException with code 162. For example, a
        /// 51-character name fails while a 50-character name passes. A null name throws
        /// NullReferenceException.
        /// </summary>
        public static void ValidateItem(Item item)
        {
            if (item.productName.Length > 50)
            {
                throw new ECRException(string.Format("{0} կոդով ապրանքի անվանումը գերազանցում է {1} նիշը", item.productCode, 50), 162);
            }
        }

        /// <summary>
        /// Accepts lengths from 29 to 110 inclusive. For example, 28 or 111 characters throws
        /// ECRException with code 195. The string is taken by ref but never changed.
        /// </summary>
        public static void ValidateEMark(ref string eMark)
        {
            if (eMark.Length < 29 || eMark.Length > 110)
            {
                throw new ECRException(string.Format("{0} eMark կոդի նիշերի քանակը պետք է լինի {1} - {2} միջակայքում", eMark, 29, 110), 195);
            }
        }

        public void PrintLastReceipt()
        {
            AsyncHelper.RunSync(() => PrintLastReceiptAsync());
        }

        /// <summary>
        /// Only the reply status is checked; the body is neither decrypted nor returned.
        /// </summary>
        public async Task PrintLastReceiptAsync(CancellationToken cancellationToken = default)
        {
            PrintLastReceiptRequest printLastReceiptRequest = new()
            {
                seq = GetRequestSequenceNo()
            };
            byte[] request = BuildRequest(OP_PRINT_LAST_RECEIPT, printLastReceiptRequest);
            await SendAndReceiveAsync(request, cancellationToken);
        }

        public PrintReceiptResponse PrintReturnReceipt(PrintReturnReceiptRequest request)
        {
            return AsyncHelper.RunSync(() => PrintReturnReceiptAsync(request));
        }


        /// <summary>
        /// Only the eMarks are validated here, and that list must be non-null; items are not
        /// length-checked on this path.
        /// </summary>
        public async Task<PrintReceiptResponse> PrintReturnReceiptAsync(PrintReturnReceiptRequest request, CancellationToken cancellationToken = default)
        {
            request.seq = GetRequestSequenceNo();
            for (int i = 0; i < request.eMarks.Count; i++)
            {
                var eMark = request.eMarks[i];
                ValidateEMark(ref eMark);
                request.eMarks[i] = eMark;
            }
            return DeserializeObject<PrintReceiptResponse>(
                await SendRequestAndGetResponseAsync(OP_PRINT_RETURN_RECEIPT, request, cancellationToken) );
        }

        public GetDateResponse GetDateAndTime()
        {
            return AsyncHelper.RunSync(() => GetDateAndTimeAsync());
        }


        /// <summary>
        /// Sends a request that carries only a sequence number and deserializes the decrypted reply
        /// into GetDateResponse.
        /// </summary>
        public async Task<GetDateResponse> GetDateAndTimeAsync(CancellationToken cancellationToken = default)
        {
            SessionRequest sessionRequest = new()
            {
                seq = GetRequestSequenceNo()
            };
            return DeserializeObject<GetDateResponse>(
                await SendRequestAndGetResponseAsync(OP_GET_DATE_AND_TIME, sessionRequest, cancellationToken));
        }

        public void PrintTemplate()
        {
            AsyncHelper.RunSync(() => PrintTemplateAsync());
        }

        /// <summary>
        /// Uses the same seq-only request type as PrintLastReceipt but sends the template opcode;
        /// the reply body is ignored.
        /// </summary>
        public async Task PrintTemplateAsync(CancellationToken cancellationToken = default)
        {
            PrintLastReceiptRequest printLastReceiptRequest = new()
            {
                seq = GetRequestSequenceNo()
            };
            byte[] request = BuildRequest(OP_PRINT_TEMPLATE, printLastReceiptRequest);
            await SendAndReceiveAsync(request, cancellationToken);
        }

        public GetReceiptResponse GetReceipt(string ReceiptId, string ECRCrn)
        {
            return AsyncHelper.RunSync(() => GetReceiptAsync(ReceiptId, ECRCrn));
        }

        public async Task<GetReceiptResponse> GetReceiptAsync(string ReceiptId, string ECRCrn,
            CancellationToken cancellationToken = default)
        {
            GetReceiptRequest getReceiptRequest = new()
            {
                seq = GetRequestSequenceNo(),
                receiptId = ReceiptId,
                crn = ECRCrn
            };
            return DeserializeObject<GetReceiptResponse>(
                await SendRequestAndGetResponseAsync(OP_GET_RECEIPT, getReceiptRequest, cancellationToken));
        }

        /// <summary>
        /// The receipt is returned and the decrypted reply text goes out through JSON, so both
        /// describe the same reply.
        /// </summary>
        public GetReceiptResponse GetReceiptWithJSON(string ReceiptId, string ECRCrn, ref string JSON)
        {
            var result = AsyncHelper.RunSync(() => GetReceiptWithJsonAsync(ReceiptId, ECRCrn));
            var receiptResult = result.Item1;
            JSON = result.Item2;
            return receiptResult;
        }

        /// <summary>
        /// Takes no cancellation token. The decrypted bytes are deserialized, and the same bytes
        /// are also decoded as UTF-8 with a newline appended.
        /// </summary>
        public async Task<(GetReceiptResponse, string)> GetReceiptWithJsonAsync(string ReceiptId, string ECRCrn)
        {
            GetReceiptRequest getReceiptRequest = new()
            {
                seq = GetRequestSequenceNo(),
                receiptId = ReceiptId,
                crn = ECRCrn
            };
            byte[] getReceiptResponseBytes = 
                await SendRequestAndGetResponseAsync(OP_GET_RECEIPT, getReceiptRequest);
            GetReceiptResponse getReceiptResponse = DeserializeObject<GetReceiptResponse>(getReceiptResponseBytes);
            string JSON = Encoding.UTF8.GetString(getReceiptResponseBytes) + Environment.NewLine;
            return (getReceiptResponse, JSON);
        }

        public void PrintFiscalReport(DateTime startDate, DateTime endDate,
            int deptId = 0, int cashierId = 0, int transactionId = 0, int reportType = 1)
        {
            AsyncHelper.RunSync(() => PrintFiscalReportAsync(startDate, endDate, deptId, cashierId, transactionId, reportType));
        }

        public void PrintFiscalReport(PrintFiscalReportRequest request)
        {
            AsyncHelper.RunSync(() => PrintFiscalReportAsync(request));
        }

        /// <summary>
        /// Dates become milliseconds since 1970-01-01 by subtracting ticks, ignoring DateTimeKind.
        /// For example, 1970-01-02 00:00 gives 864,000,000,000 ticks, which is 86,400,000 ms. Dates
        /// before 1970 give negative values.
        /// </summary>
        public async Task PrintFiscalReportAsync(DateTime startDate, DateTime endDate, int deptId = 0, int cashierId = 0, int transactionId = 0, int reportType = 1, CancellationToken cancellationToken = default)
        {
            DateTime com = new(1970, 1, 1);
            TimeSpan startDateStamp = new(startDate.Ticks - com.Ticks);
            TimeSpan endDateStamp = new(endDate.Ticks - com.Ticks);
            PrintFiscalReportRequest printFiscalReportRequest = new()
            {
                seq = GetRequestSequenceNo(),
                reportType = reportType,
                startDate = (long)Math.Round(startDateStamp.TotalMilliseconds),
                endDate = (long)Math.Round(endDateStamp.TotalMilliseconds),
                deptId = deptId,
                cashierId = cashierId,
                transactionTypeId = transactionId
            };
            byte[] request = BuildRequest(OP_PRINT_FISCAL_REPORT, printFiscalReportRequest);
            await SendAndReceiveAsync(request, cancellationToken);
        }


        /// <summary>
        /// Sends the caller's request as it is, except for the sequence number, which is replaced.
        /// </summary>
        public async Task PrintFiscalReportAsync(PrintFiscalReportRequest request,
            CancellationToken cancellationToken = default)
        {
            request.seq = GetRequestSequenceNo();
            byte[] requestBytes = BuildRequest(OP_PRINT_FISCAL_REPORT, request);
            await SendAndReceiveAsync(requestBytes, cancellationToken);
        }

        public void SyncECR()
        {
            AsyncHelper.RunSync(() => SyncECRAsync());
        }

        /// <summary>
        /// Sends only a sequence number; success is judged solely by a 200 reply status.
        /// </summary>
        public async Task SyncECRAsync(CancellationToken cancellationToken = default)
        {
            SyncRequest syncRequest = new()
            {
                seq = GetRequestSequenceNo(),
            };
            byte[] request = BuildRequest(OP_SYNC, syncRequest);
            await SendAndReceiveAsync(request, cancellationToken);
        }

        public void CheckEMark(string emark)
        {
            AsyncHelper.RunSync(() => CheckEMarkAsync(emark));
        }

        /// <summary>
        /// Unlike receipt printing, this does not run ValidateEMark, so the length range is not
        /// checked here.
        /// </summary>
        public async Task CheckEMarkAsync(string emark, CancellationToken cancellationToken = default)
        {
            EMarkCheckRequest eMarkReq = new()
            {
                seq = GetRequestSequenceNo(),
                eMark = emark
            };
            byte[] request = BuildRequest(OP_CHECK_EMARK, eMarkReq);
            await SendAndReceiveAsync(request, cancellationToken);
        }

        public GetPaymentSystemsResponse GetPaymentSystems()
        {
            return AsyncHelper.RunSync(() => GetPaymentSystemsAsync());
        }

        /// <summary>
        /// Uses a seq-only request and decrypts the reply into GetPaymentSystemsResponse.
        /// </summary>
        public async Task<GetPaymentSystemsResponse> GetPaymentSystemsAsync(CancellationToken cancellationToken = default)
        {
            SessionRequest sessionRequest = new()
            {
                seq = GetRequestSequenceNo()
            };
            return DeserializeObject<GetPaymentSystemsResponse>(
                await SendRequestAndGetResponseAsync(OP_GET_PAYMENT_SYSTEMS, sessionRequest, cancellationToken));
        }

        /// <summary>
        /// Replaces the stored lists with the caller's list objects and sends them at once, with no
        /// sequence number and synchronously. Text is not converted here, unlike AddHeader and
        /// AddFooter.
        /// </summary>
        public void SetupHeaderAndFooter(List<HeaderFooter> headers, List<HeaderFooter> footers)
        {
            _headers = headers;
            _footers = footers;

            SetupHeaderFooterRequest setupHeaderFooterRequest = new()
            {
                headers = _headers,
                footers = _footers
            };
            byte[] request = BuildRequest(OP_SETUP_HEADERFOOTER, setupHeaderFooterRequest);
            SendAndReceive(request);
        }

        /// <summary>
        /// Only updates the local list and does nothing once it holds 2 entries. Nothing is sent;
        /// the device receives lines only through SetupHeaderAndFooter, which first replaces the
        /// lists with its arguments.
        /// </summary>
        public void AddHeader(HeaderFooter Header)
        {
            if (_headers.Count < 2)
            {
                Header.text = StringHelper.ToArmenianUnicode(Header.text);
                _headers.Add(Header);
            }
        }

        public void AddFooter(HeaderFooter Footer)
        {
            if (_footers.Count < 2)
            {
                Footer.text = StringHelper.ToArmenianUnicode(Footer.text);
                _footers.Add(Footer);
            }
        }

        /// <summary>
        /// Reads the whole file, Base64-encodes it into the request and sends it synchronously; the
        /// reply body is ignored.
        /// </summary>
        public void SetupHeaderLogo(string imageUri)
        {
            byte[] logo = ReadImage(imageUri);
            SetupHeaderLogoRequest setupHeaderLogoRequest = new()
            {
                headerLogo = Convert.ToBase64String(logo)
            };
            byte[] request = BuildRequest(OP_SETUP_HEADERLOGO, setupHeaderLogoRequest);
            SendAndReceive(request);
        }

        private static byte[] ReadImage(string imageURI)
        {
            using FileStream fs = new FileStream(imageURI, FileMode.Open, FileAccess.Read);
            using BinaryReader br = new BinaryReader(fs);
            // The file length is cast to int and read in one call, so the whole image is held in
            // memory.
            return br.ReadBytes((int)fs.Length);
        }

        public void PrintCashInOut(double amount, bool isCashIn, int cashierId, string description)
        {
            AsyncHelper.RunSync(() => PrintCashInOutAsync(amount, isCashIn, cashierId, description));
        }

        public void PrintCashInOut(PrintCashInOutRequest request)
        {
            AsyncHelper.RunSync(() => PrintCashInOutAsync(request));
        }

        public async Task PrintCashInOutAsync(double amount, bool isCashIn, int cashierId, string description, CancellationToken cancellationToken = default)
        {
            PrintCashInOutRequest printCashInOutRequest = new()
            {
                seq = GetRequestSequenceNo(),
                amount = amount,
                isCashIn = isCashIn,
                cashierId = cashierId,
                description = description
            };
            byte[] request = BuildRequest(OP_PRINT_CASH_IN_OUT, printCashInOutRequest);
            await SendAndReceiveAsync(request, cancellationToken);
        }

        public async Task PrintCashInOutAsync(PrintCashInOutRequest request, CancellationToken cancellationToken = default)
        {
            request.seq = GetRequestSequenceNo();
            byte[] cipherRequestBytes = BuildRequest(OP_PRINT_CASH_IN_OUT, request);
            await SendAndReceiveAsync(cipherRequestBytes, cancellationToken);
        }

        private byte[] SendRequestAndGetResponse<T>(byte op, T request)
        {
            return AsyncHelper.RunSync(() => SendRequestAndGetResponseAsync(op, request));
        }

        /// <summary>
        /// The opcode chooses the key for both encrypting the request and decrypting the reply, so
        /// both sides use the same key.
        /// </summary>
        private async Task<byte[]> SendRequestAndGetResponseAsync<T>(byte OP, T Request,
            CancellationToken cancellationToken = default)
        {
            byte[] request = BuildRequest(OP, Request);
            byte[] responseBytes = await SendAndReceiveAsync(request, cancellationToken);
            return ReadCipheredResponse(responseBytes, OP);
        }

        /// <summary>
        /// Frame layout: 8-byte prefix, opcode, zero byte, 2-byte big-endian length, ciphertext.
        /// For example, 40 bytes of ciphertext give length bytes 0x00 0x28 and a 52-byte frame.
        /// </summary>
        private byte[] BuildRequest<T>(byte operation, T request)
        {
            byte[] cipheredPayLoad = GetCipheredRequest(request, operation);
            byte[] payloadLenAsBytes = BitConverter.GetBytes((short)cipheredPayLoad.Length);
            // BitConverter uses host byte order, so the bytes are reversed on little-endian hosts
            // to put the high byte first.
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(payloadLenAsBytes);
            }

            byte[] cipherRequestBytes;
            using (MemoryStream cipheredRequest = new MemoryStream())
            {
                BinaryWriter writer = new BinaryWriter(cipheredRequest);
                writer.Write(REQUEST_HEADER);
                writer.Write(operation);
                writer.Write(ZERO);
                writer.Write(payloadLenAsBytes);
                writer.Write(cipheredPayLoad);
                cipherRequestBytes = cipheredRequest.ToArray();
            }

            return cipherRequestBytes;
        }

        /// <summary>
        /// Any parsing failure, including bad JSON, is rethrown as ECRException carrying only the
        /// original message.
        /// </summary>
        private static T DeserializeObject<T>(byte[] objBytes)
        {
            try
            {
                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    memoryStream.Write(objBytes, 0, objBytes.Length);
                    memoryStream.Seek(0, SeekOrigin.Begin);
                    return (T)ser.ReadObject(memoryStream);
                }
            }
            catch (Exception e)
            {
                throw new ECRException(e.Message);
            }
        }

        /// <summary>
        /// Serializes to JSON, logs the plaintext, then encrypts it. Because of PKCS7 padding, the
        /// ciphertext is always a multiple of 8 bytes.
        /// </summary>
        private byte[] GetCipheredRequest<T>(T request, byte operation)
        {
            try
            {
                byte[] key = GetKey(operation);
                TripleDES tDES = TripleDES.Create();
                tDES.Key = key;
                tDES.Mode = CipherMode.ECB;
                tDES.Padding = PaddingMode.PKCS7;
                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    ser.WriteObject(memoryStream, request);
                    // Rewinds to the start so the following Read copies the whole serialized JSON
                    // into the buffer.
                    memoryStream.Seek(0, SeekOrigin.Begin);
                    WriteJsonToFile(memoryStream.ToArray(), operation);
                    int length = (int)memoryStream.Length;
                    byte[] bytes = new byte[length];
                    memoryStream.Read(bytes, 0, bytes.Length);
                    return tDES.CreateEncryptor().TransformFinalBlock(bytes, 0, bytes.Length);
                }
            }
            catch (Exception e)
            {
                throw new ECRException(e.Message);
            }
        }

        /// <summary>
        /// Listing and login are the only operations encrypted with the password-derived key; all
        /// others use the session key.
        /// </summary>
        private byte[] GetKey(byte operation)
        {
            if (operation == OP_LIST_OPS_AND_DEPS || operation == OP_OPS_LOGIN)
            {
                return _passwordKey;
            }

            return _sessionKey;
        }

        /// <summary>
        /// Appends one entry per request to the daily log file. Login and listing payloads, which
        /// contain the password, are replaced with a placeholder. Login entries get a start banner
        /// and logout entries an end banner.
        /// </summary>
        private void WriteJsonToFile(byte[] data, byte operation)
        {
            string path = GetLogFilePath();
            string jsonStr = operation == OP_OPS_LOGIN || operation == OP_LIST_OPS_AND_DEPS
                ? "{credentials omitted}" + Environment.NewLine
                : Encoding.UTF8.GetString(data) + Environment.NewLine;
            File.AppendAllText(path, AddFooter(AddHeader(jsonStr, operation), operation));
        }

        private string AddHeader(string text, byte operation)
        {
            string startHeader = "";
            string doubleEnter = Environment.NewLine + Environment.NewLine;
            if (operation == OP_OPS_LOGIN)
            {
                startHeader = $"{doubleEnter}*** Process Start ***,  Start Date - {DateTime.Now}{doubleEnter}";
            }

            return startHeader + text;
        }

        private string AddFooter(string text, byte operation)
        {
            string doubleEnter = Environment.NewLine + Environment.NewLine;
            string processEnd = "";

            if (operation == OP_OPS_LOGOUT)
            {
                processEnd = $"{Environment.NewLine}*** Process End ***, End Date - {DateTime.Now}{doubleEnter}";
            }

            return text + processEnd;
        }


        /// <summary>
        /// Creates the "ECR logs" folder under the temp path on first use.
        /// </summary>
        private static string GetLogDirectory()
        {
            String directory = Path.Combine(Path.GetTempPath(), "ECR logs");

            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            return directory;
        }

        internal static string GetLogFilePath()
        {
            // One file per local day, named with the day, month and four-digit year in ddMMyyyy
            // order, so requests from the same day share a file.
            var filename = $"ECRRequests {DateTime.Now:ddMMyyyy}.txt";
            return Path.Combine(GetLogDirectory(), filename);
        }

        /// <summary>
        /// The body must be a whole number of 8-byte blocks with valid padding; otherwise
        /// decryption throws and surfaces as ECRException.
        /// </summary>
        private byte[] ReadCipheredResponse(byte[] responseBytes, byte operation)
        {
            try
            {
                byte[] key = GetKey(operation);
                TripleDES tDES = TripleDES.Create();
                tDES.Key = key;
                tDES.Mode = CipherMode.ECB;
                tDES.Padding = PaddingMode.PKCS7;
                return tDES.CreateDecryptor().TransformFinalBlock(responseBytes, 0, responseBytes.Length);
            }
            catch (Exception e)
            {
                throw new ECRException(e.Message);
            }
        }

        private byte[] SendAndReceive(byte[] buffer)
            => AsyncHelper.RunSync(() => SendAndReceiveAsync(buffer));

        /// <summary>
        /// Writes the frame, flushes, then reads an 11-byte reply header. Bytes 5 to 6 hold the
        /// status and bytes 7 to 8 the body length, both big-endian. Any status other than 200
        /// throws ECRException carrying that code.
        /// </summary>
        private async Task<byte[]> SendAndReceiveAsync(byte[] buffer, CancellationToken cancellationToken = default)
        {
            try
            {
                await _networkStream.WriteAsync(buffer, cancellationToken);
                await _networkStream.FlushAsync(cancellationToken);
                byte[] Header = new byte[11];
                if (!(_networkStream.CanRead))
                    throw new ECRException("Can't read from NetworkStream");
                await _networkStream.ReadAsync(Header, cancellationToken);
                // Swaps the two status bytes in place so BitConverter reads them as big-endian on
                // a little-endian host; for example, 0x00 0xC8 becomes 200.
                Array.Reverse(Header, 5, 2);
                int statusCode = BitConverter.ToInt16(Header, 5);
                if (statusCode != 200)
                {
                    throw new ECRException(statusCode);
                }

                Array.Reverse(Header, 7, 2);
                // The length bytes are swapped the same way; a value of 0 or less means no body is
                // read.
                int contentLength = BitConverter.ToInt16(Header, 7);
                // With no body, a single zero byte is returned instead of an empty array.
                byte[] Response = new byte[1];
                if (contentLength > 0)
                {
                    Response = new byte[contentLength];
                    if (!(_networkStream.CanRead))
                        throw new ECRException("Can't read from NetworkStream");

                    // ReadExactlyAsync keeps reading until contentLength bytes have arrived,
                    // because the body may come in several segments.
                    await _networkStream.ReadExactlyAsync(Response, cancellationToken);
                }

                return Response;
            }
            catch (TaskCanceledException)
            {
                // Cancellations and ECRExceptions already raised above pass through unchanged;
                // only other failures are wrapped.
                throw;
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (ECRException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ECRException(exception.Message);
            }
        }
    }
}

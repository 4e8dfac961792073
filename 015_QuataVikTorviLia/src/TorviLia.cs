using System;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace QuataVik.TorviLia
{
    public sealed class TorviLia: IDisposable
    {
        private readonly ClientWebSocket _socket;

        private readonly CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// The constructor takes a terminalIP as a parameter, which is the IP address and port number to connect to. The Connect method is called to establish the WebSocket connection.
        /// </summary>
        // <param name="terminalIP">The IP of the Ixvotra pay terminal</param>
        public TorviLia(string terminalIP)
        {
            _socket = new ClientWebSocket();
            _cancellationTokenSource = new CancellationTokenSource();
            Connect(terminalIP);            
        }

        /// <summary>
        /// This method is used to establish a WebSocket connection to the specified terminal address. It uses the AsyncHelper class to run the ConnectAsync method synchronously.
        /// </summary>
        // <param name="terminalAddress">The IP of the Ixvotra pay terminal</param>
        private void Connect(string terminalAddress)
        {
            AsyncHelper.RunSync(async () => await ConnectAsync(terminalAddress));
        }

        /// <summary>
        /// This method establishes a WebSocket connection to the specified terminal address asynchronously.
        /// </summary>
        /// <param name="terminalAddress">The IP of the Ixvotra pay terminal</param>
        private async Task ConnectAsync(string terminalAddress)
        {
            await _socket.ConnectAsync(new Uri($"ws://{terminalAddress}"), _cancellationTokenSource.Token);
        }

        /// <summary>
        /// This method is a part of the IDisposable interface implementation and is called to release unmanaged resources, specifically the WebSocket and CancellationTokenSource objects.
        /// </summary>
        public void Dispose()
        {
            _socket?.Dispose();
            _cancellationTokenSource?.Dispose();
        }

        /// <summary>
        /// This method configures the cancellation token to cancel after a specified timeout. If the timeout is less than 10 seconds, it sets the timeout to 10 seconds.
        /// </summary>
        /// <param name="timeOut">Timeout in seconds</param>
        private void ConfigureCancellationToken(long timeOut)
        {
            if (timeOut < 10)
            {
                timeOut = 10;
            }
            _cancellationTokenSource.CancelAfter(TimeSpan.FromSeconds(timeOut));
        }

        /// <summary>
        /// This method sends a request over the WebSocket and waits for a response asynchronously. It checks if the response indicates success and if the operation types match, throwing exceptions otherwise.
        /// </summary>
        /// <param name="request">Object of type RequestResponseModel</param>
        /// <returns>Object of type RequestResponseModel</returns>
        /// <exception cref="TorviLiaException">Occurs when the response is not successful (responseData.result = false) or when the operation types don't match</exception>
        private async Task<RequestResponseModel> SendRequestAndGetResponseAsync(RequestResponseModel request)
        {
            await BuildAndSendRequestAsync(request);
            
            RequestResponseModel responseData = await WaitAndGetResponseAsync();

            if (!responseData.result)
            {           
                throw new TorviLiaException(responseData);
            }
            
            if (responseData.operation != request.operation)
            {
                throw new TorviLiaException("Operation type don't match");
            }
            return responseData;
        }

        /// <summary>
        /// This method waits for a response asynchronously. If the response operation is "wait", it reconfigures the cancellationToken and waits for response within the cancellation deadline   
        /// </summary>
        /// <returns>Object of type RequestResponseModel</returns> 
        private async Task<RequestResponseModel> WaitAndGetResponseAsync()
        {
            
            RequestResponseModel transaction;
            do
            {
                transaction = JsonSerializer.Deserialize<RequestResponseModel>(await GetResponseAsync(), JsonSerializerOptions);

                if (transaction.operation != Constants.ManagingOperationType.wait)
                {
                    break;
                }

                ConfigureCancellationToken(transaction.timeout);

            } while (!_cancellationTokenSource.IsCancellationRequested);
        
            return transaction;
            
        }

        /// <summary>
        /// This method asynchronously receives data over the WebSocket until the end of the message. It writes the received data to a memory stream and returns the data as a UTF8 encoded string.
        /// </summary>
        /// <returns>Response received from Ixvotra Pay terminal. Expected to be in JSON format and serialize-able to RequestResponseModel</returns> 
        private async Task<string> GetResponseAsync()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                WebSocketReceiveResult result;
                do
                {
                    var messageBuffer = WebSocket.CreateClientBuffer(256, 16);
                    result = await _socket.ReceiveAsync(messageBuffer, _cancellationTokenSource.Token);

                    ms.Write(messageBuffer.Array ?? Array.Empty<byte>(), messageBuffer.Offset, result.Count);
                } while (!result.EndOfMessage);

                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        /// <summary>
        /// This method builds and sends a request over the WebSocket connection asynchronously.
        /// </summary>
        /// <param name="request">Object of type RequestResponseModel</param>
        private async Task BuildAndSendRequestAsync(RequestResponseModel request)
        {
            var requestMessageString = JsonSerializer.Serialize(request, JsonSerializerOptions);
            var requestBytes = Encoding.UTF8.GetBytes(requestMessageString);
            var requestMessageSegment = new ArraySegment<byte>(requestBytes);
            await _socket.SendAsync(requestMessageSegment, WebSocketMessageType.Text, true, _cancellationTokenSource.Token);
        }

        /// <summary>
        /// This method requests the record of a transaction from the terminal.
        /// </summary>
        // <param name="crn">Check reference number of the transaction</param>
        // <returns>Response received from Ixvotra Pay terminal, deserialized to RequestResponseModel</returns> 
        // <exception cref="TorviLiaException">The operation was not successful. Contains parameter from Ixvotra Pay terminal if the service is available</exception>
        public RequestResponseModel GetRecord(long crn = 0) =>
            AsyncHelper.RunSync(async () => await GetRecordAsync(crn));
        public async Task<RequestResponseModel> GetRecordAsync(long crn = 0)
        {
            var transaction = new RequestResponseModel()
            {
                operation = Constants.AdministrativeOperationType.getRecord,
                CRN = crn
            };

            return await SendRequestAndGetResponseAsync(transaction);
        }
        
        public RequestResponseModel Report(Constants.FunctionCodes functionCode) =>
            AsyncHelper.RunSync(async () => await ReportAsync(functionCode));
        public async Task<RequestResponseModel> ReportAsync(Constants.FunctionCodes functionCode)
        {
            var transaction = new RequestResponseModel()
            {
                operation = Constants.AdministrativeOperationType.report,
                functionCode = (long)functionCode
            };

            return await SendRequestAndGetResponseAsync(transaction);
        }

        public RequestResponseModel Test() =>
            AsyncHelper.RunSync(TestAsync);
        public async Task<RequestResponseModel> TestAsync()
        {
            var transaction = new RequestResponseModel()
            {
                operation = Constants.AdministrativeOperationType.test
            };

            return await SendRequestAndGetResponseAsync(transaction);
        }

        public RequestResponseModel Ping() =>
            AsyncHelper.RunSync(PingAsync);
        public async Task<RequestResponseModel> PingAsync()
        {
            var transaction = new RequestResponseModel()
            {
                operation = Constants.AdministrativeOperationType.ping
            };

            return await SendRequestAndGetResponseAsync(transaction);
        }

        public RequestResponseModel GetMerchantList() =>
            AsyncHelper.RunSync(GetMerchantListAsync);
        public async Task<RequestResponseModel> GetMerchantListAsync()
        {
            var transaction = new RequestResponseModel()
            {
                operation = Constants.AdministrativeOperationType.getMerchantList
            };

            return await SendRequestAndGetResponseAsync(transaction);
        }


        public RequestResponseModel Purchase(decimal amount) =>
            AsyncHelper.RunSync(async () => await PurchaseAsync(amount));
    

        /// <summary>
        /// This async method initiates a purchase transaction.
        /// </summary>
        /// <param name="amount">Value with at most 2 decimals representing the desired amount for the transaction</param>
        /// <returns>Response received from Ixvotra Pay terminal, deserialized to RequestResponseModel</returns> 
        /// <exception cref="TorviLiaException">The operation was not successful. Contains parameter from Ixvotra Pay terminal if the service is available</exception>
        public async Task<RequestResponseModel> PurchaseAsync(decimal amount)
        {

            var transaction = new RequestResponseModel()
            {
                operation = Constants.FinancialOperationType.sale,
                amount = Helpers.ExchangeToCoins(amount),
                CRN = Helpers.GenerateCRN(),
                currency = Constants.amdISONumeric
            };

            return await SendRequestAndGetResponseAsync(transaction);
        }

  
        public RequestResponseModel Refund(decimal amount, string rrn) =>
            AsyncHelper.RunSync(async () => await RefundAsync(amount, rrn));
        /// <summary>
        /// This method initiates a financial refund operation.
        /// </summary>
        /// <param name="amount">Value with at most 2 decimals representing the desired amount for the transaction</param>
        /// <param name="rrn">Retrieval Reference Number of the transaction to be refunded</param>
        /// <returns>Response received from Ixvotra Pay terminal, deserialized to RequestResponseModel</returns> 
        /// <exception cref="TorviLiaException">The operation was not successful. Contains parameter from Ixvotra Pay terminal if the service is available</exception>
        public async Task<RequestResponseModel> RefundAsync(decimal amount, string rrn)
        {
            var transaction = new RequestResponseModel()
            {
                operation = Constants.FinancialOperationType.refund,
                amount = Helpers.ExchangeToCoins(amount),
                rrn = rrn,
                CRN = Helpers.GenerateCRN(),
                currency = Constants.amdISONumeric
            };

            return await SendRequestAndGetResponseAsync(transaction);
        }


        public RequestResponseModel CancelLastOperation(long crn) =>
            AsyncHelper.RunSync(async () => await CancelLastOperationAsync(crn));
        /// <summary>
        /// This method initiates a void operation for the financial transaction with the given check reference number.
        /// </summary>
        /// <param name="crn">Check reference number of the transaction to be cancelled</param>
        /// <returns>Response received from Ixvotra Pay terminal, deserialized to RequestResponseModel</returns> 
        /// <exception cref="TorviLiaException">The operation was not successful. Contains parameter from Ixvotra Pay terminal if the service is available</exception>
        public async Task<RequestResponseModel> CancelLastOperationAsync(long crn)
        {
            var transaction = new RequestResponseModel()
            {
                operation = Constants.FinancialOperationType.@void,
                CRN = crn
            };

            return await SendRequestAndGetResponseAsync(transaction);
        }

        public RequestResponseModel Settlement() =>
            AsyncHelper.RunSync(SettlementAsync);
        /// <summary>
        /// This method is used to perform a day close operation for the current reconciliation date.
        /// </summary>
        /// <returns>Response received from Ixvotra Pay terminal, deserialized to RequestResponseModel</returns> 
        /// <exception cref="TorviLiaException">The operation was not successful. Contains parameter from Ixvotra Pay terminal if the service is available</exception>
        public async Task<RequestResponseModel> SettlementAsync()
        {
            var transaction = new RequestResponseModel()
            {
                operation = Constants.FinancialOperationType.settlement,
                CRN = Helpers.GenerateCRN()
            };

            return await SendRequestAndGetResponseAsync(transaction);
        }

        public RequestResponseModel CashWithdrawal(decimal amount) =>
            AsyncHelper.RunSync(async () => await CashWithdrawalAsync(amount));
        /// <summary>
        /// This method is used to initiate a cash withdrawal operation.
        /// </summary>
        /// <param name="amount">Dram value with at most 2 decimals. The integral part represents drams, the decimal part represents coins (1/100 of a dram)</param>
        /// <returns>Response received from Ixvotra Pay terminal, deserialized to RequestResponseModel</returns> 
        /// <exception cref="TorviLiaException">The operation was not successful. Contains parameter from Ixvotra Pay terminal if the service is available</exception>
        public async Task<RequestResponseModel> CashWithdrawalAsync(decimal amount)
        {
            var transaction = new RequestResponseModel()
            {
                operation = Constants.FinancialOperationType.cash,
                amount = Helpers.ExchangeToCoins(amount),
                CRN = Helpers.GenerateCRN(),
                currency = Constants.amdISONumeric
            };

            return await SendRequestAndGetResponseAsync(transaction);
        }
      

        public RequestResponseModel SaleWithCashWithdrawal(decimal saleAmount, decimal cashBackAmount) =>
            AsyncHelper.RunSync(async () => await CashWithdrawalAsync(saleAmount, cashBackAmount));
        /// <summary>
        /// This method is used to initiate a Sale with cashback operation.
        /// </summary>
        /// <returns>Response received from Ixvotra Pay terminal, deserialized to RequestResponseModel</returns> 
        /// <exception cref="TorviLiaException">The operation was not successful. Contains parameter from Ixvotra Pay terminal if the service is available</exception>
        public async Task<RequestResponseModel> CashWithdrawalAsync(decimal saleAmount, decimal cashBackAmount)
        {
            var transaction = new RequestResponseModel()
            {
                operation = Constants.FinancialOperationType.saleCash,
                amount = Helpers.ExchangeToCoins(saleAmount),
                amountCashback = Helpers.ExchangeToCoins(cashBackAmount),
                CRN = Helpers.GenerateCRN(),
                currency = Constants.amdISONumeric
            };

            return await SendRequestAndGetResponseAsync(transaction);
        }

        private static JsonSerializerOptions JsonSerializerOptions { get; } = new JsonSerializerOptions()
        {
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingDefault
        };
    }
}

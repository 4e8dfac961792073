using QuataVik.SME.Client.Job;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Job;
using QuataVik.SME.Common.Models.UIRequests;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace QuataVik.SME.Client.DPR.EventArgs
{
    /// <summary>
    /// Класс для получения результатов выполнения длительных операций, 
    /// которые выполняются в отдельном процессе на сервере.
    /// Например, печать больших отчетов, формирование xml-выгрузок и т.д.
    /// </summary>
    public class DataProcessingRequest
    {
        /// <summary>
        /// Set only through the IsCanceled setter when cancellation is supported, or
        /// unconditionally by StopExecutionAsync.
        /// </summary>
        private bool isCanceled;   
        private bool enqueued;   
        private bool showError;
        private DPRType type;
        private string name;
        private bool enableUIRequest;
        private int retryAttempts;
        private int retryInterval;
        private string error;
        private bool restError;
        private DPRProgress progress;
        private DPRJobEnqueueResponse dprInfo;
        private readonly DataProcessingRequestRoutes dprRoutes;

        /// <summary>
        /// Наименование длительной операции
        /// </summary>
        public string Name => name;

        /// <summary>
        /// Тип длительной операции
        /// </summary>
        public DPRType Type => type;

        /// <summary>
        /// Вернет true, если пользователь отменил длительную операцию, т.е. попросил прервать выполнение
        /// </summary>
        public bool IsCanceled 
        {
            // Reads the enqueued job info, so this throws before a successful enqueue, like the
            // other status properties.
            get 
            {
                return IsCancelationSupported && isCanceled;
            } 
            set 
            {
                // A value set while the job does not support cancellation is dropped silently.
                if (IsCancelationSupported)
                    isCanceled = value;
            }
        }

        /// <summary>
        /// Вернет true, если при выполнении длительной операции возникла ошибка
        /// </summary>
        public bool IsFailed
        {
            get
            {
                CheckIsEnqueued();
                // Stays false until the first progress refresh has stored a state.
                return progress != null && progress.State == JobState.Failed;
            }
        }

        /// <summary>
        /// Вернет true, если длительная операция закончена
        /// </summary>
        public bool IsCompleted
        {
            get
            {
                CheckIsEnqueued();
                // A job counts as finished in either terminal state. Check IsFailed to tell the
                // two apart.
                return progress != null && (progress.State == JobState.Failed || progress.State == JobState.Finished);
            }
        }

        /// <summary>
        /// Указывает, надо ли отображать сообщение об ошибки или нет
        /// </summary>
        public bool IsShowError 
        {
            get
            {
                CheckIsEnqueued();
                return showError;
            }
        }

        /// <summary>
        /// Указывает, поддерживается ли возможность остановки выполнения
        /// </summary>
        public bool IsCancelationSupported 
        {
            get 
            {
                CheckIsEnqueued();
                return dprInfo.Info.IsCancellationSupported;
            } 
        }

        /// <summary>
        /// Возвращает True, если произошла ошибка веб-службы, а не ошибка в выполнении логики длительной операции
        /// </summary>
        public bool IsRestError
        {
            get
            {
                CheckIsEnqueued();
                return restError;
            }
        }
        
        /// <summary>
        /// Возвращает текст ошибки, произошедшей при выполнении длительной операции
        /// </summary>
        public string ErrorText
        {
            get
            {
                CheckIsEnqueued();
                return error;
            }
        }

        /// <summary>
        /// Возвращает информацию о поставленной в очередь длительной операции
        /// </summary>
        public DPRJobEnqueueResponse Info => dprInfo;

        /// <summary>
        /// Возвращает объект исключения, произошедшего при выполнении длительной операции
        /// </summary>
        public ApiException Exception { get; private set; }

        /// <summary>
        /// Nothing is sent here. Call Enqueue or EnqueueAsync before reading any status property.
        /// </summary>
        public DataProcessingRequest(ApiClient apiClient)
        {
            this.dprRoutes = new DataProcessingRequestRoutes(apiClient);
        }

        /// <summary>
        /// Формирует и отправляет запрос на выполнение длительной операции
        /// </summary>
        public async Task EnqueueAsync<T>(DPRType type, string name, bool enableUIRequest, T request, int retryAttempts = 1, int retryInterval = 0, Dictionary<int, UIRequestResultBase> uiResponse = null, CancellationToken cancellationToken = default)
        {
            this.type = type;
            this.name = name;
            this.enableUIRequest = enableUIRequest;

            var enqueueRequest = new JobDPRRequest()
            {
                Request = JsonSerializer.SerializeToElement(request, JsonSerializerFactory.JsonOptions),
                UIResponse = uiResponse
            };

            // The enqueued flag is set only after the server accepts the job. If this call throws,
            // the object stays not enqueued and the status properties keep throwing.
            dprInfo = await dprRoutes.EnqueueAsync(this.type, this.name, this.enableUIRequest, enqueueRequest, cancellationToken);
            enqueued = true;
            // Every new enqueue resets error display to on. A later ApiException may turn it off
            // in GetResultAsync.
            showError = true;
            // The retry settings are stored only after a successful enqueue. They are read by
            // every later RefreshProgressAsync call.
            this.retryAttempts = retryAttempts;
            this.retryInterval = retryInterval;
        }

        /// <summary>
        /// Формирует и отправляет запрос на выполнение длительной операции
        /// </summary>
        public void Enqueue<T>(DPRType type, string name, bool enableUIRequest, T request, int retryAttempts = 1, int retryInterval = 0, Dictionary<int, UIRequestResultBase> uiResponse = null)
        {
            AsyncHelper.RunSync(async () => await EnqueueAsync(type, name, enableUIRequest, request, retryAttempts, retryInterval, uiResponse));
        }

        /// <summary>
        /// Асинхронно получает результат выполнения длительной операции
        /// </summary>
        public async Task<T> GetResultAsync<T>(bool delete = true, CancellationToken cancellationToken = default)
        {
            try
            {
                // The iteration counter is passed by ref, so the helper can change the polling
                // delay as the loop goes on.
                int iteration = 1;
                CheckIsEnqueued();
                do
                {
                    // The delay runs after every refresh, including the one that reports
                    // completion.
                    await RefreshProgressAsync(cancellationToken);
                    await Task.Delay(ProgressHelper.GetDelayTimeForProgress(ref iteration), cancellationToken);
                } while (!IsCompleted);

                // With delete left true, the result is requested with removal, so it cannot be
                // read a second time.
                return await dprRoutes.GetResultAsync<T>(dprInfo.Id, delete, cancellationToken);
            }
            catch (Exception ex)
            {
                // Errors are turned into a default result only when the job itself has reported
                // Failed. Web errors or cancellations during polling are rethrown.
                if (IsFailed)
                {
                    error = ex.Message;
                    if (ex is ApiException apiex)
                    {
                        Exception = apiex;
                        // The ApiException decides whether the error is shown and whether it came
                        // from the web service rather than the job logic.
                        showError = apiex.Visible;
                        restError = apiex.IsRestException;
                    }
                    return default;
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Синхронно получает результат выполнения длительной операции
        /// </summary>
        public T GetResult<T>(bool delete = true)
        {
            return AsyncHelper.RunSync(async () => await GetResultAsync<T>(delete));
        }

        /// <summary>
        /// Запрашивает у сервера и обновляет прогресс выполнения длительной операции
        /// </summary>
        public async Task<DPRProgress> RefreshProgressAsync(CancellationToken cancellationToken = default)
        {
            // retryAttempts counts extra tries after the first one. With the default of 1, the
            // server is asked at most twice: the first failure waits retryInterval ms, and a
            // second failure is rethrown.
            int attemptNumber = retryAttempts;
            CheckIsEnqueued();
                        
            do
            {
                try
                {
                    progress = await dprRoutes.GetProgressAsync(dprInfo.Id, cancellationToken);                    
                    break;
                }
                catch (Exception e)
                {
                    // The last allowed failure is rethrown to the caller. Earlier failures wait
                    // retryInterval milliseconds before the next try.
                    if (attemptNumber == 0)
                        throw e;
                    else
                        await Task.Delay(retryInterval, cancellationToken);
                }
            }
            while (attemptNumber-- > 0);

            // Returns the stored progress, which is also what IsFailed and IsCompleted read.
            return progress;
        }

        /// <summary>
        /// Синхронно запрашивает у сервера и обновляет прогресс выполнения длительной операции
        /// </summary>
        public void RefreshProgress()
        {
            AsyncHelper.RunSync(async () => await RefreshProgressAsync());
        }

        /// <summary>
        /// Отправляет запрос на остановку выполнения длительной операции
        /// </summary>
        public async Task StopExecutionAsync(CancellationToken cancellationToken = default)
        {
            // The flag is set before the enqueued check, bypassing the support check in the
            // setter. So stopping before enqueue just marks the request as canceled and sends
            // nothing.
            isCanceled = true;
            if (!enqueued)
                return;
            await dprRoutes.StopAsync(dprInfo.Id, cancellationToken);
        }

        /// <summary>
        /// Синхронно отправляет запрос на остановку выполнения длительной операции
        /// </summary>
        public void StopExecution()
        {
            AsyncHelper.RunSync(async () => await StopExecutionAsync());
        }

        /// <summary>
        /// Guard for every member that needs the server job id or state.
        /// </summary>
        private void CheckIsEnqueued()
        {
            if (!enqueued)
                throw new Exception(Resources.NotSentExecuting);
        }
    }
}

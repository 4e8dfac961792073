using QuataVik.SME.Common.Models.Job;
using System;

namespace QuataVik.SME.Client.DPR.EventArgs
{
    /// <summary>
    /// Прототип события обновления информации о ходе выполнения длительной операции
    /// </summary>
    public class DataProcessingRequestProgressEventArgs
    {
        /// <summary>
        /// Вызвать метод отменяет выполнение длительной операции
        /// </summary>
        public Action Cancel { get; internal set; }

        /// <summary>
        /// Snapshot of job progress given to the handler. Cancel is assigned only from inside the
        /// assembly.
        /// </summary>
        public DPRProgress Progress { get; set; }
    }
}

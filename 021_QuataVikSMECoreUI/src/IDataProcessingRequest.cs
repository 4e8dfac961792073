/*
 * Declares a row-processed callback delegate and a generic result-phase contract. Its Process
 * method receives a result, a Func<bool> callback and a progress window Dispatcher, alongside
 * Total, Row and Caption.
 */
using QuataVik.SME.Common;
using System;
using System.Windows.Threading;


namespace QuataVik.SME.Core.UI
{
    public delegate void RowProcessedCallback(RowProcessedCallbackArgs args);
}

namespace QuataVik.SME.Core.UI.DPR
{
public interface IDataProcessingRequestProcessResultPhase<R>
{
        int Total { get; }
        int Row { get; }
        bool DisableCancel { get; }
        string Caption { get; }
        void Process(R result, Func<bool> updatePhaseAndGetCancellationStatus, Dispatcher progressWindowDispatcher);
    }
}

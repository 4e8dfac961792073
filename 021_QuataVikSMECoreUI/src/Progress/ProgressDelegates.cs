/*
 * Delegate types for progress work; the row-generic ones require R to derive from ExtendableRow
 * and have a parameterless constructor.
 */
using System.ComponentModel;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Job;

namespace QuataVik.SME.Core.UI.Progress
{
    /// <summary>
    /// Same signature as DoWorkEventHandler but a distinct type, so the two delegates do not
    /// convert into each other.
    /// </summary>
    public delegate void BackgroundWorkerDoWorkEventHandler(object sender, DoWorkEventArgs e);

    public delegate DPProgressPhase PrepareProcessingDataPhaseEventHandler<R>(object sender, PrepareProcessingDataPhaseArgs<R> e) where R : ExtendableRow, new();

    public delegate void ProcessDataProviderEventHandler<R>(object sender, ProcessDataProviderEventArgs<R> e) where R : ExtendableRow, new();

    /// <summary>
    /// Extra arguments arrive as an object array, empty when none are passed.
    /// </summary>
    public delegate void ProcessItem<T>(T item, params object[] parameters);
}

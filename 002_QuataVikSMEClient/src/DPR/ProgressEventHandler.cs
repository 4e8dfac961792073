/*
 * Declares the handler signature for events that report progress through
 * DataProcessingRequestProgressEventArgs.
 */
using QuataVik.SME.Client.DPR.EventArgs;

namespace QuataVik.SME.Client.DPR;

public delegate void ProgressEventHandler(object sender, DataProcessingRequestProgressEventArgs e);

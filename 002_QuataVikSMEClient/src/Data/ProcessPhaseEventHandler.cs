/*
 * Declares the handler signature for events that carry ProcessPhaseEventArgs.
 */
namespace QuataVik.SME.Client.Data;

public delegate void ProcessPhaseEventHandler(object sender, ProcessPhaseEventArgs e);

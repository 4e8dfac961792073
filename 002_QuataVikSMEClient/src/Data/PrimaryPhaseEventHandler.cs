/*
 * Declares the handler signature for events that carry PrimaryPhaseEventArgs.
 */
namespace QuataVik.SME.Client.Data;

public delegate void PrimaryPhaseEventHandler(object sender,PrimaryPhaseEventArgs e);

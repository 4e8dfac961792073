/*
 * Handler signature for DataProviderProgressEventArgs; a separate delegate with the same name
 * exists in the DPR namespace.
 */
namespace QuataVik.SME.Client.Data;

public delegate void ProgressEventHandler(object sender,DataProviderProgressEventArgs e);

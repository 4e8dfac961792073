/*
 * Declares the handler signature for events that carry UIRequestEventArgs.
 */
namespace QuataVik.SME.Client.UIRequest;

public delegate void UIRequestEventHandler(object sender,UIRequestEventArgs e);

/*
 * Empty base class shared by MessageBoxInfo and CustomUIRequestInfo as UI request sources.
 */
namespace QuataVik.SME.Common.Models.UIRequests;

public class UIRequestSourceBase { }

/*
 * Callback that receives a count and can hand a cancel flag back through its ref parameter.
 */
namespace QuataVik.TaxService;

public delegate void Transferred(int Count, ref bool cancel);

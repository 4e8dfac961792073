namespace QuataVik.SME.Trade.Common.Parameters
{
}

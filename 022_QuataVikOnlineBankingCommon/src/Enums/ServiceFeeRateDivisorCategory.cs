/*
 * Period categories whose int values are day counts: Weekly 7, Monthly 30, Yearly 365.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum ServiceFeeRateDivisorCategory
    {
        NotSet = 0,
        
        Daily = 1,  
        
        Weekly = 7,  
        
        Monthly = 30,  
        
        Yearly = 365,
    }
}

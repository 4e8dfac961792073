/*
 * Transaction interface as a byte; All takes 255, the largest byte value, away from 0–2.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum TransactionSystemType : byte
    {
        NotSet,

        WebSite,

        MobileApplication,

        /// <summary> Все интерфейсы </summary>
        All = 255
    }
}

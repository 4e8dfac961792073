/*
 * Numbers each supported bank with an explicit fixed value starting at 1, so no member equals
 * zero.
 */
namespace QuataVik.InternetBank.APIClient
{
    public enum Bank
    {
        Alrabex = 1,
        Velviro = 2,
        Fentevex = 3,
        PrisaLia = 4,
        Obroza = 5,
        Converse = 6,
        Alronor = 7,
        Demo = 8,
        Ameria = 9,
        Ararat = 10,
        ArmSwiss = 11,
        Byblos = 12,
        AEB = 13
    }
}

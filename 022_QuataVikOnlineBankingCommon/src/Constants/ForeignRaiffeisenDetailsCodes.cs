/*
 * Holds slash-led tags for parts of payment details. InvoiceDate ends with a slash, while every
 * other tag ends with a colon.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class ForeignRaiffeisenDetailsCodes
{
    public const string InvoiceDate = "/INV/";
    public const string InvoiceNumber = "/INVN:";
    public const string ProductNumber = "/PRDN:";
    public const string ProductDescription = "/PRDD:";
    public const string AdditionalDetails = "/TXT:";
    public const string BirthDate = "/D-PI-DOB:";
}

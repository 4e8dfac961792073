/*
 * Holds two-digit string codes, 01 to 16, for identity document kinds. The leading zero makes
 * these text values, and parsing them to int would turn 01 into 1 and break matching against
 * stored codes. Compare them as strings only.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class IdentificationDocumentType
{
    public const string RANonBiometricPassport = "01";
    public const string MilitaryCard = "02";
    public const string TemporaryIdentityDocument = "03";
    public const string BirthCertificate = "04";
    public const string RefugeeCertificate = "05";
    public const string TravelDocument = "06";
    public const string ForeignPassport = "07";
    public const string InternationallyRecognizedIdentityDocuments = "08";
    public const string RASpecialPassport = "09";
    public const string ResidenceCard = "10";
    public const string Other = "11";
    public const string RAIDCard = "12";
    public const string RABiometricPassport = "13";
    public const string RAReturnCertificate = "14";
    public const string TemporaryResidenceCard = "15";
    public const string TemporaryAsylumCertificate = "16";
}

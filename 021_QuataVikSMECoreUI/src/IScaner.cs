/*
 * Two single-method interfaces that receive scanner or card-reader data as text.
 */
namespace QuataVik.SME.Core.UI
{
    public interface IScanable
    {
        void OnScanner(string scannerData);
    }

    public interface IMagneticCardReadable
    {
        void OnMagneticCardReader(string cardData);
    }
}

/*
 * Exposes a row's document Guid and its short document type.
 */
namespace QuataVik.SME.Common.Models;

public interface IRowWithISN{
        Guid GetDocISN();

        short GetDocType();
}

namespace QuataVik.TaxService.Models
{
    // Request bodies of the leasing and services clients: the same JSON as the anonymous
    // { id }, { invoiceId } and { serialNumber } objects the other clients send.
    public class SellerTinRequestAndGuid<T>
    {
        public SellerTinRequestAndGuid(T id)
        {
            Id = id;
        }

        public T Id { get; set; }
    }

    public class SellerTinRequestAndInvoiceId<T>
    {
        public SellerTinRequestAndInvoiceId(T invoiceId)
        {
            InvoiceId = invoiceId;
        }

        public T InvoiceId { get; set; }
    }

    public class SerialNumberRequest<T>
    {
        public SerialNumberRequest(T serialNumber)
        {
            SerialNumber = serialNumber;
        }

        public T SerialNumber { get; set; }
    }
}

/*
 * Defines two import and export sources for the tax service, a direct web connection and a file,
 * both captioned under the e-invoicing resource text.
 */
using Ardalis.SmartEnum;
using QuataVik.SME.Common.Enums;

namespace QuataVik.SME.Common.SmartEnums
{
    [SmartEnumProviderSupport(1, "ImportExportSources")]
    public class TaxServiceSourceTypeSE : ASSmartEnum<TaxServiceSourceTypeSE, short>
    {
        /// <summary>
        /// The byte parameter widens to the short value type, which limits values to 0 through 255.
        /// Because the constructor is protected, only this type and its subclasses create
        /// instances.
        /// </summary>
        protected TaxServiceSourceTypeSE(string name, byte value, Func<string> caption) : base(name, value, caption)
        {
        }

        public static readonly TaxServiceSourceTypeSE EInvoicing = new(
            nameof(EInvoicing),
            (byte)TaxServiceSourceType.EInvoicing,
            () => Resources.EInvoicing + " " + Resources.DirectConnectionWEB
        );
        public static readonly TaxServiceSourceTypeSE File = new(
            nameof(File),
            (byte)TaxServiceSourceType.File,
            () => Resources.EInvoicing + $" ({Resources.File})"
        );
    }
}

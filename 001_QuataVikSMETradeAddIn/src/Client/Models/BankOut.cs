/*
 * Same data as BankIn; only its type, written as the discriminator BankOut, differs.
 */
using System.Runtime.InteropServices;

namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    [Guid("C36704A9-2AE7-4F09-9B02-6EBBB00E8C14")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class BankOut : BankIn
    {
    }
}

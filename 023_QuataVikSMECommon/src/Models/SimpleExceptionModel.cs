/*
 * Reduces an error to a message and an optional ISN Guid.
 */
namespace QuataVik.SME.Common.Models;

public class SimpleExceptionModel
{
    public Guid? ISN { get; set; }

    public string Message { get; set; }
}

/*
 * Holds a single option, ShowExtensionBody, for requests that take parameters.
 */
namespace QuataVik.SME.Client.Data;

public class ExtendableParameter
{
    public bool ShowExtensionBody { get; set; }
}

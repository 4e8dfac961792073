/*
 * Asks for a tree definition by its name string.
 */
namespace QuataVik.SME.Common.Models;

public class TreeDefinitionRequestModel
{
    public string Name { get; set; }
}

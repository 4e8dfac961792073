/*
 * Warning text with detail lines. Details starts as a non-null list in either constructor, and a
 * null details argument becomes an empty list.
 */
namespace QuataVik.SME.Common.Models;

public class WarningModel
{
    public WarningModel()
    {
        Details = [];
    }

    public WarningModel(string message, List<string> details = null)
    {
        Message = message;

        Details = details ?? [];
    }

    public string Message { get; set; }

    public List<string> Details { get; set; }
}

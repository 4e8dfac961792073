/*
 * Stores, lists, renames and deletes layout rows, and returns a row's body. It checks rows by name
 * and caption through IsDeleteLayoutRow and ExistsLayoutRow.
 */
using QuataVik.SME.Common.Models.Layout;

namespace QuataVik.SME.Core.UI.Services;

public interface ILayoutService
{
    bool Store(LayoutRow layout);
    List<LayoutRow> GetList(string name);
    bool Delete(LayoutRow layout);
    bool EditCaption(LayoutRow layout, string newCaption);
    string GetBody(LayoutRow layout);
    bool IsDeleteLayoutRow(string name, string caption);
    bool ExistsLayoutRow(string name, string caption);
}

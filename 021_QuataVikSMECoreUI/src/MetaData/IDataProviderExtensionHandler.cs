/*
 * Hooks an extension into a data provider: it receives a row and parameters, is told before
 * loading whether rows are being updated, returns a bool per row from OnEachRow, can edit the
 * rows, and supplies conditional formatting and caption texts.
 */
using System.Collections;
using System.Collections.Generic;
using QuataVik.SME.Client.Data;

namespace QuataVik.SME.Core.UI.MetaData
{
    public interface IDataProviderExtensionHandler
    {
        void SetRow(ExtendableRow row);
        void SetParameters(Dictionary<string, object> parameters);
        void BeforeLoad(bool updateRows);
        bool OnEachRow();
        void EditRows(IEnumerable rows);
        List<AsFormatting> ConditionalFormatting();
        object InnerHandler { get; }
        string Caption();
        string CaptionToolTip();
    }
}

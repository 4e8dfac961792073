/*
 * A grid data view that lists complect parts, optionally narrowed to a single complect through
 * ComplectCode. The constructor wires the trade data provider, builds columns from it and
 * registers a ComplectCode parameter. ApplyParametersToDataProvider passes that code to the
 * provider. The caption and the column layout both change depending on whether a code is set. Add
 * and CreateCopy open a complect dialog bound to the parent panel.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Directory;
using DevExpress.Data;
using System.Text.Json;

namespace QuataVik.SME.Trade.UI.DataView
{
    [DataView(10032)]
    public class MTComplectsParts : TradeDirectoryDataView<MTComplectsPartsDataProvider.DataRow, MTComplectsPartsDataProvider.Param>
    {
        public override short DirectoryType => DirectoryTypeSE.MTComplectsPart;

        public override string HelpId => "Purchases_Lists_Productsandservicessublist_ComplectationList";

        public string ComplectCode { get; set; }

        public MTComplectsParts()
        {
            DataProvider = new MTComplectsPartsDataProvider(TradeSettings.CreateTradeClient());
            FillColumnsFromDataProvider();
            
            AddParameter(nameof(MTComplectsPartsDataProvider.Param.ComplectCode), Resources.Complect, string.Empty);
        }
        public override string Caption 
        {
            get 
            {
                // With no complect selected the plain base caption is returned; otherwise the
                // complect's material code and caption are appended, giving "Base, Code - Name".
                if (string.IsNullOrWhiteSpace(ComplectCode))
                    return base.Caption;
                
                var material = TradeSettings.TradeCacheService.Material.GetItem(ComplectCode);
                return $"{base.Caption}, {material.MTCode} - {material.Caption}";
            }
        }
        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);
            dvp.Set_ColumnVisible("MTDestID", false);
            // Destination code and caption columns are shown only in the unfiltered view, because
            // a filtered view has the same destination on every row.
            dvp.Set_ColumnVisible("MTDestCode", string.IsNullOrWhiteSpace(ComplectCode));
            dvp.Set_ColumnVisible("MTDestCaption", string.IsNullOrWhiteSpace(ComplectCode));
            dvp.Set_ColumnVisible("ItemType", false);
            dvp.Set_ColumnVisible("MTSourceID", false);
            dvp.Set_ColumnVisible("QntUnit", false);
            dvp.Set_ColumnVisible("VAT", false);

            // The default order, destination code then source code, applies only when the user has
            // not already sorted the grid.
            if (!dvp.IsSorted)
            {
                dvp.Set_ColumnSortOrder("MTDestCode", ColumnSortOrder.Ascending);
                dvp.Set_ColumnSortOrder("MTSourceCode", ColumnSortOrder.Ascending);
            }
        }
        protected override void ApplyParametersToDataProvider()
        {
            // Copies the view's ComplectCode into the provider parameters so the next load is
            // filtered by it.
            ParametersProvider.ComplectCode = ComplectCode;
        }
        public override void Add()
        {
            var focusedRow = (MTComplectsPartsDataProvider.DataRow)ParentViewPanel.FocusedRow();
            var flcr = new MTComplectsDialogWindow(Core.UI.DialogWindowMode.NewMode)
            {
                DVPId = ParentViewPanel.Id,
                IsFilteredComplect = !string.IsNullOrEmpty(ComplectCode)
            };
            // Prefills the complect code from the active filter, otherwise from the focused row's
            // destination code, otherwise an empty string when no row is focused.
            flcr.Directory.Code = !string.IsNullOrEmpty(ComplectCode) ? ComplectCode : focusedRow?.MTDestCode ?? "";
            flcr.ShowDialog();
        }
        public override void CreateCopy()
        {
            var key = GetKey(ParentViewPanel.FocusedRow());
            // The focused row's key is serialized to JSON so the directory service can find the
            // record and build the copy shown in copy mode.
            var flc = DirectoryService.CreateCopy<MTComplectsPart>(DirectoryType, JsonSerializer.Serialize(key));
            var flcr = new MTComplectsDialogWindow(flc, Core.UI.DialogWindowMode.CreateCopyMode)
            {
                DVPId = ParentViewPanel.Id,
                IsFilteredComplect = !string.IsNullOrEmpty(ComplectCode)
            };
            flcr.ShowDialog();
        }

    }
}

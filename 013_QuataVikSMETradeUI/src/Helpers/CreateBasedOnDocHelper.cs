/*
 * Opens editing windows for new trade documents built from an existing one. CreateDocument creates
 * an empty document of any type, links it to a base through its ISN and dates it with the host's
 * current date. CreateNewMTPODocCommon builds an MTPurchaseOrder from a base document, copying the
 * partner and, for two POType values, the specification rows. Both methods get the document and
 * its window from Settings.DocumentService, and set the window's DVPID before Show.
 */
using System;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;

namespace QuataVik.SME.Trade.UI.Helpers
{
    public class CreateBasedOnDocHelper
    {
        /// <summary>
        /// The base document is referenced only by baseISN, so nothing from it is copied here; dvp
        /// picks the window's DVPID.
        /// </summary>
        public static void CreateDocument(DocumentTypeSE docType, Guid baseISN, Int32 dvp)
        {
            var newDocument = (TradeDocument)Settings.DocumentService.Create(docType);
            newDocument.BaseISN = baseISN;
            newDocument.DocDate = Settings.HostingEnvironment.CurrentDate;
            var window = Settings.DocumentService.CreateWindow(newDocument);
            window.DVPID = dvp;
            window.Show();
        }

        internal static void CreateNewMTPODocCommon(TradeDocument baseDocument)
        {
            // Rejecting a null base before Create means no new document is made for a missing
            // base.
            if (baseDocument == null) throw new ASException(SME.Common.Resources.BaseDocNotExist);
            MTPurchaseOrder newDocument = Settings.DocumentService.Create<MTPurchaseOrder>(DocumentTypeSE.MTPurchaseOrder);

            newDocument.PartnerContractGroup.PartnerCode = baseDocument.PartnerContractGroup.PartnerCode;
            // A blank or whitespace code marks the order EmptySupplier instead of looking it up in
            // the cache.
            if (string.IsNullOrWhiteSpace(newDocument.PartnerContractGroup.PartnerCode)) newDocument.POStates = POStatesSE.EmptySupplier.Value;
            else
            {
                var partner = TradeSettings.TradeCacheService.Partner.GetItem(newDocument.PartnerContractGroup.PartnerCode);
                // If the cache has no partner for the code, the copied code stays and PartnerName
                // and SupplierEMail are left unset.
                if (partner != null)
                {
                    newDocument.PartnerContractGroup.PartnerCode = partner.PartCode;
                    newDocument.PartnerName = partner.Caption;
                    newDocument.SupplierEMail = partner.Email;
                }
            }
            int iRow = 0;
            // POType decides which concrete type the base is cast to; for any other value no rows
            // are copied and MaxRowId stays 0.
            switch (baseDocument.POType)
            {
                case 7:
                    foreach (MTIncome.MTIncomeSpecificationRow mtSpecRow in ((MTIncome)baseDocument).MTList)
                    {
                        // Rows are numbered from 0 in the base list's order, one RowID per copied
                        // row.
                        var specRow = new MTPurchaseOrder.MTPurchaseOrderSpecificationRow
                        {
                            MTCode = mtSpecRow.MTCode,
                            MTID = mtSpecRow.MTID,
                            MTName = mtSpecRow.MTName,
                            UnitCode = mtSpecRow.UnitCode,
                            UnitBrief = mtSpecRow.UnitBrief,
                            Quantity = mtSpecRow.Quantity,
                            RowID = iRow
                        };
                        newDocument.MTList.Add(specRow);
                        iRow++;
                    }
                    break;
                case 36:
                    foreach (MTMoveBase.MTMoveSpecificationRow movementSpecRow in ((MTMoveOrder)baseDocument).MTList)
                    {
                        var specRow = new MTPurchaseOrder.MTPurchaseOrderSpecificationRow
                        {
                            MTCode = movementSpecRow.MTCode,
                            MTID = movementSpecRow.MTID,
                            MTName = movementSpecRow.MTName,
                            UnitCode = movementSpecRow.UnitCode,
                            UnitBrief = movementSpecRow.UnitBrief,
                            Quantity = movementSpecRow.Quantity,
                            RowID = iRow
                        };
                        newDocument.MTList.Add(specRow);
                        iRow++;
                    }
                    break;
            }
            // MaxRowId equals the number of rows copied, so three rows with RowID 0, 1 and 2 give
            // MaxRowId 3.
            newDocument.MaxRowId = iRow;

            var window = Settings.DocumentService.CreateWindow(newDocument);
            // DVPID is set only when a current view panel exists; otherwise the window keeps its
            // default.
            if (Settings.HostingEnvironment.CurrentViewPanel != null) window.DVPID = Settings.HostingEnvironment.CurrentViewPanel.Id;
            window.Show();
        }
    }
}

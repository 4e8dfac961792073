/*
 * Creates unsaved documents for offline work and advances the locally stored next document number.
 * Each Create method returns a new bill, bill return or customer return with a fresh GUID as ISN,
 * the current user as owner and StoredInDb set to false, without a number or date.
 */
using System;
using QuataVik.SME.Common.Extensions;
using System.Linq;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Helpers;

internal class OfflineModeHelper
{
    public static MTBill CreateOfflineModeMTBillDocument()
    {
        return new MTBill
        {
            POType = DocumentTypeSE.MTBill.Value,
            POName = DocumentTypeSE.MTBill.Name,
            OwnerID = Settings.LoginService.UserId,
            ISN = Guid.NewGuid(),
            StoredInDb = false
        };
    }

    public static MTBillReturn CreateOfflineModeMTBillReturnDocument()
    {
        return new MTBillReturn
        {
            POType = DocumentTypeSE.MTBillReturn.Value,
            POName = DocumentTypeSE.MTBillReturn.Name,
            OwnerID = Settings.LoginService.UserId,
            ISN = Guid.NewGuid(),
            StoredInDb = false
        };
    }

    public static MTReturnFromCustomer CreateOfflineModeMTReturnFromCustomerDocument()
    {
        return new MTReturnFromCustomer
        {
            POType = DocumentTypeSE.MTReturnFromCustomer.Value,
            POName = DocumentTypeSE.MTReturnFromCustomer.Name,
            OwnerID = Settings.LoginService.UserId,
            ISN = Guid.NewGuid(),
            StoredInDb = false
        };
    }

    /// <summary>
    /// docType must match a DocumentTypeSE value, because First throws otherwise. The stored number
    /// is advanced with NextDocNum(12) and written back with its DocNumOfferSource unchanged.
    /// </summary>
    public static void UpdateOfflineModeNextDocumentNumber(short docType)
    {
        var dc = DocumentTypeSE.List.First(dc => dc.Value == docType);
        var nextNumber = TradeSettings.LocalDBService.GetNextDocumentNumber(dc);
        var newNumber = nextNumber.Key.NextDocNum(12);
        nextNumber = new System.Collections.Generic.KeyValuePair<string, SME.Common.Enums.DocNumOfferSource>(newNumber, nextNumber.Value);
        TradeSettings.LocalDBService.SetNextDocumentNumber(dc, nextNumber);
    }
}

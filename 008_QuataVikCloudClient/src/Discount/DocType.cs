namespace QuataVik.Cloud.Client.Discount
{
	/// <summary>Тип документа, основания операции по карте</summary>
	public enum DocType
	{
		Sale,
		MTBill,
		MTBillReturn,
		MTRetGoodsFromCustomer,
		MT_RETURN,
		BonusCorr,
		BonusGroupCorrect
	}
}

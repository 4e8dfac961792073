/*
 * Fills a bulk-edit dialog for goods, adding one change-demand control per goods field and passing
 * the field name as the first text argument of each call. Controls are added in the order of the
 * calls, and a few appear only when a system parameter enables them: the eco-fee rate, the marking
 * check and the bonus fields. The helper keeps no state and only adds controls to the dialog it is
 * given.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using static QuataVik.SME.Core.UI.Settings;

namespace QuataVik.SME.Trade.UI.DataView
{
	using Common = QuataVik.SME.Common;
	using Resources = QuataVik.SME.Trade.Common.Resources;

	public class EditSelectedHelper
	{
		/// <summary>
		/// Called with a dialog that has not yet received these controls; calling it twice would
		/// add every control again.
		/// </summary>
		public static void AddGoodsControls(DialogWindow dialog)
		{
			DialogChangeDemandControls.AddChangeDemandDropDownControl(dialog, "Group", Common.Resources.Group, (IDropDownView)new GoodsGroups(true, false), true, false, false, true);
			DialogChangeDemandControls.AddChangeDemandDropDownControl(dialog, "CPACode", Common.Resources.CPAClassification, new CPACodes(), false, false, false, true);

			// The eco-fee rate field is offered only when the environmental-fee-payer parameter is
			// on.
			if (ParametersService.EnvironmentalFeePayer())
				DialogChangeDemandControls.AddChangeDemandNumericControl(dialog, "EcoFeeRate", Common.Resources.EcoFeeRate, (short)5, (short)2, false, false);

			// Alternative unit and label unit both use the quantity units list, so both pick from
			// the same units.
			DialogChangeDemandControls.AddChangeDemandDropDownControl(dialog, "AltUnit", Resources.ALTQUNIT, (IDropDownView)new QntUnits(), true, false, false, true, -1, null, true, "", false);
			DialogChangeDemandControls.AddChangeDemandDropDownControl(dialog, "ExpenseMethod", Common.Resources.MTExpenseMethod, (IDropDownView)new SmartEnum(typeof(MTExpenseMethodsSE)), true, false, false, true);
			DialogChangeDemandControls.AddChangeDemandBooleanControl(dialog, "VAT", Common.Resources.OptionsVAT);
			DialogChangeDemandControls.AddChangeDemandBooleanControl(dialog, "ShowInPriceList", Resources.ShowInPriceListes, false);
			DialogChangeDemandControls.AddChangeDemandBooleanControl(dialog, "IsWeight", Resources.WeightItem);

			// The marking check flag appears only when marking is in use.
			if (ParametersService.UseMarking())
				DialogChangeDemandControls.AddChangeDemandBooleanControl(dialog, "CheckMarking", Resources.CheckMarking);

			DialogChangeDemandControls.AddChangeDemandDropDownControl(dialog, "MainSupplier", Resources.MainSupplier, (IDropDownView)new PartnersFilter(PartnersFilter.ShowPartnersModeType.CodeCaption), false, false, false, true, -1, null, true, "", false);
			DialogChangeDemandControls.AddChangeDemandDropDownControl(dialog, "LabelUnit", Resources.LabelUnit, (IDropDownView)new QntUnits(), false, false, false, true, -1, null, true, "", true);
			DialogChangeDemandControls.AddChangeDemandDropDownControl(dialog, "Country", Common.Resources.Country, new DropDown.Countries(), false, false, false, true);
			DialogChangeDemandControls.AddChangeDemandDropDownControl(dialog, "Producer", Common.Resources.Producer, new Producer(), false, false, false, true);
			DialogChangeDemandControls.AddChangeDemandDropDownControl(dialog, "Property1", Resources.Attribute1, new DropDown.Properties(), false, false, false, true, -1, null, true, "", true);
			DialogChangeDemandControls.AddChangeDemandDropDownControl(dialog, "Property2", Resources.Attribute2, new DropDown.Properties(), false, false, false, true, -1, null, true, "", false);
			DialogChangeDemandControls.AddChangeDemandNumericControl(dialog, "Discount", Resources.Discount + " (%)", 6, 2, false, true);
			DialogChangeDemandControls.AddChangeDemandNumericControl(dialog, "Extra", Resources.Extra, 6, 2, false, true);

			// When bonuses are enabled, the bonus type decides which of two fields is offered. A
			// percent bonus is edited as "Bonus", and any other type is edited as "Point", with a
			// wider numeric size and a unit caption. "IgnoreBonus" is offered in both cases.
			if (ParametersService.UseBonus())
			{
				if (ParametersService.BonusType() == BonusTypeSE.ByPercent.Value)
					DialogChangeDemandControls.AddChangeDemandNumericControl(dialog, "Bonus", string.Format(Resources.Bonus, Resources.PercentSymbol), 6, 2, false, true);
				else
					DialogChangeDemandControls.AddChangeDemandNumericControl(dialog, "Point", string.Format(Resources.Bonus, Common.Resources.Unit), 16, 2, false, true);

				DialogChangeDemandControls.AddChangeDemandBooleanControl(dialog, "IgnoreBonus", Resources.IgnoreBonus);
			}

			DialogChangeDemandControls.AddChangeDemandNumericControl(dialog, "Coeff", Common.Resources.Coefficient, 7, 3, false, false);
			DialogChangeDemandControls.AddChangeDemandDropDownControl(dialog, "SubstituteItemsGroup", Resources.SubstituteItemsGroup, new DropDown.SubstituteItemsGroups(), false, false, false, true);
			DialogChangeDemandControls.AddChangeDemandStringControl(dialog, "Description", Common.Resources.Specification, 255, false, false, false, null, true);
			DialogChangeDemandControls.AddChangeDemandStringControl(dialog, "CaptionEN", Resources.MTNameEn, 200);
			DialogChangeDemandControls.AddChangeDemandStringControl(dialog, "CaptionRU", Resources.MTNameRu, 200);
			// The numbers 1 and 2 are appended to the shared caption text to tell the two
			// additional description fields apart.
			DialogChangeDemandControls.AddChangeDemandStringControl(dialog, "AdditionalDescr1", Resources.AdditionalDescription + 1, 255);
			DialogChangeDemandControls.AddChangeDemandStringControl(dialog, "AdditionalDescr2", Resources.AdditionalDescription + 2, 255);
			// A line is added after the last control.
			DialogChangeDemandControls.AddLine(dialog);
		}
	}
}

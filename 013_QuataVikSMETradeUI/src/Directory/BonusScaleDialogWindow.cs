/*
 * Dialog for one bonus scale step: a sum range and either points or a percent. Which of the last
 * two fields is shown depends on the bonus type parameter.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Directories;
using System.Windows;

namespace QuataVik.SME.Trade.UI.Directory
{
    [DirectoryWindowAttribute(Trade.Common.SmartEnums.DirectoryTypeSE.BonusScaleConst)]
    public class BonusScaleDialogWindow : DirectoryDialogWindow<BonusScale>
    {
        #region Вспомогательные
        private PopupCalcEditExt _beginSum;
        private PopupCalcEditExt _endSum;
        private PopupCalcEditExt _pointOrPercent;
        #endregion

        // Конструктор по умолчанию
        public BonusScaleDialogWindow(DialogWindowMode mode, Window owner = null)
            : base(mode, owner)
        { }

        public BonusScaleDialogWindow(BonusScale directory, DialogWindowMode mode = DialogWindowMode.NewMode, Window owner = null)
            : base(directory, mode, owner)
        { }
        // ---------------------------------------------------------------------
        protected override void ConstructUI()
        {
            // The bonus type is read once, when the window is built, so a later change to the
            // parameter does not affect an open window.
            var bonusType = Common.Parameters.ParametersExtensions.BonusType(Settings.ParametersService);

            _beginSum = AddNumericControl(Definition.Fields["BeginSumma"], true, false);
            _endSum = AddNumericControl(Definition.Fields["EndSumma"], true, false);
            // With the by-sum bonus type the third field is the point value; with any other type
            // it is the percent.
            if (bonusType == Common.SmartEnums.BonusTypeSE.BySum.Value)
            {
                _pointOrPercent = AddNumericControl(Definition.Fields["Point"], true, false);
            }
            else
            {
                _pointOrPercent = AddNumericControl(Definition.Fields["Percent"], true, false);
            }

            // Unlike the bank account window, this window adds its own controls before calling the
            // base ConstructUI.
            base.ConstructUI();
        }
    }
}

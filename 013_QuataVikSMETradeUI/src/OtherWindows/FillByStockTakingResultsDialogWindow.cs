/*
 * Asks whether to fill from stock-taking results as surplus or deficit, and exposes the answer as
 * CreateForSurplus once the dialog is confirmed.
 */
using QuataVik.SME.Core.UI;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.OtherWindows
{
    public class FillByStockTakingResultsDialogWindow : DialogWindow
    {
        public bool CreateForSurplus { get; private set; }
        private readonly Core.UI.Controls.RadioButtonExt _dialogSurplus;

        public FillByStockTakingResultsDialogWindow(System.Windows.Window owner = null) : base(owner)
        {
            Caption = Settings.ProgramName;
            Name = "FillByStockTakingResults";
            AddTextBlock(TradeResources.FillByStockTakingResults, Core.UI.TextBlockImage.Question);
            var group = AddVerticalLayoutGroup();
            _dialogSurplus = AddRadioButton(group, "Surplus", CommonResources.Surplus, GetPropertyName<GenerateStockTakingContract>(x => x.CreateForSurplus));
            // Surplus is preselected, so confirming without a change gives CreateForSurplus true.
            _dialogSurplus.IsChecked = true;
            AddRadioButton(group, "Deficit", CommonResources.Deficit, GetPropertyName<GenerateStockTakingContract>(x => x.CreateForSurplus));
        }

        protected override void DialogValidation(DialogWindowValidationArgs args)
        {
            base.DialogValidation(args);
            // IsChecked is a nullable bool, and Convert.ToBoolean turns null as well as false into
            // false, so any state but a checked Surplus button counts as deficit.
            CreateForSurplus = System.Convert.ToBoolean(_dialogSurplus.IsChecked);
        }
    }
}

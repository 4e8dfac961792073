/*
 * Provides the dialog for country records, with a code editor and a name editor; the code editor's
 * magic button fills in the next code. New records open with focus on the name, and the code is
 * locked in edit mode so an existing country's code is not changed.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Directories;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Routes;
using QuataVik.SME.Trade.Common.Models.Directories;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Directory
{
	[DirectoryWindowAttribute(Trade.Common.SmartEnums.DirectoryTypeSE.CountriesConst)]
	public class CountryDialogWindow : DirectoryDialogWindow<Countries>
	{
		//Controls
        private TextEditExt _name;
			
		public CountryDialogWindow(DialogWindowMode mode, System.Windows.Window owner = null)
			: base(mode, owner){}
			
		public CountryDialogWindow(Countries directory, DialogWindowMode mode = DialogWindowMode.NewMode, System.Windows.Window owner = null)
			: base(directory, mode, owner)
	    { }

		protected override void ConstructUI()
		{
			// _code is the base window's field, and Code_MagicClick handles its magic button.
			_code = AddButtonEditControl(Definition.Fields[nameof(Countries.Code)], -1, false);
			_code.AllowMagicButton = true;
			_code.MagicToolTip = CommonResources.CodeNextNumbers;
			_code.MagicClick += new SafeEventHandler<MagicClickEventArgs>(Code_MagicClick).Handler;

            _name = AddStringControl(Definition.Fields[nameof(Countries.Name)]);

            if (Mode == DialogWindowMode.NewMode)
            {
                SetFocusOnActivation = _name;
            }
		}

        protected override void SetControlsReadOnlyInner()
        {
            base.SetControlsReadOnlyInner();
            _code.IsReadOnly = (Mode == DialogWindowMode.EditMode);
        }
	}
}

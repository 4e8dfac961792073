/*
 * Modal dialog for changing a directory entry's code. It shows the name and current code
 * read-only, beside a new-code editor sized to the definition's Code field length. When the
 * definition has a next-code parameter, the editor's magic button fills in a code suggested by the
 * directory service. Validation rejects a new code equal to the old one after trimming, and the
 * caller reads OldCode and NewCode once ShowDialog returns true.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Directories;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Directories;
using System;

namespace QuataVik.SME.Core.UI.DataViews
{
	public class DirectoryEditCodeDialog : DialogWindow
	{
		private DirectoryDefinition _directoryDefinition;

		public readonly string OldCode;
		public readonly ButtonEditExt NewCode;

		private bool _codeIsManualChanged = false;
		/// <summary>
		/// Flipped after each magic click, so it is true before every second click.
		/// </summary>
		private bool _codeMagicClickEvenTimes = false;

		public DirectoryEditCodeDialog(DirectoryDefinition directoryDefinition, string code, string name) : base()
		{
			_directoryDefinition = directoryDefinition;
			Caption = Common.Resources.EditCodeOfDirectories;

			var NameBox = AddStringControl("Name", Common.Resources.Name, 255);
			NameBox.IsReadOnly = true;
			NameBox.Text = name;

			var OldCodeBox = AddStringControl("OldCode", Common.Resources.OldCode, ((StringFieldDefinition)directoryDefinition.Fields["Code"]).Length);
			OldCodeBox.IsReadOnly = true;
			OldCodeBox.Text = code;
			OldCode = code;

			NewCode = AddButtonEditControl("NewCode", Common.Resources.NewCode, ((StringFieldDefinition)directoryDefinition.Fields["Code"]).Length);
			SetFocusOnActivation = NewCode;

			if (directoryDefinition.NextCodeParamId != null)
			{
				NewCode.AllowMagicButton = true;
				NewCode.MagicToolTip = Common.Resources.CodeNextNumbers;
				NewCode.MagicClick += new SafeEventHandler<MagicClickEventArgs>(Code_MagicClick).Handler;
			}

			WindowValidation += new SafeEventHandler<DialogWindowValidationArgs>(DialogValidation).Handler;
		}

		protected void Code_MagicClick(object sender, MagicClickEventArgs e)
		{
			SetNextCode();

			//Код может быть слишком длинным, необходим пересчет.
			if (NewCode.IsEditorActive)
			{
				NewCode.ClearError();
			}
			// A suggested code that fails the editor's validation, for example one longer than
			// MaxLength allows, is cleared.
			if (!NewCode.DoValidate())
			{
				NewCode.EditValue = "";
			}

			NewCode.SelectAll();
			_codeMagicClickEvenTimes = !_codeMagicClickEvenTimes;
		}

		protected void SetNextCode()
		{
			//Для справочника, не поддерживающего использование сквозного автонумератора не имеет смысла выполнение нижеследующего кода.
			if (_directoryDefinition.NextCodeParamId == null)
			{
				return;
			}

			// A difference between EditText and Text marks the entry as manual, and its trimmed
			// EditText is then passed to GetNextCode.
			_codeIsManualChanged = NewCode.EditText.ToString().Trim() != NewCode.Text.Trim();

			string manualCode = _codeIsManualChanged ? NewCode.EditText.ToString().Trim() : "";
			// The offer source alternates. With no manual text, the first click uses FromParam;
			// the flag then flips, so the second click uses MaxCode and the third FromParam again.
			// Any manual text forces MaxCode.
			NextCodeOfferSource offerSource = (_codeMagicClickEvenTimes == true || !string.IsNullOrWhiteSpace(manualCode)) ? NextCodeOfferSource.MaxCode : NextCodeOfferSource.FromParam;

			NewCode.EditValue = Settings.DirectoryService.GetNextCode(_directoryDefinition.POType, offerSource, manualCode, NewCode.MaxLength);
		}

		private void DialogValidation(object sender, DialogWindowValidationArgs args)
		{
			// Codes are compared after trimming, so a change to surrounding spaces alone is
			// rejected; isValid is set to false before the exception carries the message.
			if (NewCode.Text.Trim() == OldCode.Trim())
			{
				args.isValid = false;
				throw new ASException(Common.Resources.NewCodeEqualToOldCode);
			}
		}
	}
}

/*
 * Dialog that edits the add-in's trade settings: current date, report period, language, divider
 * and rounding precision. OnLoad copies captions from Resources and values from TradeSettings into
 * the controls. StoreOptions, reached from the OK button or Ctrl+Enter, copies them back with
 * validation and fallbacks, writes a changed language to the current user's registry, then resets
 * the thread culture. Any exception there is shown in an error box instead of setting DialogResult
 * to OK.
 */
namespace QuataVik.SME.Trade.AddIn
{
    using System;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using QuataVik.SME.Core.AddIn;

    public class OptionsForm : Form
    {
        private const string _lang = "Lang";

        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Label LblCurrentDate;
        internal System.Windows.Forms.Label LblPeriod;
        internal System.Windows.Forms.Label LblLang;
        internal System.Windows.Forms.ComboBox cmbLang;
        internal System.Windows.Forms.Label LblDivider;
        internal System.Windows.Forms.Button ButtonOk;
        internal System.Windows.Forms.Button ButtonCancel;
        internal System.Windows.Forms.Label lblPrecision;
        internal System.Windows.Forms.MaskedTextBox txtDivider;
        internal System.Windows.Forms.MaskedTextBox txtPrecision;
        internal DateControl DTPCurrentDate;
        internal DateControl DTPPeriodBegin;
        internal DateControl DTPPeriodEnd;

        /// <summary>
        /// Set by the caller before showing the form; OnLoad uses it only to choose the window
        /// title between Options and Calculation.
        /// </summary>
        public bool CalculationMode { get; set; }

        public OptionsForm()
        {
          InitializeComponent();

          Activated += (object sender, EventArgs e) => {
            OnActivated(e);
          };
      
          Load += (object sender, EventArgs e) => {
            OnLoad(e);
          };

          // The form sees keys before the focused control because InitializeComponent sets
          // KeyPreview, which lets Enter and Ctrl+Enter work from any field.
          this.KeyDown += (object sender, KeyEventArgs e) => {
            OnKeyDown(e);
          };

          ButtonOk.Click += this.ButtonOk_Click;
          cmbLang.KeyDown += this.CmbLang_KeyDown;
          DTPCurrentDate.KeyDown += this.DTPCurrentDate_KeyDown;
          DTPPeriodBegin.KeyDown += this.DTPPeriodBegin_KeyDown;
          DTPPeriodEnd.KeyDown += this.DTPPeriodEnd_KeyDown;
          // These handlers cancel leaving a text box whose content does not parse as an acceptable
          // integer.
          txtDivider.Validating += this.TxtDivider_Validating;
          txtPrecision.Validating += this.TxtPrecision_Validating;
    }

        protected override void OnActivated(EventArgs e)
        {
            // Repeats two captions OnLoad also sets, refreshing them from Resources each time the
            // form becomes active.
            LblDivider.Text = Resources.Accuracy;
            lblPrecision.Text = Resources.DegreeOfRound;
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!CalculationMode)
            {
                this.Text = Resources.Options;
            }
            else
            {
                this.Text = Resources.Calculation;
            }

            ButtonOk.Text = Resources.Ok;
            ButtonCancel.Text = Resources.Cancel;
            LblCurrentDate.Text = Resources.CurrentDate;
            LblPeriod.Text = Resources.ReportPeriod;
            LblLang.Text = Resources.OptionsLang;
            LblDivider.Text = Resources.Accuracy;
            lblPrecision.Text = Resources.DegreeOfRound;

            // DateControl.Value ignores dates outside its fixed min/max range, so an out-of-range
            // setting leaves that control on its previous date.
            DTPPeriodBegin.Value = TradeSettings.gDateBegin;
            DTPPeriodEnd.Value = TradeSettings.gDateEnd;
            DTPCurrentDate.Value = TradeSettings.gCurrentDate;

            // Item order defines the mapping: index 0 is Armenian (gLang 1) and index 1 English
            // (gLang 2); any other gLang selects Armenian, and StoreOptions maps index 0 back to 1
            // and anything else to 2.
            cmbLang.Items.Add(Resources.Armenian);
            cmbLang.Items.Add(Resources.English);
            if (TradeSettings.gLang == 1) // armenian
            {
                cmbLang.SelectedIndex = 0;
            }
            else if (TradeSettings.gLang == 2) // english
            {
                cmbLang.SelectedIndex = 1;
            }
            else // armenian
            {
                cmbLang.SelectedIndex = 0;
            }

            txtDivider.Text = TradeSettings.gDivider.ToString();
            txtPrecision.Text = TradeSettings.gPrecision.ToString();
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            this.StoreOptions();
        }

        public void StoreOptions()
        {
            int intValue;

            try
            {
                // The three dates are written before the period check, so a begin date after the
                // end date throws only after TradeSettings already holds them; the catch then
                // shows ValidateWrongPeriod.
                TradeSettings.gDateBegin = DTPPeriodBegin.Value;
                TradeSettings.gDateEnd = DTPPeriodEnd.Value;
                TradeSettings.gCurrentDate = DTPCurrentDate.Value;
                if (TradeSettings.gDateBegin > TradeSettings.gDateEnd)
                {
                    throw new Exception(Resources.ValidateWrongPeriod);
                }

                // priorLang limits the registry write to real language changes; the value is
                // stored as text, e.g. "2" for English.
                int priorLang = TradeSettings.gLang;
                if (cmbLang.SelectedIndex == 0) // armenian
                {
                    TradeSettings.gLang = 1;
                }
                else // english
                {
                    TradeSettings.gLang = 2;
                }

                if (priorLang != TradeSettings.gLang)
                {
                    using (RegistryKey regKey = Registry.CurrentUser.OpenSubKey(Settings.ExcelAddInRegistryKey, true))
                    {
                        regKey.SetValue(_lang, TradeSettings.gLang.ToString());
                    }
                }

                // Called after gLang is updated so it reads the new language.
                TradeSettings.SetCurrentThreadCulture();

                // Divider must be a positive integer; "0", "-5" or an empty box all fall back to
                // 1.
                if (int.TryParse(txtDivider.Text, out intValue) && (intValue > 0))
                {
                    TradeSettings.gDivider = intValue;
                }
                else
                {
                    TradeSettings.gDivider = 1;
                }

                // The mask "0" admits one digit, so a parse yields 0 to 9; an empty box falls back
                // to 2.
                if (int.TryParse(txtPrecision.Text, out intValue))
                {
                    TradeSettings.gPrecision = intValue;
                }
                else
                {
                    TradeSettings.gPrecision = 2;
                }

                // Reached only when nothing above threw, so a failed store never reports OK.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, TradeSettings.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// PageDown opens the language list, matching the date controls' PageDown behaviour.
        /// </summary>
        private void CmbLang_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Next)
            {
                cmbLang.DroppedDown = true;
            }
        }

        /// <summary>
        /// Ctrl+Enter saves the options directly; plain Enter is turned into Tab so it moves focus
        /// to the next control.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Control & e.KeyCode == Keys.Return)
            {
                StoreOptions();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// PageDown (Keys.Next) sends F4, the key that opens a date picker's drop-down calendar.
        /// </summary>
        private void DTPCurrentDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Next)
            {
                SendKeys.Send("{F4}");
            }
        }

        private void DTPPeriodBegin_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Next)
            {
                SendKeys.Send("{F4}");
            }
        }

        private void DTPPeriodEnd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Next)
            {
                SendKeys.Send("{F4}");
            }
        }

        /// <summary>
        /// Cancels on text that is not an integer or is zero; negative values pass here but
        /// StoreOptions later replaces them with 1.
        /// </summary>
        private void TxtDivider_Validating(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            int value;
            if (!int.TryParse(txtDivider.Text, out value) || (value == 0))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Any integer passes; the single-digit mask already limits what can be typed.
        /// </summary>
        private void TxtPrecision_Validating(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            int value;
            if (!int.TryParse(txtPrecision.Text, out value))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.LblCurrentDate = new System.Windows.Forms.Label();
            this.LblPeriod = new System.Windows.Forms.Label();
            this.LblLang = new System.Windows.Forms.Label();
            this.cmbLang = new System.Windows.Forms.ComboBox();
            this.LblDivider = new System.Windows.Forms.Label();
            this.ButtonOk = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.lblPrecision = new System.Windows.Forms.Label();
            this.txtDivider = new System.Windows.Forms.MaskedTextBox();
            this.txtPrecision = new System.Windows.Forms.MaskedTextBox();
            this.DTPCurrentDate = new DateControl();
            this.DTPPeriodBegin = new DateControl();
            this.DTPPeriodEnd = new DateControl();
            this.SuspendLayout();
            //
            // LblCurrentDate
            //
            this.LblCurrentDate.AutoSize = true;
            this.LblCurrentDate.Location = new System.Drawing.Point(14, 10);
            this.LblCurrentDate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LblCurrentDate.Name = "LblCurrentDate";
            this.LblCurrentDate.Size = new System.Drawing.Size(79, 16);
            this.LblCurrentDate.TabIndex = 12;
            this.LblCurrentDate.Text = "Current date";
            //
            // LblPeriod
            //
            this.LblPeriod.AutoSize = true;
            this.LblPeriod.Location = new System.Drawing.Point(14, 49);
            this.LblPeriod.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LblPeriod.Name = "LblPeriod";
            this.LblPeriod.Size = new System.Drawing.Size(43, 16);
            this.LblPeriod.TabIndex = 13;
            this.LblPeriod.Text = "Period";
            //
            // LblLang
            //
            this.LblLang.AutoSize = true;
            this.LblLang.Location = new System.Drawing.Point(14, 89);
            this.LblLang.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LblLang.Name = "LblLang";
            this.LblLang.Size = new System.Drawing.Size(34, 16);
            this.LblLang.TabIndex = 14;
            this.LblLang.Text = "Lang";
            //
            // cmbLang
            //
            this.cmbLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLang.Font = new System.Drawing.Font("Tahoma", 9.75f);
            this.cmbLang.FormattingEnabled = true;
            this.cmbLang.Location = new System.Drawing.Point(271, 86);
            this.cmbLang.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbLang.MaxDropDownItems = 5;
            this.cmbLang.Name = "cmbLang";
            this.cmbLang.Size = new System.Drawing.Size(207, 24);
            this.cmbLang.TabIndex = 15;
            //
            // LblDivider
            //
            this.LblDivider.AutoSize = true;
            this.LblDivider.Location = new System.Drawing.Point(14, 128);
            this.LblDivider.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LblDivider.Name = "LblDivider";
            this.LblDivider.Size = new System.Drawing.Size(59, 16);
            this.LblDivider.TabIndex = 17;
            this.LblDivider.Text = "lblDivider";
            //
            // ButtonOk
            //
            this.ButtonOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonOk.Font = new System.Drawing.Font("Tahoma", 9.75f);
            this.ButtonOk.Location = new System.Drawing.Point(100, 208);
            this.ButtonOk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ButtonOk.Name = "ButtonOk";
            this.ButtonOk.Size = new System.Drawing.Size(136, 32);
            this.ButtonOk.TabIndex = 19;
            this.ButtonOk.Text = "OK";
            this.ButtonOk.UseVisualStyleBackColor = true;
            //
            // ButtonCancel
            //
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Font = new System.Drawing.Font("Tahoma", 9.75f);
            this.ButtonCancel.Location = new System.Drawing.Point(295, 208);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(133, 32);
            this.ButtonCancel.TabIndex = 20;
            this.ButtonCancel.Text = "Cancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            //
            // lblPrecision
            //
            this.lblPrecision.AutoSize = true;
            this.lblPrecision.Location = new System.Drawing.Point(14, 169);
            this.lblPrecision.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPrecision.Name = "lblPrecision";
            this.lblPrecision.Size = new System.Drawing.Size(58, 16);
            this.lblPrecision.TabIndex = 21;
            this.lblPrecision.Text = "Precision";
            //
            // txtDivider
            //
            this.txtDivider.Location = new System.Drawing.Point(271, 126);
            this.txtDivider.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtDivider.Name = "txtDivider";
            this.txtDivider.ResetOnSpace = false;
            this.txtDivider.Size = new System.Drawing.Size(116, 23);
            this.txtDivider.TabIndex = 16;
            this.txtDivider.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDivider.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            //
            // txtPrecision
            //
            this.txtPrecision.Location = new System.Drawing.Point(270, 165);
            this.txtPrecision.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtPrecision.Mask = "0";
            this.txtPrecision.Name = "txtPrecision";
            this.txtPrecision.Size = new System.Drawing.Size(42, 23);
            this.txtPrecision.TabIndex = 18;
            this.txtPrecision.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // DTPCurrentDate
            //
            this.DTPCurrentDate.Font = new System.Drawing.Font("Tahoma", 9.75f);
            this.DTPCurrentDate.Location = new System.Drawing.Point(271, 10);
            this.DTPCurrentDate.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.DTPCurrentDate.Name = "DTPCurrentDate";
            this.DTPCurrentDate.Size = new System.Drawing.Size(113, 31);
            this.DTPCurrentDate.TabIndex = 22;
            this.DTPCurrentDate.Value = new System.DateTime(2024, 8, 9, 0, 0, 0, 0);
            //
            // DTPPeriodBegin
            //
            this.DTPPeriodBegin.Font = new System.Drawing.Font("Tahoma", 9.75f);
            this.DTPPeriodBegin.Location = new System.Drawing.Point(271, 50);
            this.DTPPeriodBegin.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.DTPPeriodBegin.Name = "DTPPeriodBegin";
            this.DTPPeriodBegin.Size = new System.Drawing.Size(113, 31);
            this.DTPPeriodBegin.TabIndex = 23;
            this.DTPPeriodBegin.Value = new System.DateTime(2024, 8, 9, 0, 0, 0, 0);
            //
            // DTPPeriodEnd
            //
            this.DTPPeriodEnd.Font = new System.Drawing.Font("Tahoma", 9.75f);
            this.DTPPeriodEnd.Location = new System.Drawing.Point(393, 50);
            this.DTPPeriodEnd.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.DTPPeriodEnd.Name = "DTPPeriodEnd";
            this.DTPPeriodEnd.Size = new System.Drawing.Size(113, 31);
            this.DTPPeriodEnd.TabIndex = 24;
            this.DTPPeriodEnd.Value = new System.DateTime(2024, 8, 9, 0, 0, 0, 0);
            //
            // OptionsForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 16f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(558, 251);
            this.Controls.Add(this.DTPPeriodEnd);
            this.Controls.Add(this.DTPPeriodBegin);
            this.Controls.Add(this.DTPCurrentDate);
            this.Controls.Add(this.txtPrecision);
            this.Controls.Add(this.txtDivider);
            this.Controls.Add(this.lblPrecision);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOk);
            this.Controls.Add(this.LblDivider);
            this.Controls.Add(this.cmbLang);
            this.Controls.Add(this.LblLang);
            this.Controls.Add(this.LblPeriod);
            this.Controls.Add(this.LblCurrentDate);
            this.Font = new System.Drawing.Font("Tahoma", 9.75f);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OptionsForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

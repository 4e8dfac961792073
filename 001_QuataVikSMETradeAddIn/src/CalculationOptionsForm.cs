/*
 * Shows a modal choice between calculating the active sheet or all sheets, and returns the answer
 * through CalcAllSheets. The constructor builds the controls and then wires the key, load and OK
 * handlers. The load step replaces the designer captions with resource strings.
 */
using System;
using System.Windows.Forms;
using QuataVik.SME.Core.AddIn;

namespace QuataVik.SME.Trade.AddIn
{
    public class CalculationOptionsForm : Form
    {
        /// <summary>
        /// Set only on OK or Ctrl+Enter. It is true when the all-sheets option was chosen and stays
        /// false if the dialog is cancelled.
        /// </summary>
        public bool CalcAllSheets { get; set; }

        public CalculationOptionsForm()
        {
            InnerInitializeComponent();
            
            KeyDown += CalculationOptionsForm_KeyDown;
            Load += CalculationOptionsForm_Load;
            ButtonOk.Click += ButtonOk_Click;
        }

        /// <summary>
        /// KeyPreview is on, so the form sees keys before the focused control. Ctrl+Enter therefore
        /// confirms from any control, and Handled stops the key from going further.
        /// </summary>
        private void CalculationOptionsForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control & e.KeyCode == Keys.Return)
            {
                ProceesOK();
                e.Handled = true;
            }
        }

        private void CalculationOptionsForm_Load(object sender, EventArgs e)
        {
            CalculateActiveSheet.Text = Resources.CalculateActiveSheet;
            CalculateAll.Text = Resources.CalculateAllSheets;
            // Resets the choice on each load, so reopening the same instance starts from the
            // active sheet again.
            CalculateActiveSheet.Checked = true;

            ButtonOk.Text = Resources.Ok;
            ButtonCancel.Text = Resources.Cancel;
            Text = Resources.Calculation;
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            ProceesOK();
        }

        private void ProceesOK()
        {
            // The two radio buttons exclude each other, so "not active sheet" means "all sheets".
            // Setting DialogResult closes a modal dialog.
            CalcAllSheets = !CalculateActiveSheet.Checked;
            DialogResult = DialogResult.OK;
        }

        #region "designer"
        internal RadioButton CalculateActiveSheet;
        internal RadioButton CalculateAll;
        internal Button ButtonCancel;
        internal Button ButtonOk;
        private System.ComponentModel.IContainer components;

        private void InnerInitializeComponent()
        {
            CalculateActiveSheet = new RadioButton();
            CalculateAll = new RadioButton();
            ButtonCancel = new Button();
            ButtonOk = new Button();
            SuspendLayout();
            // 
            // CalculateActiveSheet
            // 
            CalculateActiveSheet.AutoSize = true;
            CalculateActiveSheet.Checked = true;
            CalculateActiveSheet.Location = new System.Drawing.Point(44, 12);
            CalculateActiveSheet.Name = "CalculateActiveSheet";
            CalculateActiveSheet.Size = new System.Drawing.Size(153, 20);
            CalculateActiveSheet.TabIndex = 0;
            CalculateActiveSheet.TabStop = true;
            CalculateActiveSheet.Text = "Calculate Active Sheet";
            CalculateActiveSheet.UseVisualStyleBackColor = true;
            // 
            // CalculateAll
            // 
            CalculateAll.AutoSize = true;
            CalculateAll.Location = new System.Drawing.Point(44, 38);
            CalculateAll.Name = "CalculateAll";
            CalculateAll.Size = new System.Drawing.Size(136, 20);
            CalculateAll.TabIndex = 1;
            CalculateAll.TabStop = true;
            CalculateAll.Text = "Calculate all sheets";
            CalculateAll.UseVisualStyleBackColor = true;
            // 
            // ButtonCancel
            // 
            ButtonCancel.DialogResult = DialogResult.Cancel;
            ButtonCancel.Font = new System.Drawing.Font("Tahoma", 9.75F);
            ButtonCancel.Location = new System.Drawing.Point(189, 64);
            ButtonCancel.Name = "ButtonCancel";
            ButtonCancel.Size = new System.Drawing.Size(114, 26);
            ButtonCancel.TabIndex = 12;
            ButtonCancel.Text = "Cancel";
            ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // ButtonOk
            // 
            ButtonOk.DialogResult = DialogResult.Cancel;
            ButtonOk.Font = new System.Drawing.Font("Tahoma", 9.75F);
            ButtonOk.Location = new System.Drawing.Point(44, 64);
            ButtonOk.Name = "ButtonOk";
            ButtonOk.Size = new System.Drawing.Size(117, 26);
            ButtonOk.TabIndex = 11;
            ButtonOk.Text = "OK";
            ButtonOk.UseVisualStyleBackColor = true;
            // 
            // CalculationOptionsForm
            // 
            AcceptButton = ButtonOk;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = ButtonCancel;
            ClientSize = new System.Drawing.Size(357, 101);
            Controls.Add(ButtonCancel);
            Controls.Add(ButtonOk);
            Controls.Add(CalculateAll);
            Controls.Add(CalculateActiveSheet);
            Font = new System.Drawing.Font("Tahoma", 9.75F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            KeyPreview = true;
            Margin = new Padding(3, 4, 3, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CalculationOptionsForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Calculation Options";
            ResumeLayout(false);
            PerformLayout();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();

            // 
            // CalculationOptionsForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(358, 169);
            Font = new System.Drawing.Font("Tahoma", 8.25F);
            Name = "CalculationOptionsForm";
            Text = "CalculationOptionsForm";
            ResumeLayout(false);
        }
        #endregion
    }
}

namespace QuataVik.SME.Trade.AddIn {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using QuataVik.SME.Core.AddIn;

    public class DateControl : UserControl {
        #region Public methods

        /// <summary>
        /// This property tells if the input date is valid
        /// </summary>
        public bool isValid {
            get {
                return this.ValidInput;
            }
        }

        /// <summary>
        /// This method gets/sets the current value of the date time picker control
        /// </summary>
        public DateTime Value
        {
            get {
                return this.InnerValue;
            }
            set {
                // Values outside 1950-01-01..2080-12-31 are ignored silently, leaving the previous
                // date in place.
                if ((value >= DateControl.MinDate) && (value <= DateControl.MaxDate)) {
                    this.InnerValue = value;
                    // Setting the picker first also raises its change events, which rewrite the
                    // text box from the same value.
                    this.dtpDate.Value = value;
                    this.MTextBox.Text = DateControl.DateToString(value);
                }
            }
        }

        /// <summary>
        /// This class constructor
        /// </summary>
        public DateControl()
            {
            InitializeComponent();

            // Set the min/max dates for the date time picker control.
            this.dtpDate.MinDate = MinDate;
            this.dtpDate.MaxDate = MaxDate;

            // Set the default (current) date
            this.Value = DateTime.Today;

            // Register the user-defined handler for the validating event
            this.Validating += this.DateControl_Validating;

            // Register other user-defined event handlers
            this.dtpDate.CloseUp += new EventHandler(this.dtpDate_CloseUp);
            this.dtpDate.ValueChanged += new EventHandler(this.dtpDate_ValueChanged);
            this.dtpDate.TextChanged += new EventHandler(this.dtpDate_TextChanged);
            this.MTextBox.GotFocus += new EventHandler(this.MTextBox_GotFocus);
            this.MTextBox.MouseDown += new MouseEventHandler(this.MTextBox_MouseDown);
            this.MTextBox.Leave += new EventHandler(this.MTextBox_Leave);
            this.MTextBox.TextChanged += new EventHandler(this.MTextBox_TextChanged);
            this.MTextBox.KeyDown += new KeyEventHandler(this.MTextBox_KeyDown);
        }

        #endregion Methods

        #region Private methods

        // Minimum date and maximum date can be set using the dtpDate properties also)
        private static DateTime MinDate = new DateTime(1950, 01, 01);
        private static DateTime MaxDate = new DateTime(2080, 12, 31);

        private bool alreadyFocused = false;
        private const int ShortFormatBeginYear = 50;

        // Registered event
        public delegate void ValueChangedEventHandler(object sender, EventArgs e);
        public event ValueChangedEventHandler ValueChanged;

        // Local variables
        private DateTime InnerValue;	        // The current (user) input date
        private bool ValidInput = true;		// A boolean indicating if the user input is valid

        // Private methods

        /// <summary>
        /// This method gets the string equivalent/representation of a DateTime variable
        /// </summary>
        private static string DateToString(DateTime value)
        {
            // The year is left-padded to four digits, so a year of 800 would show as 0800; day and
            // month always take two digits.
            return value.Day.ToString("00") + "/" + value.Month.ToString("00") + "/" + ("0000" + value.Year.ToString()).Right(4);
        }

        /// <summary>
        /// This method gets the DateTime equivalent/representation of a string with the given format
        /// </summary>
        private static DateTime StringToDate(string value)
        {
            // Padding a short string keeps the fixed-position Substring calls below in range; a
            // mask left partly blank then fails in Convert instead, and the caller treats that as
            // invalid input.
            if (value.Length < 10) {
                value += "      ";
            }

            int year;
            string yearStr = value.Substring(6, 4).Trim();
            // A one- or two-digit year is widened by a fixed pivot: 49 becomes 2049 and 50 becomes
            // 1950.
            if (yearStr.Length <= 2) {
                year = Convert.ToInt32(yearStr);
                if (year >= DateControl.ShortFormatBeginYear) {
                    year += 1900;
                } else {
                    year += 2000;
                }
            } else {
                year = Convert.ToInt32(yearStr);
            }

            // Any non-numeric part or an impossible date (e.g. 31/02) throws here; SyncFromMask
            // relies on that exception to mark the input as invalid.
            int month = Convert.ToInt32(value.Substring(3, 2));
            int day = Convert.ToInt32(value.Substring(0, 2));
            return new DateTime(year, month, day);
        }

        /// <summary>
        /// This method selects all the contents of the textbox when it gains focus
        /// </summary>
        private void MTextBox_GotFocus(Object sender, EventArgs e) {
            // Selection happens here only for keyboard focus; with a mouse button down, MouseDown
            // selects instead, so the click does not wipe out the selection.
            if (Control.MouseButtons == MouseButtons.None) {
                MTextBox.SelectAll();
                alreadyFocused = true;
            }
        }

        /// <summary>
        /// This method focuses the textbox when it is clicked the 1st time
        /// </summary>
        private void MTextBox_MouseDown(Object sender, MouseEventArgs e) {
            // Only the first click after focus selects everything; later clicks place the caret
            // normally until Leave clears the flag.
            if ((!alreadyFocused) && (MTextBox.SelectionLength == 0)) {
                MTextBox.SelectAll();
                alreadyFocused = true;
            }
        }

        /// <summary>
        /// This method checks the validity of the user input before the textbox loses focus
        /// </summary>
        private void MTextBox_Leave(Object sender, EventArgs e) {
            SyncFromMask();
            // After a valid entry such as a two-digit year, the text is rewritten in full form,
            // e.g. 05/03/24 becomes 05/03/2024.
            if (ValidInput && (DateControl.DateToString(InnerValue) != MTextBox.Text)) {
                MTextBox.Text = DateControl.DateToString(InnerValue);
            }

            alreadyFocused = false;
        }

        /// <summary>
        /// This method will focus the textbox when the dropdown list press ENTER or ESC
        /// </summary>
        private void dtpDate_CloseUp(Object sender, EventArgs e) {
            // Sends focus back to the text box so the keyboard shortcuts keep working after the
            // calendar closes.
            MTextBox.Focus();
        }

        /// <summary>
        /// This method publicizes the ValueChanged event
        /// </summary>
        private void dtpDate_ValueChanged(Object sender, EventArgs e) {
            if (ValueChanged != null) ValueChanged(sender, e);
        }

        /// <summary>
        /// This method synchronizes the dtpDate with the MTextBox
        /// </summary>
        private void dtpDate_TextChanged(Object sender, EventArgs e) {
            try {
                // The picker is the source here, so the text and the stored value are both
                // overwritten and the input counts as valid again.
                this.MTextBox.Text = DateControl.DateToString(this.dtpDate.Value);
                this.InnerValue = this.dtpDate.Value;
                this.MTextBox.ForeColor = Color.Black;
                this.ValidInput = true;
            } catch(Exception ex) {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// This event is called when the MTextBox is changed by the user by any input
        /// </summary>
        private void MTextBox_TextChanged(Object sender, EventArgs e) {
            SyncFromMask();
        }

        /// <summary>
        /// This method synchronizes the MTextBox with dtpDate and keyboard shortcuts
        /// </summary>
        private void MTextBox_KeyDown(Object sender, KeyEventArgs e) {
            int selPos;

            // Open the dtpDate's dropdown list
            if ((e.KeyCode == Keys.Next) || ((e.KeyCode == Keys.Down) && (ModifierKeys == Keys.Control))) {
                this.dtpDate.Focus();
                SendKeys.Send("{F4}");
                return;
            }

            // Down arrow key
            if (e.KeyCode == Keys.Down) {
                selPos = MTextBox.SelectionStart;
                // Caret positions 0-2 select the day, 3-5 the month and 6 onward the year,
                // matching the "00/00/0000" mask.
                if ((selPos >= 0) && (selPos <= 2)) {
                    if (ShiftDate(1, false)) {
                        // SelectionStart is set to the middle of the field and then moved back one
                        // place, so each field ends up fully selected: day 0-1, month 3-4, year
                        // 8-9 (the last two digits).
                        MTextBox.SelectionStart = 1;
                        MTextBox.Select(MTextBox.SelectionStart - 1, 2);
                    }
                } else if ((selPos >= 3) && (selPos <= 5)) {
                    if (ShiftDate(2, false)) {
                        MTextBox.SelectionStart = 4;
                        MTextBox.Select(MTextBox.SelectionStart - 1, 2);
                    }
                } else if ((selPos > 5) && ShiftDate(3, false)) {
                    MTextBox.SelectionStart = 9;
                    MTextBox.Select(MTextBox.SelectionStart - 1, 2);
                }
                // The key is always marked handled, even when the shift did nothing, so the caret
                // does not move.
                e.Handled = true;
                return;
            }

            // Up arrow key
            if (e.KeyCode == Keys.Up) {
                selPos = MTextBox.SelectionStart;
                if ((selPos >= 0) && (selPos <= 2)) {
                    if (ShiftDate(1, true)) {
                        MTextBox.SelectionStart = 1;
                        MTextBox.Select(MTextBox.SelectionStart - 1, 2);
                    }
                } else if ((selPos >= 3) && (selPos <= 5)) {
                    if (ShiftDate(2, true)) {
                        MTextBox.SelectionStart = 4;
                        MTextBox.Select(MTextBox.SelectionStart - 1, 2);
                    }
                } else if ((selPos > 5) && ShiftDate(3, true)) {
                    MTextBox.SelectionStart = 9;
                    MTextBox.Select(MTextBox.SelectionStart - 1, 2);
                }
                e.Handled = true;
                return;
            }

            // Left arrow-keypair
            if ((e.KeyCode == Keys.Left) && (ModifierKeys == Keys.Control)) {
                // Ctrl+Left moves one field to the left and stops at the day field.
                if (MTextBox.SelectionStart >= 6) {
                    MTextBox.SelectionStart = 4;
                } else {
                    MTextBox.SelectionStart = 1;
                }

                MTextBox.Select(MTextBox.SelectionStart - 1, 2);
                e.Handled = true;
                return;
            }

            // Right arrow-keypair
            if((e.KeyCode == Keys.Right) && (ModifierKeys == Keys.Control)) {
                // Ctrl+Right moves one field to the right and stops at the year field.
                if (MTextBox.SelectionStart <= 2) {
                    MTextBox.SelectionStart = 4;
                } else {
                    MTextBox.SelectionStart = 9;
                }

                MTextBox.Select(MTextBox.SelectionStart - 1, 2);
                e.Handled = true;
            }
        }

        /// <summary>
        /// This method increments or decrements a day or month or year in input date by 1
        /// </summary>
        private bool ShiftDate(int unit, bool increment) {
            DateTime dt;

            // While the text is invalid, nothing is changed and false is returned, so the caller
            // keeps the current selection.
            if (ValidInput) {
                switch (unit) {
                    case 1:
                        dt = this.InnerValue.AddDays(increment ? 1 : -1);
                        break;
                    case 2:
                        dt = this.InnerValue.AddMonths(increment ? 1 : -1);
                        break;
                    case 3:
                        dt = this.InnerValue.AddYears(increment ? 1 : -1);
                        break;
                    default:
                        return false;
                }

                // Results are clamped to the range instead of being rejected, so stepping past
                // either limit stops there.
                if (dt < DateControl.MinDate) {
                    dt = DateControl.MinDate;
                } else if (dt > DateControl.MaxDate) {
                    dt = DateControl.MaxDate;
                }

                this.Value = dt;
                return true;
            }

            return false;
        }

        /// <summary>
        /// This method synchronizes the various aspects of the date control after the TextBox changes
        /// </summary>
        private void SyncFromMask() {
            try {
                // Runs on every keystroke; a half-typed date fails to parse, and the field turns
                // red without changing InnerValue.
                DateTime dt = DateControl.StringToDate(MTextBox.Text);

                InnerValue = dt;

                dtpDate.Value = InnerValue;

                MTextBox.ForeColor = Color.Black;
                ValidInput = true;
            } catch (Exception) {
                MTextBox.ForeColor = Color.Red;
                ValidInput = false;
            }
        }
        #endregion Methods

        #region User-defined event handlers

        /// <summary>
        /// This method cancels the validation if the underlying textbox has invalid input
        /// </summary>
        private void DateControl_Validating(Object sender, System.ComponentModel.CancelEventArgs e) {
            // Cancelling keeps focus in the control until the date parses.
            if (!ValidInput) {
                e.Cancel = true;
            }
        }

        #endregion User-defined event handlers
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.DateTimePicker dtpDate;
        internal System.Windows.Forms.MaskedTextBox MTextBox;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if ((disposing && (components != null))) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.MTextBox = new System.Windows.Forms.MaskedTextBox();
            this.SuspendLayout();
            //
            //dtpDate
            //
            this.dtpDate.CalendarFont = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpDate.CustomFormat = "";
            this.dtpDate.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpDate.Location = new System.Drawing.Point(75, 0);
            this.dtpDate.Margin = new System.Windows.Forms.Padding(0);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(19, 23);
            this.dtpDate.TabIndex = 3;
            this.dtpDate.TabStop = false;
            //
            //MTextBox
            //
            this.MTextBox.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MTextBox.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.MTextBox.Location = new System.Drawing.Point(0, 0);
            this.MTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.MTextBox.Mask = "00/00/0000";
            this.MTextBox.Name = "MTextBox";
            this.MTextBox.PromptChar = ' ';
            this.MTextBox.Size = new System.Drawing.Size(74, 23);
            this.MTextBox.TabIndex = 2;
            //
            //DateControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 16f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.MTextBox);
            this.Font = new System.Drawing.Font("Tahoma", 9.75f);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "DateControl";
            this.Size = new System.Drawing.Size(97, 25);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

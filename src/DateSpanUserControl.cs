/*
 * A control that puts two short-format date pickers side by side with a 至 label between them,
 * gives their days as yyyyMMdd strings and checks that they are in order.
 */
using System.Windows.Forms;

namespace SOLMEREN.B2I
{
    /// <summary>A start and an end date, each as yyyyMMdd text.</summary>
    public class DateSpanUserControl : UserControl
    {
        private readonly DateTimePicker startPicker = new DateTimePicker();
        private readonly DateTimePicker endPicker = new DateTimePicker();

        public DateSpanUserControl()
        {
            Label toLabel = new Label();
            toLabel.Text = "至";
            toLabel.AutoSize = true;
            toLabel.Location = new System.Drawing.Point(130, 6);
            // The short format hides the time, but Value still carries one: StartDate and EndDate
            // drop it through their format string, and ValidateDateSpan drops it through .Date.
            startPicker.Format = endPicker.Format = DateTimePickerFormat.Short;
            startPicker.Width = endPicker.Width = 120;
            startPicker.Location = new System.Drawing.Point(3, 2);
            endPicker.Location = new System.Drawing.Point(155, 2);
            Controls.Add(startPicker);
            Controls.Add(toLabel);
            Controls.Add(endPicker);
        }

        public string StartDate
        {
            get { return startPicker.Value.ToString("yyyyMMdd"); }
        }

        public string EndDate
        {
            get { return endPicker.Value.ToString("yyyyMMdd"); }
        }

        /// <summary>True when the start is not after the end.</summary>
        public bool ValidateDateSpan()
        {
            // Comparing only the days lets equal days pass: a start on some day at 10:00 and an
            // end on that same day at 08:00 count as valid.
            return startPicker.Value.Date <= endPicker.Value.Date;
        }
    }
}

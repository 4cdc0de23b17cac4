/*
 * A text box editor for dates: the date is shown in the current culture's short form, and each
 * edit is parsed back with the same culture and reported through Entered together with its
 * validity.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Syvetix.EFP.Editor.Controls {
    /// <summary>A date field, typed as a date; empty reads as no date (DateTime.MinValue), a date that does not parse is not valid.</summary>
    public class KeyValueDateTimeControl : BaseKeyValueControl {

        private readonly TextBox textBox;

        public KeyValueDateTimeControl(string name, DateTime value, string dataType, bool readOnly) {
            this.textBox = new TextBox();
            this.AddEditor(this.textBox);
            this.Start(name, value, dataType);
            this.ReadOnly = readOnly;
            // DateTime.MinValue is shown as an empty box, and Check reads an empty box back as
            // MinValue, so "no date" survives the round trip.
            this.textBox.Text = value == DateTime.MinValue ? "" : value.ToShortDateString();
            this.textBox.TextChanged += (sender, e) => this.Check();
            this.Check();
        }

        public override bool ReadOnly {
            get { return this.textBox.ReadOnly; }
            set { this.textBox.ReadOnly = value; }
        }

        private void Check() {
            string text = this.textBox.Text.Trim();
            if (text.Length == 0) {
                this.Entered(true, DateTime.MinValue);
                return;
            }
            DateTime date;
            // When the parse fails, TryParse leaves date at DateTime.MinValue, so an invalid entry
            // is reported as not valid with MinValue as its value.
            bool valid = DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date);
            this.Entered(valid, date);
        }
    }
}

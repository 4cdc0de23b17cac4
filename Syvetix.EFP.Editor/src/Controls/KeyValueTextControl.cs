/*
 * A text box editor whose DataType decides how the typed text is checked: as plain text, as a
 * current-culture decimal or as a current-culture whole number. Each result is reported through
 * Entered together with its validity and the value read.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Syvetix.EFP.Editor.Controls {
    /// <summary>
    /// A text, decimal ("System.Decimal") or whole number ("System.Int32") field. A required field left empty, or a
    /// number that does not parse, is not valid; an empty number that is not required reads as 0.
    /// </summary>
    public class KeyValueTextControl : BaseKeyValueControl {

        private readonly TextBox textBox;
        private bool required;

        public KeyValueTextControl() {
            this.textBox = new TextBox();
            // The handler is attached before any text is set, so setting Text in the other
            // constructor already runs Check. The explicit Check that follows covers text that the
            // formatting leaves unchanged.
            this.textBox.TextChanged += (sender, e) => this.Check();
            this.AddEditor(this.textBox);
        }

        public KeyValueTextControl(string name, object value, string dataType, bool readOnly, bool required, string format) : this() {
            this.Start(name, value, dataType);
            this.required = required;
            this.ReadOnly = readOnly;
            // format is a composite format string that takes the value as argument 0. For example,
            // "{0:N2}" with 1234.5 shows "1,234.50" in an en-US culture, and Check parses that
            // back.
            this.textBox.Text = string.Format(format, value);
            this.Check();
        }

        public override bool ReadOnly {
            get { return this.textBox.ReadOnly; }
            set { this.textBox.ReadOnly = value; }
        }

        private void Check() {
            string text = this.textBox.Text.Trim();
            bool isNumber = this.DataType == "System.Decimal" || this.DataType == "System.Int32";
            if (text.Length == 0) {
                // An empty plain-text field passes on the untrimmed text, so whitespace the user
                // typed is kept in the value.
                object empty = isNumber ? (this.DataType == "System.Decimal" ? (object)0m : 0) : this.textBox.Text;
                this.Entered(!this.required, empty);
            }
            else if (this.DataType == "System.Decimal") {
                decimal number;
                bool valid = decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out number);
                this.Entered(valid, number);
            }
            else if (this.DataType == "System.Int32") {
                int number;
                // Thousands separators are allowed but a decimal point is not, so "1,200" reads as
                // 1200 and "12.5" is not valid.
                bool valid = int.TryParse(text, NumberStyles.Integer | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out number);
                this.Entered(valid, number);
            }
            else {
                this.Entered(true, this.textBox.Text);
            }
        }
    }
}

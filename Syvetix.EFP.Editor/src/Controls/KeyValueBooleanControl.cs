/*
 * A checkbox editor that reports its value through Entered on every change and is marked valid
 * from the start, because a checkbox cannot hold a bad value.
 */
using System.Windows.Forms;

namespace Syvetix.EFP.Editor.Controls {
    /// <summary>A yes / no field, always valid.</summary>
    public class KeyValueBooleanControl : BaseKeyValueControl {

        private readonly CheckBox checkBox;

        public KeyValueBooleanControl(string name, bool value, string dataType, bool readOnly) {
            this.checkBox = new CheckBox();
            this.AddEditor(this.checkBox);
            this.Start(name, value, dataType);
            this.ReadOnly = readOnly;
            this.checkBox.Checked = value;
            // The handler is attached only after Checked is set, so setting the initial value does
            // not call Entered.
            this.checkBox.CheckedChanged += (sender, e) => this.Entered(true, this.checkBox.Checked);
            this.IsValid = true;
        }

        public override bool ReadOnly {
            get { return !this.checkBox.Enabled; }
            set { this.checkBox.Enabled = !value; }
        }
    }
}

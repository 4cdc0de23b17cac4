using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Syvetix.EFP.Editor.Controls {

    public delegate void KeyValueChangedEventHandler(string fieldName, object oldValue, object newValue);

    /// <summary>
    /// One field of an editor: its name beside the box that edits its value. The value is kept as its type reads it;
    /// an entry the control cannot take leaves the last good value and makes the control not valid.
    /// </summary>
    public class BaseKeyValueControl : UserControl {

        private readonly Label nameLabel;
        private object value;

        /// <summary>Raised with the field's name, the value before and the value now, when a valid entry changes it.</summary>
        public event KeyValueChangedEventHandler ValueChanged;

        public BaseKeyValueControl() {
            this.nameLabel = new Label();
            this.nameLabel.Location = new Point(3, 6);
            this.nameLabel.Size = new Size(140, 20);
            this.Controls.Add(this.nameLabel);
            this.Padding = new Padding(3);
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }

        public string FieldName {
            get { return this.nameLabel.Tag as string; }
            set {
                this.nameLabel.Tag = value;
                this.nameLabel.Text = value;
            }
        }

        public string DataType { get; set; }

        public bool IsValid { get; set; }

        public virtual bool ReadOnly { get; set; }

        public KeyValuePair<string, object> GetCurrentValue() {
            return new KeyValuePair<string, object>(this.FieldName, this.value);
        }

        /// <summary>Places the box that edits the value beside the name.</summary>
        protected void AddEditor(Control editor) {
            editor.Location = new Point(146, 3);
            editor.Width = 140;
            this.Controls.Add(editor);
        }

        /// <summary>The value the control starts with; it raises no change.</summary>
        protected void Start(string name, object startValue, string dataType) {
            this.FieldName = name;
            this.DataType = dataType;
            this.value = startValue;
        }

        /// <summary>Takes an entry: a valid one becomes the value (raising ValueChanged when it differs), any other only marks the control not valid.</summary>
        protected void Entered(bool valid, object newValue) {
            this.IsValid = valid;
            if (!valid || Equals(this.value, newValue)) {
                return;
            }
            object oldValue = this.value;
            this.value = newValue;
            if (this.ValueChanged != null) {
                this.ValueChanged(this.FieldName, oldValue, newValue);
            }
        }
    }
}

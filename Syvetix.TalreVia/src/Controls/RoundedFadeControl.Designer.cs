using System.Drawing;
using System.Windows.Forms;

namespace Syvetix.TalreVia.Controls
{
    partial class RoundedFadeControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.SuspendLayout();
            // 
            // RoundedFadeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "RoundedFadeControl";
            this.Size = new System.Drawing.Size(289, 34);
            this.Load += new System.EventHandler(this.RoundedFadeControl_Load);
            this.Click += new System.EventHandler(this.ShortcutButton_Click);
            this.MouseEnter += new System.EventHandler(this.RoundedFadeControl_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.RoundedFadeControl_MouseLeave);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RoundedFadeControl_MouseUp);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

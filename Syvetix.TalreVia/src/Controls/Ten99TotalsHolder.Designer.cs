namespace Syvetix.TalreVia.Controls
{
    partial class Ten99TotalsHolder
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
            this.flowTotals = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flowTotals
            // 
            this.flowTotals.AutoScroll = true;
            this.flowTotals.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.flowTotals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowTotals.Location = new System.Drawing.Point(0, 0);
            this.flowTotals.Name = "flowTotals";
            this.flowTotals.Size = new System.Drawing.Size(345, 112);
            this.flowTotals.TabIndex = 0;
            // 
            // Ten99TotalsHolder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowTotals);
            this.Name = "Ten99TotalsHolder";
            this.Size = new System.Drawing.Size(345, 112);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowTotals;
    }
}

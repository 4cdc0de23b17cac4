namespace Syvetix.TalreVia.MainPanelControls
{
    partial class NewHireOptionsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton rbAdjustedHireDateYes;
        private System.Windows.Forms.Label label3;
        private Syvetix.Controls.GPGroupBox gpAdjustedHireOption;
        private System.Windows.Forms.RadioButton rbAdjustedHireDateNo;
        private System.Windows.Forms.Label label1;
        private Syvetix.Controls.GPGroupBox gpDependantInsurance;
        private System.Windows.Forms.RadioButton rbYesDependent;
        private System.Windows.Forms.RadioButton rbNoDependent;
        private System.Windows.Forms.TextBox txtWaitingperiod;
        private Syvetix.Controls.GPGroupBox gpInsuranceWaitingPeriod;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtIowasuffix;
        private Syvetix.Controls.GPLabel gpLabel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rbNoHealth;
        private System.Windows.Forms.RadioButton rbYeshealth;
        private Syvetix.Controls.GPGroupBox gpNewHireInsurance;
        private Syvetix.Controls.GPGroupBox gpIowaEINSuffix;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rbAdjustedHireDateYes = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.gpAdjustedHireOption = new Syvetix.Controls.GPGroupBox();
            this.rbAdjustedHireDateNo = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.gpDependantInsurance = new Syvetix.Controls.GPGroupBox();
            this.rbYesDependent = new System.Windows.Forms.RadioButton();
            this.rbNoDependent = new System.Windows.Forms.RadioButton();
            this.txtWaitingperiod = new System.Windows.Forms.TextBox();
            this.gpInsuranceWaitingPeriod = new Syvetix.Controls.GPGroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtIowasuffix = new System.Windows.Forms.TextBox();
            this.gpLabel1 = new Syvetix.Controls.GPLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.rbNoHealth = new System.Windows.Forms.RadioButton();
            this.rbYeshealth = new System.Windows.Forms.RadioButton();
            this.gpNewHireInsurance = new Syvetix.Controls.GPGroupBox();
            this.gpIowaEINSuffix = new Syvetix.Controls.GPGroupBox();
            this.gpAdjustedHireOption.SuspendLayout();
            this.gpDependantInsurance.SuspendLayout();
            this.gpInsuranceWaitingPeriod.SuspendLayout();
            this.gpNewHireInsurance.SuspendLayout();
            this.gpIowaEINSuffix.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbAdjustedHireDateYes
            // 
            this.rbAdjustedHireDateYes.Checked = true;
            this.rbAdjustedHireDateYes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbAdjustedHireDateYes.Location = new System.Drawing.Point(435, 10);
            this.rbAdjustedHireDateYes.Name = "rbAdjustedHireDateYes";
            this.rbAdjustedHireDateYes.Size = new System.Drawing.Size(45, 16);
            this.rbAdjustedHireDateYes.TabIndex = 3;
            this.rbAdjustedHireDateYes.TabStop = true;
            this.rbAdjustedHireDateYes.Text = "Yes";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(431, 28);
            this.label3.TabIndex = 0;
            this.label3.Text = "Use the Employee\'s Adjusted Hire Date (when entered) instead of the Hire Date?";
            // 
            // gpAdjustedHireOption
            // 
            this.gpAdjustedHireOption.Bordercolor = System.Drawing.Color.Empty;
            this.gpAdjustedHireOption.Controls.Add(this.rbAdjustedHireDateYes);
            this.gpAdjustedHireOption.Controls.Add(this.rbAdjustedHireDateNo);
            this.gpAdjustedHireOption.Controls.Add(this.label3);
            this.gpAdjustedHireOption.Location = new System.Drawing.Point(3, 3);
            this.gpAdjustedHireOption.Name = "gpAdjustedHireOption";
            this.gpAdjustedHireOption.Size = new System.Drawing.Size(528, 40);
            this.gpAdjustedHireOption.TabIndex = 20;
            this.gpAdjustedHireOption.Visible = false;
            // 
            // rbAdjustedHireDateNo
            // 
            this.rbAdjustedHireDateNo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbAdjustedHireDateNo.Location = new System.Drawing.Point(480, 10);
            this.rbAdjustedHireDateNo.Name = "rbAdjustedHireDateNo";
            this.rbAdjustedHireDateNo.Size = new System.Drawing.Size(40, 16);
            this.rbAdjustedHireDateNo.TabIndex = 4;
            this.rbAdjustedHireDateNo.Text = "No";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(431, 28);
            this.label1.TabIndex = 0;
            this.label1.Text = "Does your company offer health insurance to dependents of newly hired employees?";
            // 
            // gpDependantInsurance
            // 
            this.gpDependantInsurance.Bordercolor = System.Drawing.Color.Empty;
            this.gpDependantInsurance.Controls.Add(this.rbYesDependent);
            this.gpDependantInsurance.Controls.Add(this.rbNoDependent);
            this.gpDependantInsurance.Controls.Add(this.label1);
            this.gpDependantInsurance.Location = new System.Drawing.Point(3, 95);
            this.gpDependantInsurance.Name = "gpDependantInsurance";
            this.gpDependantInsurance.Size = new System.Drawing.Size(528, 40);
            this.gpDependantInsurance.TabIndex = 19;
            this.gpDependantInsurance.Visible = false;
            // 
            // rbYesDependent
            // 
            this.rbYesDependent.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbYesDependent.Location = new System.Drawing.Point(435, 3);
            this.rbYesDependent.Name = "rbYesDependent";
            this.rbYesDependent.Size = new System.Drawing.Size(45, 29);
            this.rbYesDependent.TabIndex = 3;
            this.rbYesDependent.Text = "Yes";
            // 
            // rbNoDependent
            // 
            this.rbNoDependent.Checked = true;
            this.rbNoDependent.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbNoDependent.Location = new System.Drawing.Point(480, 10);
            this.rbNoDependent.Name = "rbNoDependent";
            this.rbNoDependent.Size = new System.Drawing.Size(40, 16);
            this.rbNoDependent.TabIndex = 4;
            this.rbNoDependent.TabStop = true;
            this.rbNoDependent.Text = "No";
            // 
            // txtWaitingperiod
            // 
            this.txtWaitingperiod.Location = new System.Drawing.Point(444, 10);
            this.txtWaitingperiod.Name = "txtWaitingperiod";
            this.txtWaitingperiod.Size = new System.Drawing.Size(64, 20);
            this.txtWaitingperiod.TabIndex = 5;
            this.txtWaitingperiod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWaitingperiod_KeyPress);
            // 
            // gpInsuranceWaitingPeriod
            // 
            this.gpInsuranceWaitingPeriod.Bordercolor = System.Drawing.Color.Empty;
            this.gpInsuranceWaitingPeriod.Controls.Add(this.txtWaitingperiod);
            this.gpInsuranceWaitingPeriod.Controls.Add(this.label4);
            this.gpInsuranceWaitingPeriod.Location = new System.Drawing.Point(3, 141);
            this.gpInsuranceWaitingPeriod.Name = "gpInsuranceWaitingPeriod";
            this.gpInsuranceWaitingPeriod.Size = new System.Drawing.Size(528, 40);
            this.gpInsuranceWaitingPeriod.TabIndex = 18;
            this.gpInsuranceWaitingPeriod.Visible = false;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(408, 27);
            this.label4.TabIndex = 7;
            this.label4.Text = "What is the waiting period (in days) before a newly hired employee is eligible for" +
                " health insurance?";
            // 
            // txtIowasuffix
            // 
            this.txtIowasuffix.Location = new System.Drawing.Point(110, 11);
            this.txtIowasuffix.MaxLength = 3;
            this.txtIowasuffix.Name = "txtIowasuffix";
            this.txtIowasuffix.Size = new System.Drawing.Size(40, 20);
            this.txtIowasuffix.TabIndex = 8;
            // 
            // gpLabel1
            // 
            this.gpLabel1.Location = new System.Drawing.Point(10, 11);
            this.gpLabel1.Name = "gpLabel1";
            this.gpLabel1.Size = new System.Drawing.Size(100, 20);
            this.gpLabel1.TabIndex = 7;
            this.gpLabel1.Text = "Iowa EIN Suffix";
            this.gpLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(374, 14);
            this.label2.TabIndex = 0;
            this.label2.Text = "Does your company offer health insurance to newly hired employees?";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rbNoHealth
            // 
            this.rbNoHealth.Checked = true;
            this.rbNoHealth.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbNoHealth.Location = new System.Drawing.Point(480, 12);
            this.rbNoHealth.Name = "rbNoHealth";
            this.rbNoHealth.Size = new System.Drawing.Size(40, 16);
            this.rbNoHealth.TabIndex = 2;
            this.rbNoHealth.TabStop = true;
            this.rbNoHealth.Text = "No";
            // 
            // rbYeshealth
            // 
            this.rbYeshealth.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbYeshealth.Location = new System.Drawing.Point(435, 12);
            this.rbYeshealth.Name = "rbYeshealth";
            this.rbYeshealth.Size = new System.Drawing.Size(45, 16);
            this.rbYeshealth.TabIndex = 1;
            this.rbYeshealth.Text = "Yes";
            // 
            // gpNewHireInsurance
            // 
            this.gpNewHireInsurance.Bordercolor = System.Drawing.Color.Empty;
            this.gpNewHireInsurance.Controls.Add(this.label2);
            this.gpNewHireInsurance.Controls.Add(this.rbNoHealth);
            this.gpNewHireInsurance.Controls.Add(this.rbYeshealth);
            this.gpNewHireInsurance.Location = new System.Drawing.Point(3, 49);
            this.gpNewHireInsurance.Name = "gpNewHireInsurance";
            this.gpNewHireInsurance.Size = new System.Drawing.Size(528, 40);
            this.gpNewHireInsurance.TabIndex = 16;
            this.gpNewHireInsurance.Visible = false;
            // 
            // gpIowaEINSuffix
            // 
            this.gpIowaEINSuffix.Bordercolor = System.Drawing.Color.Empty;
            this.gpIowaEINSuffix.Controls.Add(this.txtIowasuffix);
            this.gpIowaEINSuffix.Controls.Add(this.gpLabel1);
            this.gpIowaEINSuffix.Location = new System.Drawing.Point(3, 188);
            this.gpIowaEINSuffix.Name = "gpIowaEINSuffix";
            this.gpIowaEINSuffix.Size = new System.Drawing.Size(528, 40);
            this.gpIowaEINSuffix.TabIndex = 17;
            this.gpIowaEINSuffix.Visible = false;
            // 
            // NewHireOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gpAdjustedHireOption);
            this.Controls.Add(this.gpDependantInsurance);
            this.Controls.Add(this.gpInsuranceWaitingPeriod);
            this.Controls.Add(this.gpNewHireInsurance);
            this.Controls.Add(this.gpIowaEINSuffix);
            this.Name = "NewHireOptionsControl";
            this.Size = new System.Drawing.Size(534, 231);
            this.gpAdjustedHireOption.ResumeLayout(false);
            this.gpDependantInsurance.ResumeLayout(false);
            this.gpInsuranceWaitingPeriod.ResumeLayout(false);
            this.gpInsuranceWaitingPeriod.PerformLayout();
            this.gpNewHireInsurance.ResumeLayout(false);
            this.gpIowaEINSuffix.ResumeLayout(false);
            this.gpIowaEINSuffix.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}

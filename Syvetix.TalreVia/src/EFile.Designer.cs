namespace Syvetix.TalreVia
{
    partial class EFile
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.wizardControl = new Syvetix.WizardControl.WizardControl();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl.Location = new System.Drawing.Point(0, 0);
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.Size = new System.Drawing.Size(640, 480);
            this.wizardControl.TabIndex = 0;
            this.wizardControl.OnWizardQuit += new Syvetix.WizardControl.WizardQuitHandler(this.wizardControl_OnWizardQuit);
            this.wizardControl.OnSubmissionSuccessful += new Syvetix.WizardControl.SubmissionSuccessfulHandler(this.wizardControl_OnSubmissionSuccessful);
            // 
            // EFile
            // 
            this.Controls.Add(this.wizardControl);
            this.Name = "EFile";
            this.Size = new System.Drawing.Size(640, 480);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

/*
 * Shows the new-hire payroll options from a cached payroll viewer and reads the user's choices
 * back. Init must run after construction. It shows only the groups the fetched options mark as
 * valid, loads each yes/no pair and text box, then restacks the visible groups and fits the
 * control's height to them. GetControlSettings builds a new container from the current control
 * values, including those in hidden groups.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Syvetix.TalreVia.MainPanelControls
{
    public partial class NewHireOptionsControl : UserControl
    {
        private GPWizard.GPPayrollViewerCached payrollViewer;

        public NewHireOptionsControl()
        {
            InitializeComponent();
        }

        public void Init(GPWizard.GPPayrollViewerCached payrollViewer)
        {
            this.payrollViewer = payrollViewer;
            GPWizard.NewHireOptionsContainer options  = payrollViewer.GetNewHireOptions();
            // When no options come back, every group stays hidden as the designer left it, and the
            // resize below leaves the height unchanged.
            if (options != null)
            {
                gpAdjustedHireOption.Visible = options.ValidForUseAdjustedHireDate;
                gpNewHireInsurance.Visible = options.ValidForHealthInsuranceAvailable;
                gpDependantInsurance.Visible = options.ValidForDependentHealthInsuranceAvailable;
                gpInsuranceWaitingPeriod.Visible = options.ValidForHealthInsuranceWaitingPeriod;
                gpIowaEINSuffix.Visible = options.ValidForIowaEINSuffix;

                // Both buttons of each pair are set explicitly, so exactly one is checked whatever
                // the designer default was.
                rbAdjustedHireDateYes.Checked = options.UseAdjustedHireDate;
                rbAdjustedHireDateNo.Checked = !options.UseAdjustedHireDate;

                rbYesDependent.Checked = options.DependentHealthInsuranceAvailable;
                rbNoDependent.Checked = !options.DependentHealthInsuranceAvailable;

                rbYeshealth.Checked = options.HealthInsuranceAvailable;
                rbNoHealth.Checked = !options.HealthInsuranceAvailable;

                txtIowasuffix.Text = options.IowaEINSuffix;

                txtWaitingperiod.Text = options.HealthInsuranceWaitingPeriod.ToString();
            }

            this.SizeMyselfBasedOnMyControls();
        }

        private void SizeMyselfBasedOnMyControls()
        {
            Syvetix.Controls.GPGroupBox moveControl = null;
            // Groups are stacked in Controls collection order, which is the order the designer
            // added them, not their designer Y positions. Each visible group is placed directly
            // under the previous visible one, and hidden groups take no space. For example, with
            // only the new-hire insurance and Iowa groups visible, each 40 high, they land at Y 0
            // and 40, and the height becomes 80.
            for (int x = 0; x < this.Controls.Count; ++x)
            {
                Control c = this.Controls[x];
                if (c is Syvetix.Controls.GPGroupBox && c.Visible)
                {
                    Syvetix.Controls.GPGroupBox gpb = c as Syvetix.Controls.GPGroupBox;
                    if (moveControl == null)
                        gpb.Location = new Point(gpb.Location.X, 0);
                    else
                        gpb.Location = new Point(gpb.Location.X, 
                            moveControl.Location.Y + moveControl.Height);
                    moveControl = gpb;
                }
            }

            if (moveControl != null)
                this.Height = moveControl.Location.Y + moveControl.Height;
        }

        public GPWizard.NewHireOptionsContainer GetControlSettings()
        {
            GPWizard.NewHireOptionsContainer container = new GPWizard.NewHireOptionsContainer();
            container.IowaEINSuffix = this.txtIowasuffix.Text;
            container.HealthInsuranceAvailable = this.rbYeshealth.Checked;
            container.DependentHealthInsuranceAvailable = this.rbYesDependent.Checked;
            // This is parsed even when the waiting-period group is hidden; text that is not an
            // int leaves the container's default value.
            int waitingPeriod;
            if (int.TryParse(this.txtWaitingperiod.Text, out waitingPeriod))
                container.HealthInsuranceWaitingPeriod = waitingPeriod;
            container.UseAdjustedHireDate = this.rbAdjustedHireDateYes.Checked;
            return container;
        }

        private void txtWaitingperiod_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys such as backspace get through. Pasted text does not
            // raise KeyPress, and a long run of digits can still overflow an int.
            e.Handled = !(Char.IsDigit(e.KeyChar) || Char.IsControl(e.KeyChar));
        }
    }
}

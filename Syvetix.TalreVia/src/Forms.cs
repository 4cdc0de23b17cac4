/*
 * Hosts a wizard control that runs the forms filing flow. The constructor builds a
 * FormsWizardState from the registration info, the optional list of supported forms and the
 * combine-companies capability. It pairs that state with wizard states from the filer and the
 * standalone filer in a factory that drives the wizard. On quit the filer may be reset, then the
 * wizard is cleared and the app returns home.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace Syvetix.TalreVia
{
  public partial class Forms : System.Windows.Forms.UserControl
    {
        private FormsWizardFactory factory;
        private System.ComponentModel.IContainer components = null;
        private Syvetix.WizardControl.WizardControl wizardControl;

        #region Constructors
    /// <summary>
    /// A null supportedForms leaves the state's default list in place.
    /// </summary>
    public Forms(IFilingWizard filer, Syvetix.StandAloneFiler.StandAloneFiler standfiler, Syvetix.Registration.RegistrationInfo ri, string[] supportedForms)
    {
      InitializeComponent();
      FormsWizardState formsState = new FormsWizardState(ri);

      if (supportedForms != null)
        formsState.supportedForms = new System.Collections.ArrayList(supportedForms);

      // Filers that do not implement IFilingWizard2 always get the combine-companies option.
      if (filer is IFilingWizard2)
      {
        IFilingWizard2 fw2 = (IFilingWizard2)filer;
        formsState.showCombineCompaniesOption = fw2.IsAbleToCombineCompanies;
      }
      else
        formsState.showCombineCompaniesOption = true;

      // The filer's state must be a WizardState, or this cast throws.
      Syvetix.WizardControl.WizardState defaultWizardState = (Syvetix.WizardControl.WizardState)filer.GetWizardState();
      Syvetix.WizardControl.WizardState tempFilerState = standfiler.GetState();

      //create a wizard factory to be used later
      factory = new FormsWizardFactory(formsState, defaultWizardState, tempFilerState);
      // Both filers are set on the factory after construction, before Init hands the factory to
      // the wizard.
      factory.standfiler = standfiler;
      factory.filer = filer;

      // The default look is applied before Init. Theme can switch it to the CMiC red look
      // afterwards.
      this.wizardControl.LookLikeDynamics2013();
      this.wizardControl.Init(factory);
    }
    
    
    /// <summary>
    /// Changes the look of this control to mimic the coloring  of a given 3rd party application.
    /// </summary>
    /// <param name="lookLike"></param>
    public void Theme(string lookLike)
    {
      if (lookLike.ToUpper() == "CMIC")
      {
        this.wizardControl.LookLikeCmicRed();
      }
    }

    #endregion

    /// <summary>
    /// The filer is reset only when the Quit button ended the wizard and the filer implements
    /// IFilingWizard6. Every other exit still resets the wizard and goes to the home screen.
    /// </summary>
    private void wizardControl_OnWizardQuit(object sender, Syvetix.WizardControl.WizardButton lastbutton)
    {
      if (lastbutton == WizardControl.WizardButton.Quit && this.factory.filer != null && this.factory.filer is IFilingWizard6)
      {
        IFilingWizard6 fw6 = (IFilingWizard6)this.factory.filer;
        fw6.ResetWizard();
      }
      this.wizardControl.Reset();
      MainForm.GoToHomeScreen();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}

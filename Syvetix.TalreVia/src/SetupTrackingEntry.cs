/*
 * Lets the user edit deadline tracking for one type and jurisdiction pair. The constructor parses
 * the combined type/jurisdiction string and caches the available check dates from the payroll
 * viewer. Load fills the controls from any existing payment and filing tracking records, and the
 * checkbox handlers write control values back into those records through
 * UpdateTrackingInfosBasedOnCurrentControlValues, which does nothing while initialLoad is true.
 * Every close writes the values once more and calls SaveAll on the deadlines object. The Save and
 * Close button can cancel the close after a married-setup date check, applies new-hire options,
 * and logs a calendar add or remove when overall tracking changed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvetix.EFP;
using Syvetix.IntelligentCalendarLogger;
using GSClientSecurityCommon;
using GSClientSecurityCommon.GSSecureService;
using JBL = Syvetix.EFP.DeadlineCalculator.BasicLiability;

namespace Syvetix.TalreVia
{
  public partial class SetupTrackingEntry : Form
  {
#region Constructor and private variables
    /// <summary>
    /// Supplies liability dates and amounts; for new-hire setup it is also cast to
    /// GPPayrollViewerCached.
    /// </summary>
    private EFP.DeadlineCalculator.PayrollViewer.IPayrollViewer payrollViewer;
    /// <summary>
    /// Holds the payment and filing tracking records that this form reads, modifies and finally
    /// saves with SaveAll.
    /// </summary>
    private EFP.DeadlineCalculator.IDeadlineTrackerInfo deadlines;
    /// <summary>
    /// Combined string with the jurisdiction before the first space and the type after it; TJ
    /// parses it on every access.
    /// </summary>
    private string fullTypeJur = null;
    /// <summary>
    /// Set in the constructor when a FilePay or FilePayReturn entry matches this type/jur; when
    /// false, CheckForMarriageSetupErrors returns false at once.
    /// </summary>
    private bool isMarried = false;
    private bool onlyMarriedOnThirdMonth = false;
    private string onlyMarriedWhenPaymentFrequencyIs = null;
		/// <summary>
		/// Check dates with the time part removed, built once in the constructor; they fill
		/// cbPaidThrough and serve the nearest-earlier-date lookups.
		/// </summary>
		private List<DateTime> availableCheckDates;
		/// <summary>
		/// State of chkTrackThis at the end of Load; btnSaveClose_Click logs only when the state at
		/// save differs from this.
		/// </summary>
		private bool loadedWithTrackingTrue;
		/// <summary>
		/// True while Load runs, so the handlers fired by setting Checked there do not rewrite the
		/// tracking records.
		/// </summary>
		private bool initialLoad;

    /// <summary>
    /// Builds a new TypeJur on each call by splitting at the first space, so "XX New Hire" gives
    /// jurisdiction "XX" and type "New Hire". A string with no space makes Substring throw.
    /// </summary>
    public EFP.DeadlineCalculator.TypeJur TJ
    {
      get
      {
        //Special handling for types that include spaces.  This case includes the only jur
        //that requires this special handling.  We need to account for the possiblity in the future
        //of other types which include spaces - that's why we don't just strip all spaces out.
        var spaceLoc = fullTypeJur.IndexOf(' ');
        // Only the first space splits, so any further spaces stay inside the type.
        var jurPart = fullTypeJur.Substring(0, spaceLoc).Trim();
        var typePart = fullTypeJur.Substring(spaceLoc).Trim();
        return new EFP.DeadlineCalculator.TypeJur(typePart, jurPart);
      }
    }

    /// <summary>
    /// Stores the inputs before any use of TJ, because TJ reads fullTypeJur; the married flags and
    /// the check-date list are computed here once.
    /// </summary>
    public SetupTrackingEntry(EFP.DeadlineCalculator.PayrollViewer.IPayrollViewer payrollViewer, EFP.DeadlineCalculator.IDeadlineTrackerInfo deadlines, string fullTypeJur)
    {
      InitializeComponent();
      this.payrollViewer = payrollViewer;
      this.deadlines = deadlines;
      this.fullTypeJur = fullTypeJur;

			// A FilePay or FilePayReturn classification for this type/jur in the PayrollSources.GP
			// list marks a setup whose payment and return go together.
			var married = EFP.DeadlineCalculator.AtlasUtils.GetSupportedTypeJursForPayrollViewerSource(EFP.DeadlineCalculator.PayrollViewer.PayrollSources.GP)
				.FirstOrDefault(w => w.Type == TJ.Type && w.Jurisdiction == TJ.Jurisdiction && (w.Classification == "FilePay" || w.Classification == "FilePayReturn"));
			if (married != null)
			{
				// we know it has married/single options; but there is no generic means of knowing what the value is set to
				// assuming it is true is the safest thing we can do.
				isMarried = true;

				// Check to see if we should display a warning concerning having different filed-through dates
				var atlasPaymentInfo = EFP.DeadlineCalculator.AtlasUtils.GetAtlasPaymentInformationFor(TJ.Jurisdiction, TJ.Type);
				// When no payment information is found, both married options keep their defaults
				// of false and null.
				if (atlasPaymentInfo != null)
				{
					onlyMarriedOnThirdMonth = atlasPaymentInfo.OnlyMarriedOnThirdMonth;
					onlyMarriedWhenPaymentFrequencyIs = atlasPaymentInfo.OnlyMarriedWhenPaymentFrequencyIs;
				}
			}
			// This gets the first possible drop down value.  I'm bascially estimating here, but I find that it's better to disable than not to disable when I don't have DB access.
			var endOfTime = new DateTime(2050, 1, 1);
			// DateTime.MinValue means no accrual date is known, and the fallback below is used.
			DateTime firstPossibleDate = payrollViewer.GetFirstDateCompanyAccruedLiability(TJ);
            if (firstPossibleDate == DateTime.MinValue)
            {
                // Falls back to January 1 of the previous year; in year Y the search starts at
                // January 1 of Y−1.
                firstPossibleDate = new DateTime(DateTime.Now.AddYears(-1).Year, 1, 1);
            }

			// The fixed far-future end date includes every later liability, and .Date strips times
			// so later Contains checks compare whole days.
			availableCheckDates = payrollViewer.GetPaymentLiabilitiesGroupedByDate(TJ, firstPossibleDate, endOfTime).Select(row => row.CheckDate.Date).ToList();
		}
#endregion

#region Setup the control and perform display
    private void SetupTrackingEntry_Load(object sender, EventArgs e)
    {
			// Set first so every CheckedChanged event raised during loading skips the record
			// update.
			initialLoad = true;
			// Only federal withholding gets the locked, always-tracked handling near the end of
			// Load.
			var hasNoResourceRequriements = TJ.Type == "Withholding" && TJ.Jurisdiction == "US";

			//This is where we load the form fields with existing data,
			//or default data if we don't already have an existing record.

			this.Text = TJ.ToStringWithJurisdictionName();
      lblTitle.Text = String.Format("{0} {1} Deadline Tracking", TJ.JurisdictionName, TJ.Type);
      lblSubTitle.Text = String.Format("Check the box below and fill out the options in order to add deadlines for {0} {1} to your main screen calendar.", TJ.JurisdictionName, TJ.Type);

			// The "Never" entry is appended after the dates, so selecting the last index
			// pre-selects it.
			var dateAddList = availableCheckDates.Select(s => s.ToShortDateString()).ToList();
			dateAddList.Add("Never, I have not ever paid this liability ");
			cbPaidThrough.DataSource = dateAddList.Select(s => new { CheckDate = s }).ToList();
      cbPaidThrough.ValueMember = "CheckDate";
      cbPaidThrough.DisplayMember = "CheckDate";
      cbPaidThrough.SelectedIndex = cbPaidThrough.Items.Count - 1; //Always pre-select never/don't track
			// Stored values stay "Annual" while the display shows "Annually"; other frequencies
			// display unchanged.
			cbPayFrequency.DataSource = (EFP.DeadlineCalculator.Main.GetAllowedPaymentFrequenciesFor(TJ.Type, TJ.Jurisdiction)).Select(s => new { Frequency = s, DisplayFrequency = s == "Annual" ? "Annually" : s }).ToList();
      cbPayFrequency.ValueMember = "Frequency";
      cbPayFrequency.DisplayMember = "DisplayFrequency";
			

			// These assignments can fire the handlers, which refresh the display but write nothing
			// while initialLoad is true.
			chkReturn.Checked = false;
      chkPayment.Checked = false;





			if (payrollViewer is Syvetix.GPWizard.GPPayrollViewerCached)
			{
				GPWizard.GPPayrollViewerCached gpViewer = payrollViewer as GPWizard.GPPayrollViewerCached;
				if (TJ.Type == "New Hire")
				{
					// check to see if new hire options can be changed
					var multistateStates = gpViewer.GetNewHireWorkLocationStates();
					// More than one work-location state shows the multistate registry link.
					if (multistateStates.Count > 1)
					{
						lnkNewHireMultiState.Visible = true;
					}

					MainPanelControls.NewHireOptionsControl newHireOptionsCtl = new MainPanelControls.NewHireOptionsControl();
					newHireOptionsCtl.Init(payrollViewer as GPWizard.GPPayrollViewerCached);
					fplInputGroup.Controls.Add(newHireOptionsCtl);
					// With five designer children, panel1 is at index 4, so the added control
					// moves to index 3, after the filing panels and above the link and button
					// panels.
					fplInputGroup.Controls.SetChildIndex(newHireOptionsCtl, fplInputGroup.Controls.IndexOf(panel1) - 1);
				}
            }

   
			// Called without forceCreation, so it can return null when no payment record exists.
			var currentPTI = EFP.DeadlineCalculator.Main.GetPaymentTrackingInfo(TJ, deadlines);
			
			// New Hire and 1095-C types never prefill payment settings from the stored record.
			if (TJ.Type != "New Hire" && TJ.Type != "1095-C" && currentPTI != null)
			{
				chkPayment.Checked = (currentPTI.TrackingStatus == "Active");
				if (currentPTI.CurrentPaymentFrequency != null)
				{
					cbPayFrequency.SelectedValue = currentPTI.CurrentPaymentFrequency;
				}
                if (currentPTI.LiabilityPaidThrough != null)
                {
                    // An exact match selects that date. Otherwise the latest check date on or
                    // before the stored one is chosen: with check dates D1<D2<D3 and a stored date
                    // between D2 and D3, D2 is selected.
                    if(availableCheckDates.Contains(currentPTI.LiabilityPaidThrough.Value.Date))
                    {
                        cbPaidThrough.SelectedValue = currentPTI.LiabilityPaidThrough.Value.ToShortDateString();
                    } else {
                        var closestLatestPossibleDate = availableCheckDates.OrderByDescending(d => d.Date).FirstOrDefault(d => d <= currentPTI.LiabilityPaidThrough.Value.Date);
                        cbPaidThrough.SelectedValue = closestLatestPossibleDate.ToShortDateString();
                        // When that lookup leaves the box without text, the earliest check date is
                        // selected instead.
                        if(String.IsNullOrEmpty(cbPaidThrough.Text) && cbPaidThrough.Items.Count > 0)
                        {
                            cbPaidThrough.SelectedIndex = 0;
                        }
                    }
                }
			}

			var currentFilingInfos = EFP.DeadlineCalculator.Main.GetFilingTrackingInfos(TJ.Type, TJ.Jurisdiction, TJ, deadlines);
			if(currentFilingInfos != null && currentFilingInfos.Count > 0)
			{
				// Only the first filing's status sets the return checkbox.
				chkReturn.Checked = currentFilingInfos[0].TrackingStatus == "Active";
			}

			RefreshFilingLastReportedDisplay();
      RefreshPaymentDisplay();
			// Cleared before chkTrackThis is set, so a change there runs its handler, which sets
			// both boxes to one value and writes the records. If only payment was active, return
			// tracking becomes checked too.
			initialLoad = false;

			chkTrackThis.Checked = chkReturn.Checked || chkPayment.Checked;
			loadedWithTrackingTrue = chkTrackThis.Checked;
			// Federal withholding is always tracked and the user cannot change the boxes.
			if (hasNoResourceRequriements)
			{
				chkReturn.Enabled = false;
				chkPayment.Enabled = false;
				chkTrackThis.Checked = true;
				chkTrackThis.Enabled = false;
				// The handlers are called directly because a box that is already checked raises no
				// CheckedChanged event, yet the records still have to be written.
				if (currentPTI == null)
				{
					//If this tax setup doesn't ahve payment info, auto-check both boxes.  This just lets the user save the form and then close it.
					chkPayment.Checked = true;
					chkReturn.Checked = true;
					chkTrackThis.Checked = true;
					chkPayment_CheckedChanged(null, null);
					chkReturn_CheckedChanged(null, null);
					chkTrackThis_CheckedChanged(null, null);
				}
			}
			ResizeControl();

		}

		private void ResizeControl()
		{
		}
		
		/// <summary>
		/// Hides both filing panels, then shows one per filing record, up to two. The panels are
		/// enabled only while return tracking is checked, and any exception is swallowed, which
		/// leaves the display as it was when the exception occurred.
		/// </summary>
		private void RefreshFilingLastReportedDisplay()
    {
      try
      {
				//This function populates the last reported section
				var efilings = EFP.DeadlineCalculator.Main.GetFilingTrackingInfos(TJ.Type, TJ.Jurisdiction, TJ, deadlines);

        plFiling1.Visible = false;
        plFiling2.Visible = false;
        if (efilings.Count > 0)
        {
          SetupALastReportedSection(efilings[0], plFiling1, lblReturn1, dtFiledThrough1, cbFiledThrough1);
        }
        if (efilings.Count > 1)
        {
          SetupALastReportedSection(efilings[1], plFiling2, lblReturn2, dtFiledThrough2, cbFiledThrough2);
        }
        if (efilings.Count > 2)
        {
          // The catch below swallows this exception, so the enabling step and
          // SetPayFrequencyControls are skipped for more than two filings.
          throw new Exception("Unabled to setup the tracking information for " + TJ?.ToString() + " because jdoe only expected 2 filings per type/jur.  He needs to do some more work on the setup screen.");
        }
        plFiling1.Enabled = false;
        plFiling2.Enabled = false;
        if (chkReturn.Checked)
        {
          plFiling1.Enabled = plFiling2.Enabled = true;
        }

        SetPayFrequencyControls();
      }
      catch (Exception ex)
      {
        ex.ToString();  //declares ex used.
        //Ignore errors here
      }
    }

    /// <summary>
    /// Looks up the filing by type/jur and the selected frequency, or an empty string when none is
    /// selected, and hides the panel when nothing is found. Annual types use the year list and
    /// others use the date picker.
    /// </summary>
    private void SetupALastReportedSection(EFP.DeadlineCalculator.FilingTrackingInfo fti, Panel plFiling, Label lblText, DateTimePicker dtFiling, ComboBox cbFiling)
    {
      plFiling.Visible = true;
			var et = EFP.DeadlineCalculator.Main.GetSpecificAtlasFilingInformationFor(new EFP.DeadlineCalculator.TypeJur(fti.Type, fti.Jurisdiction), cbPayFrequency.SelectedValue == null ? "" : cbPayFrequency.SelectedValue.ToString());
			if (et == null)
      {
        plFiling.Visible = false;
        return;
      }
      var displayName = DetermineShortFriendlyName(et);
      lblText.Text = "The last " + displayName + " filed with this agency reported employees/wages through ";

      if (fti.Type.Contains("Annual"))
      {
        dtFiling.Visible = false;
        cbFiling.Visible = true;
        cbFiling.Location = new Point(24, 23);
        FillDropDownListWithYears(cbFiling);
        // With no reported date, the previous year is shown.
        cbFiling.Text = fti.ReportedPeriodsThrough == null ? DateTime.Now.AddYears(-1).Year.ToString() : fti.ReportedPeriodsThrough.Value.Year.ToString();
      } else {
        // CheckForMarriageSetupErrors looks for this tag to decide which picker holds the
        // filed-through date.
        dtFiling.Tag = "CheckForMarried";
        dtFiling.Visible = true;
        cbFiling.Visible = false;
        dtFiling.Location = new Point(24, 23);
        dtFiling.Value = fti.ReportedPeriodsThrough == null ? DateTime.Now.Date : fti.ReportedPeriodsThrough.Value.Date;
      }
    }

    /// <summary>
    /// A friendly name longer than 50 characters is replaced by the form name, so a 51-character
    /// name shows FormName.
    /// </summary>
    private string DetermineShortFriendlyName(EFP.DeadlineCalculator.EFiling efiling)
    {
      if(efiling.FriendlyName.Length > 50)
      {
        return efiling.FormName;
      } else {
        return efiling.FriendlyName;
      }
    }

    /// <summary>
    /// Fills 21 years, from ten before to ten after the current year; in year Y the entries run
    /// from Y−10 to Y+10.
    /// </summary>
    private void FillDropDownListWithYears(ComboBox cbYears)
    {
      cbYears.Items.Clear();
      var iStartWith = DateTime.Now.Year - 10;
      while(iStartWith <= DateTime.Now.Year + 10)
      {
        cbYears.Items.Add(iStartWith.ToString());
        iStartWith++;
      }
    }

    /// <summary>
    /// Without a payment worker, the agency takes no payments: the payment group is hidden and
    /// payment tracking is unchecked and disabled. Unchecking can re-enter this method through
    /// chkPayment_CheckedChanged, but on that second pass the box is already false, so no further
    /// event fires.
    /// </summary>
    private void RefreshPaymentDisplay()
    {
      try
      {
        EFP.DeadlineCalculator.PaymentWorker pw = null;
				pw = EFP.DeadlineCalculator.PaymentWorker.GetPaymentWorker(TJ, payrollViewer);
				
				if (pw == null)
        {
          cbPaidThrough.Enabled = false;
          cbPayFrequency.Enabled = false;
          lblPayRequired.Visible = false;
          lblLiability.Text = "This agency does not accept payments. The Tax Filing Center will assist you in tracking only report deadlines.";
          chkPayment.Checked = false;
          chkPayment.Enabled = false;
          plPaymentGroup.Visible = false;
          return;
        }

        // The paid-through list and the liability total are enabled only while payment tracking is
        // checked.
        cbPaidThrough.Enabled = false;
        lblPayRequired.Visible = true;
        lblLiability.Visible = false;
        if (chkPayment.Checked)
        {
          cbPaidThrough.Enabled = true;
					UpdateTotalLiability();
        }

        SetPayFrequencyControls();
      } catch (Exception ex)
      {
        ex.ToString();  //declares ex used.
        //Ignore errors here
      }
    }

    /// <summary>
    /// If neither box is checked, frequency is disabled. If payment is checked, it is enabled. If
    /// only return is checked, it is enabled except for New Hire, and the required-note label is
    /// shown.
    /// </summary>
    private void SetPayFrequencyControls()
    {
      if(!chkPayment.Checked && !chkReturn.Checked)
      {
        cbPayFrequency.Enabled = false;
        lblPayRequired.Visible = false;
        return;
      }

      if(chkPayment.Checked)
      {
        cbPayFrequency.Enabled = true;
        lblPayRequired.Visible = false;
        return;
      }

      if(chkReturn.Checked && !chkPayment.Checked)
      {
        cbPayFrequency.Enabled = TJ.Type != "New Hire";
        lblPayRequired.Visible = true;
        return;
      }
    }

    /// <summary>
    /// Sums liability from the day after the selected check date, or from the first accrual date
    /// when "Never" is chosen; paid through D counts liabilities from D+1. The date text is parsed
    /// with the current culture, the same one that produced it with ToShortDateString.
    /// </summary>
    private void UpdateTotalLiability()
    {
      if (String.IsNullOrEmpty(cbPaidThrough.Text))
      {
        return;
      }

      var startDate = cbPaidThrough.SelectedValue.ToString().ToLower().StartsWith("never") ? payrollViewer.GetFirstDateCompanyAccruedLiability(TJ) : DateTime.Parse(cbPaidThrough.SelectedValue.ToString()).AddDays(1);
      var totalLiability = payrollViewer.GetPaymentLiability(TJ, startDate, DateTime.Parse("12-12-2099")).Amount;
      lblLiability.Visible = true;
      lblLiability.Text = "You currently have " + totalLiability.ToString("c") + " of tax liability based on the date above.";
    }
#endregion

#region Take care of responding to control changes by updating the deadline tracking info so that it gets saved later
	/// <summary>
	/// The records are written before the display refresh, so they reflect the new checkbox value.
	/// </summary>
	private void chkPayment_CheckedChanged(object sender, EventArgs e)
    {
      UpdateTrackingInfosBasedOnCurrentControlValues();

      if(!chkPayment.Checked)
      {
        lblPayRequired.Visible = true;
        cbPaidThrough.Enabled = false;
      }

      RefreshPaymentDisplay();
    }

    /// <summary>
    /// Writes the records, then rebuilds the filing panels, whose enabled state follows chkReturn.
    /// </summary>
    private void chkReturn_CheckedChanged(object sender, EventArgs e)
    {
      UpdateTrackingInfosBasedOnCurrentControlValues();
      RefreshFilingLastReportedDisplay();
    }

    /// <summary>
    /// forceCreation makes both lookups create missing records, so unchecked boxes still produce
    /// Disabled records. Clearing the next-due fields and setting IsDirty makes them recomputed on
    /// save.
    /// </summary>
    private void UpdateTrackingInfosBasedOnCurrentControlValues()
    {
			if (initialLoad)
			{
				return; // don't update deadlines while the form is loading
			}

			EFP.DeadlineCalculator.PaymentTrackingInfo ptis = EFP.DeadlineCalculator.Main.GetPaymentTrackingInfo(TJ, deadlines, forceCreation: true);
			List<EFP.DeadlineCalculator.FilingTrackingInfo> filingTrackingInfos = EFP.DeadlineCalculator.Main.GetFilingTrackingInfos(TJ.Type, TJ.Jurisdiction, TJ, deadlines, forceCreation: true);

      if (ptis != null)
      {
        ptis.CurrentPaymentFrequency = cbPayFrequency.SelectedValue?.ToString() ?? cbPayFrequency.Text;
        // "Never" stores no paid-through date; any other text is parsed back into a date.
        ptis.LiabilityPaidThrough = cbPaidThrough.Text.ToLower().StartsWith("never") ? default(DateTime?) : DateTime.Parse(cbPaidThrough.Text);
        ptis.NextDueAmount = default(decimal?);
        ptis.NextDueDateUTC = default(DateTime?);
        ptis.NextDueRecordedDateUTC = default(DateTime?);
        ptis.IsDirty = true;
        if(chkPayment.Checked == false)
        {
          ptis.TrackingStatus = "Disabled";
        } else {
          ptis.TrackingStatus = "Active";
          ptis.LastEnabledDate = DateTime.Now;
          ptis.CurrentPaymentFrequency = cbPayFrequency.SelectedValue?.ToString() ?? cbPayFrequency.Text;
          ptis.IsDirty = true;
        }
      }
      // Unchecking changes only the status; stored reported dates and next-due fields are left as
      // they are.
      if (chkReturn.Checked == false)
      {
        foreach (var fti in filingTrackingInfos)
        {
          if (fti != null)
          {
            fti.TrackingStatus = "Disabled";
          }
        }
      } else
      {
        for(int idx = 0; idx < filingTrackingInfos.Count; idx++)
        {
          //For now, we're only dealing with at most 2 efilings per payment setup.
          //The idx == [0|1] code is what we could expand later as allowed types/ filings grow.
          var fti = filingTrackingInfos[idx];
          if (fti != null)
          {
            // Only the first two filings get a reported-through date from the controls; later ones
            // only have their fields cleared and their status set.
            if (idx == 0)
            {
              if (dtFiledThrough1.Visible)
              {
                // Picker values earlier than the cutoff in the code are replaced by today's date.
                fti.ReportedPeriodsThrough = dtFiledThrough1.Value < new DateTime(1900, 1, 2) ? DateTime.Now.Date : dtFiledThrough1.Value;
              } else
              {
                // A chosen year maps to December 31 of that year; empty text maps to December 31
                // of last year.
                fti.ReportedPeriodsThrough = cbFiledThrough1.Text == null || cbFiledThrough1.Text == "" ? new DateTime(DateTime.Now.AddYears(-1).Year, 12, 31) : new DateTime(int.Parse(cbFiledThrough1.Text), 12, 31);
              }
            } else if (idx == 1)
            {
              if (dtFiledThrough2.Visible)
              {
                fti.ReportedPeriodsThrough = dtFiledThrough2.Value < new DateTime(1900, 1, 2) ? DateTime.Now.Date : dtFiledThrough2.Value;
              } else
              {
                fti.ReportedPeriodsThrough = cbFiledThrough2.Text == null || cbFiledThrough2.Text == "" ? new DateTime(DateTime.Now.AddYears(-1).Year, 12, 31) : new DateTime(int.Parse(cbFiledThrough2.Text), 12, 31);
              }
            }
            fti.CalculatedFilingFrequency = null; //Forces a recalculation of this value to ensure it's right
            fti.NextDueDateUTC = default(DateTime?);
            fti.NextDueRecordedDateUTC = default(DateTime?);
            fti.NextDueReportingPeriodStart = default(DateTime?);
            fti.NextDueReportingPeriodEnd = default(DateTime?);
            fti.NextDueReportingPeriodName = null;
            fti.IsDirty = true;
            if(chkReturn.Checked == false)
            {
              fti.TrackingStatus = "Disabled";
            } else {
              fti.TrackingStatus = "Active";
              fti.LastEnabledDate = DateTime.Now;
            }
          }
        }

        //This handles marking all other taxes that need to be recalculated on save.
        if( (chkPayment.Checked || chkReturn.Checked) &&
          TJ.Jurisdiction == "US" &&
          TJ.Type == "Withholding")
        {
          // Reached only in the return-checked branch, so a payment-only change does not mark the
          // other records.
          deadlines.FilingTrackingInfos.ForEach(fti => fti.IsDirty = true);
          deadlines.PaymentTrackingInfos.ForEach(pti => pti.IsDirty = true);
        }
      }
    }
    /// <summary>
    /// Also fires when Load sets SelectedIndex, which refreshes the liability label for the
    /// preselected entry.
    /// </summary>
    private void cbPaidThrough_SelectedIndexChanged(object sender, EventArgs e)
    {
			RefreshPaymentDisplay();
		}
#endregion

		/// <summary>
		/// Runs on every close, including the Close call from the Save and Close button, so the
		/// records are always written and saved.
		/// </summary>
		private void SetupTrackingEntry_FormClosing(object sender, FormClosingEventArgs e)
    {
			UpdateTrackingInfosBasedOnCurrentControlValues();
			deadlines.SaveAll();
		}

    /// <summary>
    /// Only the married check can keep the form open, and only when tracking is on.
    /// </summary>
    private void btnSaveClose_Click(object sender, EventArgs e)
    {
			if(chkTrackThis.Checked && CheckForMarriageSetupErrors())
			{
				return;
			}
			// Reads the options control that Load added to fplInputGroup for
			// GPPayrollViewerCached.
			if (payrollViewer is GPWizard.GPPayrollViewerCached && TJ.Type == "New Hire")
			{
				// perform new hire setting special work before saving
				MainPanelControls.NewHireOptionsControl newHireOptionsCtl = null;
				foreach (Control ctl in fplInputGroup.Controls)
				{
					if (ctl is MainPanelControls.NewHireOptionsControl)
					{
						newHireOptionsCtl = ctl as MainPanelControls.NewHireOptionsControl;
						break;
					}
				}
				if (newHireOptionsCtl != null)
				{
					var newHireOptions = newHireOptionsCtl.GetControlSettings();
					(payrollViewer as GPWizard.GPPayrollViewerCached).SetNewHireOptionsForTaxCalendar(newHireOptions.IowaEINSuffix, newHireOptions.UseAdjustedHireDate, newHireOptions.DependentHealthInsuranceAvailable, newHireOptions.HealthInsuranceAvailable, newHireOptions.HealthInsuranceWaitingPeriod);
				}
			}

			// Logs only when overall tracking changed compared with the loaded state.
			if (chkTrackThis.Checked != loadedWithTrackingTrue)
			{
				var tracker = new TrackerCollection() { FilingType = TJ.Type, FilingJurisdiction = TJ.Jurisdiction };
				if (chkTrackThis.Checked)
				{
					TFCCalendarLogger.Log(IntelligentCalendarAction.Added, CompanyCalendarInfo.Instance, tracker, null);
				}
				else
				{
					TFCCalendarLogger.Log(IntelligentCalendarAction.Removed, CompanyCalendarInfo.Instance, tracker, null);
				}
			}

			// Closing raises FormClosing, which does the actual saving.
			this.Close();
    }

		/// <summary>
		/// Returns true and shows an error when the payment paid-through and return filed-through
		/// dates disagree. A date that fails to parse stays DateTime.MinValue, and the closest
		/// check date is MinValue when no check date falls on or before the filed date.
		/// </summary>
		private bool CheckForMarriageSetupErrors()
		{
			if(!isMarried)
			{
				return false;
			}

			DateTime paidThroughDate = DateTime.MinValue;
			if (cbPaidThrough.Text.Contains("Never, I have not ever paid this liability"))
			{
				return false; // everything's setup to not track the payments in the first place so why bother with the error checking?
			}
			else
			{
				DateTime.TryParse(cbPaidThrough.Text, out paidThroughDate);
			}
			DateTime filedThroughDate = DateTime.MinValue;
			if (dtFiledThrough1.Tag != null && dtFiledThrough1.Tag is string && (dtFiledThrough1.Tag as string) == "CheckForMarried")
			{
				filedThroughDate = dtFiledThrough1.Value;
			}
			else if (dtFiledThrough2.Tag != null && dtFiledThrough2.Tag is string && (dtFiledThrough2.Tag as string) == "CheckForMarried")
			{
				filedThroughDate = dtFiledThrough2.Value;
			}
			else
			{
				return false; // can't figure out the dates, just skip doing the error check
			}

			var foundErrorCondition = false;
			var closestLatestPossibleDate = availableCheckDates.OrderByDescending(d => d.Date.Date).FirstOrDefault(d => d <= filedThroughDate.Date);
			if(onlyMarriedOnThirdMonth)
			{
				// If they are completely different, or they completely same dates, we don't have an error
				if((paidThroughDate < filedThroughDate) && (paidThroughDate != closestLatestPossibleDate))
				{
					foundErrorCondition = true;
				}
			}
			else
			{
				// If they are the same, we don't have an error
				if(paidThroughDate != filedThroughDate && paidThroughDate != closestLatestPossibleDate)
				{
					foundErrorCondition = true;
				}
			}
			
			if(foundErrorCondition)
			{
				System.Windows.Forms.MessageBox.Show(String.Format("The payment and return are always submitted together to {0}, not separately. However, you have listed different dates on this tracking page for your payment filed-through and return filed-through dates. Please synchronize your payment and returns so they are both filed through the same dates before you start tracking this tax within the Tax Filing Center.", TJ.JurisdictionName), "Please synchronize payment and return filed-through dates", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return foundErrorCondition;
		}

		/// <summary>
		/// Each change to the two boxes runs its own handler, so the records are written for both.
		/// </summary>
		private void chkTrackThis_CheckedChanged(object sender, EventArgs e)
		{
			chkPayment.Checked = chkTrackThis.Checked;
			chkReturn.Checked = chkTrackThis.Checked;
			ResizeControl();
		}

		/// <summary>
		/// Opens the registry page through the named browser process; any exception from starting
		/// it is ignored.
		/// </summary>
		private void lnkNewHireMultiState_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start("iexplore", "https://ocsp.acf.hhs.gov/OCSE/");
			}
			catch { } // Nothing to see here, move along
		}
  }
}

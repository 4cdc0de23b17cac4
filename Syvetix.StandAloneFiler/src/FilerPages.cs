/*
 * Three wizard pages share one StandAloneFilerWizardState and run in order. ChooseFiling lists the
 * returns an export holds and stores the chosen one in Return. BuildEFile builds that return and
 * keeps Next disabled while any error must be fixed. ViewFilingInfo shows where the built file
 * went and its totals. FilerPage gives all three the same layout, a label docked over a filling
 * list or text box, and Describe, which turns the state's totals and errors into text. Each page
 * reads what the page before it left in the state.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Syvetix.EFP;
using Syvetix.WizardControl;

namespace Syvetix.StandAloneFiler
{
	/// <summary>A page of the filer's wizard: a line of text over a list or a read-only text box.</summary>
	public class FilerPage : WizardPage
	{
		protected readonly Label lblInfo = new Label();

		public FilerPage()
		{
			// StateName ties the page to the wizard's state object. FilerState casts State to
			// StandAloneFilerWizardState, so a page given another type of state throws
			// InvalidCastException on first use.
			StateName = "StandAloneFilerWizardState";
			lblInfo.Dock = DockStyle.Top;
			lblInfo.Height = 36;
			lblInfo.Name = "lblInfo";
			// The label is added first, and each page then brings its list or box to the front.
			// That makes the filling control dock last, so it takes the room the top label leaves.
			Controls.Add(lblInfo);
		}

		protected StandAloneFilerWizardState FilerState
		{
			get { return (StandAloneFilerWizardState)State; }
		}

		protected static TextBox ResultsBox()
		{
			return new TextBox { Name = "txtResults", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };
		}

		/// <summary>The totals, then the errors and warnings, one a line.</summary>
		protected static string Describe(StandAloneFilerWizardState state)
		{
			var text = new System.Text.StringBuilder();
			// Null totals or errors add nothing. A total with no Label falls back to the name of
			// its TotalType.
			foreach (EFPTotal total in state.Totals ?? Enumerable.Empty<EFPTotal>())
				text.AppendFormat("{0}: {1}\r\n", total.Label ?? total.TotalType.ToString(), total.Value);
			// An error line reads, for example, "Warning (C1 E7, Wages): text", or just "(C1)"
			// when the error has no employee and no field. Errors for which MustBeFixed is true
			// start with "Must be fixed" instead.
			foreach (EFPError error in state.Errors ?? Enumerable.Empty<EFPError>())
				text.AppendFormat("{0} ({1}{2}{3}): {4}\r\n", EFileBuilder.MustBeFixed(error) ? "Must be fixed" : "Warning", error.CompanyID,
					error.EmployeeID == null ? "" : " " + error.EmployeeID, error.Field == null ? "" : ", " + error.Field, error.Message);
			return text.ToString();
		}
	}

	/// <summary>The returns that the export holds for the period; the one the calendar marked (or the only one) is chosen.</summary>
	public class ChooseFiling : FilerPage
	{
		private readonly ListBox lstReturns = new ListBox { Name = "lstReturns", Dock = DockStyle.Fill };

		public ChooseFiling()
		{
			WizTitle = "Choose the return to file";
			Controls.Add(lstReturns);
			lstReturns.BringToFront();
			lstReturns.SelectedIndexChanged += delegate { WizButtonsEnableNext(); };
		}

		public override void WizSetupPage(NavigationDirection nd)
		{
			base.WizSetupPage(nd);
			StandAloneFilerWizardState state = FilerState;
			// Coming back to a filled list keeps the earlier list and choice rather than rereading
			// the export.
			if (nd == NavigationDirection.Backwards && lstReturns.Items.Count > 0)
				return;
			lstReturns.Items.Clear();
			lblInfo.Text = "";
			try
			{
				// A state with no end date takes it from the export before the returns are
				// filtered by the period.
				if (state.ReportingEndDate == DateTime.MinValue)
					state.ReportingEndDate = EFileBuilder.ReadReportingDate(state.XmlPath);
				foreach (EFileReturn r in EFileBuilder.ReturnsIn(new EFileDataProvider(state.XmlPath), state.ReportingBeginDate, state.ReportingEndDate))
					lstReturns.Items.Add(r);
				lblInfo.Text = lstReturns.Items.Count == 0 ? "The export holds no return that can be filed." : "The export " + Path.GetFileName(state.XmlPath) + " holds these returns:";
			}
			catch (Exception ex)
			{
				// On failure the list stays empty and the label shows why, so the selection step
				// below picks nothing.
				GSUtils.Logger.WriteToLog(ex, "Reading the returns of " + state.XmlPath);
				lblInfo.Text = "The export could not be read: " + ex.Message;
			}
			// The first return the calendar marked is picked. Failing that, a single return is
			// picked. Otherwise the selection is cleared, and Next stays off until the user picks
			// one.
			EFileReturn marked = lstReturns.Items.Cast<EFileReturn>().FirstOrDefault(r => IsMarked(state.SelectedReports, r));
			if (marked == null && lstReturns.Items.Count == 1)
				marked = (EFileReturn)lstReturns.Items[0];
			lstReturns.SelectedItem = marked;
		}

		public override void WizPerformPageAction(NavigationDirection nd)
		{
			base.WizPerformPageAction(nd);
			// The SelectedIndexChanged handler turns Next back on once something is chosen.
			if (lstReturns.SelectedItem == null)
				WizButtonsDisableNext();
		}

		/// <summary>Whether the calendar's selection marks the return.</summary>
		private static bool IsMarked(SelectedReports reports, EFileReturn r)
		{
			if (reports == null)
				return false;
			switch (r.TaxType)
			{
				// A 94x return with SubType 940 follows the _940 flag and any other subtype the
				// _941 flag. A W2 for jurisdiction US follows FederalW2, and any other
				// jurisdiction follows StateW2.
				case "94x": return r.SubType == "940" ? reports._940 : reports._941;
				case "W2": return r.Jurisdiction == "US" ? reports.FederalW2 : reports.StateW2;
				case "1099": return reports._1099;
				case "SUTA": return reports.SUTA || reports.MonthlySUTA;
				default: return false;
			}
		}

		public override bool WizLeavingPage(NavigationDirection nd)
		{
			if (lstReturns.SelectedItem == null)
				return false;
			FilerState.Return = (EFileReturn)lstReturns.SelectedItem;
			return true;
		}
	}

	/// <summary>Builds the chosen return and shows its totals and errors; an error that must be fixed keeps the wizard here.</summary>
	public class BuildEFile : FilerPage
	{
		private readonly TextBox txtResults = ResultsBox();

		public BuildEFile()
		{
			WizTitle = "Build the e-file";
			Controls.Add(txtResults);
			txtResults.BringToFront();
		}

		public override void WizPerformPageAction(NavigationDirection nd)
		{
			base.WizPerformPageAction(nd);
			StandAloneFilerWizardState state = FilerState;
			// The page builds when moving forward or when there are no results yet. Coming back
			// from a later page shows the last build's results without building again.
			if (nd == NavigationDirection.Forward || state.Errors == null)
			{
				// A new build with no choice from ChooseFiling takes the first return whose
				// jurisdiction and type match the state's, as JurType maps them.
				if (state.IsNewBuild && state.Return == null)
				{
					JurType marked = new JurType(state.Jurisdiction, state.Type, null);
					state.Return = EFileBuilder.ReturnsIn(new EFileDataProvider(state.XmlPath), state.ReportingBeginDate, state.ReportingEndDate)
						.FirstOrDefault(r => r.Jurisdiction == marked.AtlasJurisdiction && r.AtlasType == marked.AtlasType);
					if (state.Return == null)
					{
						lblInfo.Text = "No shipped spec builds " + state.ReturnName + " (" + state.Jurisdiction + " " + state.Type + ") from the export.";
						WizButtonsDisableNext();
						return;
					}
				}
				Cursor = Cursors.WaitCursor;
				EFileBuilder.Build(state);
				Cursor = Cursors.Default;
			}
			// One error that must be fixed is enough to keep Next disabled. Warnings alone let the
			// user go on.
			bool stop = state.Errors.Any(EFileBuilder.MustBeFixed);
			lblInfo.Text = state.Return.Name + (stop ? ": the export's data must be fixed before the return can be filed." : ": built.");
			txtResults.Text = Describe(state);
			if (stop)
				WizButtonsDisableNext();
		}

		public override bool WizLeavingPage(NavigationDirection nd)
		{
			// Leaving in either direction needs a build result, so a missing build holds the
			// wizard on this page.
			return FilerState.HasBuildResult;
		}
	}

	/// <summary>The built e-file: its name and folder (the build's history folder), its totals and its errors; Next sends it.</summary>
	public class ViewFilingInfo : FilerPage
	{
		private readonly TextBox txtResults = ResultsBox();

		public ViewFilingInfo()
		{
			WizTitle = "The e-file is built";
			Controls.Add(txtResults);
			txtResults.BringToFront();
		}

		public override void WizSetupPage(NavigationDirection nd)
		{
			base.WizSetupPage(nd);
			StandAloneFilerWizardState state = FilerState;
			// When the state has no errors, the filing is marked as coming from history, and the
			// text box shows the history folder's Totals.txt, or stays blank if there is none.
			if (state.Errors == null && state.FilingInfo != null)
				state.FilingInfo.FromHistory = true;
			string file = state.FilingInfo == null ? null : state.FilingInfo.OutputFile;
			lblInfo.Text = "File: " + Path.GetFileName(file) + "\r\nFolder: " + state.HistoryPath;
			string totals = Path.Combine(state.HistoryPath, "Totals.txt");
			txtResults.Text = state.Errors != null ? Describe(state) : File.Exists(totals) ? File.ReadAllText(totals) : "";
		}
	}
}

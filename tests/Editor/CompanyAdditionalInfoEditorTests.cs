/*
 * Checks CompanyAdditionalInfoEditor against Export.xml for company C100 in TX. Field builds the
 * descriptors the editor is given, and Shown initialises the editor with them and shows it on a
 * PTSEditForm. Fields reads back the key-value controls the editor lays out in its single
 * FlowLayoutPanel, and Type sets the text box of one of them, which is what drives the editor's
 * change events and validation. The first test checks the layout, the initial values, FieldChanged
 * and the dictionaries the editor hands on. The second checks how the error count rises and falls
 * as values stop or start parsing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Syvetix.EFP.Editor.Controls;
using Syvetix.EFP.Editor.Forms;
using Syvetix.EFP.Editor.Utilities;
using Syvetix.StandAloneFiler;
using Xunit;

namespace Syvetix.Tests.Editor
{
	/// <summary>The company's additional e-file data, laid out from the export for the fields a spec uses, edited and read back.</summary>
	public class CompanyAdditionalInfoEditorTests
	{
		/// <summary>
		/// Export.xml is looked up in an EFP folder beside the test assembly, so it must be copied
		/// to the output with the tests.
		/// </summary>
		static readonly string ExportFile = Path.Combine(Path.GetDirectoryName(typeof(CompanyAdditionalInfoEditorTests).Assembly.Location), "EFP", "Export.xml");

		/// <summary>
		/// The entity name is carried as the parent LoopingDataEntity. In these tests it is one of
		/// Companies, StateCompanies or EParameters, and the expected layout and dictionaries
		/// follow that grouping.
		/// </summary>
		static UtilizedDataCollector.UtilizedDataField Field(string entity, string name, string dataType, bool required = false)
		{
			return new UtilizedDataCollector.UtilizedDataField
			{
				ParentDataEntity = new UtilizedDataCollector.LoopingDataEntity { Name = entity }, FieldName = name, DataType = dataType, IsRequired = required
			};
		}

		/// <summary>The editor, initialised for the export's company in Texas, shown in an edit form.</summary>
		static CompanyAdditionalInfoEditor Shown(PTSEditForm form, params UtilizedDataCollector.UtilizedDataField[] fields)
		{
			var editor = new CompanyAdditionalInfoEditor();
			// DoEvents lets the shown form process its pending messages, so the editor's controls
			// exist and are laid out before any check reads them.
			editor.Init(fields.ToList(), new EFileDataProvider(ExportFile), "C100", "TX", null, "Unemployment", form);
			form.Controls.Add(editor);
			form.Show();
			Application.DoEvents();
			return editor;
		}

		static List<BaseKeyValueControl> Fields(CompanyAdditionalInfoEditor editor)
		{
			// Single fails the check unless the editor holds exactly one FlowLayoutPanel, and Cast
			// throws if any child of it is not a BaseKeyValueControl.
			return editor.Controls.OfType<FlowLayoutPanel>().Single().Controls.Cast<BaseKeyValueControl>().ToList();
		}

		static void Type(CompanyAdditionalInfoEditor editor, string field, string text)
		{
			// Setting Text raises the text box's change event, just as typing would, so the editor
			// re-reads and re-validates the field.
			Fields(editor).Single(f => f.FieldName == field).Controls.OfType<TextBox>().Single().Text = text;
		}

		[Fact]
		public void TheEditorShowsTheCompanysValuesAndHandsOnAChangedOne()
		{
			using (var form = new PTSEditForm())
			{
				var editor = Shown(form, Field("Companies", "CompanyName", "System.String"), Field("Companies", "CeasedPayingWagesDate", "System.DateTime"),
					Field("StateCompanies", "StateSutaID", "System.String", true), Field("StateCompanies", "SutaTaxRate", "System.Decimal"),
					Field("EParameters", "IsReimbursingEmployerForSuta", "boolean"));

				// The company's name is another editor's; the state W-2 ID is offered beside the state's fields, in two columns.
				var fields = Fields(editor);
				// CompanyName was passed in but is not laid out. StateW2ID was not passed in, yet
				// it follows SutaTaxRate among the state fields. The parameter field comes last.
				Assert.Equal(new[] { "CeasedPayingWagesDate", "StateSutaID", "SutaTaxRate", "StateW2ID", "IsReimbursingEmployerForSuta" }, fields.Select(f => f.FieldName));
				// SutaTaxRate's control is the third one, and it carries the flow break, so the
				// control after it wraps to a new row.
				Assert.True(editor.Controls.OfType<FlowLayoutPanel>().Single().GetFlowBreak(fields[2]));
				Assert.IsType<KeyValueDateTimeControl>(fields[0]);
				Assert.IsType<KeyValueBooleanControl>(fields[4]);
				Assert.Equal("12-345678-9", editor.GetValue("StateSutaID"));
				// The tax rate comes back as the decimal 0.027, not as text.
				Assert.Equal(0.027m, editor.GetValue("SutaTaxRate"));
				// No errors: the one required field, StateSutaID, has a value in the export.
				Assert.Equal(0, editor.GetCurrentErrors());

				var changes = new List<string>();
				editor.FieldChanged += (name, oldValue, newValue) => changes.Add(name + " " + oldValue + " " + newValue);
				// Typing 0.031 over 0.027 should raise FieldChanged exactly once, with the old and
				// new values.
				Type(editor, "SutaTaxRate", "0.031");

				Assert.Equal(new[] { "SutaTaxRate 0.027 0.031" }, changes);
				// The state's dictionary merges the edit into the export's row and also carries
				// the CompanyID it belongs to.
				Dictionary<string, object> state = editor.CompanyStateInfo("C100", "TX");
				Assert.Equal(0.031m, state["SutaTaxRate"]);
				Assert.Equal("12-345678-9", state["StateSutaID"]);
				Assert.Equal("C100", state["CompanyID"]);
				// A date that was never set reads as DateTime.MinValue rather than null.
				Assert.Equal(DateTime.MinValue, editor.CompanyAdditionalInfo["CeasedPayingWagesDate"]);
				var parameter = editor.EParameters.Single();
				// The parameter declared "boolean" is handed on with DataType "string" and the
				// value false.
				Assert.Equal(new object[] { "IsReimbursingEmployerForSuta", false, "string" }, new[] { parameter["Name"], parameter["Value"], parameter["DataType"] });
				form.Close();
			}
		}

		[Fact]
		public void TheEditorCountsARequiredEmptyFieldAndADateOrNumberThatDoesNotParse()
		{
			using (var form = new PTSEditForm())
			{
				var editor = Shown(form, Field("Companies", "CeasedPayingWagesDate", "System.DateTime"),
					Field("StateCompanies", "StateW2ID", "System.String", true), Field("StateCompanies", "SutaTaxRate", "System.Decimal"));

				// Texas has no state W-2 ID in the export.
				Assert.Equal(1, editor.GetCurrentErrors());
				// An impossible date and a number with a percent sign each add an error, giving 3
				// together with the missing W-2 ID.
				Type(editor, "CeasedPayingWagesDate", "13/45/2024");
				Type(editor, "SutaTaxRate", "2.7%");
				Assert.Equal(3, editor.GetCurrentErrors());
				// Text that does not parse leaves the last good value, 0.027, in place.
				Assert.Equal(0.027m, editor.GetValue("SutaTaxRate"));

				Type(editor, "StateW2ID", "99-1234567");
				// ToShortDateString uses the current culture, so the text parses whatever culture
				// the test runs under.
				Type(editor, "CeasedPayingWagesDate", new DateTime(2024, 3, 15).ToShortDateString());
				// Clearing the rate is not an error, because SutaTaxRate is not required.
				Type(editor, "SutaTaxRate", "");
				Assert.Equal(0, editor.GetCurrentErrors());
				Assert.Equal(new DateTime(2024, 3, 15), editor.GetValue("CeasedPayingWagesDate"));
				// Null company and state still return the state values holding the edit.
				Assert.Equal("99-1234567", editor.CompanyStateInfo(null, null)["StateW2ID"]);
				form.Close();
			}
		}
	}
}

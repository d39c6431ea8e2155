/*
 * Copies the saved settings into the check boxes when the dialog opens, and copies them back when
 * OK is clicked. Each kind's export flag is Options[0]; beams and columns also get an error flag
 * and a warning flag. Both directions use the same box-to-flag pairs. The ExportSettings loaded in
 * the constructor is kept until OK, so OK writes the user's edits over the values read at opening.
 */
using System;
using System.Windows.Forms;

namespace PribeDex.R2F.Common
{
	/// <summary>
	/// Lets the user choose which element kinds are exported and, for beams and columns, whether a
	/// missing material is reported as an error or a warning. OK saves, Cancel keeps the saved file.
	/// </summary>
	public partial class ExportSettingsDlg : Form
	{
		private ExportSettings settings;

		public ExportSettingsDlg()
		{
			InitializeComponent();
			settings = new ExportSettings();
			Settings s = settings.Settings;
			cbWallExport.Checked = s.Wall.Options[0];
			cbFloorExport.Checked = s.Floor.Options[0];
			cbContinuousFootingExport.Checked = s.ContinuousFooting.Options[0];
			cbBoundaryConditionExport.Checked = s.BoundaryCondition.Options[0];
			cbBeamExport.Checked = s.Beam.Options[0];
			cbColumnExport.Checked = s.Column.Options[0];
			cbIsolatedFootingExport.Checked = s.IsolatedFooting.Options[0];
			// Error and warning boxes are set on their own, so both can be checked at once.
			cbBeamErrors.Checked = s.Beam[REPORT_TYPES.ERRORS];
			cbBeamWarnings.Checked = s.Beam[REPORT_TYPES.WARNINGS];
			cbColumnErrors.Checked = s.Column[REPORT_TYPES.ERRORS];
			cbColumnWarnings.Checked = s.Column[REPORT_TYPES.WARNINGS];
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Settings s = settings.Settings;
			s.Wall.Options[0] = cbWallExport.Checked;
			s.Floor.Options[0] = cbFloorExport.Checked;
			s.ContinuousFooting.Options[0] = cbContinuousFootingExport.Checked;
			s.BoundaryCondition.Options[0] = cbBoundaryConditionExport.Checked;
			s.Beam.Options[0] = cbBeamExport.Checked;
			s.Column.Options[0] = cbColumnExport.Checked;
			s.IsolatedFooting.Options[0] = cbIsolatedFootingExport.Checked;
			s.Beam[REPORT_TYPES.ERRORS] = cbBeamErrors.Checked;
			s.Beam[REPORT_TYPES.WARNINGS] = cbBeamWarnings.Checked;
			s.Column[REPORT_TYPES.ERRORS] = cbColumnErrors.Checked;
			s.Column[REPORT_TYPES.WARNINGS] = cbColumnWarnings.Checked;
			// If Save throws, the result is never set and the dialog stays open.
			settings.Save();
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}

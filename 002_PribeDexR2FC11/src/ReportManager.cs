/*
 * Collects error and warning reports for elements in two lists held by one static instance, and
 * hands both lists to a single report dialog when a result is shown. Reports pile up across calls
 * until ClearReports empties them. When the dialog is disposed, a fresh one is created and hooked
 * the same way, so the next ShowResultDialog has a live form.
 */
using System;
using System.Collections.Generic;


using Autodesk.Revit;
using Autodesk.Revit.DB;
using System.Windows.Forms;
using PribeDex.R2F.Common;

namespace PribeDex.R2F.C11
{
	public class ReportManager
	{

		private static readonly ReportManager instance = new ReportManager();
		private ReportDlg reportDialog;
		private List<ReportResult> errors = new List<ReportResult>();
		private List<ReportResult> warnings = new List<ReportResult>();
		
		private ReportManager()
		{
			reportDialog = new ReportDlg();
			// The handler replaces the dialog whenever it is disposed, including each replacement
			// it creates itself.
			reportDialog.Disposed += new EventHandler(reportDialog_Disposed);
		}

		private void reportDialog_Disposed(object sender, EventArgs e)
		{
			reportDialog = new ReportDlg();
			reportDialog.Disposed += new EventHandler(reportDialog_Disposed);
		}

		public static void ShowResultDialog(Autodesk.Revit.UI.UIApplication application, string resultText)
		{
			instance.reportDialog.SetData(instance.errors, instance.warnings, application, resultText);
			instance.reportDialog.Show();
		}

		/// <summary>
		/// This overload also passes the exported file and version, so the dialog's Done button can
		/// launch the file.
		/// </summary>
		public static void ShowResultDialog(Autodesk.Revit.UI.UIApplication application, string resultText, string exportedFile, PribeDex.R2F.Common.FD.Version version)
		{
			instance.reportDialog.SetData(instance.errors, instance.warnings, application, resultText, exportedFile, version);
			instance.reportDialog.Show();
		}

		public static void ClearReports()
		{
			instance.errors.Clear();
			instance.warnings.Clear();
		}

		/// <summary>
		/// For a non-null element, the report takes its integer id, category name and object type
		/// name.
		/// </summary>
		public static void CreateErrorReport(Element element, String problem)
		{
			if (null == element)
			{
				// A null element is reported with id -1.
				instance.errors.Add(new ReportResult(-1, "NULL", "NULL", problem));
				return;
			}
			instance.errors.Add(new ReportResult(element.Id.IntegerValue, element.Category.Name, element.ObjectType.Name, problem));
		}

		public static void CreateWarningReport(Element element, String problem)
		{
			if (null == element)
			{
				instance.warnings.Add(new ReportResult(-1, "NULL", "NULL", problem));
				return;
			}
			instance.warnings.Add(new ReportResult(element.Id.IntegerValue, element.Category.Name, element.ObjectType.Name, problem));
		}

		/// <summary>
		/// Returns the most recent error report, or null when there are none.
		/// </summary>
		public static ReportResult GetLastErrorReport()
		{
			if (instance.errors.Count > 0)
			{
				return instance.errors[instance.errors.Count - 1];
			}
			return null;
		}

		/// <summary>
		/// Fixed problem texts for the reports.
		/// </summary>
		public class ErrorsAndWarnings
		{
			public const string NO_VALID_MATERIAL = "No valid material found";
			public const string NO_MATERIAL_COLLECTION = "No material collection";
			public const string SET_TO_MATERIAL_DEFAULT = "Material set to default \"N\\A\"";
			public const string NO_VALID_ANALYTICAL_MODEL = "No valid analytical model found";
			public const string FAILED_ANALYTICAL_MODEL = "Failed in retrieving analytical model";
			public const string NOT_FOR_ANALYSIS = "Not for Analyis";
			public const string NONE_BEARING_WALL = "None Bearing Wall";
		}

	}
}

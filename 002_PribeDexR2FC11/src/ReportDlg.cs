/*
 * Lists the collected error and warning reports in a tree under two root nodes, fills read-only
 * boxes from the selected report, and asks Revit to show that element. SetData has to run before
 * the form is shown, and it rebuilds the tree and clears the boxes each time. The longer overload
 * also keeps an exported file and version, so Done can launch that file when it exists. Done hides
 * the form rather than closing it, so the same form can take the next SetData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Autodesk.Revit;
using Autodesk.Revit.DB;
using PribeDex.R2F.Common;
using System.IO;

namespace PribeDex.R2F.C11
{
	public partial class ReportDlg : Form
	{
		/// <summary>
		/// Each constant is both the key of a root node and the name compared in the selection
		/// handler.
		/// </summary>
		const string ERRORS = "Errors";
		const string WARNINGS = "Warnings";
		private List<ReportResult> warningList = new List<ReportResult>();
		private List<ReportResult> errorList = new List<ReportResult>();
		private Autodesk.Revit.UI.UIApplication application;
		private string exportedFile = string.Empty;
		private PribeDex.R2F.Common.FD.Version versionToLaunch;
		public ReportDlg()
		{
			InitializeComponent();
		} 

		/// <summary>
		/// The lists are kept by reference, not copied. The exported file is reset to empty, so
		/// after this overload alone Done launches nothing.
		/// </summary>
		public void SetData(List<ReportResult> errors, List<ReportResult> warnings, Autodesk.Revit.UI.UIApplication application, string resultText)
		{
			tbCategory.Clear();
			tbElementId.Clear();
			tbProblem.Clear();
			tbType.Clear();

			this.application = application;
			errorList = errors;
			warningList = warnings;
			lblResult.Text = resultText;
			exportedFile = string.Empty;
			treeView1.Nodes.Clear();
			treeView1.Nodes.Add(ERRORS, errorList.Count.ToString() + " Errors");
			treeView1.Nodes.Add(WARNINGS, warningList.Count.ToString() + " Warnings");
			foreach (ReportResult result in errorList)
			{
				// The node key is the element id; the node's tag is its own report, as an element
				// may have several.
				treeView1.Nodes[ERRORS].Nodes.Add(result.ElementId.ToString(), result.ElementId.ToString() + ": " + result.Category).Tag = result; 
			}
			foreach (ReportResult result in warningList)
			{
				treeView1.Nodes[WARNINGS].Nodes.Add(result.ElementId.ToString(), result.ElementId.ToString() + ": " + result.Category).Tag = result;
			}
		}

		public void SetData(List<ReportResult> errors, List<ReportResult> warnings, Autodesk.Revit.UI.UIApplication application, string resultText, string exportedFile, PribeDex.R2F.Common.FD.Version version)
		{
			SetData(errors, warnings, application, resultText);
			this.exportedFile = exportedFile;
			this.versionToLaunch = version;
		}

		/// <summary>
		/// A root node clears the boxes and disables Show. A child node finds its report in the
		/// list named by its parent, by comparing references with the node's tag.
		/// </summary>
		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (ERRORS == e.Node.Name || WARNINGS == e.Node.Name)
			{
				tbElementId.Clear();
				tbCategory.Clear();
				tbType.Clear();
				tbProblem.Clear();
				btnShow.Enabled = false;
				return;
			}
			btnShow.Enabled = true;
			if (ERRORS == e.Node.Parent.Name)
			{
				foreach (ReportResult result in errorList)
				{
					if (result == e.Node.Tag)
					{
						tbElementId.Text = result.ElementId.ToString();
						tbCategory.Text = result.Category;
						tbType.Text = result.Type;
						tbProblem.Text = result.Problem;
						break;
					}
				}
			}
			else if (WARNINGS == e.Node.Parent.Name)
			{
				foreach (ReportResult result in warningList)
				{
					if (result == e.Node.Tag)
					{
						tbElementId.Text = result.ElementId.ToString();
						tbCategory.Text = result.Category;
						tbType.Text = result.Type;
						tbProblem.Text = result.Problem;
						break;
					}
				}
			}
		}

		private void btnDone_Click(object sender, EventArgs e)
		{
			string installDir;
			// File.Exists is false for an empty path, so nothing launches unless the longer
			// SetData stored a file that exists.
			if (File.Exists(exportedFile))
			{
				if (PribeDex.R2F.Common.FD.GetInstallDirectory(versionToLaunch, out installDir))
				{
					PribeDex.R2F.Common.FD.Launch(installDir, exportedFile);
				}
			}
			Hide();
		}

		private void btnShow_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(tbElementId.Text))
			{
				return;
			}
			// Any exception while showing the element is caught, so the dialog stays open.
			try
			{
				int elementIdValue; 
				int.TryParse(tbElementId.Text, out elementIdValue);
				ElementId id = new ElementId(elementIdValue);
				application.ActiveUIDocument.ShowElements(id);
			}
			catch
			{ }
		}

		/// <summary>
		/// Only the left button acts. Like Show, it uses the id box filled by the last selection.
		/// </summary>
		private void treeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			if (string.IsNullOrEmpty(tbElementId.Text))
			{
				return;
			}
			try
			{
				int elementIdValue;
				int.TryParse(tbElementId.Text, out elementIdValue);
				ElementId id = new ElementId(elementIdValue);
				application.ActiveUIDocument.ShowElements(id);
			}
			catch
			{ }
		}
	}

}

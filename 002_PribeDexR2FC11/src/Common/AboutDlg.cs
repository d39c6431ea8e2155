using System.Windows.Forms;

namespace PribeDex.R2F.Common
{
	/// <summary>
	/// Shows the Revit product, the add-in version and the file version it is given.
	/// </summary>
	public partial class AboutDlg : Form
	{
		public AboutDlg(string revit, string addInVersion, string fileVersion)
		{
			InitializeComponent();
			lblRevit.Text = revit;
			lblAddInVersion.Text = addInVersion;
			lblFileVersion.Text = fileVersion;
		}
	}
}

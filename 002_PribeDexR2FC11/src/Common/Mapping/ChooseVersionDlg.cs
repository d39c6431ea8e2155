using System;
using System.Windows.Forms;

namespace PribeDex.R2F.Common.Mapping
{
	/// <summary>
	/// Asks which installed FEM-Design version the mapping is for. Version follows the radio
	/// buttons at once, so closing the dialog without OK still leaves the last choice.
	/// </summary>
	public partial class ChooseVersionDlg : Form
	{
		public ChooseVersionDlg()
		{
			InitializeComponent();
		}

		/// <summary>The chosen version; V8_0 until changed.</summary>
		public FD.Version Version
		{
			get { return rb90.Checked ? FD.Version.V9_0 : FD.Version.V8_0; }
			set
			{
				rb80.Checked = value != FD.Version.V9_0;
				rb90.Checked = value == FD.Version.V9_0;
			}
		}
	}
}

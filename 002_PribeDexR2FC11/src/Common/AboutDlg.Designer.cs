namespace PribeDex.R2F.Common
{
	partial class AboutDlg
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblRevitCaption;
		private System.Windows.Forms.Label lblRevit;
		private System.Windows.Forms.Label lblAddInVersionCaption;
		private System.Windows.Forms.Label lblAddInVersion;
		private System.Windows.Forms.Label lblFileVersionCaption;
		private System.Windows.Forms.Label lblFileVersion;
		private System.Windows.Forms.Button btnOK;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblRevitCaption = new System.Windows.Forms.Label();
			this.lblRevit = new System.Windows.Forms.Label();
			this.lblAddInVersionCaption = new System.Windows.Forms.Label();
			this.lblAddInVersion = new System.Windows.Forms.Label();
			this.lblFileVersionCaption = new System.Windows.Forms.Label();
			this.lblFileVersion = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblTitle.Location = new System.Drawing.Point(12, 12);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Text = "Revit to FEM-Design Add-In";
			// 
			// lblRevitCaption
			// 
			this.lblRevitCaption.AutoSize = true;
			this.lblRevitCaption.Location = new System.Drawing.Point(12, 40);
			this.lblRevitCaption.Name = "lblRevitCaption";
			this.lblRevitCaption.Text = "Revit:";
			// 
			// lblRevit
			// 
			this.lblRevit.AutoSize = true;
			this.lblRevit.Location = new System.Drawing.Point(110, 40);
			this.lblRevit.Name = "lblRevit";
			this.lblRevit.Text = "-";
			// 
			// lblAddInVersionCaption
			// 
			this.lblAddInVersionCaption.AutoSize = true;
			this.lblAddInVersionCaption.Location = new System.Drawing.Point(12, 62);
			this.lblAddInVersionCaption.Name = "lblAddInVersionCaption";
			this.lblAddInVersionCaption.Text = "Add-in version:";
			// 
			// lblAddInVersion
			// 
			this.lblAddInVersion.AutoSize = true;
			this.lblAddInVersion.Location = new System.Drawing.Point(110, 62);
			this.lblAddInVersion.Name = "lblAddInVersion";
			this.lblAddInVersion.Text = "-";
			// 
			// lblFileVersionCaption
			// 
			this.lblFileVersionCaption.AutoSize = true;
			this.lblFileVersionCaption.Location = new System.Drawing.Point(12, 84);
			this.lblFileVersionCaption.Name = "lblFileVersionCaption";
			this.lblFileVersionCaption.Text = "File version:";
			// 
			// lblFileVersion
			// 
			this.lblFileVersion.AutoSize = true;
			this.lblFileVersion.Location = new System.Drawing.Point(110, 84);
			this.lblFileVersion.Name = "lblFileVersion";
			this.lblFileVersion.Text = "-";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(177, 114);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// AboutDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(264, 149);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblRevitCaption);
			this.Controls.Add(this.lblRevit);
			this.Controls.Add(this.lblAddInVersionCaption);
			this.Controls.Add(this.lblAddInVersion);
			this.Controls.Add(this.lblFileVersionCaption);
			this.Controls.Add(this.lblFileVersion);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}

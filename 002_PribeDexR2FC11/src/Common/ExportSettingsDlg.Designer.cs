namespace PribeDex.R2F.Common
{
	partial class ExportSettingsDlg
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblElements;
		private System.Windows.Forms.Label lblErrors;
		private System.Windows.Forms.Label lblWarnings;
		private System.Windows.Forms.CheckBox cbWallExport;
		private System.Windows.Forms.CheckBox cbFloorExport;
		private System.Windows.Forms.CheckBox cbContinuousFootingExport;
		private System.Windows.Forms.CheckBox cbBoundaryConditionExport;
		private System.Windows.Forms.CheckBox cbBeamExport;
		private System.Windows.Forms.CheckBox cbBeamErrors;
		private System.Windows.Forms.CheckBox cbBeamWarnings;
		private System.Windows.Forms.CheckBox cbColumnExport;
		private System.Windows.Forms.CheckBox cbColumnErrors;
		private System.Windows.Forms.CheckBox cbColumnWarnings;
		private System.Windows.Forms.CheckBox cbIsolatedFootingExport;
		private System.Windows.Forms.Label lblNote;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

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
			this.lblElements = new System.Windows.Forms.Label();
			this.lblErrors = new System.Windows.Forms.Label();
			this.lblWarnings = new System.Windows.Forms.Label();
			this.cbWallExport = new System.Windows.Forms.CheckBox();
			this.cbFloorExport = new System.Windows.Forms.CheckBox();
			this.cbContinuousFootingExport = new System.Windows.Forms.CheckBox();
			this.cbBoundaryConditionExport = new System.Windows.Forms.CheckBox();
			this.cbBeamExport = new System.Windows.Forms.CheckBox();
			this.cbBeamErrors = new System.Windows.Forms.CheckBox();
			this.cbBeamWarnings = new System.Windows.Forms.CheckBox();
			this.cbColumnExport = new System.Windows.Forms.CheckBox();
			this.cbColumnErrors = new System.Windows.Forms.CheckBox();
			this.cbColumnWarnings = new System.Windows.Forms.CheckBox();
			this.cbIsolatedFootingExport = new System.Windows.Forms.CheckBox();
			this.lblNote = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblElements
			// 
			this.lblElements.AutoSize = true;
			this.lblElements.Location = new System.Drawing.Point(12, 12);
			this.lblElements.Name = "lblElements";
			this.lblElements.Text = "Export";
			// 
			// lblErrors
			// 
			this.lblErrors.AutoSize = true;
			this.lblErrors.Location = new System.Drawing.Point(170, 12);
			this.lblErrors.Name = "lblErrors";
			this.lblErrors.Text = "Error";
			// 
			// lblWarnings
			// 
			this.lblWarnings.AutoSize = true;
			this.lblWarnings.Location = new System.Drawing.Point(215, 12);
			this.lblWarnings.Name = "lblWarnings";
			this.lblWarnings.Text = "Warning";
			// 
			// cbWallExport
			// 
			this.cbWallExport.AutoSize = true;
			this.cbWallExport.Location = new System.Drawing.Point(15, 34);
			this.cbWallExport.Name = "cbWallExport";
			this.cbWallExport.Text = "Walls";
			this.cbWallExport.TabIndex = 3;
			// 
			// cbFloorExport
			// 
			this.cbFloorExport.AutoSize = true;
			this.cbFloorExport.Location = new System.Drawing.Point(15, 58);
			this.cbFloorExport.Name = "cbFloorExport";
			this.cbFloorExport.Text = "Floors";
			this.cbFloorExport.TabIndex = 4;
			// 
			// cbContinuousFootingExport
			// 
			this.cbContinuousFootingExport.AutoSize = true;
			this.cbContinuousFootingExport.Location = new System.Drawing.Point(15, 82);
			this.cbContinuousFootingExport.Name = "cbContinuousFootingExport";
			this.cbContinuousFootingExport.Text = "Continuous footings";
			this.cbContinuousFootingExport.TabIndex = 5;
			// 
			// cbBoundaryConditionExport
			// 
			this.cbBoundaryConditionExport.AutoSize = true;
			this.cbBoundaryConditionExport.Location = new System.Drawing.Point(15, 106);
			this.cbBoundaryConditionExport.Name = "cbBoundaryConditionExport";
			this.cbBoundaryConditionExport.Text = "Boundary conditions";
			this.cbBoundaryConditionExport.TabIndex = 6;
			// 
			// cbBeamExport
			// 
			this.cbBeamExport.AutoSize = true;
			this.cbBeamExport.Location = new System.Drawing.Point(15, 130);
			this.cbBeamExport.Name = "cbBeamExport";
			this.cbBeamExport.Text = "Beams";
			this.cbBeamExport.TabIndex = 7;
			// 
			// cbBeamErrors
			// 
			this.cbBeamErrors.AutoSize = true;
			this.cbBeamErrors.Location = new System.Drawing.Point(178, 131);
			this.cbBeamErrors.Name = "cbBeamErrors";
			this.cbBeamErrors.Size = new System.Drawing.Size(15, 14);
			this.cbBeamErrors.TabIndex = 8;
			// 
			// cbBeamWarnings
			// 
			this.cbBeamWarnings.AutoSize = true;
			this.cbBeamWarnings.Location = new System.Drawing.Point(229, 131);
			this.cbBeamWarnings.Name = "cbBeamWarnings";
			this.cbBeamWarnings.Size = new System.Drawing.Size(15, 14);
			this.cbBeamWarnings.TabIndex = 9;
			// 
			// cbColumnExport
			// 
			this.cbColumnExport.AutoSize = true;
			this.cbColumnExport.Location = new System.Drawing.Point(15, 154);
			this.cbColumnExport.Name = "cbColumnExport";
			this.cbColumnExport.Text = "Columns";
			this.cbColumnExport.TabIndex = 10;
			// 
			// cbColumnErrors
			// 
			this.cbColumnErrors.AutoSize = true;
			this.cbColumnErrors.Location = new System.Drawing.Point(178, 155);
			this.cbColumnErrors.Name = "cbColumnErrors";
			this.cbColumnErrors.Size = new System.Drawing.Size(15, 14);
			this.cbColumnErrors.TabIndex = 11;
			// 
			// cbColumnWarnings
			// 
			this.cbColumnWarnings.AutoSize = true;
			this.cbColumnWarnings.Location = new System.Drawing.Point(229, 155);
			this.cbColumnWarnings.Name = "cbColumnWarnings";
			this.cbColumnWarnings.Size = new System.Drawing.Size(15, 14);
			this.cbColumnWarnings.TabIndex = 12;
			// 
			// cbIsolatedFootingExport
			// 
			this.cbIsolatedFootingExport.AutoSize = true;
			this.cbIsolatedFootingExport.Location = new System.Drawing.Point(15, 178);
			this.cbIsolatedFootingExport.Name = "cbIsolatedFootingExport";
			this.cbIsolatedFootingExport.Text = "Isolated footings";
			this.cbIsolatedFootingExport.TabIndex = 13;
			// 
			// lblNote
			// 
			this.lblNote.AutoSize = true;
			this.lblNote.Location = new System.Drawing.Point(12, 206);
			this.lblNote.Name = "lblNote";
			this.lblNote.Text = "Error / Warning: how a beam or column without a valid material\r\nis reported. An error stops that element from being exported.";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(162, 242);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 15;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(243, 242);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 16;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			// 
			// ExportSettingsDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(330, 277);
			this.Controls.Add(this.lblElements);
			this.Controls.Add(this.lblErrors);
			this.Controls.Add(this.lblWarnings);
			this.Controls.Add(this.cbWallExport);
			this.Controls.Add(this.cbFloorExport);
			this.Controls.Add(this.cbContinuousFootingExport);
			this.Controls.Add(this.cbBoundaryConditionExport);
			this.Controls.Add(this.cbBeamExport);
			this.Controls.Add(this.cbBeamErrors);
			this.Controls.Add(this.cbBeamWarnings);
			this.Controls.Add(this.cbColumnExport);
			this.Controls.Add(this.cbColumnErrors);
			this.Controls.Add(this.cbColumnWarnings);
			this.Controls.Add(this.cbIsolatedFootingExport);
			this.Controls.Add(this.lblNote);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExportSettingsDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FEM-Design Export Settings";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}

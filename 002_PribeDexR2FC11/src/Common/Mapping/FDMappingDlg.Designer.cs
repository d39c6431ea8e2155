namespace PribeDex.R2F.Common.Mapping
{
	partial class FDMappingDlg
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.DataGridView dgvMapping;
		private System.Windows.Forms.DataGridViewTextBoxColumn colKind;
		private System.Windows.Forms.DataGridViewTextBoxColumn colRevit;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFD;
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
			this.lblInfo = new System.Windows.Forms.Label();
			this.dgvMapping = new System.Windows.Forms.DataGridView();
			this.colKind = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colRevit = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFD = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgvMapping)).BeginInit();
			this.SuspendLayout();
			// 
			// lblInfo
			// 
			this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblInfo.Location = new System.Drawing.Point(12, 9);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(456, 28);
			this.lblInfo.Text = "Type the FEM-Design material or profile that each Revit material or profile maps to. Leave it empty for no mapping.";
			// 
			// dgvMapping
			// 
			this.dgvMapping.AllowUserToAddRows = false;
			this.dgvMapping.AllowUserToDeleteRows = false;
			this.dgvMapping.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dgvMapping.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colKind,
			this.colRevit,
			this.colFD});
			this.dgvMapping.Location = new System.Drawing.Point(12, 40);
			this.dgvMapping.Name = "dgvMapping";
			this.dgvMapping.RowHeadersVisible = false;
			this.dgvMapping.Size = new System.Drawing.Size(456, 280);
			this.dgvMapping.TabIndex = 0;
			// 
			// colKind
			// 
			this.colKind.HeaderText = "Kind";
			this.colKind.Name = "colKind";
			this.colKind.ReadOnly = true;
			this.colKind.Width = 70;
			// 
			// colRevit
			// 
			this.colRevit.HeaderText = "Revit";
			this.colRevit.Name = "colRevit";
			this.colRevit.ReadOnly = true;
			this.colRevit.Width = 190;
			// 
			// colFD
			// 
			this.colFD.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.colFD.HeaderText = "FEM-Design";
			this.colFD.Name = "colFD";
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(312, 330);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(393, 330);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// FDMappingDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(480, 365);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.dgvMapping);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(360, 250);
			this.Name = "FDMappingDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Material & Profile Mapping";
			((System.ComponentModel.ISupportInitialize)(this.dgvMapping)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}

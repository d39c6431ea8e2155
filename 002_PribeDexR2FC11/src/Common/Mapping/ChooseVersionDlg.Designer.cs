namespace PribeDex.R2F.Common.Mapping
{
	partial class ChooseVersionDlg
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblChoose;
		private System.Windows.Forms.RadioButton rb80;
		private System.Windows.Forms.RadioButton rb90;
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
			this.lblChoose = new System.Windows.Forms.Label();
			this.rb80 = new System.Windows.Forms.RadioButton();
			this.rb90 = new System.Windows.Forms.RadioButton();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblChoose
			// 
			this.lblChoose.AutoSize = true;
			this.lblChoose.Location = new System.Drawing.Point(12, 12);
			this.lblChoose.Name = "lblChoose";
			this.lblChoose.Text = "Map materials and profiles for:";
			// 
			// rb80
			// 
			this.rb80.AutoSize = true;
			this.rb80.Checked = true;
			this.rb80.Location = new System.Drawing.Point(20, 36);
			this.rb80.Name = "rb80";
			this.rb80.TabIndex = 0;
			this.rb80.TabStop = true;
			this.rb80.Text = "FEM-Design 8.0";
			// 
			// rb90
			// 
			this.rb90.AutoSize = true;
			this.rb90.Location = new System.Drawing.Point(20, 60);
			this.rb90.Name = "rb90";
			this.rb90.TabIndex = 1;
			this.rb90.Text = "FEM-Design 9.0";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(117, 92);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// ChooseVersionDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(204, 127);
			this.Controls.Add(this.lblChoose);
			this.Controls.Add(this.rb80);
			this.Controls.Add(this.rb90);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChooseVersionDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FEM-Design Version";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}

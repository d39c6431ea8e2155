namespace PribeDex.R2F.C11
{
    partial class ReportDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.Button btnShow;
		private System.Windows.Forms.GroupBox gbInfo;
		private System.Windows.Forms.Label lblElementId;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox tbElementId;
		private System.Windows.Forms.TextBox tbProblem;
		private System.Windows.Forms.TextBox tbCategory;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnDone;
		private System.Windows.Forms.Label lblResult;
		private System.Windows.Forms.TextBox tbType;
		private System.Windows.Forms.Label label3;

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
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.btnShow = new System.Windows.Forms.Button();
			this.gbInfo = new System.Windows.Forms.GroupBox();
			this.tbType = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.tbProblem = new System.Windows.Forms.TextBox();
			this.tbCategory = new System.Windows.Forms.TextBox();
			this.tbElementId = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lblElementId = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnDone = new System.Windows.Forms.Button();
			this.lblResult = new System.Windows.Forms.Label();
			this.gbInfo.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeView1
			// 
			this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.treeView1.Location = new System.Drawing.Point(6, 18);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(161, 286);
			this.treeView1.TabIndex = 0;
			this.treeView1.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseDoubleClick);
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// btnShow
			// 
			this.btnShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnShow.Location = new System.Drawing.Point(191, 329);
			this.btnShow.Name = "btnShow";
			this.btnShow.Size = new System.Drawing.Size(89, 20);
			this.btnShow.TabIndex = 1;
			this.btnShow.Text = "Show Element";
			this.btnShow.UseVisualStyleBackColor = true;
			this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
			// 
			// gbInfo
			// 
			this.gbInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gbInfo.Controls.Add(this.tbType);
			this.gbInfo.Controls.Add(this.label3);
			this.gbInfo.Controls.Add(this.tbProblem);
			this.gbInfo.Controls.Add(this.tbCategory);
			this.gbInfo.Controls.Add(this.tbElementId);
			this.gbInfo.Controls.Add(this.label2);
			this.gbInfo.Controls.Add(this.label1);
			this.gbInfo.Controls.Add(this.lblElementId);
			this.gbInfo.Location = new System.Drawing.Point(191, 39);
			this.gbInfo.Name = "gbInfo";
			this.gbInfo.Size = new System.Drawing.Size(190, 284);
			this.gbInfo.TabIndex = 2;
			this.gbInfo.TabStop = false;
			this.gbInfo.Text = "Info";
			// 
			// tbType
			// 
			this.tbType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tbType.Location = new System.Drawing.Point(19, 132);
			this.tbType.Name = "tbType";
			this.tbType.ReadOnly = true;
			this.tbType.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
			this.tbType.Size = new System.Drawing.Size(153, 20);
			this.tbType.TabIndex = 6;
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(16, 116);
			this.label3.MaximumSize = new System.Drawing.Size(160, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(31, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "Type";
			// 
			// tbProblem
			// 
			this.tbProblem.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tbProblem.Location = new System.Drawing.Point(18, 176);
			this.tbProblem.Multiline = true;
			this.tbProblem.Name = "tbProblem";
			this.tbProblem.ReadOnly = true;
			this.tbProblem.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbProblem.Size = new System.Drawing.Size(153, 92);
			this.tbProblem.TabIndex = 4;
			// 
			// tbCategory
			// 
			this.tbCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tbCategory.Location = new System.Drawing.Point(18, 83);
			this.tbCategory.Name = "tbCategory";
			this.tbCategory.ReadOnly = true;
			this.tbCategory.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
			this.tbCategory.Size = new System.Drawing.Size(153, 20);
			this.tbCategory.TabIndex = 3;
			// 
			// tbElementId
			// 
			this.tbElementId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tbElementId.Location = new System.Drawing.Point(18, 34);
			this.tbElementId.Name = "tbElementId";
			this.tbElementId.ReadOnly = true;
			this.tbElementId.Size = new System.Drawing.Size(153, 20);
			this.tbElementId.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(15, 160);
			this.label2.MaximumSize = new System.Drawing.Size(160, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(45, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Problem";
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(15, 67);
			this.label1.MaximumSize = new System.Drawing.Size(160, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(49, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Category";
			// 
			// lblElementId
			// 
			this.lblElementId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblElementId.AutoSize = true;
			this.lblElementId.Location = new System.Drawing.Point(15, 18);
			this.lblElementId.MaximumSize = new System.Drawing.Size(160, 0);
			this.lblElementId.Name = "lblElementId";
			this.lblElementId.Size = new System.Drawing.Size(57, 13);
			this.lblElementId.TabIndex = 0;
			this.lblElementId.Text = "Element Id";
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.treeView1);
			this.groupBox1.Location = new System.Drawing.Point(12, 39);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(173, 310);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Problematic Elements";
			// 
			// btnDone
			// 
			this.btnDone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDone.Location = new System.Drawing.Point(326, 329);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(53, 20);
			this.btnDone.TabIndex = 4;
			this.btnDone.Text = "Done";
			this.btnDone.UseVisualStyleBackColor = true;
			this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
			// 
			// lblResult
			// 
			this.lblResult.AutoSize = true;
			this.lblResult.Location = new System.Drawing.Point(22, 13);
			this.lblResult.Name = "lblResult";
			this.lblResult.Size = new System.Drawing.Size(108, 13);
			this.lblResult.TabIndex = 5;
			this.lblResult.Text = "X Elements Exported!";
			// 
			// ReportDlg
			// 
			this.AcceptButton = this.btnDone;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(391, 364);
			this.Controls.Add(this.lblResult);
			this.Controls.Add(this.btnDone);
			this.Controls.Add(this.btnShow);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.gbInfo);
			this.MaximizeBox = false;
			this.Name = "ReportDlg";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Export Result";
			this.TopMost = true;
			this.gbInfo.ResumeLayout(false);
			this.gbInfo.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion
    }
}

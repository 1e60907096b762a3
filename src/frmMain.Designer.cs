namespace MergeByDefect
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSrcBranch = new System.Windows.Forms.TextBox();
            this.txtSrcFile = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbDefectNums = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnMerge = new System.Windows.Forms.Button();
            this.btnBrowseBranch = new System.Windows.Forms.Button();
            this.txtDstBranch = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.grpMergeInto = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.grpMergeInto.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Source Branch:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Source File:";
            // 
            // txtSrcBranch
            // 
            this.txtSrcBranch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSrcBranch.Location = new System.Drawing.Point(112, 23);
            this.txtSrcBranch.Name = "txtSrcBranch";
            this.txtSrcBranch.ReadOnly = true;
            this.txtSrcBranch.Size = new System.Drawing.Size(255, 20);
            this.txtSrcBranch.TabIndex = 2;
            // 
            // txtSrcFile
            // 
            this.txtSrcFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSrcFile.Location = new System.Drawing.Point(112, 57);
            this.txtSrcFile.Name = "txtSrcFile";
            this.txtSrcFile.ReadOnly = true;
            this.txtSrcFile.Size = new System.Drawing.Size(255, 20);
            this.txtSrcFile.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 97);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Defect Number:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Destination Branch:";
            // 
            // cmbDefectNums
            // 
            this.cmbDefectNums.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbDefectNums.FormattingEnabled = true;
            this.cmbDefectNums.Location = new System.Drawing.Point(112, 94);
            this.cmbDefectNums.Name = "cmbDefectNums";
            this.cmbDefectNums.Size = new System.Drawing.Size(127, 21);
            this.cmbDefectNums.TabIndex = 6;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(302, 229);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnMerge
            // 
            this.btnMerge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMerge.Location = new System.Drawing.Point(211, 229);
            this.btnMerge.Name = "btnMerge";
            this.btnMerge.Size = new System.Drawing.Size(75, 23);
            this.btnMerge.TabIndex = 9;
            this.btnMerge.Text = "Merge";
            this.btnMerge.UseVisualStyleBackColor = true;
            this.btnMerge.Click += new System.EventHandler(this.btnMerge_Click);
            // 
            // btnBrowseBranch
            // 
            this.btnBrowseBranch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseBranch.Location = new System.Drawing.Point(276, 44);
            this.btnBrowseBranch.Name = "btnBrowseBranch";
            this.btnBrowseBranch.Size = new System.Drawing.Size(91, 23);
            this.btnBrowseBranch.TabIndex = 10;
            this.btnBrowseBranch.Text = "Browse...";
            this.btnBrowseBranch.UseVisualStyleBackColor = true;
            this.btnBrowseBranch.Click += new System.EventHandler(this.btnBrowseBranch_Click);
            // 
            // txtDstBranch
            // 
            this.txtDstBranch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDstBranch.Location = new System.Drawing.Point(11, 46);
            this.txtDstBranch.Name = "txtDstBranch";
            this.txtDstBranch.ReadOnly = true;
            this.txtDstBranch.Size = new System.Drawing.Size(249, 20);
            this.txtDstBranch.TabIndex = 11;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtSrcBranch);
            this.groupBox1.Controls.Add(this.cmbDefectNums);
            this.groupBox1.Controls.Add(this.txtSrcFile);
            this.groupBox1.Location = new System.Drawing.Point(2, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(375, 133);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "File to Merge From";
            // 
            // grpMergeInto
            // 
            this.grpMergeInto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpMergeInto.Controls.Add(this.label4);
            this.grpMergeInto.Controls.Add(this.txtDstBranch);
            this.grpMergeInto.Controls.Add(this.btnBrowseBranch);
            this.grpMergeInto.Location = new System.Drawing.Point(2, 146);
            this.grpMergeInto.Name = "grpMergeInto";
            this.grpMergeInto.Size = new System.Drawing.Size(375, 78);
            this.grpMergeInto.TabIndex = 13;
            this.grpMergeInto.TabStop = false;
            this.grpMergeInto.Text = "File to Merge Into";
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(383, 264);
            this.Controls.Add(this.grpMergeInto);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnMerge);
            this.Controls.Add(this.btnCancel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.Text = "Merge By Defect";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpMergeInto.ResumeLayout(false);
            this.grpMergeInto.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtSrcBranch;
        private System.Windows.Forms.TextBox txtSrcFile;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbDefectNums;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnMerge;
        private System.Windows.Forms.Button btnBrowseBranch;
        public System.Windows.Forms.TextBox txtDstBranch;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox grpMergeInto;
    }
}

namespace FirmwareUpdate
{
    partial class MainForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.lblTpLiveScan = new System.Windows.Forms.Label();
            this.lblFWUpdate = new System.Windows.Forms.Label();
            this.lblUpdate = new System.Windows.Forms.Label();
            this.devCombo = new System.Windows.Forms.ComboBox();
            this.lblAttached = new System.Windows.Forms.Label();
            this.lblFwVer = new System.Windows.Forms.Label();
            this.VerLabel = new System.Windows.Forms.Label();
            this.gpBoxRecommended = new System.Windows.Forms.GroupBox();
            this.RecFileLabel = new System.Windows.Forms.Label();
            this.RecVersLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblRecVer = new System.Windows.Forms.Label();
            this.UpdateLabel = new System.Windows.Forms.Label();
            this.gpBoxFwFiles = new System.Windows.Forms.GroupBox();
            this.FWListBox = new FilesBrowser.FilesListBox();
            this.StartUpdateBtn = new System.Windows.Forms.Button();
            this.ExitBtn = new System.Windows.Forms.Button();
            this.logoL1 = new System.Windows.Forms.PictureBox();
            this.gpBoxRecommended.SuspendLayout();
            this.gpBoxFwFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoL1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTpLiveScan
            // 
            this.lblTpLiveScan.AutoSize = true;
            this.lblTpLiveScan.Font = new System.Drawing.Font("Lucida Sans Unicode", 11.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTpLiveScan.Location = new System.Drawing.Point(148, 19);
            this.lblTpLiveScan.Name = "lblTpLiveScan";
            this.lblTpLiveScan.Size = new System.Drawing.Size(160, 18);
            this.lblTpLiveScan.TabIndex = 1;
            this.lblTpLiveScan.Text = "TouchPrint Live Scan";
            // 
            // lblFWUpdate
            // 
            this.lblFWUpdate.AutoSize = true;
            this.lblFWUpdate.BackColor = System.Drawing.Color.Transparent;
            this.lblFWUpdate.Font = new System.Drawing.Font("Lucida Sans Unicode", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFWUpdate.Location = new System.Drawing.Point(162, 34);
            this.lblFWUpdate.Margin = new System.Windows.Forms.Padding(0);
            this.lblFWUpdate.Name = "lblFWUpdate";
            this.lblFWUpdate.Size = new System.Drawing.Size(151, 34);
            this.lblFWUpdate.TabIndex = 2;
            this.lblFWUpdate.Text = "FIRMWARE";
            this.lblFWUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblUpdate
            // 
            this.lblUpdate.AutoSize = true;
            this.lblUpdate.BackColor = System.Drawing.Color.Transparent;
            this.lblUpdate.Font = new System.Drawing.Font("Lucida Sans Unicode", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUpdate.Location = new System.Drawing.Point(178, 61);
            this.lblUpdate.Margin = new System.Windows.Forms.Padding(0);
            this.lblUpdate.Name = "lblUpdate";
            this.lblUpdate.Size = new System.Drawing.Size(111, 28);
            this.lblUpdate.TabIndex = 3;
            this.lblUpdate.Text = "UPDATE";
            // 
            // devCombo
            // 
            this.devCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.devCombo.FormattingEnabled = true;
            this.devCombo.Location = new System.Drawing.Point(128, 104);
            this.devCombo.Name = "devCombo";
            this.devCombo.Size = new System.Drawing.Size(233, 21);
            this.devCombo.TabIndex = 4;
            this.devCombo.SelectedIndexChanged += new System.EventHandler(this.devCombo_SelectedIndexChanged);
            // 
            // lblAttached
            // 
            this.lblAttached.AutoSize = true;
            this.lblAttached.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAttached.Location = new System.Drawing.Point(60, 105);
            this.lblAttached.Name = "lblAttached";
            this.lblAttached.Size = new System.Drawing.Size(65, 16);
            this.lblAttached.TabIndex = 5;
            this.lblAttached.Text = "Attached:";
            this.lblAttached.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFwVer
            // 
            this.lblFwVer.AutoSize = true;
            this.lblFwVer.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFwVer.Location = new System.Drawing.Point(49, 128);
            this.lblFwVer.Name = "lblFwVer";
            this.lblFwVer.Size = new System.Drawing.Size(74, 16);
            this.lblFwVer.TabIndex = 6;
            this.lblFwVer.Text = "FW Version:";
            this.lblFwVer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // VerLabel
            // 
            this.VerLabel.BackColor = System.Drawing.SystemColors.Window;
            this.VerLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.VerLabel.Enabled = false;
            this.VerLabel.Location = new System.Drawing.Point(128, 128);
            this.VerLabel.Name = "VerLabel";
            this.VerLabel.Size = new System.Drawing.Size(67, 17);
            this.VerLabel.TabIndex = 2;
            this.VerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gpBoxRecommended
            // 
            this.gpBoxRecommended.Controls.Add(this.RecFileLabel);
            this.gpBoxRecommended.Controls.Add(this.RecVersLabel);
            this.gpBoxRecommended.Controls.Add(this.label1);
            this.gpBoxRecommended.Controls.Add(this.lblRecVer);
            this.gpBoxRecommended.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpBoxRecommended.Location = new System.Drawing.Point(49, 148);
            this.gpBoxRecommended.Name = "gpBoxRecommended";
            this.gpBoxRecommended.Size = new System.Drawing.Size(276, 56);
            this.gpBoxRecommended.TabIndex = 8;
            this.gpBoxRecommended.TabStop = false;
            this.gpBoxRecommended.Text = "Recommended";
            // 
            // RecFileLabel
            // 
            this.RecFileLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RecFileLabel.Location = new System.Drawing.Point(119, 32);
            this.RecFileLabel.Name = "RecFileLabel";
            this.RecFileLabel.Size = new System.Drawing.Size(134, 14);
            this.RecFileLabel.TabIndex = 3;
            this.RecFileLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RecVersLabel
            // 
            this.RecVersLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RecVersLabel.Location = new System.Drawing.Point(119, 16);
            this.RecVersLabel.Name = "RecVersLabel";
            this.RecVersLabel.Size = new System.Drawing.Size(60, 15);
            this.RecVersLabel.TabIndex = 2;
            this.RecVersLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(16, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "Firmware File:";
            // 
            // lblRecVer
            // 
            this.lblRecVer.AutoSize = true;
            this.lblRecVer.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecVer.Location = new System.Drawing.Point(27, 16);
            this.lblRecVer.Name = "lblRecVer";
            this.lblRecVer.Size = new System.Drawing.Size(77, 17);
            this.lblRecVer.TabIndex = 0;
            this.lblRecVer.Text = "FW Version:";
            // 
            // UpdateLabel
            // 
            this.UpdateLabel.BackColor = System.Drawing.SystemColors.Control;
            this.UpdateLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.UpdateLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UpdateLabel.Location = new System.Drawing.Point(51, 218);
            this.UpdateLabel.Name = "UpdateLabel";
            this.UpdateLabel.Size = new System.Drawing.Size(272, 21);
            this.UpdateLabel.TabIndex = 9;
            this.UpdateLabel.Text = "Initializing...";
            this.UpdateLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // gpBoxFwFiles
            // 
            this.gpBoxFwFiles.Controls.Add(this.FWListBox);
            this.gpBoxFwFiles.Location = new System.Drawing.Point(15, 253);
            this.gpBoxFwFiles.Name = "gpBoxFwFiles";
            this.gpBoxFwFiles.Size = new System.Drawing.Size(275, 203);
            this.gpBoxFwFiles.TabIndex = 10;
            this.gpBoxFwFiles.TabStop = false;
            this.gpBoxFwFiles.Text = "Firmware Files";
            // 
            // FWListBox
            // 
            this.FWListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.FWListBox.FileIconSize = FilesBrowser.IconSize.Small;
            this.FWListBox.FormattingEnabled = true;
            this.FWListBox.HorizontalScrollbar = true;
            this.FWListBox.ItemHeight = 16;
            this.FWListBox.Location = new System.Drawing.Point(10, 16);
            this.FWListBox.Name = "FWListBox";
            this.FWListBox.SelectedPath = ".\\";
            this.FWListBox.Size = new System.Drawing.Size(255, 180);
            this.FWListBox.TabIndex = 0;
            // 
            // StartUpdateBtn
            // 
            this.StartUpdateBtn.Location = new System.Drawing.Point(302, 393);
            this.StartUpdateBtn.Name = "StartUpdateBtn";
            this.StartUpdateBtn.Size = new System.Drawing.Size(70, 27);
            this.StartUpdateBtn.TabIndex = 1;
            this.StartUpdateBtn.Text = "Start";
            this.StartUpdateBtn.UseVisualStyleBackColor = true;
            this.StartUpdateBtn.Click += new System.EventHandler(this.StartUpdateBtn_Click);
            // 
            // ExitBtn
            // 
            this.ExitBtn.Location = new System.Drawing.Point(302, 428);
            this.ExitBtn.Name = "ExitBtn";
            this.ExitBtn.Size = new System.Drawing.Size(70, 27);
            this.ExitBtn.TabIndex = 2;
            this.ExitBtn.Text = "Exit";
            this.ExitBtn.UseVisualStyleBackColor = true;
            this.ExitBtn.Click += new System.EventHandler(this.ExitBtn_Click);
            // 
            // logoL1
            // 
            this.logoL1.ErrorImage = null;
            this.logoL1.Image = global::FirmwareUpdate.Properties.Resources.logoL1_120;
            this.logoL1.Location = new System.Drawing.Point(22, 19);
            this.logoL1.Name = "logoL1";
            this.logoL1.Size = new System.Drawing.Size(120, 70);
            this.logoL1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.logoL1.TabIndex = 0;
            this.logoL1.TabStop = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(387, 466);
            this.Controls.Add(this.ExitBtn);
            this.Controls.Add(this.StartUpdateBtn);
            this.Controls.Add(this.gpBoxFwFiles);
            this.Controls.Add(this.UpdateLabel);
            this.Controls.Add(this.gpBoxRecommended);
            this.Controls.Add(this.VerLabel);
            this.Controls.Add(this.lblFwVer);
            this.Controls.Add(this.lblAttached);
            this.Controls.Add(this.devCombo);
            this.Controls.Add(this.lblUpdate);
            this.Controls.Add(this.lblFWUpdate);
            this.Controls.Add(this.lblTpLiveScan);
            this.Controls.Add(this.logoL1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Firmware Update";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.gpBoxRecommended.ResumeLayout(false);
            this.gpBoxRecommended.PerformLayout();
            this.gpBoxFwFiles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.logoL1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox logoL1;
        private System.Windows.Forms.Label lblTpLiveScan;
        private System.Windows.Forms.Label lblFWUpdate;
        private System.Windows.Forms.Label lblUpdate;
        private System.Windows.Forms.ComboBox devCombo;
        private System.Windows.Forms.Label lblAttached;
        private System.Windows.Forms.Label lblFwVer;
        private System.Windows.Forms.Label VerLabel;
        private System.Windows.Forms.GroupBox gpBoxRecommended;
        private System.Windows.Forms.Label RecFileLabel;
        private System.Windows.Forms.Label RecVersLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblRecVer;
        private System.Windows.Forms.Label UpdateLabel;
        private System.Windows.Forms.GroupBox gpBoxFwFiles;
        private System.Windows.Forms.Button StartUpdateBtn;
        private System.Windows.Forms.Button ExitBtn;
        private FilesBrowser.FilesListBox FWListBox;
    }
}

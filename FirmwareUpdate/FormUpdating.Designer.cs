namespace FirmwareUpdate
{
    partial class FormUpdating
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pBoxProgBar = new System.Windows.Forms.PictureBox();
            this.pBoxInfo = new System.Windows.Forms.PictureBox();
            this.btnExit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxProgBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "Updating the Firmware...";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(220, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "This may take a few minutes.  Please wait.";
            // 
            // pBoxProgBar
            // 
            this.pBoxProgBar.Location = new System.Drawing.Point(16, 68);
            this.pBoxProgBar.Name = "pBoxProgBar";
            this.pBoxProgBar.Size = new System.Drawing.Size(228, 20);
            this.pBoxProgBar.TabIndex = 2;
            this.pBoxProgBar.TabStop = false;
            // 
            // pBoxInfo
            // 
            this.pBoxInfo.Location = new System.Drawing.Point(16, 12);
            this.pBoxInfo.Name = "pBoxInfo";
            this.pBoxInfo.Size = new System.Drawing.Size(32, 32);
            this.pBoxInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pBoxInfo.TabIndex = 3;
            this.pBoxInfo.TabStop = false;
            this.pBoxInfo.Visible = false;
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(174, 98);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(70, 27);
            this.btnExit.TabIndex = 4;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Visible = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // FormUpdating
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 137);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.pBoxInfo);
            this.Controls.Add(this.pBoxProgBar);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUpdating";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = " Updating Firmware";
            this.UseWaitCursor = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormUpdating_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pBoxProgBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.PictureBox pBoxProgBar;
        public System.Windows.Forms.PictureBox pBoxInfo;
        public System.Windows.Forms.Button btnExit;
    }
}

namespace RennoFen.LandavikGUI
{
    partial class ActivitySuccessEx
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivitySuccessEx));
            this.btnOK = new Landavik.Components.GlassButton();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblReleaseCode = new System.Windows.Forms.Label();
            this.lblReleasecodename = new System.Windows.Forms.Label();
            this.lblLoginToRelease = new System.Windows.Forms.Label();
            this.lblCampusCardToRelease = new System.Windows.Forms.Label();
            this.lblLandavikWays = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lnkWebsite = new System.Windows.Forms.LinkLabel();
            this.lblConditionToRelease = new System.Windows.Forms.Label();
            this.lblReleaseCodeInstruction = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.LightGray;
            this.btnOK.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.Location = new System.Drawing.Point(162, 248);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(118, 28);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "Exit";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
            this.lblVersion.ForeColor = System.Drawing.Color.Black;
            this.lblVersion.Location = new System.Drawing.Point(335, 259);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(42, 13);
            this.lblVersion.TabIndex = 15;
            this.lblVersion.Text = "Version";
            // 
            // lblReleaseCode
            // 
            this.lblReleaseCode.AutoSize = true;
            this.lblReleaseCode.BackColor = System.Drawing.Color.Transparent;
            this.lblReleaseCode.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReleaseCode.ForeColor = System.Drawing.Color.Black;
            this.lblReleaseCode.Location = new System.Drawing.Point(250, 190);
            this.lblReleaseCode.Name = "lblReleaseCode";
            this.lblReleaseCode.Size = new System.Drawing.Size(0, 23);
            this.lblReleaseCode.TabIndex = 11;
            // 
            // lblReleasecodename
            // 
            this.lblReleasecodename.AutoSize = true;
            this.lblReleasecodename.BackColor = System.Drawing.Color.Transparent;
            this.lblReleasecodename.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReleasecodename.ForeColor = System.Drawing.Color.Black;
            this.lblReleasecodename.Location = new System.Drawing.Point(104, 190);
            this.lblReleasecodename.Name = "lblReleasecodename";
            this.lblReleasecodename.Size = new System.Drawing.Size(135, 23);
            this.lblReleasecodename.TabIndex = 10;
            this.lblReleasecodename.Text = "Release Code :";
            // 
            // lblLoginToRelease
            // 
            this.lblLoginToRelease.BackColor = System.Drawing.Color.Transparent;
            this.lblLoginToRelease.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoginToRelease.ForeColor = System.Drawing.Color.Black;
            this.lblLoginToRelease.Location = new System.Drawing.Point(38, 140);
            this.lblLoginToRelease.Name = "lblLoginToRelease";
            this.lblLoginToRelease.Size = new System.Drawing.Size(388, 17);
            this.lblLoginToRelease.TabIndex = 9;
            this.lblLoginToRelease.Text = "2)  Login to release multiple files at once.* (OR)";
            // 
            // lblCampusCardToRelease
            // 
            this.lblCampusCardToRelease.BackColor = System.Drawing.Color.Transparent;
            this.lblCampusCardToRelease.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCampusCardToRelease.ForeColor = System.Drawing.Color.Black;
            this.lblCampusCardToRelease.Location = new System.Drawing.Point(34, 154);
            this.lblCampusCardToRelease.Name = "lblCampusCardToRelease";
            this.lblCampusCardToRelease.Size = new System.Drawing.Size(388, 17);
            this.lblCampusCardToRelease.TabIndex = 8;
            this.lblCampusCardToRelease.Text = "3)  Swipe your Campus Card to release multiple files at once.* ";
            // 
            // lblLandavikWays
            // 
            this.lblLandavikWays.BackColor = System.Drawing.Color.Transparent;
            this.lblLandavikWays.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLandavikWays.ForeColor = System.Drawing.Color.Black;
            this.lblLandavikWays.Location = new System.Drawing.Point(38, 85);
            this.lblLandavikWays.Name = "lblLandavikWays";
            this.lblLandavikWays.Size = new System.Drawing.Size(399, 31);
            this.lblLandavikWays.TabIndex = 7;
            this.lblLandavikWays.Text = "You can now go to any LANDAVIK Kiosk to release your files. There are multiple ways t" +
                "o release your files at the LANDAVIK Kiosk:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lnkWebsite);
            this.panel1.Controls.Add(this.lblVersion);
            this.panel1.Controls.Add(this.lblConditionToRelease);
            this.panel1.Controls.Add(this.lblReleaseCodeInstruction);
            this.panel1.Controls.Add(this.lblCampusCardToRelease);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Location = new System.Drawing.Point(4, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(452, 278);
            this.panel1.TabIndex = 16;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // lnkWebsite
            // 
            this.lnkWebsite.AutoSize = true;
            this.lnkWebsite.BackColor = System.Drawing.Color.Transparent;
            this.lnkWebsite.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkWebsite.ForeColor = System.Drawing.Color.White;
            this.lnkWebsite.LinkColor = System.Drawing.Color.SteelBlue;
            this.lnkWebsite.Location = new System.Drawing.Point(310, 241);
            this.lnkWebsite.Name = "lnkWebsite";
            this.lnkWebsite.Size = new System.Drawing.Size(137, 16);
            this.lnkWebsite.TabIndex = 22;
            this.lnkWebsite.TabStop = true;
            this.lnkWebsite.Text = "www.printkiosk.example";
            this.lnkWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWebsite_LinkClicked);
            // 
            // lblConditionToRelease
            // 
            this.lblConditionToRelease.AutoSize = true;
            this.lblConditionToRelease.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblConditionToRelease.Location = new System.Drawing.Point(11, 218);
            this.lblConditionToRelease.Name = "lblConditionToRelease";
            this.lblConditionToRelease.Size = new System.Drawing.Size(126, 13);
            this.lblConditionToRelease.TabIndex = 18;
            this.lblConditionToRelease.Text = "* If this option is available";
            // 
            // lblReleaseCodeInstruction
            // 
            this.lblReleaseCodeInstruction.BackColor = System.Drawing.Color.Transparent;
            this.lblReleaseCodeInstruction.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReleaseCodeInstruction.ForeColor = System.Drawing.Color.Black;
            this.lblReleaseCodeInstruction.Location = new System.Drawing.Point(34, 117);
            this.lblReleaseCodeInstruction.Name = "lblReleaseCodeInstruction";
            this.lblReleaseCodeInstruction.Size = new System.Drawing.Size(388, 17);
            this.lblReleaseCodeInstruction.TabIndex = 17;
            this.lblReleaseCodeInstruction.Text = "1)  Use the release code shown below to release this particular file.";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(3, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(445, 233);
            this.pictureBox1.TabIndex = 13;
            this.pictureBox1.TabStop = false;
            // 
            // ActivitySuccessEx
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(461, 288);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblReleaseCode);
            this.Controls.Add(this.lblReleasecodename);
            this.Controls.Add(this.lblLoginToRelease);
            this.Controls.Add(this.lblLandavikWays);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ActivitySuccessEx";
            this.Text = "ActivitySuccessEx";
            this.TopMost = false;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Landavik.Components.GlassButton btnOK;
        private System.Windows.Forms.Label lblReleaseCode;
        private System.Windows.Forms.Label lblReleasecodename;
        private System.Windows.Forms.Label lblLoginToRelease;
        private System.Windows.Forms.Label lblCampusCardToRelease;
        private System.Windows.Forms.Label lblLandavikWays;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblConditionToRelease;
        private System.Windows.Forms.Label lblReleaseCodeInstruction;
        private System.Windows.Forms.LinkLabel lnkWebsite;
    }
}

namespace VelveTia.EvraTix
{
    partial class FrmWizard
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
            this.gboxConfigration = new System.Windows.Forms.GroupBox();
            this.chkUserNameBaseOnMFP = new System.Windows.Forms.CheckBox();
            this.chkChangeCardID = new System.Windows.Forms.CheckBox();
            this.chkOverride = new System.Windows.Forms.CheckBox();
            this.chkNoImages = new System.Windows.Forms.CheckBox();
            this.txtVirtualPath = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.rdoIIS = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.rdoCassini = new System.Windows.Forms.RadioButton();
            this.chkOnlyJobList = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtEwbPort = new System.Windows.Forms.TextBox();
            this.txtLdapAddress = new System.Windows.Forms.TextBox();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.pbar = new System.Windows.Forms.ProgressBar();
            this.btnClose = new System.Windows.Forms.Button();
            this.gboxConfigration.SuspendLayout();
            this.SuspendLayout();
            // 
            // gboxConfigration
            // 
            this.gboxConfigration.Controls.Add(this.chkUserNameBaseOnMFP);
            this.gboxConfigration.Controls.Add(this.chkChangeCardID);
            this.gboxConfigration.Controls.Add(this.chkOverride);
            this.gboxConfigration.Controls.Add(this.chkNoImages);
            this.gboxConfigration.Controls.Add(this.txtVirtualPath);
            this.gboxConfigration.Controls.Add(this.label4);
            this.gboxConfigration.Controls.Add(this.rdoIIS);
            this.gboxConfigration.Controls.Add(this.label3);
            this.gboxConfigration.Controls.Add(this.rdoCassini);
            this.gboxConfigration.Controls.Add(this.chkOnlyJobList);
            this.gboxConfigration.Controls.Add(this.label2);
            this.gboxConfigration.Controls.Add(this.label1);
            this.gboxConfigration.Controls.Add(this.txtEwbPort);
            this.gboxConfigration.Controls.Add(this.txtLdapAddress);
            this.gboxConfigration.Location = new System.Drawing.Point(13, 13);
            this.gboxConfigration.Name = "gboxConfigration";
            this.gboxConfigration.Size = new System.Drawing.Size(514, 263);
            this.gboxConfigration.TabIndex = 0;
            this.gboxConfigration.TabStop = false;
            this.gboxConfigration.Text = "Configuration";
            // 
            // chkUserNameBaseOnMFP
            // 
            this.chkUserNameBaseOnMFP.AutoSize = true;
            this.chkUserNameBaseOnMFP.Location = new System.Drawing.Point(13, 240);
            this.chkUserNameBaseOnMFP.Name = "chkUserNameBaseOnMFP";
            this.chkUserNameBaseOnMFP.Size = new System.Drawing.Size(185, 17);
            this.chkUserNameBaseOnMFP.TabIndex = 10;
            this.chkUserNameBaseOnMFP.Text = "Username recorded base on MFP";
            this.chkUserNameBaseOnMFP.UseVisualStyleBackColor = true;
            // 
            // chkChangeCardID
            // 
            this.chkChangeCardID.AutoSize = true;
            this.chkChangeCardID.Location = new System.Drawing.Point(13, 219);
            this.chkChangeCardID.Name = "chkChangeCardID";
            this.chkChangeCardID.Size = new System.Drawing.Size(99, 17);
            this.chkChangeCardID.TabIndex = 9;
            this.chkChangeCardID.Text = "Change CardID";
            this.chkChangeCardID.UseVisualStyleBackColor = true;
            // 
            // chkOverride
            // 
            this.chkOverride.AutoSize = true;
            this.chkOverride.Location = new System.Drawing.Point(13, 197);
            this.chkOverride.Name = "chkOverride";
            this.chkOverride.Size = new System.Drawing.Size(172, 17);
            this.chkOverride.TabIndex = 8;
            this.chkOverride.Text = "Override Open LDAP role base";
            this.chkOverride.UseVisualStyleBackColor = true;
            // 
            // chkNoImages
            // 
            this.chkNoImages.AutoSize = true;
            this.chkNoImages.Location = new System.Drawing.Point(13, 175);
            this.chkNoImages.Name = "chkNoImages";
            this.chkNoImages.Size = new System.Drawing.Size(183, 17);
            this.chkNoImages.TabIndex = 8;
            this.chkNoImages.Text = "Do not show images on ewb web";
            this.chkNoImages.UseVisualStyleBackColor = true;
            // 
            // txtVirtualPath
            // 
            this.txtVirtualPath.Enabled = false;
            this.txtVirtualPath.Location = new System.Drawing.Point(148, 91);
            this.txtVirtualPath.Name = "txtVirtualPath";
            this.txtVirtualPath.Size = new System.Drawing.Size(272, 20);
            this.txtVirtualPath.TabIndex = 7;
            this.txtVirtualPath.Text = "SOLVIMEX_EWB";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 94);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "IIS Virtual Path";
            // 
            // rdoIIS
            // 
            this.rdoIIS.AutoSize = true;
            this.rdoIIS.Location = new System.Drawing.Point(223, 64);
            this.rdoIIS.Name = "rdoIIS";
            this.rdoIIS.Size = new System.Drawing.Size(38, 17);
            this.rdoIIS.TabIndex = 1;
            this.rdoIIS.Text = "IIS";
            this.rdoIIS.UseVisualStyleBackColor = true;
            this.rdoIIS.CheckedChanged += new System.EventHandler(this.rdoIIS_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Web Server Set";
            // 
            // rdoCassini
            // 
            this.rdoCassini.AutoSize = true;
            this.rdoCassini.Checked = true;
            this.rdoCassini.Location = new System.Drawing.Point(148, 64);
            this.rdoCassini.Name = "rdoCassini";
            this.rdoCassini.Size = new System.Drawing.Size(58, 17);
            this.rdoCassini.TabIndex = 0;
            this.rdoCassini.TabStop = true;
            this.rdoCassini.Text = "Cassini";
            this.rdoCassini.UseVisualStyleBackColor = true;
            this.rdoCassini.CheckedChanged += new System.EventHandler(this.rdoIIS_CheckedChanged);
            // 
            // chkOnlyJobList
            // 
            this.chkOnlyJobList.AutoSize = true;
            this.chkOnlyJobList.Location = new System.Drawing.Point(13, 154);
            this.chkOnlyJobList.Name = "chkOnlyJobList";
            this.chkOnlyJobList.Size = new System.Drawing.Size(212, 17);
            this.chkOnlyJobList.TabIndex = 4;
            this.chkOnlyJobList.Text = "Only show follow me joblist on ewb web";
            this.chkOnlyJobList.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 124);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Solvimex EWB Port";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Open LDAP Address";
            // 
            // txtEwbPort
            // 
            this.txtEwbPort.Location = new System.Drawing.Point(148, 121);
            this.txtEwbPort.Name = "txtEwbPort";
            this.txtEwbPort.Size = new System.Drawing.Size(272, 20);
            this.txtEwbPort.TabIndex = 0;
            // 
            // txtLdapAddress
            // 
            this.txtLdapAddress.Location = new System.Drawing.Point(148, 32);
            this.txtLdapAddress.Name = "txtLdapAddress";
            this.txtLdapAddress.Size = new System.Drawing.Size(272, 20);
            this.txtLdapAddress.TabIndex = 0;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSubmit.Location = new System.Drawing.Point(99, 282);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(108, 40);
            this.btnSubmit.TabIndex = 2;
            this.btnSubmit.Text = "Submit";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // pbar
            // 
            this.pbar.Location = new System.Drawing.Point(14, 331);
            this.pbar.Name = "pbar";
            this.pbar.Size = new System.Drawing.Size(514, 40);
            this.pbar.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.Location = new System.Drawing.Point(308, 282);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(108, 40);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 386);
            this.Controls.Add(this.pbar);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.gboxConfigration);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmWizard_Load);
            this.gboxConfigration.ResumeLayout(false);
            this.gboxConfigration.PerformLayout();
            this.ResumeLayout(false);
          

        }

        #endregion

        private System.Windows.Forms.GroupBox gboxConfigration;
        private System.Windows.Forms.ProgressBar pbar;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtEwbPort;
        private System.Windows.Forms.TextBox txtLdapAddress;
        private System.Windows.Forms.RadioButton rdoCassini;
        private System.Windows.Forms.RadioButton rdoIIS;        
        private System.Windows.Forms.CheckBox chkOnlyJobList;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtVirtualPath;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.CheckBox chkNoImages;
        private System.Windows.Forms.CheckBox chkOverride;
        private System.Windows.Forms.CheckBox chkChangeCardID;
        private System.Windows.Forms.CheckBox chkUserNameBaseOnMFP;

    }
}

namespace AbacusSatelliteServerSettings
{
    partial class MainFrm
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrm));
            this.btnDownload = new System.Windows.Forms.Button();
            this.lblSvrAddress = new System.Windows.Forms.Label();
            this.lblServerAddress = new System.Windows.Forms.Label();
            this.lblServerPort = new System.Windows.Forms.Label();
            this.txtServerPort = new System.Windows.Forms.Label();
            this.grpSatelliteCache = new System.Windows.Forms.GroupBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.txtDevices = new System.Windows.Forms.Label();
            this.lblDevices = new System.Windows.Forms.Label();
            this.txtUsers = new System.Windows.Forms.Label();
            this.lblUsers = new System.Windows.Forms.Label();
            this.ctrlProgressBar = new CircularProgress.SpinningProgress.SpinningProgress();
            this.grpServer = new System.Windows.Forms.GroupBox();
            this.GrpSatelliteServer = new System.Windows.Forms.GroupBox();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.ctrlGrpOperations = new System.Windows.Forms.GroupBox();
            this.btnVerify = new System.Windows.Forms.Button();
            this.registerStatus = new CircularProgress.SpinningProgress.SpinningProgress();
            this.btnRegister = new System.Windows.Forms.Button();
            this.buttonVerifyDownload = new System.Windows.Forms.Button();
            this.grpSatelliteCache.SuspendLayout();
            this.grpServer.SuspendLayout();
            this.GrpSatelliteServer.SuspendLayout();
            this.ctrlGrpOperations.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(15, 19);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(103, 23);
            this.btnDownload.TabIndex = 0;
            this.btnDownload.Text = "Download";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.button1_Click);
            // 
            // lblSvrAddress
            // 
            this.lblSvrAddress.AutoSize = true;
            this.lblSvrAddress.Location = new System.Drawing.Point(12, 22);
            this.lblSvrAddress.Name = "lblSvrAddress";
            this.lblSvrAddress.Size = new System.Drawing.Size(45, 13);
            this.lblSvrAddress.TabIndex = 1;
            this.lblSvrAddress.Text = "Address";
            // 
            // lblServerAddress
            // 
            this.lblServerAddress.AutoSize = true;
            this.lblServerAddress.Location = new System.Drawing.Point(99, 22);
            this.lblServerAddress.Name = "lblServerAddress";
            this.lblServerAddress.Size = new System.Drawing.Size(19, 13);
            this.lblServerAddress.TabIndex = 2;
            this.lblServerAddress.Text = "....";
            // 
            // lblServerPort
            // 
            this.lblServerPort.AutoSize = true;
            this.lblServerPort.Location = new System.Drawing.Point(15, 52);
            this.lblServerPort.Name = "lblServerPort";
            this.lblServerPort.Size = new System.Drawing.Size(26, 13);
            this.lblServerPort.TabIndex = 3;
            this.lblServerPort.Text = "Port";
            // 
            // txtServerPort
            // 
            this.txtServerPort.AutoSize = true;
            this.txtServerPort.Location = new System.Drawing.Point(99, 51);
            this.txtServerPort.Name = "txtServerPort";
            this.txtServerPort.Size = new System.Drawing.Size(19, 13);
            this.txtServerPort.TabIndex = 4;
            this.txtServerPort.Text = "....";
            // 
            // grpSatelliteCache
            // 
            this.grpSatelliteCache.Controls.Add(this.btnRefresh);
            this.grpSatelliteCache.Controls.Add(this.txtDevices);
            this.grpSatelliteCache.Controls.Add(this.lblDevices);
            this.grpSatelliteCache.Controls.Add(this.txtUsers);
            this.grpSatelliteCache.Controls.Add(this.lblUsers);
            this.grpSatelliteCache.Location = new System.Drawing.Point(18, 121);
            this.grpSatelliteCache.Name = "grpSatelliteCache";
            this.grpSatelliteCache.Size = new System.Drawing.Size(239, 133);
            this.grpSatelliteCache.TabIndex = 5;
            this.grpSatelliteCache.TabStop = false;
            this.grpSatelliteCache.Text = "Satelliet Cache";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(21, 83);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 4;
            this.btnRefresh.Text = "Refresh Counts";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // txtDevices
            // 
            this.txtDevices.AutoSize = true;
            this.txtDevices.Location = new System.Drawing.Point(91, 50);
            this.txtDevices.Name = "txtDevices";
            this.txtDevices.Size = new System.Drawing.Size(16, 13);
            this.txtDevices.TabIndex = 3;
            this.txtDevices.Text = "...";
            // 
            // lblDevices
            // 
            this.lblDevices.AutoSize = true;
            this.lblDevices.Location = new System.Drawing.Point(18, 50);
            this.lblDevices.Name = "lblDevices";
            this.lblDevices.Size = new System.Drawing.Size(46, 13);
            this.lblDevices.TabIndex = 2;
            this.lblDevices.Text = "Devices";
            // 
            // txtUsers
            // 
            this.txtUsers.AutoSize = true;
            this.txtUsers.Location = new System.Drawing.Point(91, 20);
            this.txtUsers.Name = "txtUsers";
            this.txtUsers.Size = new System.Drawing.Size(19, 13);
            this.txtUsers.TabIndex = 1;
            this.txtUsers.Text = "....";
            // 
            // lblUsers
            // 
            this.lblUsers.AutoSize = true;
            this.lblUsers.Location = new System.Drawing.Point(18, 20);
            this.lblUsers.Name = "lblUsers";
            this.lblUsers.Size = new System.Drawing.Size(34, 13);
            this.lblUsers.TabIndex = 0;
            this.lblUsers.Text = "Users";
            // 
            // ctrlProgressBar
            // 
            this.ctrlProgressBar.AutoIncrementFrequency = 100D;
            this.ctrlProgressBar.BehindTransistionSegmentIsActive = false;
            this.ctrlProgressBar.Location = new System.Drawing.Point(137, 12);
            this.ctrlProgressBar.Name = "ctrlProgressBar";
            this.ctrlProgressBar.Size = new System.Drawing.Size(30, 30);
            this.ctrlProgressBar.TabIndex = 6;
            this.ctrlProgressBar.TransistionSegment = 0;
            // 
            // grpServer
            // 
            this.grpServer.Controls.Add(this.lblSvrAddress);
            this.grpServer.Controls.Add(this.lblServerAddress);
            this.grpServer.Controls.Add(this.txtServerPort);
            this.grpServer.Controls.Add(this.lblServerPort);
            this.grpServer.Location = new System.Drawing.Point(18, 3);
            this.grpServer.Name = "grpServer";
            this.grpServer.Size = new System.Drawing.Size(239, 112);
            this.grpServer.TabIndex = 6;
            this.grpServer.TabStop = false;
            this.grpServer.Text = "Abacus Server";
            // 
            // GrpSatelliteServer
            // 
            this.GrpSatelliteServer.Controls.Add(this.txtPort);
            this.GrpSatelliteServer.Controls.Add(this.lblPort);
            this.GrpSatelliteServer.Controls.Add(this.txtIPAddress);
            this.GrpSatelliteServer.Controls.Add(this.label1);
            this.GrpSatelliteServer.Controls.Add(this.txtName);
            this.GrpSatelliteServer.Controls.Add(this.lblName);
            this.GrpSatelliteServer.Location = new System.Drawing.Point(273, 3);
            this.GrpSatelliteServer.Name = "GrpSatelliteServer";
            this.GrpSatelliteServer.Size = new System.Drawing.Size(239, 112);
            this.GrpSatelliteServer.TabIndex = 7;
            this.GrpSatelliteServer.TabStop = false;
            this.GrpSatelliteServer.Text = "Satellite Server";
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(80, 86);
            this.txtPort.Name = "txtPort";
            this.txtPort.ReadOnly = true;
            this.txtPort.Size = new System.Drawing.Size(100, 20);
            this.txtPort.TabIndex = 5;
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(18, 93);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(26, 13);
            this.lblPort.TabIndex = 4;
            this.lblPort.Text = "Port";
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Location = new System.Drawing.Point(80, 60);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.ReadOnly = true;
            this.txtIPAddress.Size = new System.Drawing.Size(100, 20);
            this.txtIPAddress.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "IP Address";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(80, 20);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new System.Drawing.Size(100, 20);
            this.txtName.TabIndex = 1;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(15, 20);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(437, 302);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ctrlGrpOperations
            // 
            this.ctrlGrpOperations.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ctrlGrpOperations.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.ctrlGrpOperations.Controls.Add(this.buttonVerifyDownload);
            this.ctrlGrpOperations.Controls.Add(this.btnVerify);
            this.ctrlGrpOperations.Controls.Add(this.registerStatus);
            this.ctrlGrpOperations.Controls.Add(this.btnRegister);
            this.ctrlGrpOperations.Controls.Add(this.ctrlProgressBar);
            this.ctrlGrpOperations.Controls.Add(this.btnDownload);
            this.ctrlGrpOperations.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ctrlGrpOperations.Location = new System.Drawing.Point(273, 121);
            this.ctrlGrpOperations.Name = "ctrlGrpOperations";
            this.ctrlGrpOperations.Size = new System.Drawing.Size(239, 175);
            this.ctrlGrpOperations.TabIndex = 9;
            this.ctrlGrpOperations.TabStop = false;
            this.ctrlGrpOperations.Text = "Run Now";
            // 
            // btnVerify
            // 
            this.btnVerify.Location = new System.Drawing.Point(15, 108);
            this.btnVerify.Name = "btnVerify";
            this.btnVerify.Size = new System.Drawing.Size(103, 25);
            this.btnVerify.TabIndex = 9;
            this.btnVerify.Text = "Verify";
            this.btnVerify.UseVisualStyleBackColor = true;
            this.btnVerify.Click += new System.EventHandler(this.btnVerify_Click);
            // 
            // registerStatus
            // 
            this.registerStatus.AutoIncrementFrequency = 100D;
            this.registerStatus.BehindTransistionSegmentIsActive = false;
            this.registerStatus.Location = new System.Drawing.Point(137, 58);
            this.registerStatus.Name = "registerStatus";
            this.registerStatus.Size = new System.Drawing.Size(30, 30);
            this.registerStatus.TabIndex = 8;
            this.registerStatus.TransistionSegment = 2;
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new System.Drawing.Point(15, 65);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(103, 23);
            this.btnRegister.TabIndex = 7;
            this.btnRegister.Text = "Register";
            this.btnRegister.UseVisualStyleBackColor = true;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // buttonVerifyDownload
            // 
            this.buttonVerifyDownload.Location = new System.Drawing.Point(18, 146);
            this.buttonVerifyDownload.Name = "buttonVerifyDownload";
            this.buttonVerifyDownload.Size = new System.Drawing.Size(103, 23);
            this.buttonVerifyDownload.TabIndex = 10;
            this.buttonVerifyDownload.Text = "Verify Download";
            this.buttonVerifyDownload.UseVisualStyleBackColor = true;
            this.buttonVerifyDownload.Click += new System.EventHandler(this.buttonVerifyDownload_Click);
            // 
            // MainFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(536, 331);
            this.Controls.Add(this.ctrlGrpOperations);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.GrpSatelliteServer);
            this.Controls.Add(this.grpServer);
            this.Controls.Add(this.grpSatelliteCache);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Abacus Satellite Server Configuration";
            this.Load += new System.EventHandler(this.MainFrm_Load);
            this.grpSatelliteCache.ResumeLayout(false);
            this.grpSatelliteCache.PerformLayout();
            this.grpServer.ResumeLayout(false);
            this.grpServer.PerformLayout();
            this.GrpSatelliteServer.ResumeLayout(false);
            this.GrpSatelliteServer.PerformLayout();
            this.ctrlGrpOperations.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Label lblSvrAddress;
        private System.Windows.Forms.Label lblServerAddress;
        private System.Windows.Forms.Label lblServerPort;
        private System.Windows.Forms.Label txtServerPort;
        private System.Windows.Forms.GroupBox grpSatelliteCache;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Label txtDevices;
        private System.Windows.Forms.Label lblDevices;
        private System.Windows.Forms.Label txtUsers;
        private System.Windows.Forms.Label lblUsers;
        private System.Windows.Forms.GroupBox grpServer;
        private System.Windows.Forms.GroupBox GrpSatelliteServer;
        private System.Windows.Forms.Button btnClose;
        private CircularProgress.SpinningProgress.SpinningProgress ctrlProgressBar;
        private System.Windows.Forms.GroupBox ctrlGrpOperations;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.Button btnRegister;
        private CircularProgress.SpinningProgress.SpinningProgress registerStatus;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.Button btnVerify;
        private System.Windows.Forms.Button buttonVerifyDownload;
        private System.Windows.Forms.NotifyIcon trayIcon;
        private System.Windows.Forms.ContextMenu trayMenu;
    }
}

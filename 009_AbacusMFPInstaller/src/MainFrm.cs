/*
 * Shows the devices returned by DeviceManager in a grid and lets the user tick rows, pick a server
 * address, SDK version, application port and SSL flag, then install or uninstall on each ticked
 * device through KonicaSetup. The constructor builds the controls, fills _deviceList and the grid,
 * reads stored settings into _ApplicationPort, _useSSL and _SdkVersion, and then copies those
 * fields into the controls. Install and uninstall both first validate the port, save the settings
 * and write the port into each ticked device. They then find each ticked row's device by its ID
 * cell, give it the server address text, run the setup call and write Success or Failed into the
 * Status column.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Abacus.Konica;
using AbacusMFPCommonLib;
using MirrorPlus.FrameWork.LogManagement;


using System.Net.NetworkInformation;
using System.Net;

namespace AbacusMFPInstaller
{
    public class MainFrm : System.Windows.Forms.Form
    { // Fields
        /// <summary>
        /// These indexes must match the order of Columns.AddRange in InitializeComponent (Select 0
        /// through ID 6). Reordering the columns without changing them makes every cell lookup read
        /// the wrong column.
        /// </summary>
        private const int _conIndex_Select = 0;
        private const int _colIndex_Name = 1;
        private const int _colIndex_SerialKey = 2;
        private const int _colIndex_IPAddress = 3;
        private const int _colIndex_OpenPortAPI = 4;
        private const int _colIndex_Status = 5;
        /// <summary>
        /// The hidden-width ID column holds DeviceID, which GetDevice uses to map a grid row back
        /// to its object in _deviceList.
        /// </summary>
        private const int _colIndex_ID = 6;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgDevices;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnClearSelection;
        private System.Windows.Forms.Button btnUnInstall;
        private System.Windows.Forms.Button btnInstaller;
        private GroupBox grpServerSettings;
        private TextBox txtServerAddress;
        private RadioButton radCustom;
        private RadioButton radServerName;
        private RadioButton radIpAddress;
        private Label lblSDKVersion;
        private ComboBox cmbSDKVersion;
        private TextBox txtAppPort;
        private Label lblApplicationPort;
        /// <summary>
        /// These defaults equal the fallbacks in LoadSettings and only last until the constructor
        /// calls it.
        /// </summary>
        private bool _useSSL = true;
        private string _SdkVersion = "2.0";
        private int _ApplicationPort = 50003;
        private CheckBox chkUseSSL;
        private Button btnSave;
        private Button btnClose;
        private DataGridViewCheckBoxColumn colSelect;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colSerialKey;
        private DataGridViewTextBoxColumn ColIPAddress;
        private DataGridViewTextBoxColumn colOpenAPIPort;
        private DataGridViewTextBoxColumn colStatus;
        private DataGridViewTextBoxColumn colID;

        /// <summary>
        /// DeviceManager fills this list, and each grid row is built from one entry. The Port and
        /// ServerAddress set during install are written to these same objects.
        /// </summary>
        private System.Collections.Generic.IList<AbacusMFPCommonLib.CMPFDeviceSettings> _deviceList = new System.Collections.Generic.List<AbacusMFPCommonLib.CMPFDeviceSettings>();



        /// <summary>
        /// The order matters: InitControls reads the fields that LoadSettings sets, and every
        /// method here touches controls that InitializeComponent creates.
        /// </summary>
        public MainFrm()
        {


            this.InitializeComponent();
            this.LoadMFPDevices();
            this.LoadSettings();
            this.InitControls();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrm));
            this.dgDevices = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnUnInstall = new System.Windows.Forms.Button();
            this.btnInstaller = new System.Windows.Forms.Button();
            this.btnClearSelection = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.grpServerSettings = new System.Windows.Forms.GroupBox();
            this.chkUseSSL = new System.Windows.Forms.CheckBox();
            this.txtAppPort = new System.Windows.Forms.TextBox();
            this.lblApplicationPort = new System.Windows.Forms.Label();
            this.cmbSDKVersion = new System.Windows.Forms.ComboBox();
            this.lblSDKVersion = new System.Windows.Forms.Label();
            this.txtServerAddress = new System.Windows.Forms.TextBox();
            this.radCustom = new System.Windows.Forms.RadioButton();
            this.radServerName = new System.Windows.Forms.RadioButton();
            this.radIpAddress = new System.Windows.Forms.RadioButton();
            this.colSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSerialKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIPAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOpenAPIPort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgDevices)).BeginInit();
            this.panel1.SuspendLayout();
            this.grpServerSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgDevices
            // 
            this.dgDevices.AllowUserToAddRows = false;
            this.dgDevices.AllowUserToDeleteRows = false;
            this.dgDevices.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.dgDevices.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgDevices.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelect,
            this.colName,
            this.colSerialKey,
            this.ColIPAddress,
            this.colOpenAPIPort,
            this.colStatus,
            this.colID});
            this.dgDevices.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.dgDevices.Location = new System.Drawing.Point(0, 0);
            this.dgDevices.Name = "dgDevices";
            this.dgDevices.Size = new System.Drawing.Size(659, 150);
            this.dgDevices.TabIndex = 0;
            this.dgDevices.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgDevices_CellPainting);
            this.dgDevices.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgDevices_EditingControlShowing);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.btnUnInstall);
            this.panel1.Controls.Add(this.btnInstaller);
            this.panel1.Controls.Add(this.btnClearSelection);
            this.panel1.Controls.Add(this.btnSelectAll);
            this.panel1.Location = new System.Drawing.Point(5, 258);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(647, 48);
            this.panel1.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(529, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(418, 8);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 25);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save Settings";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnUnInstall
            // 
            this.btnUnInstall.Location = new System.Drawing.Point(316, 8);
            this.btnUnInstall.Name = "btnUnInstall";
            this.btnUnInstall.Size = new System.Drawing.Size(86, 25);
            this.btnUnInstall.TabIndex = 3;
            this.btnUnInstall.Text = "UnInstall";
            this.btnUnInstall.UseVisualStyleBackColor = true;
            this.btnUnInstall.Click += new System.EventHandler(this.btnUnInstall_Click);
            // 
            // btnInstaller
            // 
            this.btnInstaller.Location = new System.Drawing.Point(215, 8);
            this.btnInstaller.Name = "btnInstaller";
            this.btnInstaller.Size = new System.Drawing.Size(85, 25);
            this.btnInstaller.TabIndex = 2;
            this.btnInstaller.Text = "Install";
            this.btnInstaller.UseVisualStyleBackColor = true;
            this.btnInstaller.Click += new System.EventHandler(this.btnInstaller_Click);
            // 
            // btnClearSelection
            // 
            this.btnClearSelection.Location = new System.Drawing.Point(101, 8);
            this.btnClearSelection.Name = "btnClearSelection";
            this.btnClearSelection.Size = new System.Drawing.Size(98, 25);
            this.btnClearSelection.TabIndex = 1;
            this.btnClearSelection.Text = "Clear Selection";
            this.btnClearSelection.UseVisualStyleBackColor = true;
            this.btnClearSelection.Click += new System.EventHandler(this.btnClearSelection_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Location = new System.Drawing.Point(15, 8);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(70, 25);
            this.btnSelectAll.TabIndex = 0;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // grpServerSettings
            // 
            this.grpServerSettings.Controls.Add(this.chkUseSSL);
            this.grpServerSettings.Controls.Add(this.txtAppPort);
            this.grpServerSettings.Controls.Add(this.lblApplicationPort);
            this.grpServerSettings.Controls.Add(this.cmbSDKVersion);
            this.grpServerSettings.Controls.Add(this.lblSDKVersion);
            this.grpServerSettings.Controls.Add(this.txtServerAddress);
            this.grpServerSettings.Controls.Add(this.radCustom);
            this.grpServerSettings.Controls.Add(this.radServerName);
            this.grpServerSettings.Controls.Add(this.radIpAddress);
            this.grpServerSettings.Location = new System.Drawing.Point(5, 158);
            this.grpServerSettings.Name = "grpServerSettings";
            this.grpServerSettings.Size = new System.Drawing.Size(647, 94);
            this.grpServerSettings.TabIndex = 2;
            this.grpServerSettings.TabStop = false;
            this.grpServerSettings.Text = "Server Settings";
            // 
            // chkUseSSL
            // 
            this.chkUseSSL.AutoSize = true;
            this.chkUseSSL.Location = new System.Drawing.Point(354, 64);
            this.chkUseSSL.Name = "chkUseSSL";
            this.chkUseSSL.Size = new System.Drawing.Size(68, 17);
            this.chkUseSSL.TabIndex = 8;
            this.chkUseSSL.Text = "Use SSL";
            this.chkUseSSL.UseVisualStyleBackColor = true;
            // 
            // txtAppPort
            // 
            this.txtAppPort.AccessibleDescription = "n";
            this.txtAppPort.Location = new System.Drawing.Point(276, 63);
            this.txtAppPort.Name = "txtAppPort";
            this.txtAppPort.Size = new System.Drawing.Size(60, 20);
            this.txtAppPort.TabIndex = 7;
            // 
            // lblApplicationPort
            // 
            this.lblApplicationPort.AutoSize = true;
            this.lblApplicationPort.Location = new System.Drawing.Point(189, 65);
            this.lblApplicationPort.Name = "lblApplicationPort";
            this.lblApplicationPort.Size = new System.Drawing.Size(81, 13);
            this.lblApplicationPort.TabIndex = 6;
            this.lblApplicationPort.Text = "Application Port";
            // 
            // cmbSDKVersion
            // 
            this.cmbSDKVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSDKVersion.FormattingEnabled = true;
            this.cmbSDKVersion.Location = new System.Drawing.Point(93, 62);
            this.cmbSDKVersion.Name = "cmbSDKVersion";
            this.cmbSDKVersion.Size = new System.Drawing.Size(90, 21);
            this.cmbSDKVersion.Sorted = true;
            this.cmbSDKVersion.TabIndex = 5;
            // 
            // lblSDKVersion
            // 
            this.lblSDKVersion.AutoSize = true;
            this.lblSDKVersion.Location = new System.Drawing.Point(15, 63);
            this.lblSDKVersion.Name = "lblSDKVersion";
            this.lblSDKVersion.Size = new System.Drawing.Size(67, 13);
            this.lblSDKVersion.TabIndex = 4;
            this.lblSDKVersion.Text = "SDK Version";
            // 
            // txtServerAddress
            // 
            this.txtServerAddress.Location = new System.Drawing.Point(354, 20);
            this.txtServerAddress.Name = "txtServerAddress";
            this.txtServerAddress.Size = new System.Drawing.Size(219, 20);
            this.txtServerAddress.TabIndex = 3;
            // 
            // radCustom
            // 
            this.radCustom.AutoSize = true;
            this.radCustom.Location = new System.Drawing.Point(227, 20);
            this.radCustom.Name = "radCustom";
            this.radCustom.Size = new System.Drawing.Size(90, 17);
            this.radCustom.TabIndex = 2;
            this.radCustom.TabStop = true;
            this.radCustom.Text = "Custom Value";
            this.radCustom.UseVisualStyleBackColor = true;
            this.radCustom.CheckedChanged += new System.EventHandler(this.radCustom_CheckedChanged);
            // 
            // radServerName
            // 
            this.radServerName.AutoSize = true;
            this.radServerName.Location = new System.Drawing.Point(118, 20);
            this.radServerName.Name = "radServerName";
            this.radServerName.Size = new System.Drawing.Size(87, 17);
            this.radServerName.TabIndex = 1;
            this.radServerName.TabStop = true;
            this.radServerName.Text = "Server Name";
            this.radServerName.UseVisualStyleBackColor = true;
            this.radServerName.CheckedChanged += new System.EventHandler(this.radServerName_CheckedChanged);
            // 
            // radIpAddress
            // 
            this.radIpAddress.AutoSize = true;
            this.radIpAddress.Location = new System.Drawing.Point(18, 20);
            this.radIpAddress.Name = "radIpAddress";
            this.radIpAddress.Size = new System.Drawing.Size(76, 17);
            this.radIpAddress.TabIndex = 0;
            this.radIpAddress.TabStop = true;
            this.radIpAddress.Text = "IP Address";
            this.radIpAddress.UseVisualStyleBackColor = true;
            this.radIpAddress.CheckedChanged += new System.EventHandler(this.radIpAddress_CheckedChanged);
            // 
            // colSelect
            // 
            this.colSelect.HeaderText = "Select";
            this.colSelect.Name = "colSelect";
            this.colSelect.Width = 50;
            // 
            // colName
            // 
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colSerialKey
            // 
            this.colSerialKey.HeaderText = "SerialKey";
            this.colSerialKey.Name = "colSerialKey";
            this.colSerialKey.ReadOnly = true;
            // 
            // ColIPAddress
            // 
            this.ColIPAddress.HeaderText = "IPAddress";
            this.ColIPAddress.Name = "ColIPAddress";
            this.ColIPAddress.ReadOnly = true;
            // 
            // colOpenAPIPort
            // 
            this.colOpenAPIPort.HeaderText = "Open API Port";
            this.colOpenAPIPort.Name = "colOpenAPIPort";
            // 
            // colStatus
            // 
            this.colStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.colStatus.HeaderText = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.Width = 5;
            // 
            // colID
            // 
            this.colID.HeaderText = "ID";
            this.colID.Name = "colID";
            this.colID.ReadOnly = true;
            this.colID.Width = 5;
            // 
            // MainFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(660, 312);
            this.Controls.Add(this.grpServerSettings);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dgDevices);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainFrm";
            this.Text = "Abacus MFP Installer";
            ((System.ComponentModel.ISupportInitialize)(this.dgDevices)).EndInit();
            this.panel1.ResumeLayout(false);
            this.grpServerSettings.ResumeLayout(false);
            this.grpServerSettings.PerformLayout();
            this.ResumeLayout(false);

        }

        #region Device Methods


        private void LoadSettings()
        {
            // Load settings from registry
            AbacusMFPCommonLib.SettingsReader Reader = new AbacusMFPCommonLib.SettingsReader(AbacusMFPCommonLib.eModuleType.Konica);
            // If no value is stored, port 50003, SSL on and version "2.0" are used.
            this._ApplicationPort = Reader.QueryDWORDvalue("konicaappport", 50003);
            // Only a stored 1 means true; 0, 2 or any other number turns SSL off.
            this._useSSL = Reader.QueryDWORDvalue("usesslforkonica", 1) == 1 ? true : false;
            this._SdkVersion = Reader.QueryStringvalue("konicaapiversion", "2.0");
        }

        /// <summary>
        /// Nothing is written unless both checks pass, so a failed check leaves the fields and the
        /// stored values unchanged. int.TryParse accepts any integer, so "0" or "-5" pass and are
        /// saved.
        /// </summary>
        private void SaveApplicationSettings()
        {
            if (this.cmbSDKVersion.SelectedItem == null)
            {
                System.Windows.Forms.MessageBox.Show("Please select SDK version");
                return;
            }
            int appPort;
            if (!int.TryParse(this.txtAppPort.Text, out appPort))
            {
                System.Windows.Forms.MessageBox.Show("Please enter valid application port");
                this.txtAppPort.Focus();
                return;
            }
            this._SdkVersion = this.cmbSDKVersion.SelectedItem.ToString();
            this._ApplicationPort = appPort;
            this._useSSL = this.chkUseSSL.Checked;
            AbacusMFPCommonLib.SettingsWriter Writer = new AbacusMFPCommonLib.SettingsWriter(AbacusMFPCommonLib.eModuleType.Konica);
            Writer.WriteStringValue("konicaapiversion", this._SdkVersion);
            Writer.WriteDWORDValue("konicaappport", this._ApplicationPort);
            Writer.WriteDWORDValue("usesslforkonica", this._useSSL ? 1 : 0);
        }

        /// <summary>
        /// The IP option uses the first entry of the host's AddressList, whatever its address
        /// family, and an empty string if the list is empty. The IP and name options lock the text
        /// box. Custom clears the box and unlocks it, so any text typed earlier is lost.
        /// </summary>
        private void DisplayServerName()
        {
            string strIPAddress = string.Empty;
            string strHostName = System.Net.Dns.GetHostName();

            System.Net.IPHostEntry iphost = null;
            iphost = System.Net.Dns.GetHostEntry(strHostName);
            if (iphost != null && iphost.AddressList != null && iphost.AddressList.Length > 0)
            {
                strIPAddress = iphost.AddressList[0].ToString();
            }

            if (this.radIpAddress.Checked)
            {
                this.txtServerAddress.Text = strIPAddress;
                this.txtServerAddress.ReadOnly = true;
            }
            else if (this.radServerName.Checked)
            {
                this.txtServerAddress.Text = strHostName;
                this.txtServerAddress.ReadOnly = true;
            }
            else
            {
                this.txtServerAddress.Text = string.Empty;
                this.txtServerAddress.ReadOnly = false;
            }
        }

        /// <summary>
        /// A port of 0 or less leaves the port box empty.
        /// </summary>
        private void InitControls()
        {
            if (this._ApplicationPort > 0 && this._ApplicationPort != 0)
            {
                this.txtAppPort.Text = this._ApplicationPort.ToString();
            }

            // Setting this raises radIpAddress_CheckedChanged, so DisplayServerName runs once here
            // and again on the next line.
            this.radIpAddress.Checked = true;
            this.chkUseSSL.Checked = _useSSL;
            DisplayServerName();
            LoadSDKVersions();
            
        }

        /// <summary>
        /// The combo is sorted, so indexes follow sorted order: "2.0" is 0, "2.1" is 1, "3.5" is 2.
        /// FindString does a case-insensitive prefix match, so a stored "3" selects "3.5". A stored
        /// value that matches nothing returns -1 and leaves nothing selected, which the install and
        /// uninstall buttons then reject.
        /// </summary>
        private void LoadSDKVersions()
        { 
            this.cmbSDKVersion.Items.Add("2.0");
            this.cmbSDKVersion.Items.Add("2.1");
            this.cmbSDKVersion.Items.Add("3.5");
            int selectedIndex = this.cmbSDKVersion.FindString(this._SdkVersion);
            this.cmbSDKVersion.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Returns true even when DeviceManager reports failure and no rows are added. It returns
        /// false only when an exception is caught and logged.
        /// </summary>
        private bool LoadMFPDevices()
        {
            bool retVal = false;
            AbacusMFPCommonLib.DeviceManager oDeviceMgr;
            try
            {
                ClearDeviceGrid();
                oDeviceMgr = new AbacusMFPCommonLib.DeviceManager();
                if (oDeviceMgr.LoadMFPDevices(this._deviceList))
                {
                    foreach (AbacusMFPCommonLib.CMPFDeviceSettings oDeviceSettings in this._deviceList)
                    {
                        PopulateDevice(oDeviceSettings);
                    }
                }

                retVal = true;
            }
            catch (Exception ex)
            {
                string[] imp = new string[1];
                imp[0] = "loaddevices";

                LogManager.Trace("LoadMFPDevices", ex, imp);
            }

            return retVal;
        }

        /// <summary>
        /// The Select cell is left without a value, which Convert.ToBoolean treats as false, so new
        /// rows start unticked. Returns false only if filling the row throws.
        /// </summary>
        private bool PopulateDevice(AbacusMFPCommonLib.CMPFDeviceSettings oDeviceSettings)
        {
            bool retVal = false;
            int iIndex;
            try
            {
                iIndex = this.dgDevices.Rows.Add();
                this.dgDevices.Rows[iIndex].Cells[_colIndex_Name].Value = oDeviceSettings.DeviceName;
                this.dgDevices.Rows[iIndex].Cells[_colIndex_SerialKey].Value = oDeviceSettings.SerialNumber;
                this.dgDevices.Rows[iIndex].Cells[_colIndex_IPAddress].Value = oDeviceSettings.IPAddress;
                this.dgDevices.Rows[iIndex].Cells[_colIndex_Status].Value = string.Empty;
                this.dgDevices.Rows[iIndex].Cells[_colIndex_ID].Value = oDeviceSettings.DeviceID;
                this.dgDevices.Rows[iIndex].Cells[_colIndex_OpenPortAPI].Value = oDeviceSettings.OpenAPIPort.ToString();
                retVal = true;
            }
            catch (Exception ex)
            {
                LogManager.Trace("PopulateDevice", ex);
                retVal = false;
            }

            return retVal;
        }

        private void ClearDeviceGrid()
        {
            this.dgDevices.Rows.Clear();
        }
        #endregion

        /// <summary>
        /// Column 0 is the checkbox column, so the cast holds for every row. Only the cell values
        /// change; the device objects are not touched.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            DataGridViewCheckBoxCell chkCell;
            foreach (DataGridViewRow dgr in this.dgDevices.Rows)
            {
                chkCell = (DataGridViewCheckBoxCell)dgr.Cells[_conIndex_Select];
                if (chkCell != null)
                {
                    chkCell.Value = true;
                }
            }
        }

        private void btnClearSelection_Click(object sender, EventArgs e)
        {
            DataGridViewCheckBoxCell chkCell;
            foreach (DataGridViewRow dgr in this.dgDevices.Rows)
            {
                chkCell = (DataGridViewCheckBoxCell)dgr.Cells[_conIndex_Select];
                if (chkCell != null)
                {
                    chkCell.Value = false;
                }
            }
        }

        /// <summary>
        /// Linear search by exact string match on DeviceID. The first match wins, and it returns
        /// null when no device has that ID.
        /// </summary>
        private CMPFDeviceSettings GetDevice(string strID)
        {
            CMPFDeviceSettings oRetVal = null;
            foreach (CMPFDeviceSettings oSettings in _deviceList)
            {
                if (oSettings.DeviceID == strID)
                {
                    oRetVal = oSettings;
                    break;
                }
            }

            return oRetVal;
        }

        /// <summary>
        /// Callers check that an SDK version is selected first, because SelectedItem.ToString()
        /// below needs a selection. Convert.ToInt32 throws on text such as "abc" or "99999999999",
        /// and that case shows the message and returns false.
        /// </summary>
        private bool VerifyApplicationPortForSelectedDevices()
        {
            string strPort = this.txtAppPort.Text;

            if (strPort == string.Empty)
            {
                System.Windows.Forms.MessageBox.Show("Please enter valid application port");
                this.txtAppPort.Focus();
                return false;
            }

            int port=0;
            try
            {
               port = Convert.ToInt32(strPort);
            }
            catch(Exception)
            {
                System.Windows.Forms.MessageBox.Show("Please eneter valid application port");
                this.txtAppPort.Focus();
                return false;
            }


            // The fields are refreshed here so that Install and UnInstall build KonicaSetup with
            // the version currently on screen.
            this._SdkVersion = this.cmbSDKVersion.SelectedItem.ToString();
            this._ApplicationPort = System.Convert.ToInt32(this.txtAppPort.Text);
            this._useSSL = this.chkUseSSL.Checked;
            SaveApplicationSettings();

            DataGridViewCheckBoxCell chkCell;
            AbacusMFPCommonLib.CMPFDeviceSettings oDevice;
            foreach (DataGridViewRow dgr in this.dgDevices.Rows)
            {
                chkCell = (DataGridViewCheckBoxCell)dgr.Cells[_conIndex_Select];
                // An untouched checkbox has a null value, which converts to false, so those rows
                // are skipped.
                if (chkCell != null && Convert.ToBoolean(chkCell.Value))
                {
                    oDevice = GetDevice(dgr.Cells[_colIndex_ID].Value.ToString());
                    oDevice.Port = port;
                }
            }

            return true;

        }

        /// <summary>
        /// _SdkVersion is passed as KonicaSetup's second argument. Error is filled only when
        /// Install returns false. A thrown exception is logged and returns false with Error left as
        /// the caller set it.
        /// </summary>
        private bool Install(AbacusMFPCommonLib.CMPFDeviceSettings oSettings, ref string Error)
        {
            bool retVal = false;
            try
            {
               
                string strClientId = this._SdkVersion;
                Abacus.Konica.KonicaSetup oKonicaInstaller = new Abacus.Konica.KonicaSetup(oSettings,strClientId);
                
                retVal = oKonicaInstaller.Install();
                if (!retVal)
                {
                    Error = oKonicaInstaller.ErrorMessage;
                }

            }
            catch (System.Exception ex)
            {
                LogManager.Trace("MainFrm.Install", ex);
            }

            return retVal;
        }

        /// <summary>
        /// Any exception during the row loop is logged and stops the loop, so later ticked rows
        /// keep whatever status they had.
        /// </summary>
        private void btnInstaller_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.cmbSDKVersion.SelectedIndex == -1)
                {
                    System.Windows.Forms.MessageBox.Show("Please select SDK version");
                    return;
                }

                if (VerifyApplicationPortForSelectedDevices())
                {
                    DataGridViewCheckBoxCell chkCell;
                    AbacusMFPCommonLib.CMPFDeviceSettings oDevice;
                    string strError;
                    bool retStatus;
                    foreach (DataGridViewRow dgr in this.dgDevices.Rows)
                    {
                        chkCell = (DataGridViewCheckBoxCell)dgr.Cells[_conIndex_Select];
                        if (chkCell != null && Convert.ToBoolean(chkCell.Value))
                        {
                            oDevice = GetDevice(dgr.Cells[_colIndex_ID].Value.ToString());
                            // Every ticked device gets the current text of the server address box
                            // before setup runs.
                            oDevice.ServerAddress = this.txtServerAddress.Text;

                            strError = string.Empty;
                            // The status and tooltip are cleared first so a result from an earlier
                            // run is not left on a row that is being processed again.
                            dgr.Cells[_colIndex_Status].Value = string.Empty;
                            dgr.Cells[_colIndex_Status].ToolTipText = strError;
                            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                            retStatus = Install(oDevice, ref strError);
                            // For example, a failure with the message "timeout" shows
                            // "Failed:timeout". A caught exception leaves the error empty, so the
                            // cell shows just "Failed:".
                            dgr.Cells[_colIndex_Status].Value = retStatus ? "Success" : "Failed:" + strError;
                            dgr.Cells[_colIndex_Status].ToolTipText = strError;
                            System.Windows.Forms.Cursor.Current = Cursors.Default;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("", ex);
            }
        }

        /// <summary>
        /// Same pattern as Install, but calls KonicaSetup.UnInstall.
        /// </summary>
        private bool UnInstall(AbacusMFPCommonLib.CMPFDeviceSettings oSettings, ref string Error)
        {
            bool retVal = false;
            try
            {

                string strClientId = this._SdkVersion;
                Abacus.Konica.KonicaSetup oKonicaInstaller = new Abacus.Konica.KonicaSetup(oSettings, strClientId);
                retVal = oKonicaInstaller.UnInstall();
                if (!retVal)
                {
                    Error = oKonicaInstaller.ErrorMessage;
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Trace("MainFrm.UnInstall", ex);
            }

            return retVal;
        }

        /// <summary>
        /// Runs the same validation as install, so uninstalling also saves the settings and writes
        /// the port into each ticked device first.
        /// </summary>
        private void btnUnInstall_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.cmbSDKVersion.SelectedIndex == -1)
                {
                    System.Windows.Forms.MessageBox.Show("Please select SDK version");
                    return;
                }

                if (VerifyApplicationPortForSelectedDevices())
                {
                    DataGridViewCheckBoxCell chkCell;
                    AbacusMFPCommonLib.CMPFDeviceSettings oDevice;
                    string strError;
                    bool retStatus;
                    foreach (DataGridViewRow dgr in this.dgDevices.Rows)
                    {

                        chkCell = (DataGridViewCheckBoxCell)dgr.Cells[_conIndex_Select];
                        if (chkCell != null && Convert.ToBoolean(chkCell.Value))
                        {
                            oDevice = GetDevice(dgr.Cells[_colIndex_ID].Value.ToString());
                            oDevice.ServerAddress = this.txtServerAddress.Text;

                            strError = string.Empty;
                            dgr.Cells[_colIndex_Status].Value = string.Empty;
                            dgr.Cells[_colIndex_Status].ToolTipText = strError;
                            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                            retStatus = UnInstall(oDevice, ref strError);
                            dgr.Cells[_colIndex_Status].Value = retStatus ? "Success" : "Failed:" + strError;
                            dgr.Cells[_colIndex_Status].ToolTipText = strError;
                            System.Windows.Forms.Cursor.Current = Cursors.Default;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("", ex);
            }
        }

        /// <summary>
        /// CheckedChanged fires both on the button losing its check and on the one gaining it.
        /// DisplayServerName therefore runs twice per switch, and each run reads the current
        /// Checked state.
        /// </summary>
        private void radIpAddress_CheckedChanged(object sender, EventArgs e)
        {
            DisplayServerName();
        }

        private void radServerName_CheckedChanged(object sender, EventArgs e)
        {
            DisplayServerName();   
        }

        private void radCustom_CheckedChanged(object sender, EventArgs e)
        {
            DisplayServerName();   
        }

        /// <summary>
        /// Only stores the version, port and SSL flag; the devices and grid rows are not changed.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            this.SaveApplicationSettings();   
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Text cells use a TextBox as their editing control. Among those cells only Open API Port
        /// is editable, and its editor is switched to multiline.
        /// </summary>
        private void dgDevices_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            TextBox tbox = (TextBox)e.Control;
            if (tbox != null)
            {
                tbox.Multiline = true;


            }
        }

        /// <summary>
        /// Attached to CellPainting but draws nothing, so every cell uses the grid's default
        /// painting.
        /// </summary>
        private void dgDevices_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {


        }


    }
}

/*
 * A small dialog that checks whether one user or device value exists in the satellite server's
 * database: the operator picks the kind of value, types it and presses Verify, and the click
 * handler sends a LookupData call and shows the outcome in a label.
 */
using System;
using System.Windows.Forms;
using LogManagement = MirrorPlus.FrameWork.LogManagement;

namespace AbacusSatelliteServerSettings
{
    /// <summary>
    /// Verifies the satellite server's data: looks a user (name or PIN) or a device (serial, IP
    /// address or name) up in the satellite's database through its LookupData service.
    /// </summary>
    public class VerifySatelliteData : Form
    {
        private ComboBox cmbDataType;
        private TextBox txtValue;
        private Button btnLookup;
        private Label lblResult;

        public VerifySatelliteData()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.cmbDataType = new ComboBox();
            this.txtValue = new TextBox();
            this.btnLookup = new Button();
            this.lblResult = new Label();
            this.SuspendLayout();
            this.cmbDataType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDataType.Location = new System.Drawing.Point(12, 12);
            this.cmbDataType.Size = new System.Drawing.Size(130, 21);
            this.cmbDataType.Items.AddRange(new object[] {
                AbacusSatelliteServerWS.bellaVia.User_Name, AbacusSatelliteServerWS.bellaVia.User_Pin,
                AbacusSatelliteServerWS.bellaVia.Device_Serial, AbacusSatelliteServerWS.bellaVia.Device_IPAddress,
                AbacusSatelliteServerWS.bellaVia.Device_Name });
            this.cmbDataType.SelectedIndex = 0;
            this.txtValue.Location = new System.Drawing.Point(150, 12);
            this.txtValue.Size = new System.Drawing.Size(150, 20);
            this.btnLookup.Location = new System.Drawing.Point(310, 10);
            this.btnLookup.Size = new System.Drawing.Size(75, 23);
            this.btnLookup.Text = "Verify";
            this.btnLookup.Click += new EventHandler(this.btnLookup_Click);
            this.lblResult.Location = new System.Drawing.Point(12, 45);
            this.lblResult.Size = new System.Drawing.Size(373, 20);
            this.ClientSize = new System.Drawing.Size(397, 75);
            this.Controls.Add(this.cmbDataType);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.btnLookup);
            this.Controls.Add(this.lblResult);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VerifySatelliteData";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Verify Satellite Data";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnLookup_Click(object sender, EventArgs e)
        {
            try
            {
                AbacusSatelliteServerWS.LookupDataRequest oRequest = new AbacusSatelliteServerWS.LookupDataRequest();
                // The combo box holds the bellaVia values themselves and is a drop-down list
                // starting at index 0, so SelectedItem always casts back to the enum.
                oRequest.datattype = (AbacusSatelliteServerWS.bellaVia)cmbDataType.SelectedItem;
                // Always asks the database, never the cache.
                oRequest.sourcetype = AbacusSatelliteServerWS.eSourceType.Source_Database;
                oRequest.value = txtValue.Text.Trim();
                AbacusSatelliteServerWS.SatelliteWSResponse response = new AbacusSatelliteServerWS.AbacusSatelliteServer().LookupData(oRequest);
                // The service answers the record's id in errormessage when it was found.
                lblResult.Text = response.status ? "Found, ID=" + response.errormessage : "Not found " + response.errormessage;
            }
            catch (Exception ex)
            {
                // Any failure, including a network or SOAP fault, is logged, and its message
                // replaces the result text.
                LogManagement.LogManager.Trace("VerifySatelliteData", ex);
                lblResult.Text = ex.Message;
            }
        }
    }
}

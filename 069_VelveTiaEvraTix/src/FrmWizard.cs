/*
 * Configures the plug-in. On load it fills the form from the registry and an IPlugInService proxy.
 * On Submit it validates input, saves settings through that service and the registry, sets up the
 * chosen web server, then rebuilds the directory's user entries from the database accounts.
 * btnSubmit_Click runs the steps in this order: CheckInput, service saves, SaveEwbWebMode,
 * SetWebServer, then the user import. Usernames that fail to import go into the static
 * userImportErrorList, which FrmUserExist reads and shows.
 */
using VelveTia.Common;
using VelveTia.Contracts;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Windows.Forms;
namespace VelveTia.EvraTix
{
    public partial class FrmWizard : Form
    {
        public FrmWizard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// If any service call fails, the error is shown, Submit is disabled and the method
        /// returns. In that case rdoIIS visibility and the two registry checkboxes keep their
        /// designer values.
        /// </summary>
        private void FrmWizard_Load(object sender, EventArgs e)
        {
            SysConfig plugIn = new SysConfig();
            this.Text = plugIn.ProductName + " Plug-in Configuration Wizard";

            // An unknown product name leaves icon null, so the form keeps its default icon; two
            // product names share one resource.
            Bitmap icon = null;
            switch (plugIn.ProductName)
            {
                case "PrintUsage":
                    icon = Properties.Resources.PrintUsage;
                    break;
                case "PrintSabay":
                    icon = Properties.Resources.PrintSabay;
                    break;
                case "Solvimex":
                    icon = Properties.Resources.Solvimex;
                    break;
                case "e-Bridge Print Manager":
                    icon = Properties.Resources.Solvimex;
                    break;
                case "FORMULA 1":
                    icon = Properties.Resources.UDS;
                    break;
                case "SafePrint":
                    icon = Properties.Resources.SafePrint;
                    break;
            }

            if (icon != null)
                this.Icon =  Icon.FromHandle(icon.GetHicon());              
            txtEwbPort.Text = GetCassiniPort();
            rdoCassini.Checked = true;         
         
            try
            {
                IPlugInService openLdapSvc = SvcHepler.GetSvcProxy<IPlugInService>();
                txtLdapAddress.Text = openLdapSvc.GetOpenLdapAddress();
                chkChangeCardID.Checked = openLdapSvc.NeedChangeCardID();
                chkUserNameBaseOnMFP.Checked = openLdapSvc.UserNameBaseOnMFP();
                SvcHepler.Close<IPlugInService>(openLdapSvc);
            }
            catch (Exception ex)
            {
                string errorMsg = ex.Message;
                MessageBox.Show(errorMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnSubmit.Enabled = false;
                return;
            }
            // IIS can be chosen only when IisManage reports version 5, 6 or 7, which are the
            // versions SetWebServer handles.
            rdoIIS.Visible = (new List<string>() { "5", "6", "7" }).Contains(IisManage.GetIIsVersion());
            // SaveEwbWebMode stores "Y" or "N"; any other value, including a missing one, leaves
            // the box unchecked.
            string onlyJobList = GetRegKey("Simple");
            chkOnlyJobList.Checked = onlyJobList == "Y";

            string noImages = GetRegKey("NoImages");
            chkNoImages.Checked = noImages == "Y";
        }
        /// <summary>
        /// Shared with FrmUserExist, which lists these names when it loads. btnSubmit_Click appends
        /// one username for each account whose AddUser call threw.
        /// </summary>
        public static List<string> userImportErrorList = new List<string>();
        /// <summary>
        /// Validation failures return before any proxy is opened. After that, an exception not
        /// caught per user is shown and Submit is re-enabled. The finally block closes the proxy on
        /// every path, including the early return for zero accounts.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            IPlugInService openLdapSvc = null;
            try
            {
                if (!CheckInput(txtLdapAddress.Text, txtEwbPort.Text)) return;

                openLdapSvc = SvcHepler.GetSvcProxy<IPlugInService>();
                // Submit stays disabled unless an exception reaches the outer catch, which
                // re-enables it.
                btnSubmit.Enabled = false;
                openLdapSvc.SaveOpenLdapAddress(txtLdapAddress.Text, chkChangeCardID.Checked);
                openLdapSvc.SaveUserNameBaseOnMFP(chkUserNameBaseOnMFP.Checked);
                // The count arrives as an object and is converted to double so that the division
                // below keeps its fraction.
                object accountNumber = openLdapSvc.GetAllAccountNumber();
                double accountCount = Convert.ToDouble(accountNumber);
                if (accountCount == 0)
                {
                    MessageBox.Show("No user exist in database", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // This is the number of GetAccountByIndex calls, one per 5000 accounts rounded up.
                // For example, 12001 accounts gives Ceiling(2.4002) = 3, so the loop asks for i =
                // 1, 2 and 3.
                int siezed = (int)Math.Ceiling(accountCount / 5000);
                SaveEwbWebMode(); //設定Ewb呈現模式

                // SetWebServer shows its own errors and returns normally, so a web server failure
                // does not stop the user import.
                this.SetWebServer();

                //初始化進度條
                this.pbar.Minimum = 0;
                // The bar advances one step per account added; failed accounts add no step, so the
                // bar can stop short of Maximum.
                this.pbar.Maximum = (int)accountCount;
                this.pbar.Value = 0;
                this.pbar.Step = 1;

                bool haveImportError = false;
                OpenLDAPHelper OpenLdapHelper = new OpenLDAPHelper();
                OpenLdapHelper.Server = txtLdapAddress.Text;
                // Bind must run before DeleteUser and AddUser. DeleteUser runs once, before any
                // user is added.
                OpenLdapHelper.Bind();
                OpenLdapHelper.DeleteUser();
                for (int i = 1; i <= siezed; i++)
                {
                    var index = openLdapSvc.GetAccountByIndex(i);
                    foreach (var user in index)
                    {
                        try
                        {
                            // With chkOverride checked, every user gets the role "CC" and the
                            // per-user role lookup is skipped. A null or empty CardId is sent as
                            // the literal string "null".
                            OpenLdapHelper.AddUser(user.UserName,
                                chkOverride.Checked ? "CC" : openLdapSvc.GetRoleBaseByUserid(user.UserID.ToString()),
                                string.IsNullOrEmpty(user.CardId) ? "null" : user.CardId, chkChangeCardID.Checked,
                                user.UserPassword);
                            pbar.PerformStep();
                            // Lets the UI thread handle paint and input messages, so the progress
                            // bar redraws while this loop runs on that same thread.
                            Application.DoEvents();
                        }
                        catch (Exception)
                        {
                            haveImportError = true;
                            userImportErrorList.Add(user.UserName);
                        }
                    }
                }

                // FrmUserExist is shown modally, so the success message waits until it is closed.
                if (haveImportError)
                {
                    FrmUserExist frm = new FrmUserExist();
                    frm.ShowDialog();
                }
                this.pbar.Visible = false;
                // The success message appears even when some users failed; pressing OK closes this
                // form.
                if (MessageBox.Show("Configuration Success!", "Finish", MessageBoxButtons.OK, MessageBoxIcon.Information)
                    == DialogResult.OK)
                    this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnSubmit.Enabled = true;
            }
            finally
            {
                if (openLdapSvc != null)
                {
                    SvcHepler.Close<IPlugInService>(openLdapSvc);
                }
            }

        }

        /*IIS/cassini 區塊*/
        private void SetWebServer()
        {
            // Any exception raised here, including one rethrown from SetRegInfoEWBMainPage, is
            // shown and then swallowed.
            try
            {
                if (rdoCassini.Checked)
                {
                    SetCassiniPort(txtEwbPort.Text); //設定Cassini port
                    string url = "http://{0}" + ":" + txtEwbPort.Text;
                    SetRegInfoEWBMainPage(url); //將EWB登入頁URL寫定所開啟的port號
                    this.RestartCassiniService(); //重啟Cassini服務
                }
                if (rdoIIS.Checked)
                {
                    // Only a message is shown; the steps below still run.
                    if (this.GetRegKey("InstallPath").Length < 2)
                    {
                        MessageBox.Show("Can not get install path for printusage_mfp", "error", MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                    string url = string.Empty;
                    // IIS 7 gets a site at the typed virtual path. IIS 5 and 6 get a virtual
                    // directory with a fixed name, and that name becomes the URL path.
                    if (IisManage.GetIIsVersion().Equals("7"))
                    {
                        IisManage.CreateSiteForIISSeven(this.GetRegKey("InstallPath") + "\\web", "/" + txtVirtualPath.Text);
                        url = txtVirtualPath.Text;
                    }
                    else if (IisManage.GetIIsVersion().Equals("6") || IisManage.GetIIsVersion().Equals("5"))
                    {
                        IisManage.CreateVirtualDir("PrintUsage_MFP", this.GetRegKey("InstallPath") + "\\web");
                        url = "PrintUsage_MFP";
                    }
                    url = "http://{0}/" + url;
                    SetRegInfoEWBMainPage(url); //將EWB登入頁URL寫定至IIS virtual path
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "SetWebServer", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Upserts the Settings row whose F0 is TopAccessEWBMainPage. It counts that row, inserts
        /// it with an empty F1 when missing, then sets F1 to url through a parameter. The server
        /// code from Utility.GetDbConnStr picks ODBC, OLE DB or SqlClient; a code that matches no
        /// branch writes nothing.
        /// </summary>
        private void SetRegInfoEWBMainPage(string url)
        {
            string server;
            string connStr = Utility.GetDbConnStr(out server);
            string countStr = "SELECT COUNT(F0) FROM Settings WHERE F0 = 'TopAccessEWBMainPage'";
            string insertStr = "insert into Settings (F0, F1) values ('TopAccessEWBMainPage', '')";
            string updateStr = "UPDATE Settings SET F1 = @F1 WHERE F0 = 'TopAccessEWBMainPage'";
            try
            {
                if (server == "4000")
                {
                    OdbcConnection conn = new OdbcConnection(connStr);
                    conn.Open();
                    string sqlCount = countStr.Replace("Settings", "`Settings`");
                    OdbcCommand cmd = new OdbcCommand(sqlCount, conn);
                    cmd.CommandText = sqlCount;
                    int count = Convert.ToInt32(cmd.ExecuteScalar());
                    if (count == 0)
                    {
                        cmd.CommandText = insertStr.Replace("Settings", "`Settings`");
                        cmd.ExecuteNonQuery();
                    }
                    // ODBC parameters are positional and bind to the ? marker by order, so the
                    // name given to Add plays no part in matching.
                    cmd.CommandText = "UPDATE `Settings` SET F1 = ? WHERE F0 = 'TopAccessEWBMainPage'";
                    cmd.Parameters.Add("@F1", OdbcType.VarChar, 255).Value = url;
                    cmd.ExecuteNonQuery();
                }
                else if (server == "1000")
                {
                    // Builds its own Jet connection string to an .mdb file in the install path's
                    // Data folder, and ignores connStr.
                    string mdbConnStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Utility.GetInstallPath()
                                        + "\\Data\\" + "PrintUsage" + ".mdb;Persist Security Info=False";
                    OleDbConnection conn = new OleDbConnection(mdbConnStr);
                    conn.Open();
                    string sqlCount = countStr;
                    OleDbCommand cmd = new OleDbCommand(sqlCount, conn);
                    cmd.CommandText = sqlCount;
                    int count = Convert.ToInt32(cmd.ExecuteScalar());
                    if (count == 0)
                    {
                        cmd.CommandText = insertStr;
                        cmd.ExecuteNonQuery();
                    }
                    cmd.CommandText = updateStr;
                    cmd.Parameters.Add(new OleDbParameter("@F1", url));
                    cmd.ExecuteNonQuery();
                }
                else if (server == "2000")
                {
                    SqlConnection conn = new SqlConnection(connStr);
                    conn.Open();
                    string sqlCount = countStr;
                    SqlCommand cmd = new SqlCommand(sqlCount, conn);
                    cmd.CommandText = sqlCount;
                    int count = Convert.ToInt32(cmd.ExecuteScalar());
                    if (count == 0)
                    {
                        cmd.CommandText = insertStr;
                        cmd.ExecuteNonQuery();
                    }
                    cmd.CommandText = updateStr;
                    cmd.Parameters.Add(new SqlParameter("@F1", url));
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the stored port, or "88" when the registry value is null or empty.
        /// </summary>
        private string GetCassiniPort()
        {
            string result = GetRegKey("CassiniPort");
            if (string.IsNullOrEmpty(result))
            {
                return "88";
            }
            return result;
        }

        private void SetCassiniPort(string port)
        {
            SetRegKeyValue("CassiniPort", port);
        }
        /// <summary>
        /// Both registry helpers use the path from GetRegistyPath(1), so GetRegKey reads back what
        /// SetRegKeyValue writes.
        /// </summary>
        private void SetRegKeyValue(string key, string value)
        {
            RegConfigHelper.SetRegistyValue(RegConfigHelper.GetRegistyPath(1), key, value);
        }
        private string GetRegKey(string key)
        {
            return RegConfigHelper.GetRegistyValue(RegConfigHelper.GetRegistyPath(1), key);
        }

        /// <summary>
        /// Stops the service and waits if it is running, then starts it and waits if it is stopped.
        /// WaitForStatus has no timeout here, so each wait blocks the UI thread until that state is
        /// reached. Errors in either step are ignored, and a service in any other state is left as
        /// it is.
        /// </summary>
        private void RestartCassiniService()
        {
            ServiceController cassiniSvc = new ServiceController("PrintSolvimexCassiniServer");
            try
            {
                if (cassiniSvc.Status == ServiceControllerStatus.Running)
                {
                    cassiniSvc.Stop();
                    cassiniSvc.WaitForStatus(ServiceControllerStatus.Stopped);
                }
            }
            catch
            {
            }

            try
            {
                if (cassiniSvc.Status == ServiceControllerStatus.Stopped)
                {
                    cassiniSvc.Start();
                    cassiniSvc.WaitForStatus(ServiceControllerStatus.Running);
                }
            }
            catch
            {
            }
        }
        /*IIS/cassini 區塊-END*/

        private bool CheckInput(string ldapAddress, string port)
        {
            Regex regex = new Regex(@"^((2[0-4]\d|25[0-5]|[01]?\d\d?)\.){3}(2[0-4]\d|25[0-5]|[01]?\d\d?)$");
            if (!regex.IsMatch(ldapAddress))
            {
                MessageBox.Show("Please write Ip Address for Open Ldap Address!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (rdoIIS.Checked && txtVirtualPath.Text.Length == 0)
            {
                MessageBox.Show("Please write IIS Virtual Path!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            int portNum;
            // The port is checked only for int parsing, with no range limit. The check runs even
            // when IIS is chosen and the port box is disabled.
            if (!int.TryParse(port, out portNum))
            {
                MessageBox.Show("Please write Integer for EWB port!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Both radio buttons raise this handler, and it reads only rdoIIS. It enables the port box
        /// for Cassini and the virtual path box for IIS, whichever button fired.
        /// </summary>
        private void rdoIIS_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoIIS.Checked)
            {
                txtEwbPort.Enabled = false;
                txtVirtualPath.Enabled = true;
            }
            else
            {
                txtEwbPort.Enabled = true;
                txtVirtualPath.Enabled = false;
            }
        }

        private void SaveEwbWebMode()
        {
            SetRegKeyValue("Simple", chkOnlyJobList.Checked ? "Y" : "N");
            SetRegKeyValue("NoImages", chkNoImages.Checked ? "Y" : "N");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Exits the whole application, not just this form.
            Application.Exit();
        }
    }

}

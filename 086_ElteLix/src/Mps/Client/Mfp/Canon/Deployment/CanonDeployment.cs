/*
 * Automates a printer's web management pages with Selenium and headless Chrome to install, detect
 * and remove a login service and a print release applet. The constructor copies connection and
 * licensing values out of the settings dictionary. Each public operation then opens its own
 * driver, logs in, works through the pages by fixed element ids and paths, and closes the driver
 * in a finally block. StartDeployment chooses between uploading local jar and licence files and
 * entering the LoginLAN and PrintLAN values; it then posts server settings and restarts the
 * device. SuccessFlag is shared state that the install steps write and StartDeployment returns.
 * When a page shows an access error, the steps restart the device, wait, log in again and retry.
 */
using System;
using ElteLix.Mps.Client.Mfp.Interfaces;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Support.UI;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using SeleniumExtras.WaitHelpers;
using static System.FormattableString;
using System.IO;

namespace Mps.Client.Mfp.Canon.Deployment
{
    public class CanonDeployment
    {
        #region  IDL Code setup.
        /// <summary>
        /// The constructor fills these fields from the settings dictionary; any key that is missing
        /// leaves its field null.
        /// </summary>
        string DeviceAddress;
        string LoginLAN;
        string PrintLAN;
        string UserName;
        string Password;
        string DeviceId;
        string WorkflowId;
        /// <summary>
        /// Shared result of the install steps: StartDeployment clears it, the install methods set
        /// it, and StartDeployment returns its final value.
        /// </summary>
        bool SuccessFlag = false;
        const string FILE_SEPRATOR = "\\";
        const string LOGIN_APP_NAME = "Evritro Sentry SE50 Login Service";
        const string LOGIN_LIC_FILE = "Evritro Sentry SE50 Login Service.lic";
        const string PRINT_APP_NAME = "Evritro Sentry SE50 MEAP Applet";
        const string PRINT_LIC_FILE = "Evritro Sentry SE50 MEAP Applet.lic";
        const string STATUS = "Started";
        const string JAR_EXT = ".jar";
        /// <summary>
        /// StartDeployment sets this to the canon-installer folder under the application base
        /// directory, and the upload steps read it.
        /// </summary>
        string FileLocation;
        string LANFilePath = "";
        #endregion
        string[] lines;
        IWebServiceEnvironment webServiceEnvironment;
        public string BaseUrl { get; set; }
        public string BrandingSkin { get; set; }

        public CanonDeployment(IDictionary<string, string> setupDetails, IWebServiceEnvironment webServiceEnvironment)
        {
            this.webServiceEnvironment = webServiceEnvironment;
            // TryGetValue writes null into the field when the key is absent, so a missing LoginLAN
            // or PrintLAN only fails when its install step calls Replace on it.
            setupDetails.TryGetValue("DeviceAddress", out DeviceAddress);
            setupDetails.TryGetValue("DeviceUsername", out UserName);
            setupDetails.TryGetValue("DevicePassword", out Password);
            setupDetails.TryGetValue("DeviceId", out DeviceId);
            setupDetails.TryGetValue("WorkflowId", out WorkflowId);
            setupDetails.TryGetValue("LoginLAN", out LoginLAN);
            setupDetails.TryGetValue("PrintLAN", out PrintLAN);
        }

        /// <summary>
        /// Start the Deployment for Sentry SE50 application
        /// </summary>
        public bool StartDeployment()
        {
            // Whether the login jar exists in this folder decides the install path below.
            FileLocation = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "canon-installer");
            ChromeOptions chromeOptions = new ChromeOptions();
            chromeOptions.AddArgument("--headless");
            // Each public operation creates and disposes its own driver, so no browser state
            // carries over between calls.
            IWebDriver Driver = new ChromeDriver(chromeOptions);
            try
            {
            SuccessFlag = false;
            DeviceLogin(Driver);

            // The upload path is taken when the login jar exists locally. Otherwise the applets
            // are installed through the device's pages using the LoginLAN and PrintLAN values. In
            // both paths the login service is installed before the print release applet.
            if (File.Exists(FileLocation + FILE_SEPRATOR + LOGIN_APP_NAME + JAR_EXT))
            {
                LoginAppInstallationFromLocation(Driver);
                PrintReleaseAppInstallationFromLocation(Driver);
            }
            else
            {
                LoginAppInstallation(Driver);
                PrintReleaseAppInstallation(Driver);
            }
            // Server settings are posted after both installs; the device is then restarted from
            // the portal without waiting for it to come back.
            AddServerConfiguration(Driver);

            Driver.Url = DeviceAddress;
            RestartPrinter(Driver);
            }
            finally
            {
            // Close and Quit run even when a step throws, so the Chrome process does not outlive
            // the call. The exception still propagates to the caller.
            Driver.Close();
            Driver.Quit();
            }
            // In the page path, the print release result overwrites the login result. In the
            // upload path, the value set by the login upload is returned.
            return SuccessFlag;
        }

        public void UnInstallApplication()
        {
            ChromeOptions chromeOptions = new ChromeOptions();
            chromeOptions.AddArgument("--headless");
            IWebDriver Driver = new ChromeDriver(chromeOptions);
            try
            {
            // The print release applet is removed before the login service.
            DeviceLogin(Driver);
            UnInstallPrintReleaseApp(Driver);
            UnInstallLoginService(Driver);
            }
            finally
            {
            Driver.Close();
            Driver.Quit();
            }
        }

        public bool IsInstalled()
        {
            bool loginAppStatus = false;
            ChromeOptions chromeOptions = new ChromeOptions();
            chromeOptions.AddArgument("--headless");
            IWebDriver Driver = new ChromeDriver(chromeOptions);
            try
            {
            DeviceLogin(Driver);

            // If the page shows the access error button, the device is restarted, awaited and
            // logged into again before the same menu is reopened.
            Driver.FindElement(By.ClassName("App2_1")).Click();
            if (IsElementVisible(Driver, By.Id("nisui_id_cdsAccError_btn_toPortal")))
            {
                Driver.FindElement(By.Id("nisui_id_cdsAccError_btn_toPortal")).Click();
                RestartPrinter(Driver);
                WaitForRestartPrinter(Driver);
                DeviceLogin(Driver);
                Driver.FindElement(By.ClassName("App2_1")).Click();
            }

            Driver.FindElement(By.Id("smsui_id_common_menubar_link_exSysAppMng")).Click();
            // Rows are numbered from 1 and scanned until a row id is missing. With rows 1 and 2
            // present, the loop checks both and stops at 3. A match needs both the exact app name
            // and the STATUS text.
            int i = 1;
            while (IsElementVisible(Driver, By.Id("smsui_id_loginAppMng_loginAppTable_tr_" + i)))
            {
                string loginAppName = Driver.FindElement(By.Id("smsui_id_loginAppMng_loginAppTable_link_appName_" + i)).Text;
                string loginAppStat = Driver.FindElement(By.Id("smsui_id_loginAppMng_loginAppTable_text_status_" + i)).Text;
                if (LOGIN_APP_NAME == loginAppName && STATUS == loginAppStat)
                {
                    loginAppStatus = true;
                    break;
                }
                i++;
            }
            }
            finally
            {
            Driver.Close();
            Driver.Quit();
            }
            return loginAppStatus;
        }


        /// <summary>
        /// Navigates to DeviceAddress and fills the form only when the userID field is present. A
        /// page without the login form is left as it is.
        /// </summary>
        public void DeviceLogin(IWebDriver Driver)
        {
            Driver.Url = DeviceAddress;

            By by = By.Name("userID");

            if (IsElementVisible(Driver, by))
            {
                Driver.FindElement(By.Name("userID")).SendKeys(UserName);
                Driver.FindElement(By.Name("password")).SendKeys(Password);
                Driver.FindElement(By.CssSelector("input[type='submit']")).Click();
            }

        }

        /// <summary>
        /// Installs the login service through the device's install pages. The LoginLAN value,
        /// stripped of spaces, is split on hyphens into the four fields LA1 to LA4. For example,
        /// "1111 - 2222-3333-4444" becomes "1111", "2222", "3333" and "4444". Fewer than three
        /// hyphens makes the indexing throw IndexOutOfRangeException.
        /// </summary>
        private void LoginAppInstallation(IWebDriver Driver)
        {
            Driver.FindElement(By.ClassName("App1_4")).Click();
            Driver.FindElement(By.XPath("//*[@id='navigation']/ul[5]/li/ul/li[3]")).Click();
            Driver.FindElement(By.XPath("//*[@id='contents']/div[3]/div/ul/li[7]/a")).Click();
            if (IsElementVisible(Driver, By.Id("nisui_id_cdsAccError_btn_toPortal")))
            {
                Driver.FindElement(By.Id("nisui_id_cdsAccError_btn_toPortal")).Click();
                RestartPrinter(Driver);
                WaitForRestartPrinter(Driver);
                DeviceLogin(Driver);
                Driver.FindElement(By.ClassName("App1_4")).Click();
                Driver.FindElement(By.XPath("//*[@id='navigation']/ul[5]/li/ul/li[3]")).Click();
                Driver.FindElement(By.XPath("//*[@id='contents']/div[3]/div/ul/li[7]/a")).Click();
            }
            LoginLAN = LoginLAN.Replace(" ", string.Empty);
            string[] LAN = LoginLAN.Split('-');
            Driver.FindElement(By.Id("LA1")).SendKeys(LAN[0]);
            Driver.FindElement(By.Id("LA2")).SendKeys(LAN[1]);
            Driver.FindElement(By.Id("LA3")).SendKeys(LAN[2]);
            Driver.FindElement(By.Id("LA4")).SendKeys(LAN[3]);
            Driver.FindElement(By.Id("nisui_id_cdsInstall_btn_next")).Click();
            // Waits up to 300 seconds for the confirm table before ticking the first row's install
            // box.
            WaitForElement(Driver, "nisui_id_cdsInstallConf_appTable_checkBox_install_1");
            Driver.FindElement(By.Id("nisui_id_cdsInstallConf_appTable_checkBox_install_1")).Click();
            Driver.FindElement(By.Id("nisui_id_cdsInstallConf_btn_start")).Click();
            WaitForElement(Driver, "nisui_id_cdsInstallRslt_AppTable_text_result_1");
            // Only an exact "Succeeded" sets the flag; any other text leaves it unchanged.
            if (Driver.FindElement(By.Id("nisui_id_cdsInstallRslt_AppTable_text_result_1")).Text == "Succeeded")
            {
                SuccessFlag = true;
            }
            Driver.FindElement(By.Id("nisui_id_cdsInstallRslt_btn_toNextPage")).Click();
        }

        /// <summary>
        /// Continues on the page reached by the toNextPage click in LoginAppInstallation, using
        /// PrintLAN split the same way. Unlike the login step, it also sets the flag false when the
        /// result is not "Succeeded".
        /// </summary>
        private void PrintReleaseAppInstallation(IWebDriver Driver)
        {
            PrintLAN = PrintLAN.Replace(" ", string.Empty);
            string[] LAN = PrintLAN.Split('-');
            Driver.FindElement(By.Id("LA1")).SendKeys(LAN[0]);
            Driver.FindElement(By.Id("LA2")).SendKeys(LAN[1]);
            Driver.FindElement(By.Id("LA3")).SendKeys(LAN[2]);
            Driver.FindElement(By.Id("LA4")).SendKeys(LAN[3]);
            Driver.FindElement(By.Id("nisui_id_cdsInstall_btn_next")).Click();
            WaitForElement(Driver, "nisui_id_cdsInstallConf_appTable_text_appName_1");
            Driver.FindElement(By.Id("nisui_id_cdsInstallConf_appTable_checkBox_install_1")).Click();
            Driver.FindElement(By.Id("nisui_id_cdsInstallConf_btn_start")).Click();
            WaitForElement(Driver, "nisui_id_cdsInstallRslt_AppTable_text_result_1");
            if (Driver.FindElement(By.Id("nisui_id_cdsInstallRslt_AppTable_text_result_1")).Text == "Succeeded")
            {
                SuccessFlag = true;
            }
            else
            {
                SuccessFlag = false;
            }
            Driver.FindElement(By.Id("nisui_id_cdsInstallRslt_btn_toNextPage")).Click();
        }

        /// <summary>
        /// Uploads the local login jar and licence file. It removes any installed login service
        /// first, then fills the file inputs with full local paths and confirms. The flag is set
        /// once the confirm button is clicked, without reading a result.
        /// </summary>
        private void LoginAppInstallationFromLocation(IWebDriver Driver)
        {
            Driver.FindElement(By.ClassName("App2_2")).Click();
            if (IsElementVisible(Driver, By.Id("smsui_id_accessErr_btn_toPortal")))
            {
                Driver.FindElement(By.Id("smsui_id_accessErr_btn_toPortal")).Click();
                RestartPrinter(Driver);
                WaitForRestartPrinter(Driver);
                DeviceLogin(Driver);
                Driver.FindElement(By.ClassName("App2_2")).Click();
            }

            // Removal runs before the upload and may itself restart the device and log in again.
            UnInstallLoginService(Driver);

            Driver.FindElement(By.Id("smsui_id_common_menubar_link_exSysAppMng")).Click();
            Driver.FindElement(By.Id("file")).SendKeys(FileLocation + FILE_SEPRATOR + LOGIN_APP_NAME + JAR_EXT);
            Driver.FindElement(By.Id("license")).SendKeys(FileLocation + FILE_SEPRATOR + LOGIN_LIC_FILE);
            Driver.FindElement(By.Id("smsui_id_loginAppMng_btn_install")).Click();
            WaitForElement(Driver, "smsui_id_confirm_btn_0");
            Driver.FindElement(By.Id("smsui_id_confirm_btn_0")).Click();
            SuccessFlag = true;
        }

        /// <summary>
        /// Uses the same upload pattern for the print release applet, after removing any installed
        /// copy. It does not change the success flag.
        /// </summary>
        private void PrintReleaseAppInstallationFromLocation(IWebDriver Driver)
        {
            UnInstallPrintReleaseApp(Driver);
            WaitForElement(Driver, "smsui_id_common_menubar_link_meapAppInstall");
            Driver.FindElement(By.Id("smsui_id_common_menubar_link_meapAppInstall")).Click();
            Driver.FindElement(By.Id("file")).SendKeys(FileLocation + FILE_SEPRATOR + PRINT_APP_NAME + JAR_EXT);
            Driver.FindElement(By.Id("license")).SendKeys(FileLocation + FILE_SEPRATOR + PRINT_LIC_FILE);
            Driver.FindElement(By.Id("smsui_id_appInstall_btn_install")).Click();
            WaitForElement(Driver, "smsui_id_confirm_btn_0");
            Driver.FindElement(By.Id("smsui_id_confirm_btn_0")).Click();
        }

        private void AddServerConfiguration(IWebDriver Driver)
        {
            // The path is appended by plain concatenation with no separator added, so
            // DeviceAddress must end in a slash to form the config page address.
            Driver.Url = DeviceAddress + "config";
            BaseUrl = webServiceEnvironment.BaseUrl;
            Driver.FindElement(By.Id("baseUrl")).SendKeys(BaseUrl);
            Driver.FindElement(By.Id("deviceId")).SendKeys(DeviceId);
            // The workflow field is left blank when WorkflowId is null or empty.
            if (WorkflowId != null && WorkflowId != "")
            {
                Driver.FindElement(By.Id("workflow")).SendKeys(WorkflowId);
            }
            Driver.FindElement(By.Id("conf-button-submit")).Click();
        }

        /// <summary>
        /// Returns to the portal if the header link exists, then opens the reboot module and
        /// accepts the browser confirmation alert. It does not wait for the device to come back.
        /// </summary>
        private void RestartPrinter(IWebDriver Driver)
        {
            if (IsElementVisible(Driver, By.Id("smsui_id_common_header_link_portal")))
            {
                Driver.FindElement(By.Id("smsui_id_common_header_link_portal")).Click();
            }
            Driver.FindElement(By.ClassName("App1_4")).Click();
            Driver.FindElement(By.XPath("//*[@id='rebootModule']/input[1]")).Click();
            Driver.FindElement(By.XPath("//*[@id='contents']/div[4]/fieldset/input")).Click();
            Driver.SwitchTo().Alert().Accept();
        }

        private void WaitForRestartPrinter(IWebDriver Driver)
        {
            // Polls every 10 seconds for up to 90 tries, about 15 minutes in all, reloading
            // DeviceAddress each time. It stops once either the login field or the App2_2 link is
            // found, and returns without error after the last try.
            for (int i = 0; i < 90; i++)
            {

                System.Threading.Thread.Sleep(10000);
                Driver.Url = DeviceAddress;
                if (IsElementVisible(Driver, By.Name("userID")) || IsElementVisible(Driver, By.ClassName("App2_2")))
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Reports whether FindElement locates the element right now. It does not check whether the
        /// element is displayed and waits no longer than any implicit wait set on the driver.
        /// </summary>
        private bool IsElementVisible(IWebDriver Driver, By by)
        {
            try
            {
                Driver.FindElement(by);
            }
            catch (NoSuchElementException e)
            {
                return false;
            }
            return true;
        }

        private void WaitForElement(IWebDriver Driver, string id)
        {
            // Explicit wait of 300 seconds for visibility. On timeout, WebDriverWait throws
            // WebDriverTimeoutException, which ends the whole operation.
            WebDriverWait wait = new WebDriverWait(Driver, new TimeSpan(0, 0, 300));
            wait.Until(ExpectedConditions.ElementIsVisible(By.Id(id)));
        }

        private void UnInstallPrintReleaseApp(IWebDriver Driver)
        {
            if (IsElementVisible(Driver, By.Id("smsui_id_common_header_link_portal")))
            {
                WaitForElement(Driver, "smsui_id_common_menubar_link_exSysAppMng");
                Driver.FindElement(By.Id("smsui_id_common_header_link_portal")).Click();
            }
            Driver.FindElement(By.ClassName("App2_2")).Click();
            // Looks for the applet name anywhere in the page, and the action buttons always
            // target the first table row.
            if (Driver.PageSource.Contains(PRINT_APP_NAME))
            {
                // The applet is stopped first, then its licence is disabled and deleted, and only
                // then is it uninstalled. Each warning dialog is confirmed with the yes button.
                Driver.FindElement(By.Id("smsui_id_meapAppMng_appTable_btn_stop_1")).Click();
                Driver.FindElement(By.Id("smsui_id_meapAppMng_appTable_link_appName_1")).Click();
                Driver.FindElement(By.Id("smsui_id_appLicInfo_button_licenseMng")).Click();
                Driver.FindElement(By.Id("smsui_id_appLicMng_btn_disableLic")).Click();
                Driver.FindElement(By.Id("smsui_id_warning_btn_yes")).Click();
                Driver.FindElement(By.Id("smsui_id_appLicMng_btn_deleteLic")).Click();
                Driver.FindElement(By.Id("smsui_id_warning_btn_yes")).Click();
                Driver.FindElement(By.Id("smsui_id_common_menubar_link_meapAppMng")).Click();
                Driver.FindElement(By.Id("smsui_id_meapAppMng_appTable_btn_uninstall_1")).Click();
                Driver.FindElement(By.Id("smsui_id_warning_btn_yes")).Click();
            }
        }

        private void UnInstallLoginService(IWebDriver Driver)
        {
            Driver.FindElement(By.Id("smsui_id_common_menubar_link_exSysAppMng")).Click();
            if (Driver.PageSource.Contains(LOGIN_APP_NAME))
            {
                // Clicks the change button on row 2, then restarts the device, waits and logs in
                // again. Only after that are the licence of the row 1 app disabled and deleted and
                // that app uninstalled.
                Driver.FindElement(By.Id("smsui_id_loginAppMng_loginAppTable_btn_change_2")).Click();
                RestartPrinter(Driver);
                WaitForRestartPrinter(Driver);
                DeviceLogin(Driver);
                Driver.FindElement(By.ClassName("App2_2")).Click();
                Driver.FindElement(By.Id("smsui_id_common_menubar_link_exSysAppMng")).Click();
                Driver.FindElement(By.Id("smsui_id_loginAppMng_loginAppTable_link_appName_1")).Click();
                Driver.FindElement(By.Id("smsui_id_appLicInfo_button_licenseMng")).Click();
                Driver.FindElement(By.Id("smsui_id_appLicMng_btn_disableLic")).Click();
                Driver.FindElement(By.Id("smsui_id_warning_btn_yes")).Click();
                Driver.FindElement(By.Id("smsui_id_appLicMng_btn_deleteLic")).Click();
                Driver.FindElement(By.Id("smsui_id_warning_btn_yes")).Click();
                Driver.FindElement(By.Id("smsui_id_common_menubar_link_exSysAppMng")).Click();
                Driver.FindElement(By.Id("smsui_id_loginAppMng_loginAppTable_btn_uninstall_1")).Click();
                Driver.FindElement(By.Id("smsui_id_warning_btn_yes")).Click();
            }
        }
    }
}

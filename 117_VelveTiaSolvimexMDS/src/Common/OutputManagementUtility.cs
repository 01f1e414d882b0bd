/*
 * Static helpers that talk to an MFP's output management web service through the
 * OutputManagementServicePortTypeClient proxy. GetOutputManagementClient opens a client for a
 * device IP and logs in with the account stored for that printer. The returned client and
 * loginResponse token are then passed into every other helper: MDS user logins, browser URL and
 * home page settings, job quotas, copy unit prices, power-on requests and reads of the admin panel
 * language. Printer, server, config and user data come from the business layer, keyed by printer
 * IP. Service faults reach the caller, in some helpers after being logged.
 */
using System;
using VelveTia.SolvimexSDK4._0._1.Proxy;
using VelveTia.Business;
using VelveTia.Entity;
using System.ServiceModel;

namespace VelveTia.SolvimexMDS.Common
{
    public class OutputManagementUtility
    {
        #region MyRegion
        /// <summary>
        /// Returns null without contacting the device when no printer record exists for the IP, so
        /// callers must check for null. Otherwise the returned client is already open and
        /// _loginResponse holds the login result whose Token authorizes later calls.
        /// </summary>
        public static OutputManagementServicePortTypeClient GetOutputManagementClient(string MFPIpAddress, ref loginResponse _loginResponse)
        {

            try
            {
                // 从数据库中获得配置的printer 登录信息
                var printsEntity = PrintersBLL.GetPrinterByPrinterIP(MFPIpAddress);

                if (printsEntity == null)
                {
                    return null;
                }

                // The named endpoint configuration supplies the binding settings; its address is
                // replaced next with the device-specific one.
                var outputManagementClient = new OutputManagementServicePortTypeClient("OutputManagementServicePort");

                // The service is reached at the MFP's own IP, placed in the host part of the URL,
                // on port 49629.
                EndpointAddress addr = new EndpointAddress(string.Format("http://{0}:49629/OutputManagementService/", MFPIpAddress));
                outputManagementClient.Endpoint.Address = addr;

                // Opened before any operation, so getAuthenticationInfo and login run on the same
                // open channel.
                outputManagementClient.Open();

                var userAuthen = new userAuthenticationType();

                // The device reports its configured domain names and only the first is used; an
                // empty or missing list leaves Domain null.
                var Domain = outputManagementClient.getAuthenticationInfo(new getAuthenticationInfo())
                    .AuthenticationInfo.DomainName;
                if (Domain != null && Domain.Length > 0)
                {
                    userAuthen.Domain = Domain[0];
                }
                else
                {
                    userAuthen.Domain = null;
                }

                // The credentials come from the printer's database record, not from the person at
                // the panel; the token of this device-level session is what the other helpers
                // pass.
                userAuthen.LoginName = printsEntity.TopAccessUserName;
                userAuthen.Password = printsEntity.TopAccessPassword;

                _loginResponse = outputManagementClient.login(new login() 
                {
                    Authentication = userAuthen
                });
               
             
                return outputManagementClient;
            }
            catch (Exception ex)
            {
                throw ex;
               
            }

        }

        /// <summary>
        /// MDSUserLogin
        /// </summary>
        /// <param name="client"></param>
        /// <param name="respons"></param>
        /// <param name="usersObj"></param>
        /// <param name="printerIp"></param>
        public static void MDSUserLogin(ref OutputManagementServicePortTypeClient client,out loginMDSResponse respons, object usersObj, string printerIp
            )
        {
            // Builds the MDS user record and sends it on the already open client. respons is null
            // only when usersObj is neither a UsersEntity nor an AdminsEntity. Any service fault
            // is logged and rethrown unchanged; the login pages look in the fault message for
            // "Login user already exists".
            loginMDS loginMdsObj = new loginMDS();
            try
            {
                string pwd = string.Empty;
                if (usersObj is UsersEntity)
                {
                    UsersEntity userEntity = (UsersEntity)usersObj;
                    loginMdsObj.MDSUserInfo = new mDSUserInfoType();
                    loginMdsObj.MDSUserInfo.Name = userEntity.UserName;
                    pwd = userEntity.UserName;
                    loginMdsObj.MDSUserInfo.EMailId = userEntity.UserEmail;
                    LogHelper.WriteLog("MDS login UserName:" + userEntity.UserName + " EMail:" + userEntity.UserEmail);
                    // For an ordinary user, permissions are computed per user and printer by
                    // CommonHelper.
                    loginMdsObj.MDSUserInfo.PermissionList = CommonHelper.GetMDSPermissionString(userEntity.UserID,printerIp);

                    //quotas
                    bool isVirtal;
                    // The balance comes from the user's account, but when isVirtal comes back true
                    // the fixed value 10000 is sent instead.
                    decimal balance = UsersBLL.GetBalance(userEntity.UserID, out isVirtal);
                    if (isVirtal)
                    {
                        balance = 10000;
                    }
                    var colorQuota = new colorJobQuotaType();
                    loginMdsObj.MDSUserInfo.Quota = new quotaCategoryType();
                    // Only the Total quota is filled and enabled. Its balance is the decimal's
                    // string in the current culture, e.g. 12.50m becomes "12.50" under en-US.
                    loginMdsObj.MDSUserInfo.Quota.Total = new quotaType();
                    loginMdsObj.MDSUserInfo.Quota.Total.Enable = true;
                    loginMdsObj.MDSUserInfo.Quota.Total.Balance = balance.ToString();
                }
                else if (usersObj is AdminsEntity)
                {
                    AdminsEntity adminEntity = (AdminsEntity)usersObj;
                    loginMdsObj.MDSUserInfo = new mDSUserInfoType();
                    // The MDS name for an admin is the admin name with "1" appended, e.g. "admin"
                    // becomes "admin1".
                    loginMdsObj.MDSUserInfo.Name = adminEntity.AdminName+"1";
                    pwd=adminEntity.AdminName;
                    // Admins get this fixed permission list instead of one computed by
                    // CommonHelper.
                    string[] preStringtype = new string[]{
                       "ColorPrint","CopyJob","PrintJob","RemoteScan",
						"StoreToLocalStorage","JobOperation","InternetFaxTransmission",
						"FaxTransmission","StoreToLocalStorage","SendEmail","StoreToRemoteServer",
						"StoreToUSBDevice","DeviceSetting","EWBAccess"
				};
                  loginMdsObj.MDSUserInfo.PermissionList = preStringtype;
                    
                   
                 
                }
                else
                {
                    // Any other object type produces no device call and a null response, so
                    // callers that read respons.Response afterwards must have passed a user or an
                    // admin.
                    respons =null;
                    return;
                }

                LogHelper.WriteLog("MDSUserLogin start at " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss"));

                // The device session already open on client is used; no token is passed to this
                // call.
                respons = client.loginMDS(loginMdsObj);


                LogHelper.WriteLog("MDSUserLogin end at " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss"));
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("MDSUserLogin error:", ex);
                throw;
            }
        }

        /// <summary>
        /// Sends a new browser URL to the device under the login token; on failure the URL is
        /// logged with the exception and the exception is thrown again.
        /// </summary>
        public static void ChangeURL(ref OutputManagementServicePortTypeClient client, loginResponse loginResponseObj, string url)
        {
            try
            {
                changeEWBURL changeUrlObj = new changeEWBURL();
                changeUrlObj.URL = url;
                 client.changeEWBURL(loginResponseObj.Token, changeUrlObj);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(string.Format("ChangeURL error, url:{0}",url), ex);
                throw ex;
            }
        }

        #region 获取管理员语言

        /// <summary>
        /// Reads the panel language of the device user named ADMIN, ignoring case, and returns
        /// empty when client or respons is null. The first matching list entry wins. If none
        /// matches, userId stays empty and that empty id is still requested, with UserInfoList[0]
        /// taken as returned.
        /// </summary>
        public static string GetAdminUserLanguage(OutputManagementServicePortTypeClient client, loginResponse respons)
        {
            if (client == null)
            {
                return string.Empty;
            }
            if (respons == null)
            {
                return string.Empty;
            }
            string language = string.Empty;
            try
            {
                getUserList userList = new getUserList();
                getUserListResponse userListResponse = client.getUserList(respons.Token, userList);
                //Get User id from name
                string userId = string.Empty;
                foreach (var item in userListResponse.UserList)
                {
                    // ToUpperInvariant makes the comparison case-insensitive, so "Admin" and
                    // "admin" both match.
                    if (string.Equals(item.Name.ToUpperInvariant(), "ADMIN"))
                    {
                        userId = item.UserID;
                        break;
                    }
                }

                var userInfoResponse = client.getUserInfo(respons.Token, new string[] { userId});
                var userInfo = userInfoResponse.UserInfoList[0];
                language = userInfo.Preference.PanelLanguage;
               
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return language;
        }


        /// <summary>
        /// Converts the device's underscore codes to .NET culture names: zh_CN gives zh-CN and
        /// zh_TW gives zh-TW. Any other value, including the empty string returned by the null
        /// checks, gives en-US. The ref parameter is never reassigned.
        /// </summary>
        public static string GetAdminUserLanguage(ref OutputManagementServicePortTypeClient client, loginResponse respons)
        {
            string strongLanguage = string.Empty;
            var language = GetAdminUserLanguage(client, respons);
            switch (language)
            {
                case "zh_CN":
                    strongLanguage = "zh-CN";
                    break;
                case "zh_TW":
                    strongLanguage = "zh-TW";
                    break;
                default:
                    strongLanguage = "en-US";
                    break;
            }
            return strongLanguage;
        }
        #endregion

        #region 检查MFP状态
        /// <summary>
        /// Queries the device power status and asks for power On only when it reports Off. The
        /// reply is not examined, so the method returns without waiting for the device to wake.
        /// </summary>
        public static void CheckMFPAwake(ref OutputManagementServicePortTypeClient client, loginResponse respons)
        {
            var getDeviceStatusObj = new getDeviceStatus();
            var getDeviceStatusResponseObj = client.getDeviceStatus(respons.Token, getDeviceStatusObj);
            if (getDeviceStatusResponseObj.Status.PowerStatus == powerStatusNameType.Off)
            {
                var requestPowerControlObj = new requestPowerControl();
                requestPowerControlObj.PowerStatus = powerStatusType.On;
                var response = client.requestPowerControl(respons.Token, requestPowerControlObj);
            }          
        }
        #endregion
        /// <summary>
        /// 管理员登录修改JOB Quota
        /// </summary>
        /// <param name="client"></param>
        /// <param name="loginRespons"></param>
        /// <param name="colorBalance"></param>
        /// <param name="blackBalance"></param>
        public static void SetJobQuota(ref OutputManagementServicePortTypeClient client, loginResponse loginRespons, string colorBalance, string blackBalance)
        {
            // Sets the color and black job quotas in one call. Each is enabled with Quota "0" and
            // the given balance string unchanged, under the names fullColor and black.
            colorJobQuotaType colorJobQuotaObj = new colorJobQuotaType();
            colorJobQuotaObj.ColorQuota = new quotaType();
            colorJobQuotaObj.ColorQuota.Balance = colorBalance;
            colorJobQuotaObj.ColorQuota.Enable = true;
            colorJobQuotaObj.ColorQuota.Quota = "0";
            colorJobQuotaObj.ColorQuota.Name = "fullColor";
            colorJobQuotaObj.BlackQuota = new quotaType();
            colorJobQuotaObj.BlackQuota.Balance = blackBalance;
            colorJobQuotaObj.BlackQuota.Enable = true;
            colorJobQuotaObj.BlackQuota.Quota = "0";
            colorJobQuotaObj.BlackQuota.Name = "black";
            // The token value is copied into a new sessionTokenType instead of passing
            // loginRespons.Token itself.
            sessionTokenType tokenType = new sessionTokenType();
            tokenType.Token = loginRespons.Token.Token;

            setJobQuota setJobQuotaObj = new setJobQuota();
            setJobQuotaObj.JobQuota = new jobQuotaCategoryType();
            setJobQuotaObj.JobQuota.Print = new printQuotaCategoryType();
            // The color/black pair becomes the Print item of the job quota category; no other
            // category is set.
            setJobQuotaObj.JobQuota.Print.Item = colorJobQuotaObj;
            client.setJobQuota(tokenType, setJobQuotaObj);
        }

        /// <summary>
        /// 设置MFP copy UnitPrice
        /// </summary>
        /// <param name="client"></param>
        /// <param name="loginRespons"></param>
        /// <param name="printerIp"></param>
        public static void SetCopyUnitPrice(ref OutputManagementServicePortTypeClient client,loginResponse loginRespons, string printerIp)
        {
            // Pushes per-page copy prices to the device. Nothing is sent when printerIp is null or
            // empty or has no printer record.
            if (!string.IsNullOrEmpty(printerIp))
            {
                var printer = PrintersBLL.GetPrinterByPrinterIP(printerIp);
                if (printer == null)
                {
                    return;
                }
                var server = ServersBLL.GetServerByServerID(printer.ServerID);
                // The printer's own fee config takes precedence; the server's config is used only
                // when the printer's lookup returns null.
                var config = ConfigsBLL.GetConfigFeeByConfigID(printer.ConfigID) ?? ConfigsBLL.GetConfigFeeByConfigID(server.ConfigID);
                string paperSize = "A4";
                decimal blackA4Price, twinColorA4Price, fullColorA4Price,
                        imageBlackPrice, imageTwinColorPrice, imageFullColorPrice,
                        replaceBlackPrice, replaceTwinColorPrice, replaceFullColorPrice,
                        changeBlackPrice, changeTwinColorPrice, changeFullColorPrice,
                        copyImagePrice;
                bool allZero;
                // GetUnitCost runs twice with the same config, first for A4 and then for A3. From
                // each call only the replace black and replace twin-color prices are kept, because
                // the second call overwrites every out variable.
                ConfigsBLL.GetUnitCost(config, paperSize, out blackA4Price, out twinColorA4Price, out fullColorA4Price,
                                                out imageBlackPrice, out imageTwinColorPrice, out imageFullColorPrice,
                                                out replaceBlackPrice, out replaceTwinColorPrice, out replaceFullColorPrice,
                                                out changeBlackPrice, out changeTwinColorPrice, out changeFullColorPrice,
                                                out copyImagePrice, out allZero);
                decimal unitPrice = replaceBlackPrice;
                decimal colorPrice = replaceTwinColorPrice;
                paperSize = "A3";
                ConfigsBLL.GetUnitCost(config, paperSize, out blackA4Price, out twinColorA4Price, out fullColorA4Price,
                                                out imageBlackPrice, out imageTwinColorPrice, out imageFullColorPrice,
                                                out replaceBlackPrice, out replaceTwinColorPrice, out replaceFullColorPrice,
                                                out changeBlackPrice, out changeTwinColorPrice, out changeFullColorPrice,
                                                out copyImagePrice, out allZero);
                decimal largeUnitPrice = replaceBlackPrice;
                decimal largeColorPrice = replaceTwinColorPrice;

                setQuotaManagementSetting setCopyUnitPriceObj = new setQuotaManagementSetting();
                jobQuotaType jobQuotaTypeObj = new jobQuotaType();
                jobQuotaTypeObj.Enable = true;
                jobQuotaTypeObj.Print = new printQuotaType();
                jobQuotaTypeObj.Print.Black = new sizeQuotaType();
                // Small sizes take the A4 prices and Large sizes the A3 prices; Black and
                // TwinColor both use the black price, and FullColor uses the twin-color price.
                // E.g. A4 prices 0.10/0.50 and A3 prices 0.20/1.00 give Black and TwinColor 0.10
                // small and 0.20 large, and FullColor 0.50 small and 1.00 large.
                jobQuotaTypeObj.Print.Black.Small = unitPrice.ToString();
                jobQuotaTypeObj.Print.Black.Large = largeUnitPrice.ToString();
                jobQuotaTypeObj.Print.TwinColor = new sizeQuotaType();
                jobQuotaTypeObj.Print.TwinColor.Small = unitPrice.ToString();
                jobQuotaTypeObj.Print.TwinColor.Large = largeUnitPrice.ToString();
                jobQuotaTypeObj.Print.FullColor = new sizeQuotaType();
                jobQuotaTypeObj.Print.FullColor.Small = colorPrice.ToString();
                jobQuotaTypeObj.Print.FullColor.Large = largeColorPrice.ToString();
                jobQuotaTypeObj.Print.Type = "ColorBlackQuota";
                setCopyUnitPriceObj.QuotaManagementSetting = new quotaManagementSettingType();
                setCopyUnitPriceObj.QuotaManagementSetting.Item = new jobQuotaType();
                setCopyUnitPriceObj.QuotaManagementSetting.Item = jobQuotaTypeObj;
                setCopyUnitPriceObj.QuotaManagementSetting.Item.Enable = true;
                // As in SetJobQuota, the token string is copied into a new sessionTokenType.
                sessionTokenType tokenType = new sessionTokenType();
                tokenType.Token = loginRespons.Token.Token;
                client.setQuotaManagementSetting(tokenType, setCopyUnitPriceObj);
            }
        }

        /// <summary>
        /// Does nothing unless Global.isUsingShortcutMainPage is set. Otherwise it sets the device
        /// browser home page to Global.mainPagePath, trusts Global.appRootPath, and registers one
        /// URL entry on the eFiling hard key. That entry points at the main page with the user id
        /// in the query, e.g. userId 42 gives mainPagePath followed by ?userId=42.
        /// </summary>
        public static void SetEwbUrlMainPage(ref OutputManagementServicePortTypeClient client,
            loginResponse loginRespons, string userId)
        {
            if (Global.isUsingShortcutMainPage)
            {
                setApplicationEnvironmentSetting setApplicationEnvironmentSettingObj = new setApplicationEnvironmentSetting();

                eWBEnvironmentSettingType eWBEnvironmentSettingTypeObj = new eWBEnvironmentSettingType();
                eWBEnvironmentSettingTypeObj.HomePage = Global.mainPagePath;
                string[] trustedServerList = { Global.appRootPath };

                eWBEnvironmentSettingTypeObj.TrustedServerList = trustedServerList;

                uRLSettingType uRLSettingTypeObj = new uRLSettingType();

                uRLSettingTypeObj.Address = string.Format("{0}?userId={1}",Global.mainPagePath,userId);
                uRLSettingTypeObj.HardKey = "eFiling";
                uRLSettingTypeObj.Name = "Test";
                uRLSettingTypeObj.ID = 1;

                eWBEnvironmentSettingTypeObj.URLList = new uRLSettingType[] { uRLSettingTypeObj };
                setApplicationEnvironmentSettingObj.ApplicationEnvironmentSetting = eWBEnvironmentSettingTypeObj;
    
                client.setApplicationEnvironmentSetting(loginRespons.Token, setApplicationEnvironmentSettingObj);
            }
        }
        #endregion
    }
}

/*
 * Web service a device calls around card login. It logs a card holder into the device's output
 * management service, sends an unknown card to the registration page, and binds a card ID to an
 * account once the credentials check out. Each method gets an output management client for the
 * printer address from OutputManagementUtility, which fills loginResponse by reference, and then
 * passes both back into later calls. GetOutputManagementClientAndResponse can instead cache
 * clients per device address in Application state. Results are integer codes, and exceptions are
 * logged and returned as -1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using log4net;

using VelveTia.Entity;
using VelveTia.Business;
using VelveTia.SolvimexMDS.Common;
using VelveTia.BO;
using VelveTia.SolvimexSDK4._0._1.Proxy;

namespace VelveTia.SolvimexMDS
{
    [WebService(Namespace = "www.vendor.example/service")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class MDSWebservice : System.Web.Services.WebService
    {
        /// <summary>
        /// These fields hold the client and device login response that a web method sets first and
        /// then reuses in its later OutputManagementUtility calls.
        /// </summary>
        private loginResponse loginResponse;
        private OutputManagementServicePortTypeClient outputManagementClient;
        loginMDSResponse loginMDSResponseObj = new loginMDSResponse();

        private static readonly ILog log = log4net.LogManager.GetLogger("logWebServiceInfo");

        /// <summary>
        /// 获取output management服务的客户端
        /// 存储在全局变量中，可以重复使用
        /// </summary>
        private void GetOutputManagementClientAndResponse(string mfpIp)
        {
            // All cached clients sit under one Application key as an MfpOutputManagementClients
            // collection. When the collection or this IP's entry is missing, a new client is
            // created, added with AddOrUpdateSameIpMfp and stored back. When the entry is found,
            // the cached client and response are reused and no new login is made.
            if (Application["AppOutputManagementClientsService"] == null)
            {
                outputManagementClient = OutputManagementUtility.GetOutputManagementClient(mfpIp, ref loginResponse);

                MfpOutputManagementClientItem ClientItem = new MfpOutputManagementClientItem();
                ClientItem.MfpIp = mfpIp;
                ClientItem.LoginResponse = loginResponse;
                ClientItem.OutputManagementClient = outputManagementClient;

                MfpOutputManagementClients clients = new MfpOutputManagementClients();
                clients.AddOrUpdateSameIpMfp(ClientItem);

                Application["AppOutputManagementClientsService"] = clients;
            }
            else
            {
                MfpOutputManagementClients clients = Application["AppOutputManagementClientsService"] as MfpOutputManagementClients;
                if (clients != null)
                {
                    MfpOutputManagementClientItem ClientItem = clients.GetClientItem(mfpIp);
                    if (ClientItem != null)
                    {
                        loginResponse = ClientItem.LoginResponse;
                        outputManagementClient = ClientItem.OutputManagementClient;
                    }
                    else
                    {
                        outputManagementClient = OutputManagementUtility.GetOutputManagementClient(mfpIp, ref loginResponse);

                        ClientItem = new MfpOutputManagementClientItem();
                        ClientItem.MfpIp = mfpIp;
                        ClientItem.LoginResponse = loginResponse;
                        ClientItem.OutputManagementClient = outputManagementClient;

                        clients.AddOrUpdateSameIpMfp(ClientItem);
                        Application["AppOutputManagementClientsService"] = clients;
                    }
                }
                else
                {
                    outputManagementClient = OutputManagementUtility.GetOutputManagementClient(mfpIp, ref loginResponse);

                    MfpOutputManagementClientItem ClientItem = new MfpOutputManagementClientItem();
                    ClientItem.MfpIp = mfpIp;
                    ClientItem.LoginResponse = loginResponse;
                    ClientItem.OutputManagementClient = outputManagementClient;

                    clients = new MfpOutputManagementClients();
                    clients.AddOrUpdateSameIpMfp(ClientItem);

                    Application["AppOutputManagementClientsService"] = clients;
                }
            }
        }

        /// <summary>
        /// 读卡登录
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="printerIP"></param>
        /// <returns>-1: presenter is not existed; 0: MDS user login failed; 1: card login OK</returns>
        [WebMethod]
        public int LoginByCard(string userID, string printerIP)
        {
            // Returns 1 when the device shows the user's main page. The code returns -1 on an
            // unknown user, a failed login result or any exception.
            log.Info("LoginByCard have been called");
            int rVal = -1;
            try
            {
                //调用接口的初始化

                outputManagementClient = OutputManagementUtility.GetOutputManagementClient(printerIP, ref loginResponse);

                // userID must parse as an integer, or Convert throws and the outer catch returns
                // -1.
                UsersEntity user = UsersBLL.GetUserByID(Convert.ToInt32(userID));
                if (user != null)
                {
                    try
                    {
                        // On success, the EWB main page is set and the device URL becomes
                        // Global.mainPagePath?userId=<ID>. A non-success result is only logged, so
                        // rVal stays -1.
                        OutputManagementUtility.MDSUserLogin(ref outputManagementClient, out loginMDSResponseObj, user, printerIP);
                        if (loginMDSResponseObj.Response.Result == operationResultType.success)
                        {
                            OutputManagementUtility.SetEwbUrlMainPage(ref outputManagementClient, loginResponse, user.UserID.ToString());
                            log.Info(string.Format("LoginByCard MDSUser login success. UserID: {0} pinterIP: {1}.", user.UserID, printerIP));
                            OutputManagementUtility.ChangeURL(ref outputManagementClient, loginResponse, string.Format("{0}?userId={1}", Global.mainPagePath, user.UserID));
                            log.Info(string.Format("Change URL to {0}.", Global.mainPagePath));
                            rVal = 1;
                        }
                        else
                        {
                            log.Error(string.Format("LoginByCard MDSUser login faild. UserID: {0} pinterIP: {1}.", user.UserID, printerIP));
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure whose message contains "Login user already exists" counts as
                        // logged in and runs the same page setup, returning 1. Any other exception
                        // is rethrown to the outer catch.
                        if (ex.Message.Contains("Login user already exists"))
                        {
                            OutputManagementUtility.SetEwbUrlMainPage(ref outputManagementClient, loginResponse, user.UserID.ToString());
                            log.Info(string.Format("LoginByCard MDSUser login success. UserID: {0} pinterIP: {1}.", user.UserID, printerIP));
                            OutputManagementUtility.ChangeURL(ref outputManagementClient, loginResponse, string.Format("{0}?userId={1}", Global.mainPagePath, user.UserID));
                            log.Info(string.Format("Change URL to {0}.", Global.mainPagePath));
                            rVal = 1;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
                else
                {
                    log.Info(string.Format("User ID {0} is not existed, login failed.", userID));
                }
            }
            catch (Exception ex)
            {
                log.Error("LoginByCard Exception: " + ex.Message);
            }
            return rVal;
        }

        [WebMethod]
        public void LoginByPIN(string pinCode)
        {

        }

        [WebMethod]
        public void LoginByToken(string userName, string password)
        {

        }

        /// <summary>
        /// 没有卡号对应用户时，切换到注册页面
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="printerIP"></param>
        /// <returns>-1: 服务器都是业务发生异常；1：切换页面成功</returns>
        [WebMethod]
        public int RegisterShowPage(string cardId, string printerIP)
        {
            // Points the device at Global.cardBindingPagePath?cardId=<cardId> with a fresh client
            // and returns 1, or -1 if anything throws.
            int rVal = -1;
            try
            {
                log.Info(string.Format("RegisterShowPage: Card {0} is not been registered, change to register page on pinter {1}", cardId, printerIP));
                outputManagementClient = OutputManagementUtility.GetOutputManagementClient(printerIP, ref loginResponse);
                OutputManagementUtility.ChangeURL(ref outputManagementClient, loginResponse, string.Format("{0}?cardId={1}", Global.cardBindingPagePath, cardId));

                rVal = 1;
            }
            catch (Exception ex)
            {
                log.Error("RegisterShowPage Exception: " + ex.Message);
            }
            return rVal;
        }

        /// <summary>
        /// 提交注册
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="blnIsdomainAuth"></param>
        /// <returns>
        /// -1 服务器都是业务发生异常
        /// 1:用户名或密码错误
        /// 2:绑定成功
        /// </returns>
        [WebMethod]
        public int RegisterCard(string cardId, string username, string password, bool blnIsdomainAuth)
        {
            int rVal = -1;
            try
            {
                log.Info(string.Format("RegisterCard: User {0}, cardId:{1}.", username, cardId));
                bool blnAdmin;
                bool blnApp;
                RightsInfo rinfo;
                // The domain flag is passed through to the check, so blnIsdomainAuth decides how
                // the name and password are validated.
                bool blnValidate = UsersBLL.Validate(username, password, out blnAdmin, out blnApp, out rinfo, blnIsdomainAuth);//用户名和密码验证

                //如果不是域用户，不需要\\的分隔符
                if (!blnIsdomainAuth && username.IndexOf('\\') >= 0)
                {
                    blnValidate = false;
                }
                if (!blnValidate)
                {
                    log.Info("User name or password is wrong.");
                    rVal = 1;
                    return rVal;//用户名或密码错误
                }

                string username2 = username;
                int index = username2.IndexOf('\\');
                if (index > 0)
                {
                    username2 = username2.Substring(index + 1);//把用户名\\签名部分去掉。
                }
                else
                {
                    username2 = username2.TrimStart('\\');
                }
                //添加数据
                UsersEntity user = UsersBLL.GetUserByName(username2);
                // The card ID overwrites any card already on the account, and SaveUser stores the
                // change.
                user.CardID = cardId;
                UsersBLL.SaveUser(user);
                log.Info("RegisterCard success.");
                rVal = 2;//绑定成功。
                return rVal;
            }
            catch (Exception ex)
            {
                log.Error("RegisterCard Exception: " + ex.Message);
            }
            return rVal;
        }
    }
}

/*
 * SOAP endpoint a device calls to look up the user behind a PIN or card login. GetUserInfomation
 * reads the X-Authentication-ID-Type header and lets UserInformationManager resolve the request.
 * It then copies the result into the stub response types and records the login on the session kept
 * for the calling device's IP address. When no user is found on a card login, the presented card
 * data is stored on that session instead, before the not-found SOAP fault is rethrown.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Web.Services;

[WebService(Namespace = "http://www.fujixerox.co.jp/2003/12/ssm/management/user/information")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class XFUserInformationService : Abacus.Obrefen.Brilanix.UserInformationStub.IUserInformationServiceSOAPBinding
{
    private Abacus.Obrefen.Brilanix.UserInformation.UserInformationManager manager = new Abacus.Obrefen.Brilanix.UserInformation.UserInformationManager();

    public Abacus.Obrefen.Brilanix.UserInformationStub.GetUserInformationResponse GetUserInfomation(Abacus.Obrefen.Brilanix.UserInformationStub.GetUserInformation getUserInformation)
    {
        MirrorPlus.FrameWork.LogManagement.LogManager.Trace("XFWS_GetUserInfomation", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.WebserviceCall, new string[] { "--New Request Received --" });

        // A missing header counts as pin; only card, in any letter case, selects card login.
        string _authtype = System.Web.HttpContext.Current.Request.Headers["X-Authentication-ID-Type"] != null ? System.Web.HttpContext.Current.Request.Headers["X-Authentication-ID-Type"].ToString() : "pin";
        bool _logincard = string.Compare(_authtype, "card", true) == 0 ? true : false;

        Abacus.Obrefen.Brilanix.UserInformationStub.GetUserInformationResponse response = new Abacus.Obrefen.Brilanix.UserInformationStub.GetUserInformationResponse();

        try
        {
            Abacus.Obrefen.Brilanix.UserInformationStub.UserInformation[] info;
            AbacusSessionManager.LoggedonUser user = null;
            // The manager also hands back the matched user through the out parameter, which the
            // session login below needs.
            Abacus.Obrefen.Brilanix.UserInformation.UserInformation[] userinfomarray = manager.getUserInformation(new Abacus.Obrefen.Brilanix.UserInformation.GetUserInformation(getUserInformation), _logincard, out user);
            // The stub array has the same length as the manager's result, and each slot holds that
            // entry's TypedUserInformation.
            info = new Abacus.Obrefen.Brilanix.UserInformationStub.UserInformation[userinfomarray.Length];
            for (int i = 0; i < userinfomarray.Length; i++)
            {
                info[i]=userinfomarray[i].TypedUserInformation;

            }
            response.UserInformation = info;
            // Sessions are keyed by the caller's address. When none exists, a new one is created
            // and bound to the device stored for that IP, then saved by AddOrUpdateDeviceToSession
            // below.
            AbacusSessionManager.AbacusSharpSession mysession = ((AbacusSessionManager.AbacusSharpSession)AbacusSessionManager.AbacusWebEnvironment.Instance.GetDeviceFromSession(System.Web.HttpContext.Current.Request.UserHostAddress));
            if (mysession == null)
            {
                mysession = new AbacusSessionManager.AbacusSharpSession();
                mysession.Device = Abacus.DataAccess.AbacusDataAccessManager.Instance.GetDeviceByIP(System.Web.HttpContext.Current.Request.UserHostAddress);
            }
            if (mysession != null)
            {
                mysession.OnLogIn(user);
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("XFWS_GetUserInfomation", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.WebserviceCall, new string[] { "Fuji Card request- saving carddata" });

            }

            AbacusSessionManager.AbacusWebEnvironment.Instance.AddOrUpdateDeviceToSession((AbacusSessionManager.IAbacusDeviceSession)mysession);
        }
        catch (Abacus.Obrefen.Brilanix.UserInformation.UserNotFoundException e)
        {
            if (_logincard)
            {
                try
                {
                    AbacusSessionManager.AbacusSharpSession mysession = ((AbacusSessionManager.AbacusSharpSession)AbacusSessionManager.AbacusWebEnvironment.Instance.GetDeviceFromSession(System.Web.HttpContext.Current.Request.UserHostAddress));
                    if (mysession == null)
                    {
                        mysession = new AbacusSessionManager.AbacusSharpSession();
                        mysession.Device = Abacus.DataAccess.AbacusDataAccessManager.Instance.GetDeviceByIP(System.Web.HttpContext.Current.Request.UserHostAddress);
                    }
                    if (mysession != null)
                    {
                        // The card data is taken as the first element of Items. If that element is
                        // not a string, the cast throws and the catch below only logs it.
                        mysession.SetLastCardData((string)((object[])getUserInformation.Items)[0]);
                        MirrorPlus.FrameWork.LogManagement.LogManager.Trace("XFWS_GetUserInfomation", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.WebserviceCall, new string[] { "Fuji Card request- saving carddata" });
                    }
                    AbacusSessionManager.AbacusWebEnvironment.Instance.AddOrUpdateDeviceToSession((AbacusSessionManager.IAbacusDeviceSession)mysession);
                }
                catch (Exception ed)
                {

                    MirrorPlus.FrameWork.LogManagement.LogManager.Trace("XFWS_GetUserInfomation", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.Error, new string[] { "--failed to save unsuccessful card login " + ed.Message.ToString() });

                }
            }
            // The fault is rethrown for PIN and card requests alike, after any card data was
            // saved. Exceptions other than UserNotFoundException are not caught in this method and
            // leave it unchanged.
            throw e.UserNotFoundSoapException;
        }
        
        return response;
    }
}

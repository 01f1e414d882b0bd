using System;
using Abacus.DataAccess;
using AbacusSessionManager;
using MirrorPlus.FrameWork.LogManagement;
using OXPd.Service.AccessoriesCallback;

namespace Abacus.HP.AgentServices
{
    /// <summary>
    /// Device-facing callback of the card reader the installer registers (AccessoriesClient): a card read at
    /// the device becomes its session's last card, and signs in the user who owns the card, whom the
    /// device's next sign-in then finds.
    /// </summary>
    public class AccessoriesCallbackHandlerService : IAccessoriesCallbackService
    {
        public void AccessoryDataNotification(int vendorId, int productId, string data, string serverContextId)
        {
            LogManager.Trace(string.Format("AccessoryDataNotification vendorId={0}, productId={1}, serverContextId={2}", vendorId, productId, serverContextId));
            try
            {
                AbacusSharpSession session = HPHelper.EnsureDeviceSession(serverContextId);
                if (session == null)
                {
                    LogManager.Trace("AccessoryDataNotification: no device at " + serverContextId);
                    return;
                }
                session.SetLastCardData(data);
                LoggedonUser user = AbacusDataAccessManager.Instance.GetUserInfoByCardID(data);
                if (user != null)
                    session.OnLogIn(user);
                AbacusWebEnvironment.Instance.AddOrUpdateDeviceToSession(session);
            }
            catch (Exception ex)
            {
                LogManager.Trace("AccessoryDataNotification failed", ex);
            }
        }
    }
}

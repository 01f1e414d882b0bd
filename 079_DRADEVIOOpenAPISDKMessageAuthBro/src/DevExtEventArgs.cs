using System;

// Stand-in for the DRADEVIO OpenAPI SDK's message event arguments, absent from this fragment: one class
// for each handler delegate here. Nothing reads their contents, so they hold none.
namespace DRADEVIO.OpenAPISDK.MessageAuthBrowser1_5Library
{
    /// <summary>
    /// Event arguments of <see cref="AuthenticateEventHandler"/>.
    /// </summary>
    public class DevExtAuthenticateEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Event arguments of <see cref="ConfirmConnectEventHandler"/>.
    /// </summary>
    public class DevExtConfirmConnectEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Event arguments of <see cref="GetAccountMapEventHandler"/>.
    /// </summary>
    public class DevExtGetAccountMapEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Event arguments of <see cref="GetControlDataEventHandler"/>.
    /// </summary>
    public class DevExtGetControlDataEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Event arguments of <see cref="GetCounterTicketEventHandler"/>.
    /// </summary>
    public class DevExtGetCounterTicketEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Event arguments of <see cref="GetDataEventHandler"/>.
    /// </summary>
    public class DevExtGetDataEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Event arguments of <see cref="GetFunctionLimitationEventHandler"/>.
    /// </summary>
    public class DevExtGetFunctionLimitationEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Event arguments of <see cref="GetScreenEventHandler"/>.
    /// </summary>
    public class DevExtGetScreenEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Event arguments of <see cref="GetUserConfigurationEventHandler"/>.
    /// </summary>
    public class DevExtGetUserConfigurationEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Event arguments of <see cref="NotifyCloseScreenEventHandler"/>.
    /// </summary>
    public class DevExtNotifyCloseScreenEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Event arguments of <see cref="NotifyCounterEventHandler"/>.
    /// </summary>
    public class DevExtNotifyCounterEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Event arguments of <see cref="NotifyLogoutEventHandler"/>.
    /// </summary>
    public class DevExtNotifyLogoutEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Event arguments of <see cref="ReturnCounterTicketEventHandler"/>.
    /// </summary>
    public class DevExtReturnCounterTicketEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Event arguments of <see cref="SetDefaultApplicationEventHandler"/>.
    /// </summary>
    public class DevExtSetDefaultApplicationEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Event arguments of <see cref="SetMyPanelInfoEventHandler"/>.
    /// </summary>
    public class DevExtSetMyPanelInfoEventArgs : EventArgs
    {
    }
}

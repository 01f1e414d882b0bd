/*
 * Receives device callbacks for authentication, panel screens, charging and status reports from a
 * MainControlManager, and relays each one to a matching public event, so a host or subclass only
 * subscribes to events and never touches the manager directly. The constructor builds the receive
 * and send settings from SDKServicePointManager, collects the function versions for this
 * application type, and wires eighteen manager events to the OnEvent methods. Request-style
 * handlers build typed event args, raise the public event, then copy the handler's response back,
 * or answer with a NACK result when nobody subscribed; report-style handlers throw
 * SDKLibraryException instead. Per-device settings loaded by LoadApplicationSettingInfos are
 * looked up by caller IP on every callback. Property setters only edit the stored settings, which
 * reach the manager when StartService runs, and Dispose has to be the last call.
 */
using System;
using System.IO;
using System.ComponentModel;
using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.DevRequests;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.Common.FunctionVersionNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.Common.DeviceLoginSettingNS;

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade
{
    /// <summary>
    /// 認証用OpenAPIサーバーの基本クラス
    /// </summary>
    public abstract class AuthServerBase : IOpenAPIServer, IDisposable
    {
        #region 変数定義

        /// <summary>
        /// アプリケーションタイプ
        /// </summary>
        private ApplicationType m_ApplicationType;

        /// <summary>
        /// メインコントロールマネージャー
        /// </summary>
        protected MainControlManager m_MainControlManager;

        /// <summary>
        /// 受信用環境設定
        /// </summary>
        protected IF.DeviceCommunicationSettingNS.DeviceCommunicationSetting m_ListenSetting;

        /// <summary>
        /// 受信可能なデバイス(複合機)の機能バージョン群
        /// </summary>
        protected IF.DeviceCommunicationSettingNS.ReceiveFunctionVersionList m_ListenFunctionVersions;

        /// <summary>
        /// ログ機能(SDK共通ライブラリ)の環境設定
        /// </summary>
        private IF.CommonLibrarySettingNS.CommonLibrarySetting m_LogSetting;

        /// <summary>
        /// アプリケーション環境設定情報
        /// </summary>
        private AuthApplicationSettingInfoCollection m_ApplicationSettingInfos;

        #endregion

        #region イベント

        /// <summary>
        /// 項目リスト要求（認証で利用する共通情報を要求するための機能）
        /// </summary>
        public event SelectionListItemsRequestEventHandler SelectionListItemsRequest;

        /// <summary>
        /// 項目リスト検索要求（認証で利用する共通情報を要求するための機能）
        /// </summary>
        public event SearchSelectionListItemsRequestEventHandler SearchSelectionListItemsRequest;

        /// <summary>
        /// 認証要求（印刷プル時）
        /// </summary>
        public event UserAuthenticateWithPullPrintEventHandler UserAuthenticateWithPullPrint;

        /// <summary>
        /// パネル表示要求
        /// </summary>
        public event PanelDialogRequestEventHandler PanelDialogRequest;

        /// <summary>
        /// パネル表示データ取得
        /// </summary>
        public event PanelDialogItemsRequestEventHandler PanelDialogItemsRequest;

        /// <summary>
        /// 機器接続確認
        /// </summary>
        public event DeviceConnectConfirmEventHandler DeviceConnectConfirm;

        /// <summary>
        /// 機能制限要求
        /// </summary>
        public event FunctionLimitationRequestEventHandler FunctionLimitationRequest;

        /// <summary>
        /// 料金カード読込
        /// </summary>
        public event CounterTicketRequestEventHandler CounterTicketRequest;

        /// <summary>
        /// 料金カード読込(与信残額確認)
        /// </summary>
        public event CreditRequestEventHandler CreditRequest;

        /// <summary>
        /// 料金カード返却
        /// </summary>
        public event CounterTicketReturnEventHandler CounterTicketReturn;

        /// <summary>
        /// 料金カード返却(与信残額確認)
        /// </summary>
        public event CreditReturnEventHandler CreditReturn;

        /// <summary>
        /// 課金通知
        /// </summary>
        public event CounterNotifyEventHandler CounterNotify;

        /// <summary>
        /// 特別ユーザー用課金通知
        /// </summary>
        public event SpecialUserCounterNotifyEventHandler SpecialUserCounterNotify;

        /// <summary>
        /// 課金通知(料金情報あり)
        /// </summary>
        public event ChargeNotifyEventHandler ChargeNotify;

        /// <summary>
        /// 特別ユーザー用課金通知(料金情報あり)
        /// </summary>
        public event SpecialUserChargeNotifyEventHandler SpecialUserChargeNotify;

        /// <summary>
        /// アプリケーション初期化要求
        /// </summary>
        public event StartupRequestEventHandler StartupRequest;

        /// <summary>
        /// ランチャーのデフォルトアプリケーション変更通知
        /// </summary>
        public event DefaultApplicationChangeEventHandler DefaultApplicationChange;

        /// <summary>
        /// MyパネルChange通知
        /// </summary>
        public event MyPanelChangeEventHandler MyPanelChange;

        /// <summary>
        /// ログアウト通知
        /// </summary>
        public event LogoutNotifyEventHandler LogoutNotify;

        /// <summary>
        /// 料金設定リクエスト
        /// </summary>
        public event ChargeSettingRequestEventHandler ChargeSettingRequest;

        /// <summary>
        /// パネル表示終了
        /// </summary>
        public event PanelDialogCloseEventHandler PanelDialogClose;

        /// <summary>
        /// カード書き込み終了ステータス通知
        /// </summary>
        public event CardWriteEndNotifyEventHandler CardWriteEndStatusNotify;

        /// <summary>
        /// カード書き込み開始ステータス通知
        /// </summary>
        public event CardWriteStartNotifyEventHandler CardWriteStartStatusNotify;

        /// <summary>
        /// 複合認証の認証終了ステータス通知
        /// </summary>
        public event CombinedAuthenticationEndNotifyEventHandler CombinedAuthenticationEndStatusNotify;

        /// <summary>
        /// 複合認証の認証開始ステータス通知
        /// </summary>
        public event CombinedAuthenticationStartNotifyEventHandler CombinedAuthenticationStartStatusNotify;

        /// <summary>
        /// ユーザの生体認証データ登録
        /// </summary>
        public event UserBiometricDataRegistrationEventHandler UserBiometricDataRegistration;

        /// <summary>
        /// ログアウト方法通知(セキュアカード向け)
        /// </summary>
        public event LogoutMethodNotificationEventHandler LogoutMethodNotification;

        /// <summary>
        /// SMB/FB情報通知
        /// </summary>
        public event SMBFBInfoEventHandler SMBFBInfoNotification;

        #endregion

        #region メソッド

        #region 内部メソッド

        /// <summary>
        /// 項目リストの取得
        /// </summary>
        /// <param name="sender">sendオブジェクト</param>
        /// <param name="e">イベント情報</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void OnEventGetControlData(object sender, GetControlDataEventArgs e)
        {
            // A non-null keyword selects the search event and only a null keyword selects the
            // plain list event, so an empty keyword string still goes to
            // SearchSelectionListItemsRequest.
            if (e.Request.ObtainCondition.Keyword != null)
            {
                //イベント未登録時
                if (this.SearchSelectionListItemsRequest == null)
                {
                    // With no subscriber the device still gets a response object of the expected
                    // type, whose Result is a NACK carrying the application-error text, instead of
                    // an exception reaching the manager.
                    e.Response = new IF.ResGetControlDataNS.ResGetControlData();
                    // The same message shape, naming the missing event after the separator, is
                    // used by every request-style handler in this class, so the device can tell
                    // which event was absent.
                    e.Response.Result = AuthDevResponse.GetNackResultByApplicationError("The event handler is not registered.\\:SearchSelectionListItemsRequest event");
                    return;
                }

                // The args carry the caller IP, the device ID from the request, the function
                // version supplied by the manager, the raw request and the settings entry for that
                // IP, which is null when no enabled entry matches.
                SearchSelectionListItemsRequestEventArgs args = new SearchSelectionListItemsRequestEventArgs(e.IPAddress, e.Request.DeviceInformation.DeviceID, e.FunctionVersion, e.Request, this.GetApplicationSettingInfo(e.IPAddress));
                // A multicast event runs every subscriber in turn on the same args object, so a
                // later subscriber can overwrite a Response set by an earlier one.
                this.SearchSelectionListItemsRequest(this, args);

                // A handler can hand back a prebuilt protocol object through BaseObject; when it
                // does, that object is used as the reply and the typed fields of args.Response are
                // not converted.
                if (args.Response.BaseObject != null)
                {
                    e.Response = args.Response.BaseObject;
                }
                else
                {
                    // Otherwise the typed fields the handler filled are converted into a
                    // ResGetControlData by ToResGetControlData.
                    e.Response = args.Response.ToResGetControlData();
                }
            }
            else
            {
                //イベント未登録時
                if (this.SelectionListItemsRequest == null)
                {
                    e.Response = new IF.ResGetControlDataNS.ResGetControlData();
                    e.Response.Result = AuthDevResponse.GetNackResultByApplicationError("The event handler is not registered.\\:SelectionListItemsRequest event");
                    return;
                }

                // Same flow as the search branch but for plain item-list requests; the settings
                // entry is looked up again on every call, so reloading settings between requests
                // changes what handlers receive.
                SelectionListItemsRequestEventArgs args = new SelectionListItemsRequestEventArgs(e.IPAddress, e.Request.DeviceInformation.DeviceID, e.FunctionVersion, e.Request, this.GetApplicationSettingInfo(e.IPAddress));
                this.SelectionListItemsRequest(this, args);

                if (args.Response.BaseObject != null)
                {
                    e.Response = args.Response.BaseObject;
                }
                else
                {
                    // Both branches produce the same ResGetControlData type, so the manager sees
                    // one reply shape regardless of which event answered.
                    e.Response = args.Response.ToResGetControlData();
                }
            }
        }


        /// <summary>
        /// 認証（カード認証や、パスワード認証など）
        /// </summary>
        /// <param name="sender">senderオブジェクト</param>
        /// <param name="e">イベント情報</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual void OnEventAuthenticate(object sender, AuthenticateEventArgs e)
        {
            // BioDataType "2" on the authentication device routes to biometric registration;
            // testing AuthenticationDevice for null first keeps requests without that element off
            // this path.
            if (e.Request.AuthenticationDevice != null && e.Request.AuthenticationDevice.BioDataType == "2")
            {
                //イベント未登録時
                if (this.UserBiometricDataRegistration == null)
                {
                    // A NACK reply is built here only for the biometric path; the later branch
                    // builds its own NACK if UserAuthenticateWithPullPrint is missing.
                    e.Response = new IF.ResAuthenticateNS.ResAuthenticate();
                    e.Response.Result = AuthDevResponse.GetNackResultByApplicationError("The event handler is not registered.\\:UserBiometricDataRegistration event");
                    return;
                }

                // Unlike the other event args built in this class, this one also receives the
                // server's ApplicationType.
                UserBiometricDataRegistrationEventArgs args = new UserBiometricDataRegistrationEventArgs(e.IPAddress, e.Request.DeviceInformation.DeviceID, e.FunctionVersion, e.Request, this.GetApplicationSettingInfo(e.IPAddress), this.ApplicationType);
                this.UserBiometricDataRegistration(this, args);

                if (args.Response.BaseObject != null)
                {
                    e.Response = args.Response.BaseObject;
                }
                else
                {
                    // ToResAuthenticate is also the conversion used by the pull-print branch, so
                    // both paths produce a ResAuthenticate.
                    e.Response = args.Response.ToResAuthenticate();
                }
            }
            //認証結果でScreen属性がない場合、ユーザー認証（印刷登録）
            if (e.Request.Screen == null && e.Request.AnyParameterList != null)
            {
                //イベント未登録時
                if (this.UserAuthenticateWithPullPrint == null)
                {
                    // This branch runs when the request has no Screen element but carries an
                    // AnyParameterList; a request matching neither this nor the biometric
                    // condition gets no response assigned by this method.
                    e.Response = new IF.ResAuthenticateNS.ResAuthenticate();
                    e.Response.Result = AuthDevResponse.GetNackResultByApplicationError("The event handler is not registered.\\:UserAuthenticateWithPullPrint event");
                    return;
                }

                // The pull-print args take the same five inputs as most other args here, without
                // the ApplicationType passed to the biometric args.
                UserAuthenticateWithPullPrintEventArgs args = new UserAuthenticateWithPullPrintEventArgs(e.IPAddress, e.Request.DeviceInformation.DeviceID, e.FunctionVersion, e.Request, this.GetApplicationSettingInfo(e.IPAddress));
                this.UserAuthenticateWithPullPrint(this, args);

                if (args.Response.BaseObject != null)
                {
                    e.Response = args.Response.BaseObject;
                }
                else
                {
                    // The typed pull-print response is turned into the protocol ResAuthenticate
                    // only when the handler left BaseObject null.
                    e.Response = args.Response.ToResAuthenticate();
                }
            }
        }

        /// <summary>
        /// 機器接続確認
        /// </summary>
        /// <param name="sender">sendオブジェクト</param>
        /// <param name="e">イベント情報</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual void OnEventConfirmConnect(object sender, ConfirmConnectEventArgs e)
        {
            //イベント未登録時
            if (this.DeviceConnectConfirm == null)
            {
                // Connection checks are answered only through DeviceConnectConfirm, so a server
                // without that subscriber NACKs every connection check.
                e.Response = new IF.ResConfirmConnectNS.ResConfirmConnect();
                e.Response.Result = AuthDevResponse.GetNackResultByApplicationError("The event handler is not registered.\\:DeviceConnectConfirm event");
                return;
            }

            // The device ID is read from e.Request.DeviceInformation, so a request without
            // DeviceInformation cannot reach the event.
            DeviceConnectConfirmEventArgs args = new DeviceConnectConfirmEventArgs(e.IPAddress, e.Request.DeviceInformation.DeviceID, e.FunctionVersion, e.Request, this.GetApplicationSettingInfo(e.IPAddress));
            this.DeviceConnectConfirm(this, args);

            if (args.Response.BaseObject != null)
            {
                e.Response = args.Response.BaseObject;
            }
            else
            {
                // ToResConfirmConnect builds the reply from the handler's typed fields when it
                // supplied no BaseObject.
                e.Response = args.Response.ToResConfirmConnect();
            }
        }

        /// <summary>
        /// 制御画面の取得
        /// </summary>
        /// <param name="sender">senderオブジェクト</param>
        /// <param name="e">イベント情報</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual void OnEventGetScreen(object sender, GetScreenEventArgs e)
        {
            // Only EventInfo.Type "3" is handled; for any other type no event is raised and this
            // method assigns no response.
            if (e.Request.EventInfo.Type == "3")
            {
                //イベント未登録時
                if (this.PanelDialogRequest == null)
                {
                    e.Response = new IF.ResGetScreenNS.ResGetScreen();
                    e.Response.Result = AuthDevResponse.GetNackResultByApplicationError("The event handler is not registered.\\:PanelDialogRequest event");
                    return;
                }

                PanelDialogRequestEventArgs args = new PanelDialogRequestEventArgs(e.IPAddress, e.Request.DeviceInformation.DeviceID, e.FunctionVersion, e.Request, this.GetApplicationSettingInfo(e.IPAddress));
                // The panel dialog handler sees the settings entry for the calling device, or null
                // if none is enabled for that IP.
                this.PanelDialogRequest(this, args);

                if (args.Response.BaseObject != null)
                {
                    e.Response = args.Response.BaseObject;
                }
                else
                {
                    // ToResGetScreen converts the handler's typed dialog description into the
                    // protocol screen response.
                    e.Response = args.Response.ToResGetScreen();
                }
            }
        }


        /// <summary>
        /// 制御画面部品のデータ取得
        /// </summary>
        /// <param name="sender">senderオブジェクト</param>
        /// <param name="e">イベント情報</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual void OnEventGetData(object sender, GetDataEventArgs e)
        {
            // Only Screen.Type "100" is handled; other screen types raise nothing and get no
            // response from this method.
            if (e.Request.Screen.Type == "100")
            {
                //イベント未登録時
                if (this.PanelDialogItemsRequest == null)
                {
                    e.Response = new IF.ResGetDataNS.ResGetData();
                    e.Response.Result = AuthDevResponse.GetNackResultByApplicationError("The event handler is not registered.\\:PanelDialogItemsRequest event");
                    return;
                }

                PanelDialogItemsRequestEventArgs args = new PanelDialogItemsRequestEventArgs(e.IPAddress, e.Request.DeviceInformation.DeviceID, e.FunctionVersion, e.Request, this.GetApplicationSettingInfo(e.IPAddress));
                this.PanelDialogItemsRequest(this, args);

                if (args.Response.BaseObject != null)
                {
                    e.Response = args.Response.BaseObject;
                }
                else
                {
                    // Panel item data takes the same BaseObject-or-convert path as every other
                    // request-style handler.
                    e.Response = args.Response.ToResGetData();
                }
            }
        }



        /// <summary>
        /// 課金先情報の取得
        /// </summary>
        /// <param name="sender">senderオブジェクト</param>
        /// <param name="e">イベント情報</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual void OnEventGetAccountMap(object sender, GetAccountMapEventArgs e)
        {
            //イベント未登録時
            if (this.ChargeSettingRequest == null)
            {
                // Account-map requests are answered by ChargeSettingRequest, so charge-setting
                // subscribers supply the account mapping.
                e.Response = new IF.ResGetAccountMapNS.ResGetAccountMap();
                e.Response.Result = AuthDevResponse.GetNackResultByApplicationError("The event handler is not registered.\\:ChargeSettingRequest event");
                return;
            }

            ChargeSettingRequestEventArgs args = new ChargeSettingRequestEventArgs(e.IPAddress, e.Request.DeviceInformation.DeviceID, e.FunctionVersion, e.Request, this.GetApplicationSettingInfo(e.IPAddress));
            this.ChargeSettingRequest(this, args);

            if (args.Response.BaseObject != null)
            {
                e.Response = args.Response.BaseObject;
            }
            else
            {
                // ToResGetAccountMap converts the handler's charge settings into the protocol
                // reply.
                e.Response = args.Response.ToResGetAccountMap();
            }
        }


        /// <summary>
        /// 料金カードの取得
        /// </summary>
        /// <param name="sender">senderオブジェクト</param>
        /// <param name="e">イベント情報</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual void OnEventGetCounterTicket(object sender, GetCounterTicketEventArgs e)
        {
            // A request carrying ReqestCounterInfo goes to CounterTicketRequest; any request
            // without it is treated as a credit-balance check and goes to CreditRequest.
            if (e.Request.ReqestCounterInfo != null)
            {
                //イベント未登録時
                if (this.CounterTicketRequest == null)
                {
                    e.Response = new IF.ResGetCounterTicketNS.ResGetCounterTicket();
                    e.Response.Result = AuthDevResponse.GetNackResultByApplicationError("The event handler is not registered.\\:CounterTicketRequest event");
                    return;
                }

                CounterTicketRequestEventArgs args = new CounterTicketRequestEventArgs(e.IPAddress, e.Request.DeviceInformation.DeviceID, e.FunctionVersion, e.Request, this.GetApplicationSettingInfo(e.IPAddress));
                this.CounterTicketRequest(this, args);

                if (args.Response.BaseObject != null)
                {
                    e.Response = args.Response.BaseObject;
                }
                else
                {
                    // Both the counter-ticket and credit branches reply with ResGetCounterTicket,
                    // so the device gets one reply type for either event.
                    e.Response = args.Response.ToResGetCounterTicket();
                }
            }
            else
            {
                //イベント未登録時
                if (this.CreditRequest == null)
                {
                    e.Response = new IF.ResGetCounterTicketNS.ResGetCounterTicket();
                    e.Response.Result = AuthDevResponse.GetNackResultByApplicationError("The event handler is not registered.\\:CreditRequest event");
                    return;
                }

                // The credit branch follows the same NACK-or-raise pattern, differing only in the
                // event and args type.
                CreditRequestEventArgs args = new CreditRequestEventArgs(e.IPAddress, e.Request.DeviceInformation.DeviceID, e.FunctionVersion, e.Request, this.GetApplicationSettingInfo(e.IPAddress));
                this.CreditRequest(this, args);

                if (args.Response.BaseObject != null)
                {
                    e.Response = args.Response.BaseObject;
                }
                else
                {
                    e.Response = args.Response.ToResGetCounterTicket();
                }
            }
        }



        /// <summary>
        /// 利用規制情報の取得
        /// </summary>
        /// <param name="sender">senderオブジェクト</param>
        /// <param name="e">イベント情報</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual void OnEventGetFunctionLimitation(object sender, GetFunctionLimitationEventArgs e)
        {
            //イベント未登録時
            if (this.FunctionLimitationRequest == null)
            {
                e.Response = new IF.ResGetFunctionLimitationNS.ResGetFunctionLimitation();
                e.Response.Result = AuthDevResponse.GetNackResultByApplicationError("The event handler is not registered.\\:FunctionLimitationRequest event");
                return;
            }

            // Function limitation requests carry the same five inputs into
            // FunctionLimitationRequestEventArgs as the other request handlers.
            FunctionLimitationRequestEventArgs args = new FunctionLimitationRequestEventArgs(e.IPAddress, e.Request.DeviceInformation.DeviceID, e.FunctionVersion, e.Request, this.GetApplicationSettingInfo(e.IPAddress));
            this.FunctionLimitationRequest(this, args);

            if (args.Response.BaseObject != null)
            {
                e.Response = args.Response.BaseObject;
            }
            else
            {
                // The conversion method is ToResFunctionLimitation while the reply type is
                // ResGetFunctionLimitation.
                e.Response = args.Response.ToResFunctionLimitation();
            }
        }



        /// <summary>
        /// ユーザーコンフィグの取得
        /// </summary>
        /// <param name="sender">senderオブジェクト</param>
        /// <param name="e">イベント情報</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual void OnEventGetUserConfiguration(object sender, GetUserConfigurationEventArgs e)
        {
            //イベント未登録時
            if (this.StartupRequest == null)
            {
                // User-configuration requests are answered through StartupRequest, so the
                // application's startup handler supplies the user configuration.
                e.Response = new IF.ResGetUserConfigurationNS.ResGetUserConfiguration();
                e.Response.Result = AuthDevResponse.GetNackResultByApplicationError("The event handler is not registered.\\:StartupRequest event");
                return;
            }

            StartupRequestEventArgs args = new StartupRequestEventArgs(e.IPAddress, e.Request.DeviceInformation.DeviceID, e.FunctionVersion, e.Request, this.GetApplicationSettingInfo(e.IPAddress));
            this.StartupRequest(this, args);

            if (args.Response.BaseObject != null)
            {
                e.Response = args.Response.BaseObject;
            }
            else
            {
                // ToResGetUserConfiguration converts the startup handler's result when no
                // BaseObject was supplied.
                e.Response = args.Response.ToResGetUserConfiguration();
            }
        }



        /// <summary>
        /// パネル表示終了
        /// </summary>
        /// <param name="sender">senderオブジェクト</param>
        /// <param name="e">イベント情報</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual void OnEventNotifyCloseScreen(object sender, NotifyCloseScreenEventArgs e)
        {
            // This method reads e.Report and never sets a response, so a missing PanelDialogClose
            // subscriber is reported by throwing SDKLibraryException with the description the NACK
            // would have carried.
            if (this.PanelDialogClose == null)
            {
                throw new SDKLibraryException((AuthDevResponse.GetNackResultByApplicationError("The event handler is not registered.\\:PanelDialogClose event")).ErrorInfo.Description);
            }

            // Device ID and settings come from the report, not from a request object.
            PanelDialogCloseEventArgs args = new PanelDialogCloseEventArgs(e.IPAddress, e.Report.DeviceInformation.DeviceID, e.FunctionVersion, e.Report, this.GetApplicationSettingInfo(e.IPAddress));
            // Nothing is read back from args after the event is raised.
            this.PanelDialogClose(this, args);
        }



        /// <summary>
        /// 課金通知
        /// </summary>
        /// <param name="sender">senderオブジェクト</param>
        /// <param name="e">イベント情報</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual void OnEventNotifyCounter(object sender, NotifyCounterEventArgs e)
        {
            // isSpecialUser picks between the special-user and ordinary event families and
            // isSpecialUserCounterInfo picks between the fee-information and plain counter
            // variants, giving four possible events.
            bool isSpecialUserCounterInfo = false;
            bool isSpecialUser = false;

            //特別ユーザー用課金通知を使用するかどうか
            if (e.Request.LargeUser != null)
            {
                // When LargeUser is present, User.ID is not consulted. The ID is parsed with
                // Convert.ToInt32, so a non-numeric ID throws FormatException and one beyond Int32
                // throws OverflowException, while a null ID parses to 0 and counts as ordinary.
                // IDs 16776961 through 16776966 inclusive qualify: "16776963" does, "16776967"
                // does not.
                if (Convert.ToInt32(e.Request.LargeUser.ID) >= 16776961 && Convert.ToInt32(e.Request.LargeUser.ID) <= 16776966)
                {
                    isSpecialUser = true;
                }
            }
            else if (e.Request.User.ID == "32001" || e.Request.User.ID == "32002" || e.Request.User.ID == "32003" || e.Request.User.ID == "32004" || e.Request.User.ID == "32005" || e.Request.User.ID == "32006")
            {
                // Without LargeUser, only the six exact strings "32001" to "32006" qualify; the
                // comparison is ordinal string equality, so "032001" does not.
                isSpecialUser = true;
            }

            if (isSpecialUser)//特別ユーザー
            {
                // For a special user, a UnitSize element alone is enough to select the
                // fee-information variant.
                if (e.Request.UnitSize != null)
                {
                    isSpecialUserCounterInfo = true;
                }
                else if (e.Request.Account != null)
                {
                    // Only the first present service among Copy, Print, Scan and Fax is examined:
                    // if Copy exists without SpecialUserCharge, a SpecialUserCharge under Print is
                    // never looked at and the plain counter variant is used.
                    if (e.Request.Account.Copy != null)
                    {
                        if (e.Request.Account.Copy.SpecialUserCharge != null)
                        {
                            isSpecialUserCounterInfo = true;
                        }
                    }
                    else if (e.Request.Account.Print != null)
                    {
                        if (e.Request.Account.Print.SpecialUserCharge != null)
                        {
                            isSpecialUserCounterInfo = true;
                        }
                    }
                    else if (e.Request.Account.Scan != null)
                    {
                        if (e.Request.Account.Scan.SpecialUserCharge != null)
                        {
                            isSpecialUserCounterInfo = true;
                        }
                    }
                    else if (e.Request.Account.Fax != null)
                    {
                        if (e.Request.Account.Fax.SpecialUserCharge != null)
                        {
                            isSpecialUserCounterInfo = true;
                        }
                    }
                }
            }
            else
            {
                // For ordinary users only UnitSize selects the fee-information variant; Account
                // contents are ignored.
                if (e.Request.UnitSize != null)
                {
                    isSpecialUserCounterInfo = true;
                }
            }

            // Worked cases: LargeUser.ID "16776961" with UnitSize raises SpecialUserChargeNotify;
            // User.ID "100" without UnitSize raises CounterNotify; User.ID "32002" with only
            // Account.Copy.SpecialUserCharge raises SpecialUserChargeNotify.
            if (isSpecialUserCounterInfo)
            {
                // Within the fee-information variant, special users go to SpecialUserChargeNotify
                // and everyone else to ChargeNotify.
                if (isSpecialUser)//特別ユーザー用
                {
                    //イベント未登録時
                    if (this.SpecialUserChargeNotify == null)
                    {
                        e.Response = new IF.ResNotifyCounterNS.ResNotifyCounter();
                        e.Response.Result = AuthDevResponse.GetNackResultByApplicationError("The event handler is not registered.\\:SpecialUserChargeNotify event");
                        return;
                    }

                    // The special-user charge args take the same inputs as the ordinary
                    // ChargeNotifyEventArgs; only the event they are raised on differs.
                    SpecialUserChargeNotifyEventArgs args = new SpecialUserChargeNotifyEventArgs(e.IPAddress, e.Request.DeviceInformation.DeviceID, e.FunctionVersion, e.Request, this.GetApplicationSettingInfo(e.IPAddress));
                    this.SpecialUserChargeNotify(this, args);

                    if (args.Response.BaseObject != null)
                    {
                        e.Response = args.Response.BaseObject;
                    }
                    else
                    {
                        // All four variants convert with ToResNotifyCounter, so the device
                        // receives the same reply type whichever event answered.
                        e.Response = args.Response.ToResNotifyCounter();
                    }

                }
                else
                {
                    //イベント未登録時
                    if (this.ChargeNotify == null)
                    {
                        e.Response = new IF.ResNotifyCounterNS.ResNotifyCounter();
                        e.Response.Result = AuthDevResponse.GetNackResultByApplicationError("The event handler is not registered.\\:ChargeNotify event");
                        return;
                    }

                    // Ordinary users with a UnitSize element reach this event.
                    ChargeNotifyEventArgs args = new ChargeNotifyEventArgs(e.IPAddress, e.Request.DeviceInformation.DeviceID, e.FunctionVersion, e.Request, this.GetApplicationSettingInfo(e.IPAddress));
                    this.ChargeNotify(this, args);

                    if (args.Response.BaseObject != null)
                    {
                        e.Response = args.Response.BaseObject;
                    }
                    else
                    {
                        e.Response = args.Response.ToResNotifyCounter();
                    }
                }
            }
            else
            {
                // Without fee information, special users go to SpecialUserCounterNotify and
                // ordinary users to CounterNotify.
                if (isSpecialUser)//特別ユーザー用
                {
                    //イベント未登録時
                    if (this.SpecialUserCounterNotify == null)
                    {
                        e.Response = new IF.ResNotifyCounterNS.ResNotifyCounter();
                        e.Response.Result = AuthDevResponse.GetNackResultByApplicationError("The event handler is not registered.\\:SpecialUserCounterNotify event");
                        return;
                    }

                    // SpecialUserCounterNotifyEvetArgs is the args type for the special-user
                    // variant without fee information.
                    SpecialUserCounterNotifyEvetArgs args = new SpecialUserCounterNotifyEvetArgs(e.IPAddress, e.Request.DeviceInformation.DeviceID, e.FunctionVersion, e.Request, this.GetApplicationSettingInfo(e.IPAddress));
                    this.SpecialUserCounterNotify(this, args);

                    if (args.Response.BaseObject != null)
                    {
                        e.Response = args.Response.BaseObject;
                    }
                    else
                    {
                        e.Response = args.Response.ToResNotifyCounter();
                    }

                }
                else
                {
                    //イベント未登録時
                    if (this.CounterNotify == null)
                    {
                        e.Response = new IF.ResNotifyCounterNS.ResNotifyCounter();
                        e.Response.Result = AuthDevResponse.GetNackResultByApplicationError("The event handler is not registered.\\:CounterNotify event");
                        return;
                    }

                    // This is the fallback for an ordinary user with no UnitSize, the most common
                    // shape of counter notification.
                    CounterNotifyEvetArgs args = new CounterNotifyEvetArgs(e.IPAddress, e.Request.DeviceInformation.DeviceID, e.FunctionVersion, e.Request, this.GetApplicationSettingInfo(e.IPAddress));
                    this.CounterNotify(this, args);

                    if (args.Response.BaseObject != null)
                    {
                        e.Response = args.Response.BaseObject;
                    }
                    else
                    {
                        e.Response = args.Response.ToResNotifyCounter();
                    }
                }

            }
        }

        /// <summary>
        /// ログアウト通知
        /// </summary>
        /// <param name="sender">senderオブジェクト</param>
        /// <param name="e">イベント情報</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual void OnEventNotifyLogout(object sender, NotifyLogoutEventArgs e)
        {
            //イベント未登録時
            if (this.LogoutNotify == null)
            {
                // Logout notifications expect a reply, so an unsubscribed server answers with a
                // NACK instead of throwing as the report-style handlers do.
                e.Response = new IF.ResNotifyLogoutNS.ResNotifyLogout();
                e.Response.Result = AuthDevResponse.GetNackResultByApplicationError("The event handler is not registered.\\:LogoutNotify event");
                return;
            }

            LogoutNotifyEventArgs args = new LogoutNotifyEventArgs(e.IPAddress, e.Request.DeviceInformation.DeviceID, e.FunctionVersion, e.Request, this.GetApplicationSettingInfo(e.IPAddress));
            this.LogoutNotify(this, args);

            if (args.Response.BaseObject != null)
            {
                e.Response = args.Response.BaseObject;
            }
            else
            {
                // The logout reply follows the same BaseObject-or-convert rule as the other
                // request handlers.
                e.Response = args.Response.ToResNotifyLogout();
            }
        }

        /// <summary>
        /// 料金カード返却
        /// </summary>
        /// <param name="sender">senderオブジェクト</param>
        /// <param name="e">イベント情報</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual void OnEventReturnCounterTicket(object sender, ReturnCounterTicketEventArgs e)
        {
            // CounterTicket.Rental must be present here; a PrintLimitation selects
            // CounterTicketReturn and its absence selects CreditReturn, mirroring the split in
            // OnEventGetCounterTicket.
            if (e.Request.CounterTicket.Rental.PrintLimitation != null)
            {
                //イベント未登録時
                if (this.CounterTicketReturn == null)
                {
                    e.Response = new IF.ResReturnCounterTicketNS.ResReturnCounterTicket();
                    e.Response.Result = AuthDevResponse.GetNackResultByApplicationError("The event handler is not registered.\\:CounterTicketReturn event");
                    return;
                }

                CounterTicketReturnEventArgs args = new CounterTicketReturnEventArgs(e.IPAddress, e.Request.DeviceInformation.DeviceID, e.FunctionVersion, e.Request, this.GetApplicationSettingInfo(e.IPAddress));
                this.CounterTicketReturn(this, args);

                if (args.Response.BaseObject != null)
                {
                    e.Response = args.Response.BaseObject;
                }
                else
                {
                    // Both return branches reply with ResReturnCounterTicket.
                    e.Response = args.Response.ToResReturnCounterTicket();
                }
            }
            else
            {
                //イベント未登録時
                if (this.CreditReturn == null)
                {
                    e.Response = new IF.ResReturnCounterTicketNS.ResReturnCounterTicket();
                    e.Response.Result = AuthDevResponse.GetNackResultByApplicationError("The event handler is not registered.\\:CreditReturn event");
                    return;
                }

                // The credit-return args are built from the same request as the counter-ticket
                // return args; only the event differs.
                CreditReturnEventArgs args = new CreditReturnEventArgs(e.IPAddress, e.Request.DeviceInformation.DeviceID, e.FunctionVersion, e.Request, this.GetApplicationSettingInfo(e.IPAddress));
                this.CreditReturn(this, args);

                if (args.Response.BaseObject != null)
                {
                    e.Response = args.Response.BaseObject;
                }
                else
                {
                    e.Response = args.Response.ToResReturnCounterTicket();
                }
            }
        }

        /// <summary>
        /// ランチャーのデフォルトアプリケーション変更通知
        /// </summary>
        /// <param name="sender">senderオブジェクト</param>
        /// <param name="e">イベント情報</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual void OnEventSetDefaultApplication(object sender, SetDefaultApplicationEventArgs e)
        {
            //イベント未登録時
            if (this.DefaultApplicationChange == null)
            {
                // A change of the launcher's default application is answered through
                // DefaultApplicationChange, or NACKed when nobody subscribed.
                e.Response = new IF.ResSetDefaultApplicationNS.ResSetDefaultApplication();
                e.Response.Result = AuthDevResponse.GetNackResultByApplicationError("The event handler is not registered.\\:DefaultApplicationChange event");
                return;
            }

            DefaultApplicationChangeEventArgs args = new DefaultApplicationChangeEventArgs(e.IPAddress, e.Request.DeviceInformation.DeviceID, e.FunctionVersion, e.Request, this.GetApplicationSettingInfo(e.IPAddress));
            this.DefaultApplicationChange(this, args);

            if (args.Response.BaseObject != null)
            {
                e.Response = args.Response.BaseObject;
            }
            else
            {
                // ToResSetDefaultApplication converts the handler's typed result when BaseObject
                // is null.
                e.Response = args.Response.ToResSetDefaultApplication();
            }
        }

        /// <summary>
        /// MyパネルChange通知
        /// </summary>
        /// <param name="sender">senderオブジェクト</param>
        /// <param name="e">イベント情報</param>
        protected virtual void OnEventSetMyPanelInfo(object sender, SetMyPanelInfoEventArgs e)
        {
            //イベント未登録時
            if (this.MyPanelChange == null)
            {
                // Unlike its neighbours this method has no EditorBrowsable attribute, but it
                // follows the same NACK-or-raise pattern.
                e.Response = new IF.ResSetMyPanelInfoNS.ResSetMyPanelInfo();
                e.Response.Result = AuthDevResponse.GetNackResultByApplicationError("The event handler is not registered.\\:MyPanelChange event");
                return;
            }

            MyPanelChangeEventArgs args = new MyPanelChangeEventArgs(e.IPAddress, e.Request.DeviceInformation.DeviceID, e.FunctionVersion, e.Request, this.GetApplicationSettingInfo(e.IPAddress));
            this.MyPanelChange(this, args);

            if (args.Response.BaseObject != null)
            {
                e.Response = args.Response.BaseObject;
            }
            else
            {
                // ToResSetMyPanelInfo converts the handler's typed result when BaseObject is null.
                e.Response = args.Response.ToResSetMyPanelInfo();
            }
        }

        /// <summary>
        /// 認証状態通知
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual void OnEventAuthenticationStatus(object sender, AuthenticationStatusEventArgs e)
        {
            // A report without NotifyTypeResult cannot be dispatched and is rejected by throwing
            // SDKLibraryException.
            if (e.Report.NotifyTypeResult == null)
            {
                throw new SDKLibraryException((AuthDevResponse.GetNackResultByApplicationError("The event handler is not registered.\\:BioMetricDataWaitStatusNotify event")).ErrorInfo.Description);
            }
            // Codes "1", "3", "4" and "5" each map to one event; unlike the request handlers, a
            // missing subscriber here just returns, with no NACK and no exception.
            switch (e.Report.NotifyTypeResult)
            {
                // Code "2" is accepted without raising anything or throwing.
                case "2"://認証待ち通知はOpenAPIアプリで使用しない

                    break;
                case "5"://カード書き込み終了通知
                    if (this.CardWriteEndStatusNotify == null)
                    {
                        // Returning here skips the event silently; the report is not answered or
                        // rejected.
                        return;
                    }
                    {
                        // The extra braces scope each case's args variable, so every case can
                        // reuse the name args.
                        CardWriteEndNotifyEventArgs args = new CardWriteEndNotifyEventArgs(e.IPAddress, e.Report.DeviceInformation.DeviceID, e.FunctionVersion, e.Report, this.GetApplicationSettingInfo(e.IPAddress));
                        this.CardWriteEndStatusNotify(this, args);
                    }
                    break;
                case "4"://カード書き込み開始通知
                    if (this.CardWriteStartStatusNotify == null)
                    {
                        return;
                    }
                    {
                        CardWriteStartNotifyEventArgs args = new CardWriteStartNotifyEventArgs(e.IPAddress, e.Report.DeviceInformation.DeviceID, e.FunctionVersion, e.Report, this.GetApplicationSettingInfo(e.IPAddress));
                        this.CardWriteStartStatusNotify(this, args);
                    }
                    break;
                // "3" raises the combined-authentication end event, the counterpart of "1" below.
                case "3":
                    if (this.CombinedAuthenticationEndStatusNotify == null)
                    {
                        return;
                    }
                    {
                        CombinedAuthenticationEndNotifyEventArgs args = new CombinedAuthenticationEndNotifyEventArgs(e.IPAddress, e.Report.DeviceInformation.DeviceID, e.FunctionVersion, e.Report, this.GetApplicationSettingInfo(e.IPAddress));
                        this.CombinedAuthenticationEndStatusNotify(this, args);
                    }
                    break;
                // "1" raises the combined-authentication start event.
                case "1"://複合認証開始通知
                    if (this.CombinedAuthenticationStartStatusNotify == null)
                    {
                        return;
                    }
                    {
                        CombinedAuthenticationStartNotifyEventArgs args = new CombinedAuthenticationStartNotifyEventArgs(e.IPAddress, e.Report.DeviceInformation.DeviceID, e.FunctionVersion, e.Report, this.GetApplicationSettingInfo(e.IPAddress));
                        this.CombinedAuthenticationStartStatusNotify(this, args);
                    }
                    break;
                // Any other code is ignored without error, so an unrecognised code does not fail
                // the report.
                default :
                    break;
            }
        }

        /// <summary>
        /// ログアウト方法通知(セキュアカード向け)
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual void OnEventLogoutNotification(object sender, LogoutNotificationEventArgs e)
        {
            // Like the close-screen report, this method sets no response, so an unsubscribed
            // server throws instead of NACKing.
            if (this.LogoutMethodNotification == null)
            {
                throw new SDKLibraryException((AuthDevResponse.GetNackResultByApplicationError("The event handler is not registered.\\:LogoutMethodNotification event")).ErrorInfo.Description);
            }
            LogoutMethodNotificationEventArgs args = new LogoutMethodNotificationEventArgs(e.IPAddress, e.Report.DeviceInformation.DeviceID, e.FunctionVersion, e.Report, this.GetApplicationSettingInfo(e.IPAddress));
            // Nothing is read back from args after the event is raised.
            this.LogoutMethodNotification(this, args);
        }
        /// <summary>
        /// SMB/FB情報通知
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual void OnEventNotifySMBFBInfo(object sender, NotifySMBFBInfoEventArgs e)
        {
            // Same throw-when-unsubscribed rule as the other report handlers.
            if (this.SMBFBInfoNotification == null)
            {
                throw new SDKLibraryException((AuthDevResponse.GetNackResultByApplicationError("The event handler is not registered.\\:SMBFBInfoNotification event")).ErrorInfo.Description);
            }
            SMBFBInfoNotificationEventArgs args = new SMBFBInfoNotificationEventArgs(e.IPAddress, e.Report.DeviceInformation.DeviceID, e.FunctionVersion, e.Report, this.GetApplicationSettingInfo(e.IPAddress));
            // The SMB/FB report is passed on with the device ID and the settings entry for the
            // caller IP.
            this.SMBFBInfoNotification(this, args);
        }
        #endregion

        #region 公開メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AuthServerBase(string ipAddress,ApplicationType applicationType)
        {
            // Stored first because the function-version filter later in the constructor reads it.
            this.m_ApplicationType = applicationType;

            // The manager is bound to the given IP address and owned by this object; Dispose
            // disposes it and clears the field.
            this.m_MainControlManager = new MainControlManager(ipAddress);
            // Starts empty, so GetApplicationSettingInfo returns null for every IP until
            // LoadApplicationSettingInfos fills it.
            this.m_ApplicationSettingInfos = new AuthApplicationSettingInfoCollection();
            // Only the LogInfo container is created here; its values are filled from
            // SDKServicePointManager.Log in StartService.
            this.m_LogSetting = new IF.CommonLibrarySettingNS.CommonLibrarySetting();
            this.m_LogSetting.LogInfo = new IF.CommonLibrarySettingNS.LogInfo();

            //受信用環境設定の初期値を設定
            this.m_ListenSetting = new IF.DeviceCommunicationSettingNS.DeviceCommunicationSetting();
            this.m_ListenSetting.ReceiveSetting = new IF.DeviceCommunicationSettingNS.ReceiveSetting();
            // Receive-side values are copied from SDKServicePointManager.Server when the object is
            // built, so later changes there are not seen unless the properties below are set.
            this.m_ListenSetting.ReceiveSetting.Port = Convert.ToInt32(SDKServicePointManager.Server.Port);
            this.m_ListenSetting.ReceiveSetting.Ssl = Convert.ToBoolean(SDKServicePointManager.Server.Ssl);
            this.m_ListenSetting.ReceiveSetting.Timeout = Convert.ToInt32(SDKServicePointManager.Server.ReceiveTimeout);
            this.m_ListenSetting.ReceiveSetting.KeepAliveTimeout = Convert.ToInt32(SDKServicePointManager.Server.KeepAliveTimeout);
            this.m_ListenSetting.ReceiveSetting.CertificateFilePath = SDKServicePointManager.Server.CertificateFilePath;
            this.m_ListenSetting.ReceiveSetting.ClientCertificateRequired = Convert.ToBoolean(SDKServicePointManager.Server.ClientCertificateRequired);
            this.m_ListenSetting.ReceiveSetting.SslProtocolType = SDKServicePointManager.Server.SslProtocolType;

            this.m_ListenSetting.ReceiveSetting.UseProxy = SDKServicePointManager.Server.UseProxy;

            // The FunctionVersion inside this setting is filled by the version loop further down.
            this.m_ListenSetting.FunctionVersionSetting = new IF.DeviceCommunicationSettingNS.FunctionVersionSetting();
            this.m_ListenSetting.SendSetting = new IF.DeviceCommunicationSettingNS.SendSetting();
            this.m_ListenSetting.SendSetting.OpenAPIAuthentication = new IF.DeviceCommunicationSettingNS.OpenAPIAuthentication();
            // The send-side OpenAPI user name and password come from
            // SDKServicePointManager.OpenAPIAuthentication.
            this.m_ListenSetting.SendSetting.OpenAPIAuthentication.UserName = SDKServicePointManager.OpenAPIAuthentication.LoginName;
            this.m_ListenSetting.SendSetting.OpenAPIAuthentication.Password = SDKServicePointManager.OpenAPIAuthentication.Password;
            this.m_ListenSetting.SendSetting.Port = Convert.ToInt32(SDKServicePointManager.Client.Port);
            this.m_ListenSetting.SendSetting.Ssl = Convert.ToBoolean(SDKServicePointManager.Client.Ssl);
            this.m_ListenSetting.SendSetting.CertificateFile = SDKServicePointManager.Client.CertificateFile;
            this.m_ListenSetting.SendSetting.Timeout = Convert.ToInt32(SDKServicePointManager.Client.RequestTimeout);
            this.m_ListenSetting.SendSetting.OpenAPIVersion = new IF.DeviceCommunicationSettingNS.OpenAPIVersion();
            this.m_ListenSetting.SendSetting.OpenAPIVersion.ProtocolVersion = new IF.DeviceCommunicationSettingNS.ProtocolVersion();
            // Protocol major and minor versions are stored as strings.
            this.m_ListenSetting.SendSetting.OpenAPIVersion.ProtocolVersion.Major =Convert.ToString(SDKServicePointManager.OpenAPIVersion.Major);
            this.m_ListenSetting.SendSetting.OpenAPIVersion.ProtocolVersion.Minor = Convert.ToString(SDKServicePointManager.OpenAPIVersion.Minor);
            this.m_ListenSetting.SendSetting.ProxySetting = new IF.DeviceCommunicationSettingNS.ProxySetting();
            // ProxyAddress stays null when no proxy URI is configured.
            if (SDKServicePointManager.Client.ProxyUri != null)  this.m_ListenSetting.SendSetting.ProxySetting.ProxyAddress = SDKServicePointManager.Client.ProxyUri.AbsoluteUri;
            // Credentials are attached only when a proxy address was set and credentials exist, so
            // credentials without a proxy URI are dropped.
            if((this.m_ListenSetting.SendSetting.ProxySetting.ProxyAddress != null) && (SDKServicePointManager.Client.ProxyCredentials != null)) this.m_ListenSetting.SendSetting.ProxySetting.Credentials = SDKServicePointManager.Client.ProxyCredentials;

            // Device login settings are fixed literals here, not read from SDKServicePointManager.
            this.m_ListenSetting.DeviceLoginSetting = new IF.Common.DeviceLoginSettingNS.DeviceLoginSetting();
            this.m_ListenSetting.DeviceLoginSetting.DeviceLock = "1";
            this.m_ListenSetting.DeviceLoginSetting.OperatorInfo = new IF.Common.DeviceLoginSettingNS.OperatorInfo();
            this.m_ListenSetting.DeviceLoginSetting.OperatorInfo.UserName = "Admin";
            this.m_ListenSetting.DeviceLoginSetting.OperatorInfo.UserPassword = "12345678";

            //受信可能機能バージョン群の初期値を設定
            this.m_ListenFunctionVersions =  new IF.DeviceCommunicationSettingNS.ReceiveFunctionVersionList();
            // Every EnumVersion value except Unknown is converted and kept only if its
            // ApplicationType string equals this server's ApplicationType as an integer string; an
            // enum value of 2 must match "2".
            foreach (FunctionVersionManager.EnumVersion sVersion in Enum.GetValues(typeof(FunctionVersionManager.EnumVersion)))
            {
                if (sVersion != FunctionVersionManager.EnumVersion.Unknown)
                {
                    FunctionVersion sFunctionVersion = FunctionVersionManager.ToFunctionVersion(sVersion);

                    if (sFunctionVersion.ApplicationType == (Convert.ToInt32(this.m_ApplicationType)).ToString())
                    {
                        // Each match overwrites FunctionVersionSetting.FunctionVersion, so the
                        // last matching version in enum order ends up there, while
                        // m_ListenFunctionVersions keeps a Clone of every match; with no match the
                        // list stays empty.
                        this.m_ListenSetting.FunctionVersionSetting.FunctionVersion = sFunctionVersion;
                        this.m_ListenFunctionVersions.Add(sFunctionVersion.Clone());
                    }
                }
            }


            //イベント登録
            this.m_MainControlManager.EventAuthenticate += new AuthenticateEventHandler(this.OnEventAuthenticate);
            // Handlers are attached here and no shown code detaches them; Dispose releases the
            // manager instead.
            this.m_MainControlManager.EventGetScreen += new GetScreenEventHandler(this.OnEventGetScreen);
            this.m_MainControlManager.EventGetData += new GetDataEventHandler(this.OnEventGetData);
            this.m_MainControlManager.EventConfirmConnect += new ConfirmConnectEventHandler(this.OnEventConfirmConnect);
            this.m_MainControlManager.EventGetAccountMap += new GetAccountMapEventHandler(this.OnEventGetAccountMap);
            this.m_MainControlManager.EventGetCounterTicket += new GetCounterTicketEventHandler(this.OnEventGetCounterTicket);
            this.m_MainControlManager.EventGetFunctionLimitation += new GetFunctionLimitationEventHandler(this.OnEventGetFunctionLimitation);
            this.m_MainControlManager.EventGetUserConfiguration += new GetUserConfigurationEventHandler(this.OnEventGetUserConfiguration);
            this.m_MainControlManager.EventNotifyCloseScreen += new NotifyCloseScreenEventHandler(this.OnEventNotifyCloseScreen);
            this.m_MainControlManager.EventNotifyCounter += new NotifyCounterEventHandler(this.OnEventNotifyCounter);
            this.m_MainControlManager.EventNotifyLogout += new NotifyLogoutEventHandler(this.OnEventNotifyLogout);
            this.m_MainControlManager.EventReturnCounterTicket += new ReturnCounterTicketEventHandler(this.OnEventReturnCounterTicket);
            this.m_MainControlManager.EventSetDefaultApplication += new SetDefaultApplicationEventHandler(this.OnEventSetDefaultApplication);
            this.m_MainControlManager.EventSetMyPanelInfo += new SetMyPanelInfoEventHandler(this.OnEventSetMyPanelInfo);
            this.m_MainControlManager.EventAuthenticationStatus += new AuthenticationStatusEventHandler(this.OnEventAuthenticationStatus);
            this.m_MainControlManager.EventGetControlData += new GetControlDataEventHandler(this.OnEventGetControlData);
            this.m_MainControlManager.EventLogoutNotification += new LogoutNotificationEventHandler(this.OnEventLogoutNotification);
            // With these eighteen subscriptions in place, every callback the manager raises passes
            // through one OnEvent method before reaching the public events.
            this.m_MainControlManager.EventNotifySMBFBInfo += new NotifySMBFBInfoEventHandler(this.OnEventNotifySMBFBInfo);

        }


        /// <summary>
        /// 認証用OpenAPIサーバーを起動する
        /// </summary>
        public void StartService()
        {
            // Log settings are read at start time rather than at construction, so changes to
            // SDKServicePointManager.Log made before StartService take effect.
            this.m_LogSetting.LogInfo.OutputType = (int)SDKServicePointManager.Log.LogLevel;
            this.m_LogSetting.LogInfo.OutputFolder = SDKServicePointManager.Log.OutputDirectory;
            this.m_LogSetting.LogInfo.MaxSize = SDKServicePointManager.Log.MaxFileSize;

            // Order is log setup, then communication settings with the function-version list, then
            // receiving; the receive settings used are whatever the properties held at this call.
            this.m_MainControlManager.InitCommonLibrarySetting(this.m_LogSetting);
            this.m_MainControlManager.InitDeviceCommunicationSetting(this.m_ListenSetting, this.m_ListenFunctionVersions);
            // Receiving begins only after both settings objects have been handed to the manager.
            this.m_MainControlManager.StartReceiveEventControl();
        }

        /// <summary>
        /// 認証用OpenAPIサーバーを停止する
        /// </summary>
        public void StopService()
        {
            // Only stops receiving; the manager and its event wiring are kept, unlike Dispose.
            this.m_MainControlManager.StopReceiveEventControl();
        }

        /// <summary>
        /// XMLを読み込んで、アプリケーション設定情報の格納する
        /// </summary>
        /// <param name="directoryPath"></param>
        public int LoadApplicationSettingInfos(String directoryPath)
        {
            // A null path and a missing directory are both rejected before the current settings
            // are cleared, so a bad path leaves the loaded collection intact.
            if (directoryPath == null)
            {
                throw new ArgumentNullException(directoryPath);
            }
            else if (!Directory.Exists(directoryPath))
            {
                throw new DirectoryNotFoundException();
            }

            int nCount = 0;

            // From here the old entries are gone even if no file loads, so a directory without
            // usable XML leaves the collection empty and returns 0.
            this.m_ApplicationSettingInfos.Clear();

            // Subdirectories are searched too, so every .xml file under the tree is a candidate.
            String[] sFilePaths = Directory.GetFiles(directoryPath, "*.xml", SearchOption.AllDirectories);

            foreach (String sFilePath in sFilePaths)
            {
                AuthApplicationSettingInfo sAppSettingInfo = new AuthApplicationSettingInfo();

                // CanLoad filters files first; files it rejects are skipped without calling Load.
                if (sAppSettingInfo.CanLoad(sFilePath))
                {
                    try
                    {
                        // An exception from Load is swallowed by the catch below and that file is
                        // skipped, so one malformed file does not stop the scan.
                        sAppSettingInfo.Load(sFilePath);

                        //解析可能かつ、同じアプリケーションタイプになった場合のみ
                        if (sAppSettingInfo.FunctionVersion != null && sAppSettingInfo.FunctionVersion.ApplicationType == this.m_ApplicationType)
                        {
                            // Entries for another application type or without a FunctionVersion
                            // are dropped; nCount counts only added entries, so three XML files of
                            // which one has another type return 2.
                            this.m_ApplicationSettingInfos.Add(sAppSettingInfo);
                            nCount++;
                        }
                    }
                    catch
                    {
                        continue;
                    }
                }
            }

            // The return value is the number of entries now in the collection.
            return nCount;
        }

        /// <summary>
        /// 指定したIPアドレスの認証アプリ設定情報を取得する。
        /// </summary>
        /// <param name="ipAddress">非空文字列を設定</param>
        /// <returns></returns>
        public AuthApplicationSettingInfo GetApplicationSettingInfo(String ipAddress)
        {
            // Linear scan in collection order; the first enabled entry whose MFPIPAddress equals
            // ipAddress wins, so a duplicate IP later in the list is never returned.
            foreach (AuthApplicationSettingInfo appSettingInfo in this.m_ApplicationSettingInfos)
            {
                // Disabled entries are skipped even when their address matches, and the comparison
                // is exact ordinal string equality.
                if (appSettingInfo.EnableAuthentication && appSettingInfo.MFPIPAddress == ipAddress)
                {
                    return appSettingInfo;
                }
            }

            // null means no enabled entry for this IP; each OnEvent method passes that null into
            // its event args unchanged.
            return null;
        }


        /// <summary>
        /// 認証用OpenAPIサーバーのインスタンスをClose状態にする
        /// </summary>
        public void Dispose()
        {
            // Receiving stops before the manager is disposed; afterwards the manager field is
            // null, so Dispose has to be the last call on the object.
            this.StopService();

            this.m_MainControlManager.Dispose();
            // Clearing the field drops this object's reference to the disposed manager.
            this.m_MainControlManager = null;

        }

        #endregion

        #endregion

        #region プロパティ

        /// <summary>
        /// アプリケーションタイプ
        /// </summary>
        public ApplicationType ApplicationType
        {
            // Fixed by the constructor; there is no setter, because the function-version list and
            // setting filters were built from it.
            get { return this.m_ApplicationType; }
        }

        /// <summary>
        /// IPアドレスのポート番号
        /// </summary>
        public int Port
        {
            get
            {
                // Reads the stored receive setting; a value set here is handed to the manager by
                // the next StartService.
                return this.m_ListenSetting.ReceiveSetting.Port;
            }
            set
            {
                this.m_ListenSetting.ReceiveSetting.Port = value;
            }
        }

        /// <summary>
        /// SSL通信におけるSSLオプション
        /// </summary>
        public bool Ssl
        {
            get
            {
                // Initialised from SDKServicePointManager.Server.Ssl and changed only through this
                // property.
                return this.m_ListenSetting.ReceiveSetting.Ssl;
            }
            set
            {
                this.m_ListenSetting.ReceiveSetting.Ssl = value;
            }
        }

        /// <summary>
        /// SSL証明書ファイルパス
        /// </summary>
        public string CertificateFilePath
        {
            get
            {
                // Initialised from SDKServicePointManager.Server.CertificateFilePath.
                return this.m_ListenSetting.ReceiveSetting.CertificateFilePath;
            }
            set
            {
                this.m_ListenSetting.ReceiveSetting.CertificateFilePath = value;
            }
        }

        /// <summary>
        /// HTTPSが秘密鍵を必要とするかの指定
        /// </summary>
        public bool ClientCertificateRequired
        {
            get
            {
                // Initialised from SDKServicePointManager.Server.ClientCertificateRequired.
                return this.m_ListenSetting.ReceiveSetting.ClientCertificateRequired;
            }
            set
            {
                this.m_ListenSetting.ReceiveSetting.ClientCertificateRequired = value;
            }
        }

        /// <summary>
        /// SSL通信に指定するプロトコル
        /// </summary>
        public IF.DeviceCommunicationSettingNS.SslProtocolType SslProtocolType
        {
            get
            {
                // Initialised from SDKServicePointManager.Server.SslProtocolType.
                return this.m_ListenSetting.ReceiveSetting.SslProtocolType;
            }
            set
            {
                this.m_ListenSetting.ReceiveSetting.SslProtocolType = value;
            }
        }

        /// <summary>
        /// 認証用OpenAPIサーバーの状態
        /// </summary>
        public bool IsStarted
        {
            get
            {
                // Reflects the manager's receive state; this class keeps no started flag of its
                // own.
                return this.m_MainControlManager.IsStartingReceiveEvent;
            }
        }

        /// <summary>
        /// サーバー証明書の検証
        /// </summary>
        public bool Validate
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// アプリケーション設定情報
        /// </summary>
        public AuthApplicationSettingInfoCollection ApplicationSettingInfos
        {
            get
            {
                // Returns the live collection, so entries callers add or remove are seen by
                // GetApplicationSettingInfo, and LoadApplicationSettingInfos clears it.
                return m_ApplicationSettingInfos;
            }
        }

        /// <summary>
        /// Proxy通信の利用の有無
        /// </summary>
        public bool UseProxy
        {
            get
            {
                // Receive-side proxy flag, initialised from SDKServicePointManager.Server.UseProxy
                // and handed to the manager at StartService.
                return this.m_ListenSetting.ReceiveSetting.UseProxy;
            }
            set
            {
                this.m_ListenSetting.ReceiveSetting.UseProxy = value;
            }
        }

        #endregion
    }
}

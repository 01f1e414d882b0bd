namespace VelveTia.SolvimexSDK4._0._1.Proxy
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService", ConfigurationName="Proxy.OutputManagementServicePortType")]
    public interface OutputManagementServicePortType
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getAllWorkflow", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getAllWorkflow", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getAllWorkflowResponse1 getAllWorkflow(getAllWorkflowRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getWorkflow", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getWorkflow", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getWorkflowResponse1 getWorkflow(getWorkflowRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/e-STUDIO/OutputManagementService/endWorkflow", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/e-STUDIO/OutputManagementService/endWorkflow", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        endWorkflowResponse1 endWorkflow(endWorkflowRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/e-STUDIO/OutputManagementService/suspendWorkflow", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/e-STUDIO/OutputManagementService/suspendWorkflow", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        suspendWorkflowResponse1 suspendWorkflow(suspendWorkflowRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/e-STUDIO/OutputManagementService/resumeWorkflow", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/e-STUDIO/OutputManagementService/resumeWorkflow", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        resumeWorkflowResponse1 resumeWorkflow(resumeWorkflowRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/subscribeDeviceEvent", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/subscribeDeviceEvent", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        subscribeDeviceEventResponse1 subscribeDeviceEvent(subscribeDeviceEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/renewDeviceEventSubscription", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/renewDeviceEventSubscription", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        renewDeviceEventSubscriptionResponse1 renewDeviceEventSubscription(renewDeviceEventSubscriptionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/unsubscribeDeviceEvent", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/unsubscribeDeviceEvent", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        unsubscribeDeviceEventResponse1 unsubscribeDeviceEvent(unsubscribeDeviceEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getAllDeviceEventSubscriptionInfo", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getAllDeviceEventSubscriptionInfo", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getAllDeviceEventSubscriptionInfoResponse getAllDeviceEventSubscriptionInfo(getAllDeviceEventSubscriptionInfoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/subscribeUserEvent", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/subscribeUserEvent", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        subscribeUserEventResponse1 subscribeUserEvent(subscribeUserEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/renewUserEventSubscription", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/renewUserEventSubscription", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        renewUserEventSubscriptionResponse1 renewUserEventSubscription(renewUserEventSubscriptionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/unsubscribeUserEvent", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/unsubscribeUserEvent", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        unsubscribeUserEventResponse1 unsubscribeUserEvent(unsubscribeUserEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getAllUserEventSubscriptionInfo", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getAllUserEventSubscriptionInfo", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getAllUserEventSubscriptionInfoResponse getAllUserEventSubscriptionInfo(getAllUserEventSubscriptionInfoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/subscribeWorkflowEvent", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/subscribeWorkflowEvent", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        subscribeWorkflowEventResponse1 subscribeWorkflowEvent(subscribeWorkflowEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/renewWorkflowEventSubscription", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/renewWorkflowEventSubscription", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        renewWorkflowEventSubscriptionResponse1 renewWorkflowEventSubscription(renewWorkflowEventSubscriptionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/unsubscribeWorkflowEvent", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/unsubscribeWorkflowEvent", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        unsubscribeWorkflowEventResponse1 unsubscribeWorkflowEvent(unsubscribeWorkflowEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getAllWorkflowEventSubscriptionInfo", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getAllWorkflowEventSubscriptionInfo", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getAllWorkflowEventSubscriptionInfoResponse getAllWorkflowEventSubscriptionInfo(getAllWorkflowEventSubscriptionInfoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getUserList", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getUserList", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getUserListResponse1 getUserList(getUserListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getDepartmentList", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getDepartmentList", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getDepartmentListResponse1 getDepartmentList(getDepartmentListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getDepartmentUserList", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getDepartmentUserList", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getDepartmentUserListResponse1 getDepartmentUserList(getDepartmentUserListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getGroupList", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getGroupList", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getGroupListResponse1 getGroupList(getGroupListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getGroupUserList", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getGroupUserList", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getGroupUserListResponse1 getGroupUserList(getGroupUserListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/createUser", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/createUser", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        createUserResponse1 createUser(createUserRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/deleteUser", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/deleteUser", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        deleteUserResponse1 deleteUser(deleteUserRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getUserInfo", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getUserInfo", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getUserInfoResponse1 getUserInfo(getUserInfoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setUserInfo", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setUserInfo", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        setUserInfoResponse1 setUserInfo(setUserInfoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getAllQuota", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getAllQuota", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getAllQuotaResponse1 getAllQuota(getAllQuotaRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setAllQuota", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setAllQuota", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        setAllQuotaResponse1 setAllQuota(setAllQuotaRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getJobQuota", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getJobQuota", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getJobQuotaResponse1 getJobQuota(getJobQuotaRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setJobQuota", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setJobQuota", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        setJobQuotaResponse1 setJobQuota(setJobQuotaRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/resetAllQuota", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/resetAllQuota", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        resetAllQuotaResponse1 resetAllQuota(resetAllQuotaRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getNetworkSetting", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getNetworkSetting", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getNetworkSettingResponse getNetworkSetting(getNetworkSettingRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setNetworkSetting", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setNetworkSetting", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        setNetworkSettingResponse1 setNetworkSetting(setNetworkSettingRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getQuotaManagementSetting", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getQuotaManagementSetting", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getQuotaManagementSettingResponse1 getQuotaManagementSetting(getQuotaManagementSettingRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setQuotaManagementSetting", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setQuotaManagementSetting", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        setQuotaManagementSettingResponse1 setQuotaManagementSetting(setQuotaManagementSettingRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getApplicationEnvironmentSetting", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getApplicationEnvironmentSetting", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getApplicationEnvironmentSettingResponse1 getApplicationEnvironmentSetting(getApplicationEnvironmentSettingRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setApplicationEnvironmentSetting", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setApplicationEnvironmentSetting", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        setApplicationEnvironmentSettingResponse1 setApplicationEnvironmentSetting(setApplicationEnvironmentSettingRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getAllStandardSoftwareInfo", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getAllStandardSoftwareInfo", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getAllStandardSoftwareInfoResponse1 getAllStandardSoftwareInfo(getAllStandardSoftwareInfoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/OutputManagementService/getRoleNames", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/OutputManagementService/getRoleNames", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getRoleNamesResponse1 getRoleNames(getRoleNamesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getRole", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getRole", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getRoleResponse1 getRole(getRoleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setRole", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setRole", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        setRoleResponse1 setRole(setRoleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/createRole", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/createRole", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        createRoleResponse1 createRole(createRoleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/deleteRole", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/deleteRole", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        deleteRoleResponse1 deleteRole(deleteRoleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/importRoleInfoFile", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/importRoleInfoFile", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        importRoleInfoFileResponse1 importRoleInfoFile(importRoleInfoFileRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/exportRoleInfoFile", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/exportRoleInfoFile", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        exportRoleInfoFileResponse1 exportRoleInfoFile(exportRoleInfoFileRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getSecuritySetting", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getSecuritySetting", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getSecuritySettingResponse1 getSecuritySetting(getSecuritySettingRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setSecuritySetting", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setSecuritySetting", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        setSecuritySettingResponse1 setSecuritySetting(setSecuritySettingRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getAuthenticationInfo", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getAuthenticationInfo", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getAuthenticationInfoResponse1 getAuthenticationInfo(getAuthenticationInfoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/createDepartment", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/createDepartment", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        createDepartmentResponse1 createDepartment(createDepartmentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/deleteDepartment", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/deleteDepartment", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        deleteDepartmentResponse1 deleteDepartment(deleteDepartmentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getDepartmentInfo", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getDepartmentInfo", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getDepartmentInfoResponse1 getDepartmentInfo(getDepartmentInfoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setDepartmentInfo", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setDepartmentInfo", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        setDepartmentInfoResponse1 setDepartmentInfo(setDepartmentInfoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/createGroup", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/createGroup", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        createGroupResponse1 createGroup(createGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/deleteGroup", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/deleteGroup", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        deleteGroupResponse1 deleteGroup(deleteGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getGroup", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getGroup", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getGroupResponse1 getGroup(getGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setGroup", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setGroup", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        setGroupResponse1 setGroup(setGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/login", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/login", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        loginResponse1 login(loginRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/logout", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/logout", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        logoutResponse1 logout(logoutRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/keepSessionAlive", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/keepSessionAlive", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        keepSessionAliveResponse1 keepSessionAlive(keepSessionAliveRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getLog", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getLog", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getLogResponse1 getLog(getLogRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/clearAllLog", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/clearAllLog", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        clearAllLogResponse1 clearAllLog(clearAllLogRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/clearLog", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/clearLog", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        clearLogResponse1 clearLog(clearLogRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getCounter", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getCounter", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getCounterResponse1 getCounter(getCounterRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getPrintCount", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getPrintCount", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getPrintCountResponse1 getPrintCount(getPrintCountRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getScanCount", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getScanCount", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getScanCountResponse1 getScanCount(getScanCountRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getFaxTransmissionCount", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getFaxTransmissionCount", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getFaxTransmissionCountResponse1 getFaxTransmissionCount(getFaxTransmissionCountRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getFaxReceptionCount", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getFaxReceptionCount", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getFaxReceptionCountResponse1 getFaxReceptionCount(getFaxReceptionCountRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getDeviceTotal", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getDeviceTotal", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getDeviceTotalResponse1 getDeviceTotal(getDeviceTotalRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/resetAllCounters", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/resetAllCounters", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        resetAllCountersResponse1 resetAllCounters(resetAllCountersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/resetCounter", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/resetCounter", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        resetCounterResponse1 resetCounter(resetCounterRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/lockControlPanel", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/lockControlPanel", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        lockControlPanelResponse1 lockControlPanel(lockControlPanelRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/releaseControlPanel", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/releaseControlPanel", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        releaseControlPanelResponse1 releaseControlPanel(releaseControlPanelRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/lockScreen", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/lockScreen", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        lockScreenResponse1 lockScreen(lockScreenRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/releaseScreen", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/releaseScreen", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        releaseScreenResponse1 releaseScreen(releaseScreenRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/OutputManagementService/getBasicDeviceInfo", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/OutputManagementService/getBasicDeviceInfo", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getBasicDeviceInfoResponse1 getBasicDeviceInfo(getBasicDeviceInfoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/OutputManagementService/getDeviceStatus", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/OutputManagementService/getDeviceStatus", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getDeviceStatusResponse1 getDeviceStatus(getDeviceStatusRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/OutputManagementService/requestPowerControl", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/OutputManagementService/requestPowerControl", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        requestPowerControlResponse1 requestPowerControl(requestPowerControlRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/deleteAllEWBHistory", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/deleteAllEWBHistory", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        deleteAllEWBHistoryResponse1 deleteAllEWBHistory(deleteAllEWBHistoryRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getImageLog", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getImageLog", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getImageLogResponse1 getImageLog(getImageLogRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/clearAllImageLog", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/clearAllImageLog", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        clearAllImageLogResponse1 clearAllImageLog(clearAllImageLogRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/clearImageLog", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/clearImageLog", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        clearImageLogResponse1 clearImageLog(clearImageLogRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getImageLogSetting", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getImageLogSetting", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getImageLogSettingResponse1 getImageLogSetting(getImageLogSettingRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setImageLogSetting", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setImageLogSetting", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        setImageLogSettingResponse1 setImageLogSetting(setImageLogSettingRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getComponentInfo", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getComponentInfo", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getComponentInfoResponse getComponentInfo(getComponentInfoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/deleteAllUserCache", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/deleteAllUserCache", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        deleteAllUserCacheResponse1 deleteAllUserCache(deleteAllUserCacheRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/loginMDS", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/loginMDS", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        loginMDSResponse1 loginMDS(loginMDSRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/logoutMDS", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/logoutMDS", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        logoutMDSResponse1 logoutMDS(logoutMDSRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getMDSSetting", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getMDSSetting", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getMDSSettingResponse1 getMDSSetting(getMDSSettingRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setMDSSetting", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setMDSSetting", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        setMDSSettingResponse1 setMDSSetting(setMDSSettingRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getEnergySaveSetting", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getEnergySaveSetting", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getEnergySaveSettingResponse1 getEnergySaveSetting(getEnergySaveSettingRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setEnergySaveSetting", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setEnergySaveSetting", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        setEnergySaveSettingResponse1 setEnergySaveSetting(setEnergySaveSettingRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/changeEWBURL", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/changeEWBURL", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        changeEWBURLResponse1 changeEWBURL(changeEWBURLRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/selectScreen", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/selectScreen", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        selectScreenResponse1 selectScreen(selectScreenRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/chargeQuota", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/chargeQuota", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        chargeQuotaResponse1 chargeQuota(chargeQuotaRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getShutdownSetting", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getShutdownSetting", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getShutdownSettingResponse1 getShutdownSetting(getShutdownSettingRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setShutdownSetting", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setShutdownSetting", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        setShutdownSettingResponse1 setShutdownSetting(setShutdownSettingRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/subscribeLogEvent", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/subscribeLogEvent", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        subscribeLogEventResponse1 subscribeLogEvent(subscribeLogEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/renewLogEventSubscription", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/renewLogEventSubscription", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        renewLogEventSubscriptionResponse1 renewLogEventSubscription(renewLogEventSubscriptionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/unsubscribeLogEvent", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/unsubscribeLogEvent", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        unsubscribeLogEventResponse1 unsubscribeLogEvent(unsubscribeLogEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getAllLogEventSubscriptionInfo", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getAllLogEventSubscriptionInfo", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getAllLogEventSubscriptionInfoResponse getAllLogEventSubscriptionInfo(getAllLogEventSubscriptionInfoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/subscribeCredentialEvent", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/subscribeCredentialEvent", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        subscribeCredentialEventResponse1 subscribeCredentialEvent(subscribeCredentialEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/renewCredentialEventSubscription", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/renewCredentialEventSubscription", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        renewCredentialEventSubscriptionResponse1 renewCredentialEventSubscription(renewCredentialEventSubscriptionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/unsubscribeCredentialEvent", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/unsubscribeCredentialEvent", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        unsubscribeCredentialEventResponse1 unsubscribeCredentialEvent(unsubscribeCredentialEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getAllCredentialEventSubscriptionInfo", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getAllCredentialEventSubscriptionInfo", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getAllCredentialEventSubscriptionInfoResponse getAllCredentialEventSubscriptionInfo(getAllCredentialEventSubscriptionInfoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/remoteMDSSessionStart", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/remoteMDSSessionStart", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        remoteMDSSessionStartResponse1 remoteMDSSessionStart(remoteMDSSessionStartRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/importEwbErrorPage", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/importEwbErrorPage", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        importEwbErrorPageResponse1 importEwbErrorPage(importEwbErrorPageRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/importTempalte", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/importTempalte", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        importTemplateResponse1 importTemplate(importTemplateRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/exportTemplate", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/exportTemplate", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        exportTemplateResponse1 exportTemplate(exportTemplateRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getPowerConsumption", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getPowerConsumption", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getPowerConsumptionResponse1 getPowerConsumption(getPowerConsumptionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getPanelManagementSetting", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getPanelManagementSetting", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getPanelManagementSettingResponse1 getPanelManagementSetting(getPanelManagementSettingRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setPanelManagementSetting", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setPanelManagementSetting", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        setPanelManagementSettingResponse1 setPanelManagementSetting(setPanelManagementSettingRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getAllEmbeddedApplicationInfo", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getAllEmbeddedApplicationInfo", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getAllEmbeddedApplicationInfoResponse1 getAllEmbeddedApplicationInfo(getAllEmbeddedApplicationInfoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getEnableFunctions", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getEnableFunctions", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getEnableFunctionsResponse1 getEnableFunctions(getEnableFunctionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setEnableFunctions", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setEnableFunctions", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        setEnableFunctionsResponse1 setEnableFunctions(setEnableFunctionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getHomeScreenFileList", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getHomeScreenFileList", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getHomeScreenFileListResponse1 getHomeScreenFileList(getHomeScreenFileListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/importHomeScreenFile", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/importHomeScreenFile", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        importHomeScreenFileResponse1 importHomeScreenFile(importHomeScreenFileRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/exportHomeScreenFile", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/exportHomeScreenFile", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        exportHomeScreenFileResponse1 exportHomeScreenFile(exportHomeScreenFileRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/deleteHomeScreenFile", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/deleteHomeScreenFile", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        deleteHomeScreenFileResponse1 deleteHomeScreenFile(deleteHomeScreenFileRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getSharedHomeSetting", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getSharedHomeSetting", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getSharedHomeSettingResponse1 getSharedHomeSetting(getSharedHomeSettingRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setSharedHomeSetting", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setSharedHomeSetting", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        setSharedHomeSettingResponse1 setSharedHomeSetting(setSharedHomeSettingRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/importProjectCodeInfoFile", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/importProjectCodeInfoFile", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        importProjectCodeInfoFileResponse1 importProjectCodeInfoFile(importProjectCodeInfoFileRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/exportProjectCodeInfoFile", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/exportProjectCodeInfoFile", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        exportProjectCodeInfoFileResponse1 exportProjectCodeInfoFile(exportProjectCodeInfoFileRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/createProjectCodeInfo", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/createProjectCodeInfo", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        createProjectCodeInfoResponse1 createProjectCodeInfo(createProjectCodeInfoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getProjectCodeInfo", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getProjectCodeInfo", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getProjectCodeInfoResponse1 getProjectCodeInfo(getProjectCodeInfoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setProjectCodeInfo", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setProjectCodeInfo", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        setProjectCodeInfoResponse1 setProjectCodeInfo(setProjectCodeInfoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/deleteProjectCodeInfo", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/deleteProjectCodeInfo", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        deleteProjectCodeInfoResponse1 deleteProjectCodeInfo(deleteProjectCodeInfoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getHomeButton", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getHomeButton", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getHomeButtonResponse getHomeButton(getHomeButtonRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setHomeButton", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setHomeButton", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        setHomeButtonResponse1 setHomeButton(setHomeButtonRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getHomeSetting", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getHomeSetting", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getHomeSettingResponse1 getHomeSetting(getHomeSettingRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setHomeSetting", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setHomeSetting", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        setHomeSettingResponse1 setHomeSetting(setHomeSettingRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getConnectorEnvironmentSetting", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getConnectorEnvironmentSetting", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getConnectorEnvironmentSettingResponse1 getConnectorEnvironmentSetting(getConnectorEnvironmentSettingRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setConnectorEnvironmentSetting", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setConnectorEnvironmentSetting", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        setConnectorEnvironmentSettingResponse1 setConnectorEnvironmentSetting(setConnectorEnvironmentSettingRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getPrintDataConverterSetting", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/getPrintDataConverterSetting", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        getPrintDataConverterSettingResponse1 getPrintDataConverterSetting(getPrintDataConverterSettingRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setPrintDataConverterSetting", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(eBridgeServiceExceptionType), Action="http://www.solvimextec.co.jp/e-STUDIO/OutputManagementService/setPrintDataConverterSetting", Name="e-BridgeServiceException", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common/Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractApplicationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractConnectorParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractJobParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(abstractProtocolStoreParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(destinationType))]
        setPrintDataConverterSettingResponse1 setPrintDataConverterSetting(setPrintDataConverterSettingRequest request);
    }
}

namespace VelveTia.SolvimexSDK4._0._1.Proxy
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class OutputManagementServicePortTypeClient : System.ServiceModel.ClientBase<OutputManagementServicePortType>, OutputManagementServicePortType {
        
        public OutputManagementServicePortTypeClient() {
        }
        
        public OutputManagementServicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public OutputManagementServicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public OutputManagementServicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public OutputManagementServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getAllWorkflowResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getAllWorkflow(getAllWorkflowRequest request) {
            return base.Channel.getAllWorkflow(request);
        }
        
        public getAllWorkflowResponse getAllWorkflow(sessionTokenType sessionHeader, getAllWorkflow getAllWorkflow1) {
            getAllWorkflowRequest inValue = new getAllWorkflowRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getAllWorkflow = getAllWorkflow1;
            getAllWorkflowResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getAllWorkflow(inValue);
            return retVal.getAllWorkflowResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getWorkflowResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getWorkflow(getWorkflowRequest request) {
            return base.Channel.getWorkflow(request);
        }
        
        public getWorkflowResponse getWorkflow(sessionTokenType sessionHeader, getWorkflow getWorkflow1) {
            getWorkflowRequest inValue = new getWorkflowRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getWorkflow = getWorkflow1;
            getWorkflowResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getWorkflow(inValue);
            return retVal.getWorkflowResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        endWorkflowResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.endWorkflow(endWorkflowRequest request) {
            return base.Channel.endWorkflow(request);
        }
        
        public endWorkflowResponse endWorkflow(sessionTokenType sessionHeader, endWorkflow endWorkflow1) {
            endWorkflowRequest inValue = new endWorkflowRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.endWorkflow = endWorkflow1;
            endWorkflowResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).endWorkflow(inValue);
            return retVal.endWorkflowResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        suspendWorkflowResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.suspendWorkflow(suspendWorkflowRequest request) {
            return base.Channel.suspendWorkflow(request);
        }
        
        public suspendWorkflowResponse suspendWorkflow(sessionTokenType sessionHeader, suspendWorkflow suspendWorkflow1) {
            suspendWorkflowRequest inValue = new suspendWorkflowRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.suspendWorkflow = suspendWorkflow1;
            suspendWorkflowResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).suspendWorkflow(inValue);
            return retVal.suspendWorkflowResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        resumeWorkflowResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.resumeWorkflow(resumeWorkflowRequest request) {
            return base.Channel.resumeWorkflow(request);
        }
        
        public resumeWorkflowResponse resumeWorkflow(sessionTokenType sessionHeader, resumeWorkflow resumeWorkflow1) {
            resumeWorkflowRequest inValue = new resumeWorkflowRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.resumeWorkflow = resumeWorkflow1;
            resumeWorkflowResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).resumeWorkflow(inValue);
            return retVal.resumeWorkflowResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        subscribeDeviceEventResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.subscribeDeviceEvent(subscribeDeviceEventRequest request) {
            return base.Channel.subscribeDeviceEvent(request);
        }
        
        public subscribeDeviceEventResponse subscribeDeviceEvent(sessionTokenType sessionHeader, subscribeDeviceEvent subscribeDeviceEvent1) {
            subscribeDeviceEventRequest inValue = new subscribeDeviceEventRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.subscribeDeviceEvent = subscribeDeviceEvent1;
            subscribeDeviceEventResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).subscribeDeviceEvent(inValue);
            return retVal.subscribeDeviceEventResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        renewDeviceEventSubscriptionResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.renewDeviceEventSubscription(renewDeviceEventSubscriptionRequest request) {
            return base.Channel.renewDeviceEventSubscription(request);
        }
        
        public renewDeviceEventSubscriptionResponse renewDeviceEventSubscription(sessionTokenType sessionHeader, renewDeviceEventSubscription renewDeviceEventSubscription1) {
            renewDeviceEventSubscriptionRequest inValue = new renewDeviceEventSubscriptionRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.renewDeviceEventSubscription = renewDeviceEventSubscription1;
            renewDeviceEventSubscriptionResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).renewDeviceEventSubscription(inValue);
            return retVal.renewDeviceEventSubscriptionResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        unsubscribeDeviceEventResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.unsubscribeDeviceEvent(unsubscribeDeviceEventRequest request) {
            return base.Channel.unsubscribeDeviceEvent(request);
        }
        
        public unsubscribeDeviceEventResponse unsubscribeDeviceEvent(sessionTokenType sessionHeader, unsubscribeDeviceEvent unsubscribeDeviceEvent1) {
            unsubscribeDeviceEventRequest inValue = new unsubscribeDeviceEventRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.unsubscribeDeviceEvent = unsubscribeDeviceEvent1;
            unsubscribeDeviceEventResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).unsubscribeDeviceEvent(inValue);
            return retVal.unsubscribeDeviceEventResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getAllDeviceEventSubscriptionInfoResponse VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getAllDeviceEventSubscriptionInfo(getAllDeviceEventSubscriptionInfoRequest request) {
            return base.Channel.getAllDeviceEventSubscriptionInfo(request);
        }
        
        public deviceEventListSubscriptionInfoType[] getAllDeviceEventSubscriptionInfo(sessionTokenType sessionHeader, getAllDeviceEventSubscriptionInfo getAllDeviceEventSubscriptionInfo1) {
            getAllDeviceEventSubscriptionInfoRequest inValue = new getAllDeviceEventSubscriptionInfoRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getAllDeviceEventSubscriptionInfo = getAllDeviceEventSubscriptionInfo1;
            getAllDeviceEventSubscriptionInfoResponse retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getAllDeviceEventSubscriptionInfo(inValue);
            return retVal.getAllDeviceEventSubscriptionInfoResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        subscribeUserEventResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.subscribeUserEvent(subscribeUserEventRequest request) {
            return base.Channel.subscribeUserEvent(request);
        }
        
        public subscribeUserEventResponse subscribeUserEvent(sessionTokenType sessionHeader, subscribeUserEvent subscribeUserEvent1) {
            subscribeUserEventRequest inValue = new subscribeUserEventRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.subscribeUserEvent = subscribeUserEvent1;
            subscribeUserEventResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).subscribeUserEvent(inValue);
            return retVal.subscribeUserEventResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        renewUserEventSubscriptionResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.renewUserEventSubscription(renewUserEventSubscriptionRequest request) {
            return base.Channel.renewUserEventSubscription(request);
        }
        
        public renewUserEventSubscriptionResponse renewUserEventSubscription(sessionTokenType sessionHeader, renewUserEventSubscription renewUserEventSubscription1) {
            renewUserEventSubscriptionRequest inValue = new renewUserEventSubscriptionRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.renewUserEventSubscription = renewUserEventSubscription1;
            renewUserEventSubscriptionResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).renewUserEventSubscription(inValue);
            return retVal.renewUserEventSubscriptionResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        unsubscribeUserEventResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.unsubscribeUserEvent(unsubscribeUserEventRequest request) {
            return base.Channel.unsubscribeUserEvent(request);
        }
        
        public unsubscribeUserEventResponse unsubscribeUserEvent(sessionTokenType sessionHeader, unsubscribeUserEvent unsubscribeUserEvent1) {
            unsubscribeUserEventRequest inValue = new unsubscribeUserEventRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.unsubscribeUserEvent = unsubscribeUserEvent1;
            unsubscribeUserEventResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).unsubscribeUserEvent(inValue);
            return retVal.unsubscribeUserEventResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getAllUserEventSubscriptionInfoResponse VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getAllUserEventSubscriptionInfo(getAllUserEventSubscriptionInfoRequest request) {
            return base.Channel.getAllUserEventSubscriptionInfo(request);
        }
        
        public userEventListSubscriptionInfoType[] getAllUserEventSubscriptionInfo(sessionTokenType sessionHeader, getAllUserEventSubscriptionInfo getAllUserEventSubscriptionInfo1) {
            getAllUserEventSubscriptionInfoRequest inValue = new getAllUserEventSubscriptionInfoRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getAllUserEventSubscriptionInfo = getAllUserEventSubscriptionInfo1;
            getAllUserEventSubscriptionInfoResponse retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getAllUserEventSubscriptionInfo(inValue);
            return retVal.getAllUserEventSubscriptionInfoResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        subscribeWorkflowEventResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.subscribeWorkflowEvent(subscribeWorkflowEventRequest request) {
            return base.Channel.subscribeWorkflowEvent(request);
        }
        
        public subscribeWorkflowEventResponse subscribeWorkflowEvent(sessionTokenType sessionHeader, subscribeWorkflowEvent subscribeWorkflowEvent1) {
            subscribeWorkflowEventRequest inValue = new subscribeWorkflowEventRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.subscribeWorkflowEvent = subscribeWorkflowEvent1;
            subscribeWorkflowEventResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).subscribeWorkflowEvent(inValue);
            return retVal.subscribeWorkflowEventResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        renewWorkflowEventSubscriptionResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.renewWorkflowEventSubscription(renewWorkflowEventSubscriptionRequest request) {
            return base.Channel.renewWorkflowEventSubscription(request);
        }
        
        public renewWorkflowEventSubscriptionResponse renewWorkflowEventSubscription(sessionTokenType sessionHeader, renewWorkflowEventSubscription renewWorkflowEventSubscription1) {
            renewWorkflowEventSubscriptionRequest inValue = new renewWorkflowEventSubscriptionRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.renewWorkflowEventSubscription = renewWorkflowEventSubscription1;
            renewWorkflowEventSubscriptionResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).renewWorkflowEventSubscription(inValue);
            return retVal.renewWorkflowEventSubscriptionResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        unsubscribeWorkflowEventResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.unsubscribeWorkflowEvent(unsubscribeWorkflowEventRequest request) {
            return base.Channel.unsubscribeWorkflowEvent(request);
        }
        
        public unsubscribeWorkflowEventResponse unsubscribeWorkflowEvent(sessionTokenType sessionHeader, unsubscribeWorkflowEvent unsubscribeWorkflowEvent1) {
            unsubscribeWorkflowEventRequest inValue = new unsubscribeWorkflowEventRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.unsubscribeWorkflowEvent = unsubscribeWorkflowEvent1;
            unsubscribeWorkflowEventResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).unsubscribeWorkflowEvent(inValue);
            return retVal.unsubscribeWorkflowEventResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getAllWorkflowEventSubscriptionInfoResponse VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getAllWorkflowEventSubscriptionInfo(getAllWorkflowEventSubscriptionInfoRequest request) {
            return base.Channel.getAllWorkflowEventSubscriptionInfo(request);
        }
        
        public workflowEventListSubscriptionInfoType[] getAllWorkflowEventSubscriptionInfo(sessionTokenType sessionHeader, getAllWorkflowEventSubscriptionInfo getAllWorkflowEventSubscriptionInfo1) {
            getAllWorkflowEventSubscriptionInfoRequest inValue = new getAllWorkflowEventSubscriptionInfoRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getAllWorkflowEventSubscriptionInfo = getAllWorkflowEventSubscriptionInfo1;
            getAllWorkflowEventSubscriptionInfoResponse retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getAllWorkflowEventSubscriptionInfo(inValue);
            return retVal.getAllWorkflowEventSubscriptionInfoResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getUserListResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getUserList(getUserListRequest request) {
            return base.Channel.getUserList(request);
        }
        
        public getUserListResponse getUserList(sessionTokenType sessionHeader, getUserList getUserList1) {
            getUserListRequest inValue = new getUserListRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getUserList = getUserList1;
            getUserListResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getUserList(inValue);
            return retVal.getUserListResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getDepartmentListResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getDepartmentList(getDepartmentListRequest request) {
            return base.Channel.getDepartmentList(request);
        }
        
        public getDepartmentListResponse getDepartmentList(sessionTokenType sessionHeader, getDepartmentList getDepartmentList1) {
            getDepartmentListRequest inValue = new getDepartmentListRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getDepartmentList = getDepartmentList1;
            getDepartmentListResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getDepartmentList(inValue);
            return retVal.getDepartmentListResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getDepartmentUserListResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getDepartmentUserList(getDepartmentUserListRequest request) {
            return base.Channel.getDepartmentUserList(request);
        }
        
        public getDepartmentUserListResponse getDepartmentUserList(sessionTokenType sessionHeader, getDepartmentUserList getDepartmentUserList1) {
            getDepartmentUserListRequest inValue = new getDepartmentUserListRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getDepartmentUserList = getDepartmentUserList1;
            getDepartmentUserListResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getDepartmentUserList(inValue);
            return retVal.getDepartmentUserListResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getGroupListResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getGroupList(getGroupListRequest request) {
            return base.Channel.getGroupList(request);
        }
        
        public getGroupListResponse getGroupList(sessionTokenType sessionHeader, getGroupList getGroupList1) {
            getGroupListRequest inValue = new getGroupListRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getGroupList = getGroupList1;
            getGroupListResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getGroupList(inValue);
            return retVal.getGroupListResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getGroupUserListResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getGroupUserList(getGroupUserListRequest request) {
            return base.Channel.getGroupUserList(request);
        }
        
        public getGroupUserListResponse getGroupUserList(sessionTokenType sessionHeader, getGroupUserList getGroupUserList1) {
            getGroupUserListRequest inValue = new getGroupUserListRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getGroupUserList = getGroupUserList1;
            getGroupUserListResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getGroupUserList(inValue);
            return retVal.getGroupUserListResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        createUserResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.createUser(createUserRequest request) {
            return base.Channel.createUser(request);
        }
        
        public createUserResponse createUser(sessionTokenType sessionHeader, createUser createUser1) {
            createUserRequest inValue = new createUserRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.createUser = createUser1;
            createUserResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).createUser(inValue);
            return retVal.createUserResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteUserResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.deleteUser(deleteUserRequest request) {
            return base.Channel.deleteUser(request);
        }
        
        public deleteUserResponse deleteUser(sessionTokenType sessionHeader, deleteUser deleteUser1) {
            deleteUserRequest inValue = new deleteUserRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.deleteUser = deleteUser1;
            deleteUserResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).deleteUser(inValue);
            return retVal.deleteUserResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getUserInfoResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getUserInfo(getUserInfoRequest request) {
            return base.Channel.getUserInfo(request);
        }
        
        public getUserInfoResponse getUserInfo(sessionTokenType sessionHeader, string[] getUserInfo1) {
            getUserInfoRequest inValue = new getUserInfoRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getUserInfo = getUserInfo1;
            getUserInfoResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getUserInfo(inValue);
            return retVal.getUserInfoResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setUserInfoResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.setUserInfo(setUserInfoRequest request) {
            return base.Channel.setUserInfo(request);
        }
        
        public setUserInfoResponse setUserInfo(sessionTokenType sessionHeader, setUserInfo setUserInfo1) {
            setUserInfoRequest inValue = new setUserInfoRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.setUserInfo = setUserInfo1;
            setUserInfoResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).setUserInfo(inValue);
            return retVal.setUserInfoResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getAllQuotaResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getAllQuota(getAllQuotaRequest request) {
            return base.Channel.getAllQuota(request);
        }
        
        public getAllQuotaResponse getAllQuota(sessionTokenType sessionHeader, getAllQuota getAllQuota1) {
            getAllQuotaRequest inValue = new getAllQuotaRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getAllQuota = getAllQuota1;
            getAllQuotaResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getAllQuota(inValue);
            return retVal.getAllQuotaResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setAllQuotaResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.setAllQuota(setAllQuotaRequest request) {
            return base.Channel.setAllQuota(request);
        }
        
        public setAllQuotaResponse setAllQuota(sessionTokenType sessionHeader, setAllQuota setAllQuota1) {
            setAllQuotaRequest inValue = new setAllQuotaRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.setAllQuota = setAllQuota1;
            setAllQuotaResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).setAllQuota(inValue);
            return retVal.setAllQuotaResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getJobQuotaResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getJobQuota(getJobQuotaRequest request) {
            return base.Channel.getJobQuota(request);
        }
        
        public getJobQuotaResponse getJobQuota(sessionTokenType sessionHeader, getJobQuota getJobQuota1) {
            getJobQuotaRequest inValue = new getJobQuotaRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getJobQuota = getJobQuota1;
            getJobQuotaResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getJobQuota(inValue);
            return retVal.getJobQuotaResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setJobQuotaResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.setJobQuota(setJobQuotaRequest request) {
            return base.Channel.setJobQuota(request);
        }
        
        public setJobQuotaResponse setJobQuota(sessionTokenType sessionHeader, setJobQuota setJobQuota1) {
            setJobQuotaRequest inValue = new setJobQuotaRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.setJobQuota = setJobQuota1;
            setJobQuotaResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).setJobQuota(inValue);
            return retVal.setJobQuotaResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        resetAllQuotaResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.resetAllQuota(resetAllQuotaRequest request) {
            return base.Channel.resetAllQuota(request);
        }
        
        public resetAllQuotaResponse resetAllQuota(sessionTokenType sessionHeader, resetAllQuota resetAllQuota1) {
            resetAllQuotaRequest inValue = new resetAllQuotaRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.resetAllQuota = resetAllQuota1;
            resetAllQuotaResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).resetAllQuota(inValue);
            return retVal.resetAllQuotaResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getNetworkSettingResponse VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getNetworkSetting(getNetworkSettingRequest request) {
            return base.Channel.getNetworkSetting(request);
        }
        
        public abstractNetworkSettingType[] getNetworkSetting(sessionTokenType sessionHeader, getNetworkSetting getNetworkSetting1) {
            getNetworkSettingRequest inValue = new getNetworkSettingRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getNetworkSetting = getNetworkSetting1;
            getNetworkSettingResponse retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getNetworkSetting(inValue);
            return retVal.getNetworkSettingResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setNetworkSettingResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.setNetworkSetting(setNetworkSettingRequest request) {
            return base.Channel.setNetworkSetting(request);
        }
        
        public setNetworkSettingResponse setNetworkSetting(sessionTokenType sessionHeader, abstractNetworkSettingType[] setNetworkSetting1) {
            setNetworkSettingRequest inValue = new setNetworkSettingRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.setNetworkSetting = setNetworkSetting1;
            setNetworkSettingResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).setNetworkSetting(inValue);
            return retVal.setNetworkSettingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getQuotaManagementSettingResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getQuotaManagementSetting(getQuotaManagementSettingRequest request) {
            return base.Channel.getQuotaManagementSetting(request);
        }
        
        public getQuotaManagementSettingResponse getQuotaManagementSetting(sessionTokenType sessionHeader, getQuotaManagementSetting getQuotaManagementSetting1) {
            getQuotaManagementSettingRequest inValue = new getQuotaManagementSettingRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getQuotaManagementSetting = getQuotaManagementSetting1;
            getQuotaManagementSettingResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getQuotaManagementSetting(inValue);
            return retVal.getQuotaManagementSettingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setQuotaManagementSettingResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.setQuotaManagementSetting(setQuotaManagementSettingRequest request) {
            return base.Channel.setQuotaManagementSetting(request);
        }
        
        public setQuotaManagementSettingResponse setQuotaManagementSetting(sessionTokenType sessionHeader, setQuotaManagementSetting setQuotaManagementSetting1) {
            setQuotaManagementSettingRequest inValue = new setQuotaManagementSettingRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.setQuotaManagementSetting = setQuotaManagementSetting1;
            setQuotaManagementSettingResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).setQuotaManagementSetting(inValue);
            return retVal.setQuotaManagementSettingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getApplicationEnvironmentSettingResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getApplicationEnvironmentSetting(getApplicationEnvironmentSettingRequest request) {
            return base.Channel.getApplicationEnvironmentSetting(request);
        }
        
        public getApplicationEnvironmentSettingResponse getApplicationEnvironmentSetting(sessionTokenType sessionHeader, getApplicationEnvironmentSetting getApplicationEnvironmentSetting1) {
            getApplicationEnvironmentSettingRequest inValue = new getApplicationEnvironmentSettingRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getApplicationEnvironmentSetting = getApplicationEnvironmentSetting1;
            getApplicationEnvironmentSettingResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getApplicationEnvironmentSetting(inValue);
            return retVal.getApplicationEnvironmentSettingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setApplicationEnvironmentSettingResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.setApplicationEnvironmentSetting(setApplicationEnvironmentSettingRequest request) {
            return base.Channel.setApplicationEnvironmentSetting(request);
        }
        
        public setApplicationEnvironmentSettingResponse setApplicationEnvironmentSetting(sessionTokenType sessionHeader, setApplicationEnvironmentSetting setApplicationEnvironmentSetting1) {
            setApplicationEnvironmentSettingRequest inValue = new setApplicationEnvironmentSettingRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.setApplicationEnvironmentSetting = setApplicationEnvironmentSetting1;
            setApplicationEnvironmentSettingResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).setApplicationEnvironmentSetting(inValue);
            return retVal.setApplicationEnvironmentSettingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getAllStandardSoftwareInfoResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getAllStandardSoftwareInfo(getAllStandardSoftwareInfoRequest request) {
            return base.Channel.getAllStandardSoftwareInfo(request);
        }
        
        public getAllStandardSoftwareInfoResponse getAllStandardSoftwareInfo(sessionTokenType sessionHeader, getAllStandardSoftwareInfo getAllStandardSoftwareInfo1) {
            getAllStandardSoftwareInfoRequest inValue = new getAllStandardSoftwareInfoRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getAllStandardSoftwareInfo = getAllStandardSoftwareInfo1;
            getAllStandardSoftwareInfoResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getAllStandardSoftwareInfo(inValue);
            return retVal.getAllStandardSoftwareInfoResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getRoleNamesResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getRoleNames(getRoleNamesRequest request) {
            return base.Channel.getRoleNames(request);
        }
        
        public getRoleNamesResponse getRoleNames(sessionTokenType sessionHeader, getRoleNames getRoleNames1) {
            getRoleNamesRequest inValue = new getRoleNamesRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getRoleNames = getRoleNames1;
            getRoleNamesResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getRoleNames(inValue);
            return retVal.getRoleNamesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getRoleResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getRole(getRoleRequest request) {
            return base.Channel.getRole(request);
        }
        
        public getRoleResponse getRole(sessionTokenType sessionHeader, getRole getRole1) {
            getRoleRequest inValue = new getRoleRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getRole = getRole1;
            getRoleResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getRole(inValue);
            return retVal.getRoleResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setRoleResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.setRole(setRoleRequest request) {
            return base.Channel.setRole(request);
        }
        
        public setRoleResponse setRole(sessionTokenType sessionHeader, setRole setRole1) {
            setRoleRequest inValue = new setRoleRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.setRole = setRole1;
            setRoleResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).setRole(inValue);
            return retVal.setRoleResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        createRoleResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.createRole(createRoleRequest request) {
            return base.Channel.createRole(request);
        }
        
        public createRoleResponse createRole(sessionTokenType sessionHeader, createRole createRole1) {
            createRoleRequest inValue = new createRoleRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.createRole = createRole1;
            createRoleResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).createRole(inValue);
            return retVal.createRoleResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteRoleResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.deleteRole(deleteRoleRequest request) {
            return base.Channel.deleteRole(request);
        }
        
        public deleteRoleResponse deleteRole(sessionTokenType sessionHeader, deleteRole deleteRole1) {
            deleteRoleRequest inValue = new deleteRoleRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.deleteRole = deleteRole1;
            deleteRoleResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).deleteRole(inValue);
            return retVal.deleteRoleResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        importRoleInfoFileResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.importRoleInfoFile(importRoleInfoFileRequest request) {
            return base.Channel.importRoleInfoFile(request);
        }
        
        public importRoleInfoFileResponse importRoleInfoFile(sessionTokenType sessionHeader, importRoleInfoFile importRoleInfoFile1) {
            importRoleInfoFileRequest inValue = new importRoleInfoFileRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.importRoleInfoFile = importRoleInfoFile1;
            importRoleInfoFileResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).importRoleInfoFile(inValue);
            return retVal.importRoleInfoFileResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        exportRoleInfoFileResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.exportRoleInfoFile(exportRoleInfoFileRequest request) {
            return base.Channel.exportRoleInfoFile(request);
        }
        
        public exportRoleInfoFileResponse exportRoleInfoFile(sessionTokenType sessionHeader, exportRoleInfoFile exportRoleInfoFile1) {
            exportRoleInfoFileRequest inValue = new exportRoleInfoFileRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.exportRoleInfoFile = exportRoleInfoFile1;
            exportRoleInfoFileResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).exportRoleInfoFile(inValue);
            return retVal.exportRoleInfoFileResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getSecuritySettingResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getSecuritySetting(getSecuritySettingRequest request) {
            return base.Channel.getSecuritySetting(request);
        }
        
        public getSecuritySettingResponse getSecuritySetting(sessionTokenType sessionHeader, getSecuritySetting getSecuritySetting1) {
            getSecuritySettingRequest inValue = new getSecuritySettingRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getSecuritySetting = getSecuritySetting1;
            getSecuritySettingResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getSecuritySetting(inValue);
            return retVal.getSecuritySettingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setSecuritySettingResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.setSecuritySetting(setSecuritySettingRequest request) {
            return base.Channel.setSecuritySetting(request);
        }
        
        public setSecuritySettingResponse setSecuritySetting(sessionTokenType sessionHeader, setSecuritySetting setSecuritySetting1) {
            setSecuritySettingRequest inValue = new setSecuritySettingRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.setSecuritySetting = setSecuritySetting1;
            setSecuritySettingResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).setSecuritySetting(inValue);
            return retVal.setSecuritySettingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getAuthenticationInfoResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getAuthenticationInfo(getAuthenticationInfoRequest request) {
            return base.Channel.getAuthenticationInfo(request);
        }
        
        public getAuthenticationInfoResponse getAuthenticationInfo(getAuthenticationInfo getAuthenticationInfo1) {
            getAuthenticationInfoRequest inValue = new getAuthenticationInfoRequest();
            inValue.getAuthenticationInfo = getAuthenticationInfo1;
            getAuthenticationInfoResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getAuthenticationInfo(inValue);
            return retVal.getAuthenticationInfoResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        createDepartmentResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.createDepartment(createDepartmentRequest request) {
            return base.Channel.createDepartment(request);
        }
        
        public createDepartmentResponse createDepartment(sessionTokenType sessionHeader, createDepartment createDepartment1) {
            createDepartmentRequest inValue = new createDepartmentRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.createDepartment = createDepartment1;
            createDepartmentResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).createDepartment(inValue);
            return retVal.createDepartmentResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteDepartmentResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.deleteDepartment(deleteDepartmentRequest request) {
            return base.Channel.deleteDepartment(request);
        }
        
        public deleteDepartmentResponse deleteDepartment(sessionTokenType sessionHeader, deleteDepartment deleteDepartment1) {
            deleteDepartmentRequest inValue = new deleteDepartmentRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.deleteDepartment = deleteDepartment1;
            deleteDepartmentResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).deleteDepartment(inValue);
            return retVal.deleteDepartmentResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getDepartmentInfoResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getDepartmentInfo(getDepartmentInfoRequest request) {
            return base.Channel.getDepartmentInfo(request);
        }
        
        public getDepartmentInfoResponse getDepartmentInfo(sessionTokenType sessionHeader, string[] getDepartmentInfo1) {
            getDepartmentInfoRequest inValue = new getDepartmentInfoRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getDepartmentInfo = getDepartmentInfo1;
            getDepartmentInfoResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getDepartmentInfo(inValue);
            return retVal.getDepartmentInfoResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setDepartmentInfoResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.setDepartmentInfo(setDepartmentInfoRequest request) {
            return base.Channel.setDepartmentInfo(request);
        }
        
        public setDepartmentInfoResponse setDepartmentInfo(sessionTokenType sessionHeader, setDepartmentInfo setDepartmentInfo1) {
            setDepartmentInfoRequest inValue = new setDepartmentInfoRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.setDepartmentInfo = setDepartmentInfo1;
            setDepartmentInfoResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).setDepartmentInfo(inValue);
            return retVal.setDepartmentInfoResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        createGroupResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.createGroup(createGroupRequest request) {
            return base.Channel.createGroup(request);
        }
        
        public createGroupResponse createGroup(sessionTokenType sessionHeader, createGroup createGroup1) {
            createGroupRequest inValue = new createGroupRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.createGroup = createGroup1;
            createGroupResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).createGroup(inValue);
            return retVal.createGroupResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteGroupResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.deleteGroup(deleteGroupRequest request) {
            return base.Channel.deleteGroup(request);
        }
        
        public deleteGroupResponse deleteGroup(sessionTokenType sessionHeader, deleteGroup deleteGroup1) {
            deleteGroupRequest inValue = new deleteGroupRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.deleteGroup = deleteGroup1;
            deleteGroupResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).deleteGroup(inValue);
            return retVal.deleteGroupResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getGroupResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getGroup(getGroupRequest request) {
            return base.Channel.getGroup(request);
        }
        
        public getGroupResponse getGroup(sessionTokenType sessionHeader, getGroup getGroup1) {
            getGroupRequest inValue = new getGroupRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getGroup = getGroup1;
            getGroupResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getGroup(inValue);
            return retVal.getGroupResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setGroupResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.setGroup(setGroupRequest request) {
            return base.Channel.setGroup(request);
        }
        
        public setGroupResponse setGroup(sessionTokenType sessionHeader, setGroup setGroup1) {
            setGroupRequest inValue = new setGroupRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.setGroup = setGroup1;
            setGroupResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).setGroup(inValue);
            return retVal.setGroupResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        loginResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.login(loginRequest request) {
            return base.Channel.login(request);
        }
        
        public loginResponse login(login login1) {
            loginRequest inValue = new loginRequest();
            inValue.login = login1;
            loginResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).login(inValue);
            return retVal.loginResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        logoutResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.logout(logoutRequest request) {
            return base.Channel.logout(request);
        }
        
        public logoutResponse logout(sessionTokenType sessionHeader, logout logout1) {
            logoutRequest inValue = new logoutRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.logout = logout1;
            logoutResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).logout(inValue);
            return retVal.logoutResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        keepSessionAliveResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.keepSessionAlive(keepSessionAliveRequest request) {
            return base.Channel.keepSessionAlive(request);
        }
        
        public keepSessionAliveResponse keepSessionAlive(sessionTokenType sessionHeader, keepSessionAlive keepSessionAlive1) {
            keepSessionAliveRequest inValue = new keepSessionAliveRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.keepSessionAlive = keepSessionAlive1;
            keepSessionAliveResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).keepSessionAlive(inValue);
            return retVal.keepSessionAliveResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getLogResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getLog(getLogRequest request) {
            return base.Channel.getLog(request);
        }
        
        public getLogResponse getLog(sessionTokenType sessionHeader, getLog getLog1) {
            getLogRequest inValue = new getLogRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getLog = getLog1;
            getLogResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getLog(inValue);
            return retVal.getLogResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        clearAllLogResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.clearAllLog(clearAllLogRequest request) {
            return base.Channel.clearAllLog(request);
        }
        
        public clearAllLogResponse clearAllLog(sessionTokenType sessionHeader, clearAllLog clearAllLog1) {
            clearAllLogRequest inValue = new clearAllLogRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.clearAllLog = clearAllLog1;
            clearAllLogResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).clearAllLog(inValue);
            return retVal.clearAllLogResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        clearLogResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.clearLog(clearLogRequest request) {
            return base.Channel.clearLog(request);
        }
        
        public clearLogResponse clearLog(sessionTokenType sessionHeader, clearLog clearLog1) {
            clearLogRequest inValue = new clearLogRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.clearLog = clearLog1;
            clearLogResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).clearLog(inValue);
            return retVal.clearLogResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCounterResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getCounter(getCounterRequest request) {
            return base.Channel.getCounter(request);
        }
        
        public getCounterResponse getCounter(sessionTokenType sessionHeader, getCounter getCounter1) {
            getCounterRequest inValue = new getCounterRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getCounter = getCounter1;
            getCounterResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getCounter(inValue);
            return retVal.getCounterResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getPrintCountResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getPrintCount(getPrintCountRequest request) {
            return base.Channel.getPrintCount(request);
        }
        
        public getPrintCountResponse getPrintCount(sessionTokenType sessionHeader, getPrintCount getPrintCount1) {
            getPrintCountRequest inValue = new getPrintCountRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getPrintCount = getPrintCount1;
            getPrintCountResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getPrintCount(inValue);
            return retVal.getPrintCountResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getScanCountResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getScanCount(getScanCountRequest request) {
            return base.Channel.getScanCount(request);
        }
        
        public getScanCountResponse getScanCount(sessionTokenType sessionHeader, getScanCount getScanCount1) {
            getScanCountRequest inValue = new getScanCountRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getScanCount = getScanCount1;
            getScanCountResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getScanCount(inValue);
            return retVal.getScanCountResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getFaxTransmissionCountResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getFaxTransmissionCount(getFaxTransmissionCountRequest request) {
            return base.Channel.getFaxTransmissionCount(request);
        }
        
        public getFaxTransmissionCountResponse getFaxTransmissionCount(sessionTokenType sessionHeader, getFaxTransmissionCount getFaxTransmissionCount1) {
            getFaxTransmissionCountRequest inValue = new getFaxTransmissionCountRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getFaxTransmissionCount = getFaxTransmissionCount1;
            getFaxTransmissionCountResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getFaxTransmissionCount(inValue);
            return retVal.getFaxTransmissionCountResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getFaxReceptionCountResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getFaxReceptionCount(getFaxReceptionCountRequest request) {
            return base.Channel.getFaxReceptionCount(request);
        }
        
        public getFaxReceptionCountResponse getFaxReceptionCount(sessionTokenType sessionHeader, getFaxReceptionCount getFaxReceptionCount1) {
            getFaxReceptionCountRequest inValue = new getFaxReceptionCountRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getFaxReceptionCount = getFaxReceptionCount1;
            getFaxReceptionCountResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getFaxReceptionCount(inValue);
            return retVal.getFaxReceptionCountResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getDeviceTotalResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getDeviceTotal(getDeviceTotalRequest request) {
            return base.Channel.getDeviceTotal(request);
        }
        
        public getDeviceTotalResponse getDeviceTotal(sessionTokenType sessionHeader, getDeviceTotal getDeviceTotal1) {
            getDeviceTotalRequest inValue = new getDeviceTotalRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getDeviceTotal = getDeviceTotal1;
            getDeviceTotalResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getDeviceTotal(inValue);
            return retVal.getDeviceTotalResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        resetAllCountersResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.resetAllCounters(resetAllCountersRequest request) {
            return base.Channel.resetAllCounters(request);
        }
        
        public resetAllCountersResponse resetAllCounters(sessionTokenType sessionHeader, resetAllCounters resetAllCounters1) {
            resetAllCountersRequest inValue = new resetAllCountersRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.resetAllCounters = resetAllCounters1;
            resetAllCountersResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).resetAllCounters(inValue);
            return retVal.resetAllCountersResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        resetCounterResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.resetCounter(resetCounterRequest request) {
            return base.Channel.resetCounter(request);
        }
        
        public resetCounterResponse resetCounter(sessionTokenType sessionHeader, resetCounter resetCounter1) {
            resetCounterRequest inValue = new resetCounterRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.resetCounter = resetCounter1;
            resetCounterResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).resetCounter(inValue);
            return retVal.resetCounterResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        lockControlPanelResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.lockControlPanel(lockControlPanelRequest request) {
            return base.Channel.lockControlPanel(request);
        }
        
        public lockControlPanelResponse lockControlPanel(sessionTokenType sessionHeader, lockControlPanel lockControlPanel1) {
            lockControlPanelRequest inValue = new lockControlPanelRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.lockControlPanel = lockControlPanel1;
            lockControlPanelResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).lockControlPanel(inValue);
            return retVal.lockControlPanelResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        releaseControlPanelResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.releaseControlPanel(releaseControlPanelRequest request) {
            return base.Channel.releaseControlPanel(request);
        }
        
        public releaseControlPanelResponse releaseControlPanel(sessionTokenType sessionHeader, releaseControlPanel releaseControlPanel1) {
            releaseControlPanelRequest inValue = new releaseControlPanelRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.releaseControlPanel = releaseControlPanel1;
            releaseControlPanelResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).releaseControlPanel(inValue);
            return retVal.releaseControlPanelResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        lockScreenResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.lockScreen(lockScreenRequest request) {
            return base.Channel.lockScreen(request);
        }
        
        public lockScreenResponse lockScreen(sessionTokenType sessionHeader, lockScreen lockScreen1) {
            lockScreenRequest inValue = new lockScreenRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.lockScreen = lockScreen1;
            lockScreenResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).lockScreen(inValue);
            return retVal.lockScreenResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        releaseScreenResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.releaseScreen(releaseScreenRequest request) {
            return base.Channel.releaseScreen(request);
        }
        
        public releaseScreenResponse releaseScreen(sessionTokenType sessionHeader, releaseScreen releaseScreen1) {
            releaseScreenRequest inValue = new releaseScreenRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.releaseScreen = releaseScreen1;
            releaseScreenResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).releaseScreen(inValue);
            return retVal.releaseScreenResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getBasicDeviceInfoResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getBasicDeviceInfo(getBasicDeviceInfoRequest request) {
            return base.Channel.getBasicDeviceInfo(request);
        }
        
        public getBasicDeviceInfoResponse getBasicDeviceInfo(sessionTokenType sessionHeader, getBasicDeviceInfo getBasicDeviceInfo1) {
            getBasicDeviceInfoRequest inValue = new getBasicDeviceInfoRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getBasicDeviceInfo = getBasicDeviceInfo1;
            getBasicDeviceInfoResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getBasicDeviceInfo(inValue);
            return retVal.getBasicDeviceInfoResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getDeviceStatusResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getDeviceStatus(getDeviceStatusRequest request) {
            return base.Channel.getDeviceStatus(request);
        }
        
        public getDeviceStatusResponse getDeviceStatus(sessionTokenType sessionHeader, getDeviceStatus getDeviceStatus1) {
            getDeviceStatusRequest inValue = new getDeviceStatusRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getDeviceStatus = getDeviceStatus1;
            getDeviceStatusResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getDeviceStatus(inValue);
            return retVal.getDeviceStatusResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        requestPowerControlResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.requestPowerControl(requestPowerControlRequest request) {
            return base.Channel.requestPowerControl(request);
        }
        
        public requestPowerControlResponse requestPowerControl(sessionTokenType sessionHeader, requestPowerControl requestPowerControl1) {
            requestPowerControlRequest inValue = new requestPowerControlRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.requestPowerControl = requestPowerControl1;
            requestPowerControlResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).requestPowerControl(inValue);
            return retVal.requestPowerControlResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteAllEWBHistoryResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.deleteAllEWBHistory(deleteAllEWBHistoryRequest request) {
            return base.Channel.deleteAllEWBHistory(request);
        }
        
        public deleteAllEWBHistoryResponse deleteAllEWBHistory(sessionTokenType sessionHeader, deleteAllEWBHistory deleteAllEWBHistory1) {
            deleteAllEWBHistoryRequest inValue = new deleteAllEWBHistoryRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.deleteAllEWBHistory = deleteAllEWBHistory1;
            deleteAllEWBHistoryResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).deleteAllEWBHistory(inValue);
            return retVal.deleteAllEWBHistoryResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getImageLogResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getImageLog(getImageLogRequest request) {
            return base.Channel.getImageLog(request);
        }
        
        public getImageLogResponse getImageLog(sessionTokenType sessionHeader, getImageLog getImageLog1) {
            getImageLogRequest inValue = new getImageLogRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getImageLog = getImageLog1;
            getImageLogResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getImageLog(inValue);
            return retVal.getImageLogResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        clearAllImageLogResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.clearAllImageLog(clearAllImageLogRequest request) {
            return base.Channel.clearAllImageLog(request);
        }
        
        public clearAllImageLogResponse clearAllImageLog(sessionTokenType sessionHeader, clearAllImageLog clearAllImageLog1) {
            clearAllImageLogRequest inValue = new clearAllImageLogRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.clearAllImageLog = clearAllImageLog1;
            clearAllImageLogResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).clearAllImageLog(inValue);
            return retVal.clearAllImageLogResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        clearImageLogResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.clearImageLog(clearImageLogRequest request) {
            return base.Channel.clearImageLog(request);
        }
        
        public clearImageLogResponse clearImageLog(sessionTokenType sessionHeader, clearImageLog clearImageLog1) {
            clearImageLogRequest inValue = new clearImageLogRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.clearImageLog = clearImageLog1;
            clearImageLogResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).clearImageLog(inValue);
            return retVal.clearImageLogResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getImageLogSettingResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getImageLogSetting(getImageLogSettingRequest request) {
            return base.Channel.getImageLogSetting(request);
        }
        
        public getImageLogSettingResponse getImageLogSetting(sessionTokenType sessionHeader, getImageLogSetting getImageLogSetting1) {
            getImageLogSettingRequest inValue = new getImageLogSettingRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getImageLogSetting = getImageLogSetting1;
            getImageLogSettingResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getImageLogSetting(inValue);
            return retVal.getImageLogSettingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setImageLogSettingResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.setImageLogSetting(setImageLogSettingRequest request) {
            return base.Channel.setImageLogSetting(request);
        }
        
        public setImageLogSettingResponse setImageLogSetting(sessionTokenType sessionHeader, setImageLogSetting setImageLogSetting1) {
            setImageLogSettingRequest inValue = new setImageLogSettingRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.setImageLogSetting = setImageLogSetting1;
            setImageLogSettingResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).setImageLogSetting(inValue);
            return retVal.setImageLogSettingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getComponentInfoResponse VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getComponentInfo(getComponentInfoRequest request) {
            return base.Channel.getComponentInfo(request);
        }
        
        public abstractComponentType[] getComponentInfo(sessionTokenType sessionHeader, getComponentInfo getComponentInfo1) {
            getComponentInfoRequest inValue = new getComponentInfoRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getComponentInfo = getComponentInfo1;
            getComponentInfoResponse retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getComponentInfo(inValue);
            return retVal.getComponentInfoResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteAllUserCacheResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.deleteAllUserCache(deleteAllUserCacheRequest request) {
            return base.Channel.deleteAllUserCache(request);
        }
        
        public deleteAllUserCacheResponse deleteAllUserCache(sessionTokenType sessionHeader, deleteAllUserCache deleteAllUserCache1) {
            deleteAllUserCacheRequest inValue = new deleteAllUserCacheRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.deleteAllUserCache = deleteAllUserCache1;
            deleteAllUserCacheResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).deleteAllUserCache(inValue);
            return retVal.deleteAllUserCacheResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        loginMDSResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.loginMDS(loginMDSRequest request) {
            return base.Channel.loginMDS(request);
        }
        
        public loginMDSResponse loginMDS(loginMDS loginMDS1) {
            loginMDSRequest inValue = new loginMDSRequest();
            inValue.loginMDS = loginMDS1;
            loginMDSResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).loginMDS(inValue);
            return retVal.loginMDSResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        logoutMDSResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.logoutMDS(logoutMDSRequest request) {
            return base.Channel.logoutMDS(request);
        }
        
        public logoutMDSResponse logoutMDS(logoutMDS logoutMDS1) {
            logoutMDSRequest inValue = new logoutMDSRequest();
            inValue.logoutMDS = logoutMDS1;
            logoutMDSResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).logoutMDS(inValue);
            return retVal.logoutMDSResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getMDSSettingResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getMDSSetting(getMDSSettingRequest request) {
            return base.Channel.getMDSSetting(request);
        }
        
        public getMDSSettingResponse getMDSSetting(sessionTokenType sessionHeader, getMDSSetting getMDSSetting1) {
            getMDSSettingRequest inValue = new getMDSSettingRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getMDSSetting = getMDSSetting1;
            getMDSSettingResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getMDSSetting(inValue);
            return retVal.getMDSSettingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setMDSSettingResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.setMDSSetting(setMDSSettingRequest request) {
            return base.Channel.setMDSSetting(request);
        }
        
        public setMDSSettingResponse setMDSSetting(sessionTokenType sessionHeader, setMDSSetting setMDSSetting1) {
            setMDSSettingRequest inValue = new setMDSSettingRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.setMDSSetting = setMDSSetting1;
            setMDSSettingResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).setMDSSetting(inValue);
            return retVal.setMDSSettingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getEnergySaveSettingResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getEnergySaveSetting(getEnergySaveSettingRequest request) {
            return base.Channel.getEnergySaveSetting(request);
        }
        
        public getEnergySaveSettingResponse getEnergySaveSetting(sessionTokenType sessionHeader, getEnergySaveSetting getEnergySaveSetting1) {
            getEnergySaveSettingRequest inValue = new getEnergySaveSettingRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getEnergySaveSetting = getEnergySaveSetting1;
            getEnergySaveSettingResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getEnergySaveSetting(inValue);
            return retVal.getEnergySaveSettingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setEnergySaveSettingResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.setEnergySaveSetting(setEnergySaveSettingRequest request) {
            return base.Channel.setEnergySaveSetting(request);
        }
        
        public setEnergySaveSettingResponse setEnergySaveSetting(sessionTokenType sessionHeader, setEnergySaveSetting setEnergySaveSetting1) {
            setEnergySaveSettingRequest inValue = new setEnergySaveSettingRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.setEnergySaveSetting = setEnergySaveSetting1;
            setEnergySaveSettingResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).setEnergySaveSetting(inValue);
            return retVal.setEnergySaveSettingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        changeEWBURLResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.changeEWBURL(changeEWBURLRequest request) {
            return base.Channel.changeEWBURL(request);
        }
        
        public changeEWBURLResponse changeEWBURL(sessionTokenType sessionHeader, changeEWBURL changeEWBURL1) {
            changeEWBURLRequest inValue = new changeEWBURLRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.changeEWBURL = changeEWBURL1;
            changeEWBURLResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).changeEWBURL(inValue);
            return retVal.changeEWBURLResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        selectScreenResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.selectScreen(selectScreenRequest request) {
            return base.Channel.selectScreen(request);
        }
        
        public selectScreenResponse selectScreen(sessionTokenType sessionHeader, selectScreen selectScreen1) {
            selectScreenRequest inValue = new selectScreenRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.selectScreen = selectScreen1;
            selectScreenResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).selectScreen(inValue);
            return retVal.selectScreenResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        chargeQuotaResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.chargeQuota(chargeQuotaRequest request) {
            return base.Channel.chargeQuota(request);
        }
        
        public chargeQuotaResponse chargeQuota(sessionTokenType sessionHeader, chargeQuota chargeQuota1) {
            chargeQuotaRequest inValue = new chargeQuotaRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.chargeQuota = chargeQuota1;
            chargeQuotaResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).chargeQuota(inValue);
            return retVal.chargeQuotaResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getShutdownSettingResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getShutdownSetting(getShutdownSettingRequest request) {
            return base.Channel.getShutdownSetting(request);
        }
        
        public getShutdownSettingResponse getShutdownSetting(sessionTokenType sessionHeader, getShutdownSetting getShutdownSetting1) {
            getShutdownSettingRequest inValue = new getShutdownSettingRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getShutdownSetting = getShutdownSetting1;
            getShutdownSettingResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getShutdownSetting(inValue);
            return retVal.getShutdownSettingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setShutdownSettingResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.setShutdownSetting(setShutdownSettingRequest request) {
            return base.Channel.setShutdownSetting(request);
        }
        
        public setShutdownSettingResponse setShutdownSetting(sessionTokenType sessionHeader, setShutdownSetting setShutdownSetting1) {
            setShutdownSettingRequest inValue = new setShutdownSettingRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.setShutdownSetting = setShutdownSetting1;
            setShutdownSettingResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).setShutdownSetting(inValue);
            return retVal.setShutdownSettingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        subscribeLogEventResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.subscribeLogEvent(subscribeLogEventRequest request) {
            return base.Channel.subscribeLogEvent(request);
        }
        
        public subscribeLogEventResponse subscribeLogEvent(sessionTokenType sessionHeader, subscribeLogEvent subscribeLogEvent1) {
            subscribeLogEventRequest inValue = new subscribeLogEventRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.subscribeLogEvent = subscribeLogEvent1;
            subscribeLogEventResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).subscribeLogEvent(inValue);
            return retVal.subscribeLogEventResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        renewLogEventSubscriptionResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.renewLogEventSubscription(renewLogEventSubscriptionRequest request) {
            return base.Channel.renewLogEventSubscription(request);
        }
        
        public renewLogEventSubscriptionResponse renewLogEventSubscription(sessionTokenType sessionHeader, renewLogEventSubscription renewLogEventSubscription1) {
            renewLogEventSubscriptionRequest inValue = new renewLogEventSubscriptionRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.renewLogEventSubscription = renewLogEventSubscription1;
            renewLogEventSubscriptionResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).renewLogEventSubscription(inValue);
            return retVal.renewLogEventSubscriptionResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        unsubscribeLogEventResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.unsubscribeLogEvent(unsubscribeLogEventRequest request) {
            return base.Channel.unsubscribeLogEvent(request);
        }
        
        public unsubscribeLogEventResponse unsubscribeLogEvent(sessionTokenType sessionHeader, unsubscribeLogEvent unsubscribeLogEvent1) {
            unsubscribeLogEventRequest inValue = new unsubscribeLogEventRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.unsubscribeLogEvent = unsubscribeLogEvent1;
            unsubscribeLogEventResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).unsubscribeLogEvent(inValue);
            return retVal.unsubscribeLogEventResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getAllLogEventSubscriptionInfoResponse VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getAllLogEventSubscriptionInfo(getAllLogEventSubscriptionInfoRequest request) {
            return base.Channel.getAllLogEventSubscriptionInfo(request);
        }
        
        public logEventListSubscriptionInfoType[] getAllLogEventSubscriptionInfo(sessionTokenType sessionHeader, getAllLogEventSubscriptionInfo getAllLogEventSubscriptionInfo1) {
            getAllLogEventSubscriptionInfoRequest inValue = new getAllLogEventSubscriptionInfoRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getAllLogEventSubscriptionInfo = getAllLogEventSubscriptionInfo1;
            getAllLogEventSubscriptionInfoResponse retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getAllLogEventSubscriptionInfo(inValue);
            return retVal.getAllLogEventSubscriptionInfoResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        subscribeCredentialEventResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.subscribeCredentialEvent(subscribeCredentialEventRequest request) {
            return base.Channel.subscribeCredentialEvent(request);
        }
        
        public subscribeCredentialEventResponse subscribeCredentialEvent(sessionTokenType sessionHeader, subscribeCredentialEvent subscribeCredentialEvent1) {
            subscribeCredentialEventRequest inValue = new subscribeCredentialEventRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.subscribeCredentialEvent = subscribeCredentialEvent1;
            subscribeCredentialEventResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).subscribeCredentialEvent(inValue);
            return retVal.subscribeCredentialEventResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        renewCredentialEventSubscriptionResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.renewCredentialEventSubscription(renewCredentialEventSubscriptionRequest request) {
            return base.Channel.renewCredentialEventSubscription(request);
        }
        
        public renewCredentialEventSubscriptionResponse renewCredentialEventSubscription(sessionTokenType sessionHeader, renewCredentialEventSubscription renewCredentialEventSubscription1) {
            renewCredentialEventSubscriptionRequest inValue = new renewCredentialEventSubscriptionRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.renewCredentialEventSubscription = renewCredentialEventSubscription1;
            renewCredentialEventSubscriptionResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).renewCredentialEventSubscription(inValue);
            return retVal.renewCredentialEventSubscriptionResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        unsubscribeCredentialEventResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.unsubscribeCredentialEvent(unsubscribeCredentialEventRequest request) {
            return base.Channel.unsubscribeCredentialEvent(request);
        }
        
        public unsubscribeCredentialEventResponse unsubscribeCredentialEvent(sessionTokenType sessionHeader, unsubscribeCredentialEvent unsubscribeCredentialEvent1) {
            unsubscribeCredentialEventRequest inValue = new unsubscribeCredentialEventRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.unsubscribeCredentialEvent = unsubscribeCredentialEvent1;
            unsubscribeCredentialEventResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).unsubscribeCredentialEvent(inValue);
            return retVal.unsubscribeCredentialEventResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getAllCredentialEventSubscriptionInfoResponse VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getAllCredentialEventSubscriptionInfo(getAllCredentialEventSubscriptionInfoRequest request) {
            return base.Channel.getAllCredentialEventSubscriptionInfo(request);
        }
        
        public credentialEventListSubscriptionInfoType[] getAllCredentialEventSubscriptionInfo(sessionTokenType sessionHeader, getAllCredentialEventSubscriptionInfo getAllCredentialEventSubscriptionInfo1) {
            getAllCredentialEventSubscriptionInfoRequest inValue = new getAllCredentialEventSubscriptionInfoRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getAllCredentialEventSubscriptionInfo = getAllCredentialEventSubscriptionInfo1;
            getAllCredentialEventSubscriptionInfoResponse retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getAllCredentialEventSubscriptionInfo(inValue);
            return retVal.getAllCredentialEventSubscriptionInfoResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        remoteMDSSessionStartResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.remoteMDSSessionStart(remoteMDSSessionStartRequest request) {
            return base.Channel.remoteMDSSessionStart(request);
        }
        
        public remoteMDSSessionStartResponse remoteMDSSessionStart(sessionTokenType sessionHeader, remoteMDSSessionStart remoteMDSSessionStart1) {
            remoteMDSSessionStartRequest inValue = new remoteMDSSessionStartRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.remoteMDSSessionStart = remoteMDSSessionStart1;
            remoteMDSSessionStartResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).remoteMDSSessionStart(inValue);
            return retVal.remoteMDSSessionStartResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        importEwbErrorPageResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.importEwbErrorPage(importEwbErrorPageRequest request) {
            return base.Channel.importEwbErrorPage(request);
        }
        
        public importEwbErrorPageResponse importEwbErrorPage(sessionTokenType sessionHeader, importEwbErrorPage importEwbErrorPage1) {
            importEwbErrorPageRequest inValue = new importEwbErrorPageRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.importEwbErrorPage = importEwbErrorPage1;
            importEwbErrorPageResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).importEwbErrorPage(inValue);
            return retVal.importEwbErrorPageResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        importTemplateResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.importTemplate(importTemplateRequest request) {
            return base.Channel.importTemplate(request);
        }
        
        public importTemplateResponse importTemplate(sessionTokenType sessionHeader, importTemplate importTemplate1) {
            importTemplateRequest inValue = new importTemplateRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.importTemplate = importTemplate1;
            importTemplateResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).importTemplate(inValue);
            return retVal.importTemplateResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        exportTemplateResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.exportTemplate(exportTemplateRequest request) {
            return base.Channel.exportTemplate(request);
        }
        
        public exportTemplateResponse exportTemplate(sessionTokenType sessionHeader, exportTemplate exportTemplate1) {
            exportTemplateRequest inValue = new exportTemplateRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.exportTemplate = exportTemplate1;
            exportTemplateResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).exportTemplate(inValue);
            return retVal.exportTemplateResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getPowerConsumptionResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getPowerConsumption(getPowerConsumptionRequest request) {
            return base.Channel.getPowerConsumption(request);
        }
        
        public getPowerConsumptionResponse getPowerConsumption(sessionTokenType sessionHeader, getPowerConsumption getPowerConsumption1) {
            getPowerConsumptionRequest inValue = new getPowerConsumptionRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getPowerConsumption = getPowerConsumption1;
            getPowerConsumptionResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getPowerConsumption(inValue);
            return retVal.getPowerConsumptionResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getPanelManagementSettingResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getPanelManagementSetting(getPanelManagementSettingRequest request) {
            return base.Channel.getPanelManagementSetting(request);
        }
        
        public getPanelManagementSettingResponse getPanelManagementSetting(sessionTokenType sessionHeader, getPanelManagementSetting getPanelManagementSetting1) {
            getPanelManagementSettingRequest inValue = new getPanelManagementSettingRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getPanelManagementSetting = getPanelManagementSetting1;
            getPanelManagementSettingResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getPanelManagementSetting(inValue);
            return retVal.getPanelManagementSettingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setPanelManagementSettingResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.setPanelManagementSetting(setPanelManagementSettingRequest request) {
            return base.Channel.setPanelManagementSetting(request);
        }
        
        public setPanelManagementSettingResponse setPanelManagementSetting(sessionTokenType sessionHeader, setPanelManagementSetting setPanelManagementSetting1) {
            setPanelManagementSettingRequest inValue = new setPanelManagementSettingRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.setPanelManagementSetting = setPanelManagementSetting1;
            setPanelManagementSettingResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).setPanelManagementSetting(inValue);
            return retVal.setPanelManagementSettingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getAllEmbeddedApplicationInfoResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getAllEmbeddedApplicationInfo(getAllEmbeddedApplicationInfoRequest request) {
            return base.Channel.getAllEmbeddedApplicationInfo(request);
        }
        
        public getAllEmbeddedApplicationInfoResponse getAllEmbeddedApplicationInfo(sessionTokenType sessionHeader, getAllEmbeddedApplicationInfo getAllEmbeddedApplicationInfo1) {
            getAllEmbeddedApplicationInfoRequest inValue = new getAllEmbeddedApplicationInfoRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getAllEmbeddedApplicationInfo = getAllEmbeddedApplicationInfo1;
            getAllEmbeddedApplicationInfoResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getAllEmbeddedApplicationInfo(inValue);
            return retVal.getAllEmbeddedApplicationInfoResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getEnableFunctionsResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getEnableFunctions(getEnableFunctionsRequest request) {
            return base.Channel.getEnableFunctions(request);
        }
        
        public getEnableFunctionsResponse getEnableFunctions(sessionTokenType sessionHeader, getEnableFunctions getEnableFunctions1) {
            getEnableFunctionsRequest inValue = new getEnableFunctionsRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getEnableFunctions = getEnableFunctions1;
            getEnableFunctionsResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getEnableFunctions(inValue);
            return retVal.getEnableFunctionsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setEnableFunctionsResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.setEnableFunctions(setEnableFunctionsRequest request) {
            return base.Channel.setEnableFunctions(request);
        }
        
        public setEnableFunctionsResponse setEnableFunctions(sessionTokenType sessionHeader, setEnableFunctions setEnableFunctions1) {
            setEnableFunctionsRequest inValue = new setEnableFunctionsRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.setEnableFunctions = setEnableFunctions1;
            setEnableFunctionsResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).setEnableFunctions(inValue);
            return retVal.setEnableFunctionsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getHomeScreenFileListResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getHomeScreenFileList(getHomeScreenFileListRequest request) {
            return base.Channel.getHomeScreenFileList(request);
        }
        
        public getHomeScreenFileListResponse getHomeScreenFileList(sessionTokenType sessionHeader, getHomeScreenFileList getHomeScreenFileList1) {
            getHomeScreenFileListRequest inValue = new getHomeScreenFileListRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getHomeScreenFileList = getHomeScreenFileList1;
            getHomeScreenFileListResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getHomeScreenFileList(inValue);
            return retVal.getHomeScreenFileListResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        importHomeScreenFileResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.importHomeScreenFile(importHomeScreenFileRequest request) {
            return base.Channel.importHomeScreenFile(request);
        }
        
        public importHomeScreenFileResponse importHomeScreenFile(sessionTokenType sessionHeader, importHomeScreenFile importHomeScreenFile1) {
            importHomeScreenFileRequest inValue = new importHomeScreenFileRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.importHomeScreenFile = importHomeScreenFile1;
            importHomeScreenFileResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).importHomeScreenFile(inValue);
            return retVal.importHomeScreenFileResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        exportHomeScreenFileResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.exportHomeScreenFile(exportHomeScreenFileRequest request) {
            return base.Channel.exportHomeScreenFile(request);
        }
        
        public exportHomeScreenFileResponse exportHomeScreenFile(sessionTokenType sessionHeader, exportHomeScreenFile exportHomeScreenFile1) {
            exportHomeScreenFileRequest inValue = new exportHomeScreenFileRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.exportHomeScreenFile = exportHomeScreenFile1;
            exportHomeScreenFileResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).exportHomeScreenFile(inValue);
            return retVal.exportHomeScreenFileResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteHomeScreenFileResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.deleteHomeScreenFile(deleteHomeScreenFileRequest request) {
            return base.Channel.deleteHomeScreenFile(request);
        }
        
        public deleteHomeScreenFileResponse deleteHomeScreenFile(sessionTokenType sessionHeader, deleteHomeScreenFile deleteHomeScreenFile1) {
            deleteHomeScreenFileRequest inValue = new deleteHomeScreenFileRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.deleteHomeScreenFile = deleteHomeScreenFile1;
            deleteHomeScreenFileResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).deleteHomeScreenFile(inValue);
            return retVal.deleteHomeScreenFileResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getSharedHomeSettingResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getSharedHomeSetting(getSharedHomeSettingRequest request) {
            return base.Channel.getSharedHomeSetting(request);
        }
        
        public getSharedHomeSettingResponse getSharedHomeSetting(sessionTokenType sessionHeader, getSharedHomeSetting getSharedHomeSetting1) {
            getSharedHomeSettingRequest inValue = new getSharedHomeSettingRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getSharedHomeSetting = getSharedHomeSetting1;
            getSharedHomeSettingResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getSharedHomeSetting(inValue);
            return retVal.getSharedHomeSettingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setSharedHomeSettingResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.setSharedHomeSetting(setSharedHomeSettingRequest request) {
            return base.Channel.setSharedHomeSetting(request);
        }
        
        public setSharedHomeSettingResponse setSharedHomeSetting(sessionTokenType sessionHeader, setSharedHomeSetting setSharedHomeSetting1) {
            setSharedHomeSettingRequest inValue = new setSharedHomeSettingRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.setSharedHomeSetting = setSharedHomeSetting1;
            setSharedHomeSettingResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).setSharedHomeSetting(inValue);
            return retVal.setSharedHomeSettingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        importProjectCodeInfoFileResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.importProjectCodeInfoFile(importProjectCodeInfoFileRequest request) {
            return base.Channel.importProjectCodeInfoFile(request);
        }
        
        public importProjectCodeInfoFileResponse importProjectCodeInfoFile(sessionTokenType sessionHeader, importProjectCodeInfoFile importProjectCodeInfoFile1) {
            importProjectCodeInfoFileRequest inValue = new importProjectCodeInfoFileRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.importProjectCodeInfoFile = importProjectCodeInfoFile1;
            importProjectCodeInfoFileResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).importProjectCodeInfoFile(inValue);
            return retVal.importProjectCodeInfoFileResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        exportProjectCodeInfoFileResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.exportProjectCodeInfoFile(exportProjectCodeInfoFileRequest request) {
            return base.Channel.exportProjectCodeInfoFile(request);
        }
        
        public exportProjectCodeInfoFileResponse exportProjectCodeInfoFile(sessionTokenType sessionHeader, exportProjectCodeInfoFile exportProjectCodeInfoFile1) {
            exportProjectCodeInfoFileRequest inValue = new exportProjectCodeInfoFileRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.exportProjectCodeInfoFile = exportProjectCodeInfoFile1;
            exportProjectCodeInfoFileResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).exportProjectCodeInfoFile(inValue);
            return retVal.exportProjectCodeInfoFileResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        createProjectCodeInfoResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.createProjectCodeInfo(createProjectCodeInfoRequest request) {
            return base.Channel.createProjectCodeInfo(request);
        }
        
        public createProjectCodeInfoResponse createProjectCodeInfo(sessionTokenType sessionHeader, createProjectCodeInfo createProjectCodeInfo1) {
            createProjectCodeInfoRequest inValue = new createProjectCodeInfoRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.createProjectCodeInfo = createProjectCodeInfo1;
            createProjectCodeInfoResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).createProjectCodeInfo(inValue);
            return retVal.createProjectCodeInfoResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getProjectCodeInfoResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getProjectCodeInfo(getProjectCodeInfoRequest request) {
            return base.Channel.getProjectCodeInfo(request);
        }
        
        public getProjectCodeInfoResponse getProjectCodeInfo(sessionTokenType sessionHeader, string[] getProjectCodeInfo1) {
            getProjectCodeInfoRequest inValue = new getProjectCodeInfoRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getProjectCodeInfo = getProjectCodeInfo1;
            getProjectCodeInfoResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getProjectCodeInfo(inValue);
            return retVal.getProjectCodeInfoResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setProjectCodeInfoResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.setProjectCodeInfo(setProjectCodeInfoRequest request) {
            return base.Channel.setProjectCodeInfo(request);
        }
        
        public setProjectCodeInfoResponse setProjectCodeInfo(sessionTokenType sessionHeader, setProjectCodeInfo setProjectCodeInfo1) {
            setProjectCodeInfoRequest inValue = new setProjectCodeInfoRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.setProjectCodeInfo = setProjectCodeInfo1;
            setProjectCodeInfoResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).setProjectCodeInfo(inValue);
            return retVal.setProjectCodeInfoResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteProjectCodeInfoResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.deleteProjectCodeInfo(deleteProjectCodeInfoRequest request) {
            return base.Channel.deleteProjectCodeInfo(request);
        }
        
        public deleteProjectCodeInfoResponse deleteProjectCodeInfo(sessionTokenType sessionHeader, deleteProjectCodeInfo deleteProjectCodeInfo1) {
            deleteProjectCodeInfoRequest inValue = new deleteProjectCodeInfoRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.deleteProjectCodeInfo = deleteProjectCodeInfo1;
            deleteProjectCodeInfoResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).deleteProjectCodeInfo(inValue);
            return retVal.deleteProjectCodeInfoResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getHomeButtonResponse VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getHomeButton(getHomeButtonRequest request) {
            return base.Channel.getHomeButton(request);
        }
        
        public abstractHomeButtonType[] getHomeButton(sessionTokenType sessionHeader, getHomeButton getHomeButton1) {
            getHomeButtonRequest inValue = new getHomeButtonRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getHomeButton = getHomeButton1;
            getHomeButtonResponse retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getHomeButton(inValue);
            return retVal.getHomeButtonResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setHomeButtonResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.setHomeButton(setHomeButtonRequest request) {
            return base.Channel.setHomeButton(request);
        }
        
        public setHomeButtonResponse setHomeButton(sessionTokenType sessionHeader, setHomeButton setHomeButton1) {
            setHomeButtonRequest inValue = new setHomeButtonRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.setHomeButton = setHomeButton1;
            setHomeButtonResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).setHomeButton(inValue);
            return retVal.setHomeButtonResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getHomeSettingResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getHomeSetting(getHomeSettingRequest request) {
            return base.Channel.getHomeSetting(request);
        }
        
        public getHomeSettingResponse getHomeSetting(sessionTokenType sessionHeader, getHomeSetting getHomeSetting1) {
            getHomeSettingRequest inValue = new getHomeSettingRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getHomeSetting = getHomeSetting1;
            getHomeSettingResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getHomeSetting(inValue);
            return retVal.getHomeSettingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setHomeSettingResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.setHomeSetting(setHomeSettingRequest request) {
            return base.Channel.setHomeSetting(request);
        }
        
        public setHomeSettingResponse setHomeSetting(sessionTokenType sessionHeader, setHomeSetting setHomeSetting1) {
            setHomeSettingRequest inValue = new setHomeSettingRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.setHomeSetting = setHomeSetting1;
            setHomeSettingResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).setHomeSetting(inValue);
            return retVal.setHomeSettingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getConnectorEnvironmentSettingResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getConnectorEnvironmentSetting(getConnectorEnvironmentSettingRequest request) {
            return base.Channel.getConnectorEnvironmentSetting(request);
        }
        
        public getConnectorEnvironmentSettingResponse getConnectorEnvironmentSetting(sessionTokenType sessionHeader, getConnectorEnvironmentSetting getConnectorEnvironmentSetting1) {
            getConnectorEnvironmentSettingRequest inValue = new getConnectorEnvironmentSettingRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getConnectorEnvironmentSetting = getConnectorEnvironmentSetting1;
            getConnectorEnvironmentSettingResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getConnectorEnvironmentSetting(inValue);
            return retVal.getConnectorEnvironmentSettingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setConnectorEnvironmentSettingResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.setConnectorEnvironmentSetting(setConnectorEnvironmentSettingRequest request) {
            return base.Channel.setConnectorEnvironmentSetting(request);
        }
        
        public setConnectorEnvironmentSettingResponse setConnectorEnvironmentSetting(sessionTokenType sessionHeader, setConnectorEnvironmentSetting setConnectorEnvironmentSetting1) {
            setConnectorEnvironmentSettingRequest inValue = new setConnectorEnvironmentSettingRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.setConnectorEnvironmentSetting = setConnectorEnvironmentSetting1;
            setConnectorEnvironmentSettingResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).setConnectorEnvironmentSetting(inValue);
            return retVal.setConnectorEnvironmentSettingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getPrintDataConverterSettingResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.getPrintDataConverterSetting(getPrintDataConverterSettingRequest request) {
            return base.Channel.getPrintDataConverterSetting(request);
        }
        
        public getPrintDataConverterSettingResponse getPrintDataConverterSetting(sessionTokenType sessionHeader, getPrintDataConverterSetting getPrintDataConverterSetting1) {
            getPrintDataConverterSettingRequest inValue = new getPrintDataConverterSettingRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.getPrintDataConverterSetting = getPrintDataConverterSetting1;
            getPrintDataConverterSettingResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).getPrintDataConverterSetting(inValue);
            return retVal.getPrintDataConverterSettingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setPrintDataConverterSettingResponse1 VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType.setPrintDataConverterSetting(setPrintDataConverterSettingRequest request) {
            return base.Channel.setPrintDataConverterSetting(request);
        }
        
        public setPrintDataConverterSettingResponse setPrintDataConverterSetting(sessionTokenType sessionHeader, setPrintDataConverterSetting setPrintDataConverterSetting1) {
            setPrintDataConverterSettingRequest inValue = new setPrintDataConverterSettingRequest();
            inValue.sessionHeader = sessionHeader;
            inValue.setPrintDataConverterSetting = setPrintDataConverterSetting1;
            setPrintDataConverterSettingResponse1 retVal = ((VelveTia.SolvimexSDK4._0._1.Proxy.OutputManagementServicePortType)(this)).setPrintDataConverterSetting(inValue);
            return retVal.setPrintDataConverterSettingResponse;
        }
    }
}

namespace VelveTia.SolvimexSDK4._0._1.Proxy {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getAllWorkflowRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/JobService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getAllWorkflow getAllWorkflow;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getAllWorkflowResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/JobService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getAllWorkflowResponse getAllWorkflowResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getWorkflowRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/JobService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getWorkflow getWorkflow;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getWorkflowResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/JobService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getWorkflowResponse getWorkflowResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class endWorkflowRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/JobService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.endWorkflow endWorkflow;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class endWorkflowResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/JobService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.endWorkflowResponse endWorkflowResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class suspendWorkflowRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/JobService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.suspendWorkflow suspendWorkflow;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class suspendWorkflowResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/JobService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.suspendWorkflowResponse suspendWorkflowResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class resumeWorkflowRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/JobService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.resumeWorkflow resumeWorkflow;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class resumeWorkflowResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/JobService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.resumeWorkflowResponse resumeWorkflowResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class subscribeDeviceEventRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.subscribeDeviceEvent subscribeDeviceEvent;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class subscribeDeviceEventResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.subscribeDeviceEventResponse subscribeDeviceEventResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class renewDeviceEventSubscriptionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.renewDeviceEventSubscription renewDeviceEventSubscription;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class renewDeviceEventSubscriptionResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.renewDeviceEventSubscriptionResponse renewDeviceEventSubscriptionResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class unsubscribeDeviceEventRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.unsubscribeDeviceEvent unsubscribeDeviceEvent;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class unsubscribeDeviceEventResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.unsubscribeDeviceEventResponse unsubscribeDeviceEventResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getAllDeviceEventSubscriptionInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getAllDeviceEventSubscriptionInfo getAllDeviceEventSubscriptionInfo;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getAllDeviceEventSubscriptionInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getAllDeviceEventSubscriptionInfoResponse", Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.deviceEventListSubscriptionInfoType[] getAllDeviceEventSubscriptionInfoResponse1;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class subscribeUserEventRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.subscribeUserEvent subscribeUserEvent;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class subscribeUserEventResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.subscribeUserEventResponse subscribeUserEventResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class renewUserEventSubscriptionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.renewUserEventSubscription renewUserEventSubscription;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class renewUserEventSubscriptionResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.renewUserEventSubscriptionResponse renewUserEventSubscriptionResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class unsubscribeUserEventRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.unsubscribeUserEvent unsubscribeUserEvent;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class unsubscribeUserEventResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.unsubscribeUserEventResponse unsubscribeUserEventResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getAllUserEventSubscriptionInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getAllUserEventSubscriptionInfo getAllUserEventSubscriptionInfo;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getAllUserEventSubscriptionInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getAllUserEventSubscriptionInfoResponse", Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.userEventListSubscriptionInfoType[] getAllUserEventSubscriptionInfoResponse1;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class subscribeWorkflowEventRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.subscribeWorkflowEvent subscribeWorkflowEvent;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class subscribeWorkflowEventResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.subscribeWorkflowEventResponse subscribeWorkflowEventResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class renewWorkflowEventSubscriptionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.renewWorkflowEventSubscription renewWorkflowEventSubscription;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class renewWorkflowEventSubscriptionResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.renewWorkflowEventSubscriptionResponse renewWorkflowEventSubscriptionResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class unsubscribeWorkflowEventRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.unsubscribeWorkflowEvent unsubscribeWorkflowEvent;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class unsubscribeWorkflowEventResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.unsubscribeWorkflowEventResponse unsubscribeWorkflowEventResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getAllWorkflowEventSubscriptionInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getAllWorkflowEventSubscriptionInfo getAllWorkflowEventSubscriptionInfo;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getAllWorkflowEventSubscriptionInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getAllWorkflowEventSubscriptionInfoResponse", Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.workflowEventListSubscriptionInfoType[] getAllWorkflowEventSubscriptionInfoResponse1;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getUserListRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getUserList getUserList;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getUserListResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getUserListResponse getUserListResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getDepartmentListRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getDepartmentList getDepartmentList;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getDepartmentListResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getDepartmentListResponse getDepartmentListResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getDepartmentUserListRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getDepartmentUserList getDepartmentUserList;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getDepartmentUserListResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getDepartmentUserListResponse getDepartmentUserListResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getGroupListRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getGroupList getGroupList;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getGroupListResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getGroupListResponse getGroupListResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getGroupUserListRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getGroupUserList getGroupUserList;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getGroupUserListResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getGroupUserListResponse getGroupUserListResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class createUserRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.createUser createUser;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class createUserResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.createUserResponse createUserResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class deleteUserRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.deleteUser deleteUser;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class deleteUserResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.deleteUserResponse deleteUserResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getUserInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public string[] getUserInfo;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getUserInfoResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getUserInfoResponse getUserInfoResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setUserInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setUserInfo setUserInfo;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setUserInfoResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setUserInfoResponse setUserInfoResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getAllQuotaRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getAllQuota getAllQuota;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getAllQuotaResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getAllQuotaResponse getAllQuotaResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setAllQuotaRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setAllQuota setAllQuota;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setAllQuotaResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setAllQuotaResponse setAllQuotaResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getJobQuotaRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getJobQuota getJobQuota;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getJobQuotaResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getJobQuotaResponse getJobQuotaResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setJobQuotaRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setJobQuota setJobQuota;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setJobQuotaResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setJobQuotaResponse setJobQuotaResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class resetAllQuotaRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.resetAllQuota resetAllQuota;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class resetAllQuotaResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.resetAllQuotaResponse resetAllQuotaResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setNetworkSettingRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.abstractNetworkSettingType[] setNetworkSetting;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setNetworkSettingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setNetworkSettingResponse setNetworkSettingResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getApplicationEnvironmentSettingRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getApplicationEnvironmentSetting getApplicationEnvironmentSetting;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getApplicationEnvironmentSettingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getApplicationEnvironmentSettingResponse getApplicationEnvironmentSettingResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setApplicationEnvironmentSettingRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setApplicationEnvironmentSetting setApplicationEnvironmentSetting;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setApplicationEnvironmentSettingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setApplicationEnvironmentSettingResponse setApplicationEnvironmentSettingResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getAllStandardSoftwareInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getAllStandardSoftwareInfo getAllStandardSoftwareInfo;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getAllStandardSoftwareInfoResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getAllStandardSoftwareInfoResponse getAllStandardSoftwareInfoResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getRoleNamesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getRoleNames getRoleNames;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getRoleNamesResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getRoleNamesResponse getRoleNamesResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getRoleRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getRole getRole;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getRoleResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getRoleResponse getRoleResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setRoleRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setRole setRole;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setRoleResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setRoleResponse setRoleResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class createRoleRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.createRole createRole;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class createRoleResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.createRoleResponse createRoleResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class deleteRoleRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.deleteRole deleteRole;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class deleteRoleResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.deleteRoleResponse deleteRoleResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class importRoleInfoFileRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.importRoleInfoFile importRoleInfoFile;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class importRoleInfoFileResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.importRoleInfoFileResponse importRoleInfoFileResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class exportRoleInfoFileRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.exportRoleInfoFile exportRoleInfoFile;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class exportRoleInfoFileResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.exportRoleInfoFileResponse exportRoleInfoFileResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getSecuritySettingRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getSecuritySetting getSecuritySetting;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getSecuritySettingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getSecuritySettingResponse getSecuritySettingResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setSecuritySettingRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setSecuritySetting setSecuritySetting;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setSecuritySettingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setSecuritySettingResponse setSecuritySettingResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getAuthenticationInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getAuthenticationInfo getAuthenticationInfo;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getAuthenticationInfoResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getAuthenticationInfoResponse getAuthenticationInfoResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class createDepartmentRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.createDepartment createDepartment;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class createDepartmentResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.createDepartmentResponse createDepartmentResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class deleteDepartmentRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.deleteDepartment deleteDepartment;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class deleteDepartmentResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.deleteDepartmentResponse deleteDepartmentResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getDepartmentInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public string[] getDepartmentInfo;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getDepartmentInfoResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getDepartmentInfoResponse getDepartmentInfoResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setDepartmentInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setDepartmentInfo setDepartmentInfo;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setDepartmentInfoResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setDepartmentInfoResponse setDepartmentInfoResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class createGroupRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.createGroup createGroup;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class createGroupResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.createGroupResponse createGroupResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class deleteGroupRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.deleteGroup deleteGroup;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class deleteGroupResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.deleteGroupResponse deleteGroupResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getGroupRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getGroup getGroup;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getGroupResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getGroupResponse getGroupResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setGroupRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setGroup setGroup;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setGroupResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setGroupResponse setGroupResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class loginRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.login login;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class loginResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.loginResponse loginResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class logoutRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.logout logout;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class logoutResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.logoutResponse logoutResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class keepSessionAliveRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.keepSessionAlive keepSessionAlive;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class keepSessionAliveResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.keepSessionAliveResponse keepSessionAliveResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getCounterRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getCounter getCounter;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getCounterResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getCounterResponse getCounterResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getPrintCountRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getPrintCount getPrintCount;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getPrintCountResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getPrintCountResponse getPrintCountResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getScanCountRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getScanCount getScanCount;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getScanCountResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getScanCountResponse getScanCountResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getFaxTransmissionCountRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getFaxTransmissionCount getFaxTransmissionCount;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getFaxTransmissionCountResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getFaxTransmissionCountResponse getFaxTransmissionCountResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getFaxReceptionCountRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getFaxReceptionCount getFaxReceptionCount;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getFaxReceptionCountResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getFaxReceptionCountResponse getFaxReceptionCountResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getDeviceTotalRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getDeviceTotal getDeviceTotal;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getDeviceTotalResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getDeviceTotalResponse getDeviceTotalResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class resetAllCountersRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.resetAllCounters resetAllCounters;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class resetAllCountersResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.resetAllCountersResponse resetAllCountersResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class resetCounterRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.resetCounter resetCounter;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class resetCounterResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.resetCounterResponse resetCounterResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class lockControlPanelRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.lockControlPanel lockControlPanel;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class lockControlPanelResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.lockControlPanelResponse lockControlPanelResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class releaseControlPanelRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.releaseControlPanel releaseControlPanel;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class releaseControlPanelResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.releaseControlPanelResponse releaseControlPanelResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class lockScreenRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.lockScreen lockScreen;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class lockScreenResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.lockScreenResponse lockScreenResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class releaseScreenRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.releaseScreen releaseScreen;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class releaseScreenResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.releaseScreenResponse releaseScreenResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getBasicDeviceInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getBasicDeviceInfo getBasicDeviceInfo;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getBasicDeviceInfoResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getBasicDeviceInfoResponse getBasicDeviceInfoResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getDeviceStatusRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getDeviceStatus getDeviceStatus;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getDeviceStatusResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getDeviceStatusResponse getDeviceStatusResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class requestPowerControlRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.requestPowerControl requestPowerControl;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class requestPowerControlResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.requestPowerControlResponse requestPowerControlResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class deleteAllEWBHistoryRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.deleteAllEWBHistory deleteAllEWBHistory;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class deleteAllEWBHistoryResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.deleteAllEWBHistoryResponse deleteAllEWBHistoryResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getImageLogRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getImageLog getImageLog;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getImageLogResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getImageLogResponse getImageLogResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class clearAllImageLogRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.clearAllImageLog clearAllImageLog;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class clearAllImageLogResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.clearAllImageLogResponse clearAllImageLogResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class clearImageLogRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.clearImageLog clearImageLog;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class clearImageLogResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.clearImageLogResponse clearImageLogResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getImageLogSettingRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getImageLogSetting getImageLogSetting;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getImageLogSettingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getImageLogSettingResponse getImageLogSettingResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setImageLogSettingRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setImageLogSetting setImageLogSetting;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setImageLogSettingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setImageLogSettingResponse setImageLogSettingResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getComponentInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getComponentInfo getComponentInfo;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getComponentInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getComponentInfoResponse", Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.abstractComponentType[] getComponentInfoResponse1;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class deleteAllUserCacheRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.deleteAllUserCache deleteAllUserCache;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class deleteAllUserCacheResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.deleteAllUserCacheResponse deleteAllUserCacheResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class loginMDSRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.loginMDS loginMDS;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class loginMDSResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.loginMDSResponse loginMDSResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class logoutMDSRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.logoutMDS logoutMDS;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class logoutMDSResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.logoutMDSResponse logoutMDSResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getMDSSettingRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getMDSSetting getMDSSetting;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getMDSSettingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getMDSSettingResponse getMDSSettingResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setMDSSettingRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setMDSSetting setMDSSetting;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setMDSSettingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setMDSSettingResponse setMDSSettingResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getEnergySaveSettingRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getEnergySaveSetting getEnergySaveSetting;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getEnergySaveSettingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getEnergySaveSettingResponse getEnergySaveSettingResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setEnergySaveSettingRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setEnergySaveSetting setEnergySaveSetting;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setEnergySaveSettingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setEnergySaveSettingResponse setEnergySaveSettingResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class changeEWBURLRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.changeEWBURL changeEWBURL;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class changeEWBURLResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.changeEWBURLResponse changeEWBURLResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class selectScreenRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.selectScreen selectScreen;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class selectScreenResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.selectScreenResponse selectScreenResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class chargeQuotaRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.chargeQuota chargeQuota;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class chargeQuotaResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.chargeQuotaResponse chargeQuotaResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getShutdownSettingRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getShutdownSetting getShutdownSetting;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getShutdownSettingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getShutdownSettingResponse getShutdownSettingResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setShutdownSettingRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setShutdownSetting setShutdownSetting;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setShutdownSettingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setShutdownSettingResponse setShutdownSettingResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class subscribeLogEventRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.subscribeLogEvent subscribeLogEvent;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class subscribeLogEventResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.subscribeLogEventResponse subscribeLogEventResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class renewLogEventSubscriptionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.renewLogEventSubscription renewLogEventSubscription;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class renewLogEventSubscriptionResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.renewLogEventSubscriptionResponse renewLogEventSubscriptionResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class unsubscribeLogEventRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.unsubscribeLogEvent unsubscribeLogEvent;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class unsubscribeLogEventResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.unsubscribeLogEventResponse unsubscribeLogEventResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getAllLogEventSubscriptionInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getAllLogEventSubscriptionInfo getAllLogEventSubscriptionInfo;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getAllLogEventSubscriptionInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getAllLogEventSubscriptionInfoResponse", Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.logEventListSubscriptionInfoType[] getAllLogEventSubscriptionInfoResponse1;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class subscribeCredentialEventRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.subscribeCredentialEvent subscribeCredentialEvent;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class subscribeCredentialEventResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.subscribeCredentialEventResponse subscribeCredentialEventResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class renewCredentialEventSubscriptionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.renewCredentialEventSubscription renewCredentialEventSubscription;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class renewCredentialEventSubscriptionResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.renewCredentialEventSubscriptionResponse renewCredentialEventSubscriptionResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class unsubscribeCredentialEventRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.unsubscribeCredentialEvent unsubscribeCredentialEvent;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class unsubscribeCredentialEventResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.unsubscribeCredentialEventResponse unsubscribeCredentialEventResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getAllCredentialEventSubscriptionInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getAllCredentialEventSubscriptionInfo getAllCredentialEventSubscriptionInfo;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getAllCredentialEventSubscriptionInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getAllCredentialEventSubscriptionInfoResponse", Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.credentialEventListSubscriptionInfoType[] getAllCredentialEventSubscriptionInfoResponse1;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class remoteMDSSessionStartRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.remoteMDSSessionStart remoteMDSSessionStart;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class remoteMDSSessionStartResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.remoteMDSSessionStartResponse remoteMDSSessionStartResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class importEwbErrorPageRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.importEwbErrorPage importEwbErrorPage;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class importEwbErrorPageResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.importEwbErrorPageResponse importEwbErrorPageResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class importTemplateRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/JobService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.importTemplate importTemplate;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class importTemplateResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/JobService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.importTemplateResponse importTemplateResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class exportTemplateRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/JobService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.exportTemplate exportTemplate;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class exportTemplateResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/JobService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.exportTemplateResponse exportTemplateResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getPowerConsumptionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getPowerConsumption getPowerConsumption;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getPowerConsumptionResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getPowerConsumptionResponse getPowerConsumptionResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getPanelManagementSettingRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getPanelManagementSetting getPanelManagementSetting;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getPanelManagementSettingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getPanelManagementSettingResponse getPanelManagementSettingResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setPanelManagementSettingRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setPanelManagementSetting setPanelManagementSetting;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setPanelManagementSettingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setPanelManagementSettingResponse setPanelManagementSettingResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getAllEmbeddedApplicationInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getAllEmbeddedApplicationInfo getAllEmbeddedApplicationInfo;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getAllEmbeddedApplicationInfoResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getAllEmbeddedApplicationInfoResponse getAllEmbeddedApplicationInfoResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getEnableFunctionsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getEnableFunctions getEnableFunctions;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getEnableFunctionsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getEnableFunctionsResponse getEnableFunctionsResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setEnableFunctionsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setEnableFunctions setEnableFunctions;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setEnableFunctionsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setEnableFunctionsResponse setEnableFunctionsResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getHomeScreenFileListRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getHomeScreenFileList getHomeScreenFileList;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getHomeScreenFileListResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getHomeScreenFileListResponse getHomeScreenFileListResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class importHomeScreenFileRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.importHomeScreenFile importHomeScreenFile;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class importHomeScreenFileResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.importHomeScreenFileResponse importHomeScreenFileResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class exportHomeScreenFileRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.exportHomeScreenFile exportHomeScreenFile;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class exportHomeScreenFileResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.exportHomeScreenFileResponse exportHomeScreenFileResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class deleteHomeScreenFileRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.deleteHomeScreenFile deleteHomeScreenFile;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class deleteHomeScreenFileResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.deleteHomeScreenFileResponse deleteHomeScreenFileResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getSharedHomeSettingRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getSharedHomeSetting getSharedHomeSetting;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getSharedHomeSettingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getSharedHomeSettingResponse getSharedHomeSettingResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setSharedHomeSettingRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setSharedHomeSetting setSharedHomeSetting;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setSharedHomeSettingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setSharedHomeSettingResponse setSharedHomeSettingResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class importProjectCodeInfoFileRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.importProjectCodeInfoFile importProjectCodeInfoFile;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class importProjectCodeInfoFileResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.importProjectCodeInfoFileResponse importProjectCodeInfoFileResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class exportProjectCodeInfoFileRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.exportProjectCodeInfoFile exportProjectCodeInfoFile;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class exportProjectCodeInfoFileResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.exportProjectCodeInfoFileResponse exportProjectCodeInfoFileResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class createProjectCodeInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.createProjectCodeInfo createProjectCodeInfo;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class createProjectCodeInfoResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.createProjectCodeInfoResponse createProjectCodeInfoResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getProjectCodeInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public string[] getProjectCodeInfo;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getProjectCodeInfoResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getProjectCodeInfoResponse getProjectCodeInfoResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setProjectCodeInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setProjectCodeInfo setProjectCodeInfo;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setProjectCodeInfoResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setProjectCodeInfoResponse setProjectCodeInfoResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class deleteProjectCodeInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.deleteProjectCodeInfo deleteProjectCodeInfo;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class deleteProjectCodeInfoResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/UserService", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.deleteProjectCodeInfoResponse deleteProjectCodeInfoResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getHomeButtonRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getHomeButton getHomeButton;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getHomeButtonResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getHomeButtonResponse", Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.abstractHomeButtonType[] getHomeButtonResponse1;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setHomeButtonRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setHomeButton setHomeButton;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setHomeButtonResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setHomeButtonResponse setHomeButtonResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getHomeSettingRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getHomeSetting getHomeSetting;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getHomeSettingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getHomeSettingResponse getHomeSettingResponse;
    }
}

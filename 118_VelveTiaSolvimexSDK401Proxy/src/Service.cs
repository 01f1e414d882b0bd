namespace VelveTia.SolvimexSDK4._0._1.Proxy {
    using System.Xml.Serialization;
    using System.ServiceModel;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getNetworkSettingRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getNetworkSetting getNetworkSetting;
        
        public getNetworkSettingRequest() {
        }
        
        public getNetworkSettingRequest(sessionTokenType sessionHeader, VelveTia.SolvimexSDK4._0._1.Proxy.getNetworkSetting getNetworkSetting) {
            this.sessionHeader = sessionHeader;
            this.getNetworkSetting = getNetworkSetting;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getNetworkSettingResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getNetworkSettingResponse", Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("NetworkSetting", IsNullable=false)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.abstractNetworkSettingType[] getNetworkSettingResponse1;
        
        public getNetworkSettingResponse() {
        }
        
        public getNetworkSettingResponse(VelveTia.SolvimexSDK4._0._1.Proxy.abstractNetworkSettingType[] getNetworkSettingResponse1) {
            this.getNetworkSettingResponse1 = getNetworkSettingResponse1;
        }
    }
}

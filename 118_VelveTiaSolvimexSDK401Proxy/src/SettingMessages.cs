namespace VelveTia.SolvimexSDK4._0._1.Proxy {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class setHomeSettingRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setHomeSetting setHomeSetting;
        
        public setHomeSettingRequest() {
        }
        
        public setHomeSettingRequest(VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader, VelveTia.SolvimexSDK4._0._1.Proxy.setHomeSetting setHomeSetting) {
            this.sessionHeader = sessionHeader;
            this.setHomeSetting = setHomeSetting;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class setHomeSettingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setHomeSettingResponse setHomeSettingResponse;
        
        public setHomeSettingResponse1() {
        }
        
        public setHomeSettingResponse1(VelveTia.SolvimexSDK4._0._1.Proxy.setHomeSettingResponse setHomeSettingResponse) {
            this.setHomeSettingResponse = setHomeSettingResponse;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class getConnectorEnvironmentSettingRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getConnectorEnvironmentSetting getConnectorEnvironmentSetting;
        
        public getConnectorEnvironmentSettingRequest() {
        }
        
        public getConnectorEnvironmentSettingRequest(VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader, VelveTia.SolvimexSDK4._0._1.Proxy.getConnectorEnvironmentSetting getConnectorEnvironmentSetting) {
            this.sessionHeader = sessionHeader;
            this.getConnectorEnvironmentSetting = getConnectorEnvironmentSetting;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class getConnectorEnvironmentSettingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getConnectorEnvironmentSettingResponse getConnectorEnvironmentSettingResponse;
        
        public getConnectorEnvironmentSettingResponse1() {
        }
        
        public getConnectorEnvironmentSettingResponse1(VelveTia.SolvimexSDK4._0._1.Proxy.getConnectorEnvironmentSettingResponse getConnectorEnvironmentSettingResponse) {
            this.getConnectorEnvironmentSettingResponse = getConnectorEnvironmentSettingResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class setConnectorEnvironmentSettingRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setConnectorEnvironmentSetting setConnectorEnvironmentSetting;
        
        public setConnectorEnvironmentSettingRequest() {
        }
        
        public setConnectorEnvironmentSettingRequest(VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader, VelveTia.SolvimexSDK4._0._1.Proxy.setConnectorEnvironmentSetting setConnectorEnvironmentSetting) {
            this.sessionHeader = sessionHeader;
            this.setConnectorEnvironmentSetting = setConnectorEnvironmentSetting;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class setConnectorEnvironmentSettingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setConnectorEnvironmentSettingResponse setConnectorEnvironmentSettingResponse;
        
        public setConnectorEnvironmentSettingResponse1() {
        }
        
        public setConnectorEnvironmentSettingResponse1(VelveTia.SolvimexSDK4._0._1.Proxy.setConnectorEnvironmentSettingResponse setConnectorEnvironmentSettingResponse) {
            this.setConnectorEnvironmentSettingResponse = setConnectorEnvironmentSettingResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class getPrintDataConverterSettingRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getPrintDataConverterSetting getPrintDataConverterSetting;
        
        public getPrintDataConverterSettingRequest() {
        }
        
        public getPrintDataConverterSettingRequest(VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader, VelveTia.SolvimexSDK4._0._1.Proxy.getPrintDataConverterSetting getPrintDataConverterSetting) {
            this.sessionHeader = sessionHeader;
            this.getPrintDataConverterSetting = getPrintDataConverterSetting;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class getPrintDataConverterSettingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getPrintDataConverterSettingResponse getPrintDataConverterSettingResponse;
        
        public getPrintDataConverterSettingResponse1() {
        }
        
        public getPrintDataConverterSettingResponse1(VelveTia.SolvimexSDK4._0._1.Proxy.getPrintDataConverterSettingResponse getPrintDataConverterSettingResponse) {
            this.getPrintDataConverterSettingResponse = getPrintDataConverterSettingResponse;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class setPrintDataConverterSettingRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setPrintDataConverterSetting setPrintDataConverterSetting;
        
        public setPrintDataConverterSettingRequest() {
        }
        
        public setPrintDataConverterSettingRequest(VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader, VelveTia.SolvimexSDK4._0._1.Proxy.setPrintDataConverterSetting setPrintDataConverterSetting) {
            this.sessionHeader = sessionHeader;
            this.setPrintDataConverterSetting = setPrintDataConverterSetting;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class setPrintDataConverterSettingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setPrintDataConverterSettingResponse setPrintDataConverterSettingResponse;
        
        public setPrintDataConverterSettingResponse1() {
        }
        
        public setPrintDataConverterSettingResponse1(VelveTia.SolvimexSDK4._0._1.Proxy.setPrintDataConverterSettingResponse setPrintDataConverterSettingResponse) {
            this.setPrintDataConverterSettingResponse = setPrintDataConverterSettingResponse;
        }
    }
}

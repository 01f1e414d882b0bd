namespace VelveTia.SolvimexSDK4._0._1.Proxy {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class clearAllLogRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.clearAllLog clearAllLog;
        
        public clearAllLogRequest() {
        }
        
        public clearAllLogRequest(VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader, VelveTia.SolvimexSDK4._0._1.Proxy.clearAllLog clearAllLog) {
            this.sessionHeader = sessionHeader;
            this.clearAllLog = clearAllLog;
        }
    }
}

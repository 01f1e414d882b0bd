namespace VelveTia.SolvimexSDK4._0._1.Proxy {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class clearLogResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.clearLogResponse clearLogResponse;
        
        public clearLogResponse1() {
        }
        
        public clearLogResponse1(VelveTia.SolvimexSDK4._0._1.Proxy.clearLogResponse clearLogResponse) {
            this.clearLogResponse = clearLogResponse;
        }
    }
}

namespace BravaDor.BravaDorServiceWeb {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="BravaDor.BravaDorServiceWeb.IBravaDorService")]
    public interface IBravaDorService {
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBravaDorService/CheckApplicationAvailable", ReplyAction="http://tempuri.org/IBravaDorService/CheckApplicationAvailableResponse")]
        System.IAsyncResult BeginCheckApplicationAvailable(string typeOS, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<BravaDorApp> EndCheckApplicationAvailable(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBravaDorService/GetApplication", ReplyAction="http://tempuri.org/IBravaDorService/GetApplicationResponse")]
        System.IAsyncResult BeginGetApplication(string nomApp, string typeOS, System.AsyncCallback callback, object asyncState);
        
        BravaDorApp EndGetApplication(System.IAsyncResult result);
    }
}

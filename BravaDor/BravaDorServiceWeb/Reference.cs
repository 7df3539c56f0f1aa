namespace BravaDor.BravaDorServiceWeb
{
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CheckApplicationAvailableCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public CheckApplicationAvailableCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Collections.Generic.List<BravaDorApp> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((System.Collections.Generic.List<BravaDorApp>)(this.results[0]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetApplicationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetApplicationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public BravaDorApp Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((BravaDorApp)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class BravaDorServiceClient : System.ServiceModel.ClientBase<IBravaDorService>, IBravaDorService {
        
        private BeginOperationDelegate onBeginCheckApplicationAvailableDelegate;
        
        private EndOperationDelegate onEndCheckApplicationAvailableDelegate;
        
        private System.Threading.SendOrPostCallback onCheckApplicationAvailableCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetApplicationDelegate;
        
        private EndOperationDelegate onEndGetApplicationDelegate;
        
        private System.Threading.SendOrPostCallback onGetApplicationCompletedDelegate;
        
        private BeginOperationDelegate onBeginOpenDelegate;
        
        private EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private BeginOperationDelegate onBeginCloseDelegate;
        
        private EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public BravaDorServiceClient() {
        }
        
        public BravaDorServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public BravaDorServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public BravaDorServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public BravaDorServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public System.Net.CookieContainer CookieContainer
        {
            get
            {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null))
                {
                    return httpCookieContainerManager.CookieContainer;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null))
                {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else
                {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an " +
                            "HttpCookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<CheckApplicationAvailableCompletedEventArgs> CheckApplicationAvailableCompleted;        
        
        public event System.EventHandler<GetApplicationCompletedEventArgs> GetApplicationCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IBravaDorService.BeginCheckApplicationAvailable(string typeOS, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCheckApplicationAvailable(typeOS, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<BravaDorApp> IBravaDorService.EndCheckApplicationAvailable(System.IAsyncResult result) {
            return base.Channel.EndCheckApplicationAvailable(result);
        }
        
        private System.IAsyncResult OnBeginCheckApplicationAvailable(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string typeOS = ((string)(inValues[0]));
            return ((IBravaDorService)(this)).BeginCheckApplicationAvailable(typeOS, callback, asyncState);
        }
        
        private object[] OnEndCheckApplicationAvailable(System.IAsyncResult result) {
            System.Collections.Generic.List<BravaDorApp> retVal = ((IBravaDorService)(this)).EndCheckApplicationAvailable(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCheckApplicationAvailableCompleted(object state) {
            if ((this.CheckApplicationAvailableCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CheckApplicationAvailableCompleted(this, new CheckApplicationAvailableCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CheckApplicationAvailableAsync(string typeOS) {
            this.CheckApplicationAvailableAsync(typeOS, null);
        }
        
        public void CheckApplicationAvailableAsync(string typeOS, object userState) {
            if ((this.onBeginCheckApplicationAvailableDelegate == null)) {
                this.onBeginCheckApplicationAvailableDelegate = new BeginOperationDelegate(this.OnBeginCheckApplicationAvailable);
            }
            if ((this.onEndCheckApplicationAvailableDelegate == null)) {
                this.onEndCheckApplicationAvailableDelegate = new EndOperationDelegate(this.OnEndCheckApplicationAvailable);
            }
            if ((this.onCheckApplicationAvailableCompletedDelegate == null)) {
                this.onCheckApplicationAvailableCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCheckApplicationAvailableCompleted);
            }
            base.InvokeAsync(this.onBeginCheckApplicationAvailableDelegate, new object[] {
                        typeOS}, this.onEndCheckApplicationAvailableDelegate, this.onCheckApplicationAvailableCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IBravaDorService.BeginGetApplication(string nomApp, string typeOS, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetApplication(nomApp, typeOS, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BravaDorApp IBravaDorService.EndGetApplication(System.IAsyncResult result) {
            return base.Channel.EndGetApplication(result);
        }
        
        private System.IAsyncResult OnBeginGetApplication(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string nomApp = ((string)(inValues[0]));
            string typeOS = ((string)(inValues[1]));
            return ((IBravaDorService)(this)).BeginGetApplication(nomApp, typeOS, callback, asyncState);
        }
        
        private object[] OnEndGetApplication(System.IAsyncResult result) {
            BravaDorApp retVal = ((IBravaDorService)(this)).EndGetApplication(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetApplicationCompleted(object state) {
            if ((this.GetApplicationCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetApplicationCompleted(this, new GetApplicationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetApplicationAsync(string nomApp, string typeOS) {
            this.GetApplicationAsync(nomApp, typeOS, null);
        }
        
        public void GetApplicationAsync(string nomApp, string typeOS, object userState) {
            if ((this.onBeginGetApplicationDelegate == null)) {
                this.onBeginGetApplicationDelegate = new BeginOperationDelegate(this.OnBeginGetApplication);
            }
            if ((this.onEndGetApplicationDelegate == null)) {
                this.onEndGetApplicationDelegate = new EndOperationDelegate(this.OnEndGetApplication);
            }
            if ((this.onGetApplicationCompletedDelegate == null)) {
                this.onGetApplicationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetApplicationCompleted);
            }
            base.InvokeAsync(this.onBeginGetApplicationDelegate, new object[] {
                        nomApp,
                        typeOS}, this.onEndGetApplicationDelegate, this.onGetApplicationCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override IBravaDorService CreateChannel() {
            return new BravaDorServiceClientChannel(this);
        }
        
        private class BravaDorServiceClientChannel : ChannelBase<IBravaDorService>, IBravaDorService {
            
            public BravaDorServiceClientChannel(System.ServiceModel.ClientBase<IBravaDorService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginCheckApplicationAvailable(string typeOS, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = typeOS;
                System.IAsyncResult _result = base.BeginInvoke("CheckApplicationAvailable", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.List<BravaDorApp> EndCheckApplicationAvailable(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<BravaDorApp> _result = ((System.Collections.Generic.List<BravaDorApp>)(base.EndInvoke("CheckApplicationAvailable", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetApplication(string nomApp, string typeOS, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = nomApp;
                _args[1] = typeOS;
                System.IAsyncResult _result = base.BeginInvoke("GetApplication", _args, callback, asyncState);
                return _result;
            }
            
            public BravaDorApp EndGetApplication(System.IAsyncResult result) {
                object[] _args = new object[0];
                BravaDorApp _result = ((BravaDorApp)(base.EndInvoke("GetApplication", _args, result)));
                return _result;
            }
        }
    }
}

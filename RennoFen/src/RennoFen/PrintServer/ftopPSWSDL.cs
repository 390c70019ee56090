namespace RennoFen.PrintServer {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ftopPSWSDLBinding", Namespace="urn:ftopPSWSDL")]
    public class ftopPSWSDL : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback finalizePSFileUploadOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public ftopPSWSDL() {
            this.Url = global::RennoFen.Properties.Settings.Default.RennoFen_PrintServer_ftopPSWSDL;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event finalizePSFileUploadCompletedEventHandler finalizePSFileUploadCompleted;
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ftopPSWSDL#finalizePSFileUpload", RequestNamespace="urn:ftopPSWSDL", ResponseNamespace="urn:ftopPSWSDL")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public bool finalizePSFileUpload(float size, string filename, string reserved1, string reserved2) {
            object[] results = this.Invoke("finalizePSFileUpload", new object[] {
                        size,
                        filename,
                        reserved1,
                        reserved2});
            return ((bool)(results[0]));
        }
        
        public void finalizePSFileUploadAsync(float size, string filename, string reserved1, string reserved2) {
            this.finalizePSFileUploadAsync(size, filename, reserved1, reserved2, null);
        }
        
        public void finalizePSFileUploadAsync(float size, string filename, string reserved1, string reserved2, object userState) {
            if ((this.finalizePSFileUploadOperationCompleted == null)) {
                this.finalizePSFileUploadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnfinalizePSFileUploadOperationCompleted);
            }
            this.InvokeAsync("finalizePSFileUpload", new object[] {
                        size,
                        filename,
                        reserved1,
                        reserved2}, this.finalizePSFileUploadOperationCompleted, userState);
        }
        
        private void OnfinalizePSFileUploadOperationCompleted(object arg) {
            if ((this.finalizePSFileUploadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.finalizePSFileUploadCompleted(this, new finalizePSFileUploadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}

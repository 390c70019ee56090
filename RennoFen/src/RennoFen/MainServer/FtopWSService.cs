namespace RennoFen.MainServer {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="FtopWSServiceBinding", Namespace="urn:FtopWSService")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(generateIdReply))]
    public class FtopWSService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public FtopWSService() {
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:FtopWSService#generateID", RequestNamespace="urn:FtopWSService", ResponseNamespace="urn:FtopWSService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public generateIdReply generateID(string username, string password, string version, string locationID, string subLocationID, bool isPersonalPC, string os, string paperSize, string printerName) {
            object[] results = this.Invoke("generateID", new object[] {
                        username,
                        password,
                        version,
                        locationID,
                        subLocationID,
                        isPersonalPC,
                        os,
                        paperSize,
                        printerName});
            return ((generateIdReply)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:FtopWSService#reportError", RequestNamespace="urn:FtopWSService", ResponseNamespace="urn:FtopWSService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public bool reportError(int fileID, string errorMessage, string reserved1, string reserved2) {
            object[] results = this.Invoke("reportError", new object[] {
                        fileID,
                        errorMessage,
                        reserved1,
                        reserved2});
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:FtopWSService#finalizeFileUpload", RequestNamespace="urn:FtopWSService", ResponseNamespace="urn:FtopWSService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public bool finalizeFileUpload(string uploadedToServer, float size, float sizeBeforeCompression, long fileID, string releaseCode, string zipFileName, string filename, int pagesprinted, int color, int duplex, int numcopies, int uploadSeconds, string reserved1, string reserved2) {
            object[] results = this.Invoke("finalizeFileUpload", new object[] {
                        uploadedToServer,
                        size,
                        sizeBeforeCompression,
                        fileID,
                        releaseCode,
                        zipFileName,
                        filename,
                        pagesprinted,
                        color,
                        duplex,
                        numcopies,
                        uploadSeconds,
                        reserved1,
                        reserved2});
            return ((bool)(results[0]));
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute("generateIdReply", "urn:FtopWSService")]
    public partial class generateIdReply {
        
        private bool successField;
        
        private string errorMessageField;
        
        private int fileIDField;
        
        private string releaseCodeField;
        
        private string printServerListField;
        
        private bool updateAvailableField;
        
        public bool success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public string errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        public int fileID {
            get {
                return this.fileIDField;
            }
            set {
                this.fileIDField = value;
            }
        }
        
        public string releaseCode {
            get {
                return this.releaseCodeField;
            }
            set {
                this.releaseCodeField = value;
            }
        }
        
        public string printServerList {
            get {
                return this.printServerListField;
            }
            set {
                this.printServerListField = value;
            }
        }
        
        public bool updateAvailable {
            get {
                return this.updateAvailableField;
            }
            set {
                this.updateAvailableField = value;
            }
        }
    }
}

using RennoFen.PrintServer;
using log4net;
using System.Runtime.CompilerServices;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
  

namespace RennoFen.PrintServer {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void finalizePSFileUploadCompletedEventHandler(object sender, finalizePSFileUploadCompletedEventArgs e);
}

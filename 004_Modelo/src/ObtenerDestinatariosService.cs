[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="ObtenerDestinatariosSoapBinding", Namespace="https://obtenerdestinatarios.servicio.wslexnet.webservices.lexnet.satec.es")]
public class ObtenerDestinatariosService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private System.Threading.SendOrPostCallback ObtenerDestinatariosOperationCompleted;
    
    public ObtenerDestinatariosService() {
        this.Url = "https://lexnet3pruebas.justicia.es:443/services/ObtenerDestinatarios";
    }
    
    public event ObtenerDestinatariosCompletedEventHandler ObtenerDestinatariosCompleted;
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
    [TraceExtensionAttribute]
    [return: System.Xml.Serialization.XmlElementAttribute("ObtenerDestinatariosOut", Namespace="https://obtenerdestinatarios.servicio.wslexnet.webservices.lexnet.satec.es")]
    public string ObtenerDestinatarios([System.Xml.Serialization.XmlElementAttribute(Namespace="https://obtenerdestinatarios.servicio.wslexnet.webservices.lexnet.satec.es")] string ObtenerDestinatariosIn) {
        object[] results = this.Invoke("ObtenerDestinatarios", new object[] {
                    ObtenerDestinatariosIn});
        return ((string)(results[0]));
    }
    
    public System.IAsyncResult BeginObtenerDestinatarios(string ObtenerDestinatariosIn, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ObtenerDestinatarios", new object[] {
                    ObtenerDestinatariosIn}, callback, asyncState);
    }
    
    public string EndObtenerDestinatarios(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    public void ObtenerDestinatariosAsync(string ObtenerDestinatariosIn) {
        this.ObtenerDestinatariosAsync(ObtenerDestinatariosIn, null);
    }
    
    public void ObtenerDestinatariosAsync(string ObtenerDestinatariosIn, object userState) {
        if ((this.ObtenerDestinatariosOperationCompleted == null)) {
            this.ObtenerDestinatariosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtenerDestinatariosOperationCompleted);
        }
        this.InvokeAsync("ObtenerDestinatarios", new object[] {
                    ObtenerDestinatariosIn}, this.ObtenerDestinatariosOperationCompleted, userState);
    }
    
    private void OnObtenerDestinatariosOperationCompleted(object arg) {
        if ((this.ObtenerDestinatariosCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ObtenerDestinatariosCompleted(this, new ObtenerDestinatariosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    public new void CancelAsync(object userState) {
        base.CancelAsync(userState);
    }
}

public class TraceExtension:System.Web.Services.Protocols.SoapExtension {
    
    System.IO.Stream oldStream;
    
    System.IO.Stream newStream;

    string iniciarLogs = System.Configuration.ConfigurationManager.AppSettings["WebServiceLog"] ?? "0";

    string soapString = "";

    string nombreMetodo = "";
    
    public override System.IO.Stream ChainStream(System.IO.Stream stream) {
        oldStream = stream;
        newStream = new System.IO.MemoryStream();
        return newStream;
    }

    public override object GetInitializer(System.Web.Services.Protocols.LogicalMethodInfo methodInfo, System.Web.Services.Protocols.SoapExtensionAttribute attribute) { return null; }

    public override object GetInitializer(System.Type WebServiceType) { return null; }

    public override void Initialize(object initializer) { }
    
    public override void ProcessMessage(System.Web.Services.Protocols.SoapMessage message) {

        if (iniciarLogs == "1") {

            nombreMetodo = ((System.Web.Services.Protocols.SoapClientMessage)message).MethodInfo.Name;

            switch (message.Stage) {
                case System.Web.Services.Protocols.SoapMessageStage.BeforeSerialize:

                    soapString = " " + (message is System.Web.Services.Protocols.SoapServerMessage ? "BeforeSerialize SoapResponse" : "BeforeSerialize SoapRequest") + " : ";

                    Modelo.Logs.LogManager.RecordMessage(nombreMetodo + soapString + ((System.Web.Services.Protocols.SoapClientMessage)message).GetInParameterValue(0) + System.Environment.NewLine, Modelo.Logs.LogManager.MessageType.REQUEST_RESPONSE_LOG);
                    break;
                case System.Web.Services.Protocols.SoapMessageStage.AfterSerialize:

                    soapString = " " + (message is System.Web.Services.Protocols.SoapServerMessage ? "AfterSerialize SoapResponse" : "AfterSerialize SoapRequest") + " : ";

                    CrearLog();
                    Copy(newStream, oldStream);
                    break;
                case System.Web.Services.Protocols.SoapMessageStage.BeforeDeserialize:

                    soapString = " " + (message is System.Web.Services.Protocols.SoapServerMessage ? "BeforeDeserialize SoapRequest" : "BeforeDeserialize SoapResponse") + " : ";

                    Copy(oldStream, newStream);
                    CrearLog();
                    break;
                case System.Web.Services.Protocols.SoapMessageStage.AfterDeserialize:

                    soapString = " " + (message is System.Web.Services.Protocols.SoapServerMessage ? "AfterDeserialize SoapRequest" : "AfterDeserialize SoapResponse") + " : ";

                    Modelo.Logs.LogManager.RecordMessage(nombreMetodo + soapString + ((System.Web.Services.Protocols.SoapClientMessage)message).GetReturnValue() + System.Environment.NewLine, Modelo.Logs.LogManager.MessageType.REQUEST_RESPONSE_LOG);
                    break;
                default:
                    throw new System.Exception("invalid stage");
            }
        } else {
            switch (message.Stage) {
                case System.Web.Services.Protocols.SoapMessageStage.AfterSerialize:
                    newStream.Position = 0;
                    Copy(newStream, oldStream);
                    break;
                case System.Web.Services.Protocols.SoapMessageStage.BeforeDeserialize:
                    Copy(oldStream, newStream);
                    newStream.Position = 0;
                    break;
            }
        }
    }

    private void CrearLog() {
        newStream.Position = 0;
        Modelo.Logs.LogManager.RecordMessage(nombreMetodo + soapString + Leer(newStream) + System.Environment.NewLine, Modelo.Logs.LogManager.MessageType.REQUEST_RESPONSE_LOG);
        newStream.Position = 0;
    }

    void Copy(System.IO.Stream from, System.IO.Stream to) {
        System.IO.TextReader reader = new System.IO.StreamReader(from);
        System.IO.TextWriter writer = new System.IO.StreamWriter(to);
        writer.WriteLine(reader.ReadToEnd());
        writer.Flush();
    }

    string Leer(System.IO.Stream from) {
        System.IO.TextReader reader = new System.IO.StreamReader(from);

        return reader.ReadToEnd();
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="EnviarMensajeSoapBinding", Namespace="https://enviarmensaje.servicio.wslexnet.webservices.lexnet.satec.es")]
public class EnviarMensajeService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private System.Threading.SendOrPostCallback EnviarMensajeOperationCompleted;
    
    public EnviarMensajeService() {
        this.Url = "https://lexnet3pruebas.justicia.es:443/services/EnviarMensaje";
    }
    
    public event EnviarMensajeCompletedEventHandler EnviarMensajeCompleted;
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
    [TraceExtension]
    [return: System.Xml.Serialization.XmlElementAttribute("EnviarMensajeOut", Namespace="https://enviarmensaje.servicio.wslexnet.webservices.lexnet.satec.es")]
    public string EnviarMensaje([System.Xml.Serialization.XmlElementAttribute(Namespace="https://enviarmensaje.servicio.wslexnet.webservices.lexnet.satec.es")] string EnviarMensajeIn) {
        object[] results = this.Invoke("EnviarMensaje", new object[] {
                    EnviarMensajeIn});
        return ((string)(results[0]));
    }
    
    public System.IAsyncResult BeginEnviarMensaje(string EnviarMensajeIn, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("EnviarMensaje", new object[] {
                    EnviarMensajeIn}, callback, asyncState);
    }
    
    public string EndEnviarMensaje(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    public void EnviarMensajeAsync(string EnviarMensajeIn) {
        this.EnviarMensajeAsync(EnviarMensajeIn, null);
    }
    
    public void EnviarMensajeAsync(string EnviarMensajeIn, object userState) {
        if ((this.EnviarMensajeOperationCompleted == null)) {
            this.EnviarMensajeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnviarMensajeOperationCompleted);
        }
        this.InvokeAsync("EnviarMensaje", new object[] {
                    EnviarMensajeIn}, this.EnviarMensajeOperationCompleted, userState);
    }
    
    private void OnEnviarMensajeOperationCompleted(object arg) {
        if ((this.EnviarMensajeCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.EnviarMensajeCompleted(this, new EnviarMensajeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    public new void CancelAsync(object userState) {
        base.CancelAsync(userState);
    }
}

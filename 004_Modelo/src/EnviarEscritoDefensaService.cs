[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="EnviarEscritoDefensaSoapBinding", Namespace="https://enviarescritodefensa.servicio.wslexnet.webservices.lexnet")]
public class EnviarEscritoDefensaService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private System.Threading.SendOrPostCallback EnviarEscritoDefensaOperationCompleted;
    
    public EnviarEscritoDefensaService() {
        this.Url = "https://lexnet3pruebas.justicia.es:443/services/EnviarEscritoDefensa";
    }
    
    public event EnviarEscritoDefensaCompletedEventHandler EnviarEscritoDefensaCompleted;
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
    [TraceExtension]
    [return: System.Xml.Serialization.XmlElementAttribute("EnviarEscritoDefensaOut", Namespace="https://enviarescritodefensa.servicio.wslexnet.webservices.lexnet")]
    public string EnviarEscritoDefensa([System.Xml.Serialization.XmlElementAttribute(Namespace="https://enviarescritodefensa.servicio.wslexnet.webservices.lexnet")] string EnviarEscritoDefensaIn) {
        object[] results = this.Invoke("EnviarEscritoDefensa", new object[] {
                    EnviarEscritoDefensaIn});
        return ((string)(results[0]));
    }
    
    public System.IAsyncResult BeginEnviarEscritoDefensa(string EnviarEscritoDefensaIn, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("EnviarEscritoDefensa", new object[] {
                    EnviarEscritoDefensaIn}, callback, asyncState);
    }
    
    public string EndEnviarEscritoDefensa(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    public void EnviarEscritoDefensaAsync(string EnviarEscritoDefensaIn) {
        this.EnviarEscritoDefensaAsync(EnviarEscritoDefensaIn, null);
    }
    
    public void EnviarEscritoDefensaAsync(string EnviarEscritoDefensaIn, object userState) {
        if ((this.EnviarEscritoDefensaOperationCompleted == null)) {
            this.EnviarEscritoDefensaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnviarEscritoDefensaOperationCompleted);
        }
        this.InvokeAsync("EnviarEscritoDefensa", new object[] {
                    EnviarEscritoDefensaIn}, this.EnviarEscritoDefensaOperationCompleted, userState);
    }
    
    private void OnEnviarEscritoDefensaOperationCompleted(object arg) {
        if ((this.EnviarEscritoDefensaCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.EnviarEscritoDefensaCompleted(this, new EnviarEscritoDefensaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    public new void CancelAsync(object userState) {
        base.CancelAsync(userState);
    }
}

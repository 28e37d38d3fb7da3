[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="EnviarIniciadoresSoapBinding", Namespace="https://enviariniciadores.servicio.wslexnet.webservices.lexnet")]
public class EnviarIniciadoresService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private System.Threading.SendOrPostCallback EnviarIniciadoresOperationCompleted;
    
    public EnviarIniciadoresService() {
        this.Url = "https://lexnet3pruebas.justicia.es:443/services/EnviarIniciadores";
    }
    
    public event EnviarIniciadoresCompletedEventHandler EnviarIniciadoresCompleted;
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
    [TraceExtension]
    [return: System.Xml.Serialization.XmlElementAttribute("EnviarIniciadoresOut", Namespace="https://enviariniciadores.servicio.wslexnet.webservices.lexnet")]
    public string EnviarIniciadores([System.Xml.Serialization.XmlElementAttribute(Namespace="https://enviariniciadores.servicio.wslexnet.webservices.lexnet")] string EnviarIniciadoresIn) {
        object[] results = this.Invoke("EnviarIniciadores", new object[] {
                    EnviarIniciadoresIn});
        return ((string)(results[0]));
    }
    
    public System.IAsyncResult BeginEnviarIniciadores(string EnviarIniciadoresIn, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("EnviarIniciadores", new object[] {
                    EnviarIniciadoresIn}, callback, asyncState);
    }
    
    public string EndEnviarIniciadores(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    public void EnviarIniciadoresAsync(string EnviarIniciadoresIn) {
        this.EnviarIniciadoresAsync(EnviarIniciadoresIn, null);
    }
    
    public void EnviarIniciadoresAsync(string EnviarIniciadoresIn, object userState) {
        if ((this.EnviarIniciadoresOperationCompleted == null)) {
            this.EnviarIniciadoresOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnviarIniciadoresOperationCompleted);
        }
        this.InvokeAsync("EnviarIniciadores", new object[] {
                    EnviarIniciadoresIn}, this.EnviarIniciadoresOperationCompleted, userState);
    }
    
    private void OnEnviarIniciadoresOperationCompleted(object arg) {
        if ((this.EnviarIniciadoresCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.EnviarIniciadoresCompleted(this, new EnviarIniciadoresCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    public new void CancelAsync(object userState) {
        base.CancelAsync(userState);
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="EnviarPersonacionesSoapBinding", Namespace="https://enviarpersonaciones.servicio.wslexnet.webservices.lexnet")]
public class EnviarPersonacionesService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private System.Threading.SendOrPostCallback EnviarPersonacionesOperationCompleted;
    
    public EnviarPersonacionesService() {
        this.Url = "https://lexnet3pruebas.justicia.es:443/services/EnviarPersonaciones";
    }
    
    public event EnviarPersonacionesCompletedEventHandler EnviarPersonacionesCompleted;
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
    [TraceExtensionAttribute]
    [return: System.Xml.Serialization.XmlElementAttribute("EnviarPersonacionesOut", Namespace="https://enviarpersonaciones.servicio.wslexnet.webservices.lexnet")]
    public string EnviarPersonaciones([System.Xml.Serialization.XmlElementAttribute(Namespace="https://enviarpersonaciones.servicio.wslexnet.webservices.lexnet")] string EnviarPersonacionesIn) {
        object[] results = this.Invoke("EnviarPersonaciones", new object[] {
                    EnviarPersonacionesIn});
        return ((string)(results[0]));
    }
    
    public System.IAsyncResult BeginEnviarPersonaciones(string EnviarPersonacionesIn, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("EnviarPersonaciones", new object[] {
                    EnviarPersonacionesIn}, callback, asyncState);
    }
    
    public string EndEnviarPersonaciones(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    public void EnviarPersonacionesAsync(string EnviarPersonacionesIn) {
        this.EnviarPersonacionesAsync(EnviarPersonacionesIn, null);
    }
    
    public void EnviarPersonacionesAsync(string EnviarPersonacionesIn, object userState) {
        if ((this.EnviarPersonacionesOperationCompleted == null)) {
            this.EnviarPersonacionesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnviarPersonacionesOperationCompleted);
        }
        this.InvokeAsync("EnviarPersonaciones", new object[] {
                    EnviarPersonacionesIn}, this.EnviarPersonacionesOperationCompleted, userState);
    }
    
    private void OnEnviarPersonacionesOperationCompleted(object arg) {
        if ((this.EnviarPersonacionesCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.EnviarPersonacionesCompleted(this, new EnviarPersonacionesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    public new void CancelAsync(object userState) {
        base.CancelAsync(userState);
    }
}

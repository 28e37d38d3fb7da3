[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="EnviarEjecucionesSoapBinding", Namespace="https://enviarejecuciones.servicio.wslexnet.webservices.lexnet")]
public class EnviarEjecucionesService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private System.Threading.SendOrPostCallback EnviarEjecucionesOperationCompleted;
    
    public EnviarEjecucionesService() {
        this.Url = "https://lexnet3pruebas.justicia.es:443/services/EnviarEjecuciones";
    }
    
    public event EnviarEjecucionesCompletedEventHandler EnviarEjecucionesCompleted;
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
    [TraceExtension]
    [return: System.Xml.Serialization.XmlElementAttribute("EnviarEjecucionesOut", Namespace="https://enviarejecuciones.servicio.wslexnet.webservices.lexnet")]
    public string EnviarEjecuciones([System.Xml.Serialization.XmlElementAttribute(Namespace="https://enviarejecuciones.servicio.wslexnet.webservices.lexnet")] string EnviarEjecucionesIn) {
        object[] results = this.Invoke("EnviarEjecuciones", new object[] {
                    EnviarEjecucionesIn});
        return ((string)(results[0]));
    }
    
    public System.IAsyncResult BeginEnviarEjecuciones(string EnviarEjecucionesIn, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("EnviarEjecuciones", new object[] {
                    EnviarEjecucionesIn}, callback, asyncState);
    }
    
    public string EndEnviarEjecuciones(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    public void EnviarEjecucionesAsync(string EnviarEjecucionesIn) {
        this.EnviarEjecucionesAsync(EnviarEjecucionesIn, null);
    }
    
    public void EnviarEjecucionesAsync(string EnviarEjecucionesIn, object userState) {
        if ((this.EnviarEjecucionesOperationCompleted == null)) {
            this.EnviarEjecucionesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnviarEjecucionesOperationCompleted);
        }
        this.InvokeAsync("EnviarEjecuciones", new object[] {
                    EnviarEjecucionesIn}, this.EnviarEjecucionesOperationCompleted, userState);
    }
    
    private void OnEnviarEjecucionesOperationCompleted(object arg) {
        if ((this.EnviarEjecucionesCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.EnviarEjecucionesCompleted(this, new EnviarEjecucionesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    public new void CancelAsync(object userState) {
        base.CancelAsync(userState);
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="ObtenerAvisosSoapBinding", Namespace="https://obteneravisos.servicio.wslexnet.webservices.lexnet.satec.es")]
public class ObtenerAvisosService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private System.Threading.SendOrPostCallback ObtenerAvisosOperationCompleted;
    
    public ObtenerAvisosService() {
        this.Url = "https://lexnet3pruebas.justicia.es:443/services/ObtenerAvisos";
    }
    
    public event ObtenerAvisosCompletedEventHandler ObtenerAvisosCompleted;
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
    [TraceExtensionAttribute]
    [return: System.Xml.Serialization.XmlElementAttribute("ObtenerAvisosOut", Namespace="https://obteneravisos.servicio.wslexnet.webservices.lexnet.satec.es")]
    public string ObtenerAvisos([System.Xml.Serialization.XmlElementAttribute(Namespace="https://obteneravisos.servicio.wslexnet.webservices.lexnet.satec.es")] string ObtenerAvisosIn) {
        object[] results = this.Invoke("ObtenerAvisos", new object[] {
                    ObtenerAvisosIn});
        return ((string)(results[0]));
    }
    
    public System.IAsyncResult BeginObtenerAvisos(string ObtenerAvisosIn, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ObtenerAvisos", new object[] {
                    ObtenerAvisosIn}, callback, asyncState);
    }
    
    public string EndObtenerAvisos(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    public void ObtenerAvisosAsync(string ObtenerAvisosIn) {
        this.ObtenerAvisosAsync(ObtenerAvisosIn, null);
    }
    
    public void ObtenerAvisosAsync(string ObtenerAvisosIn, object userState) {
        if ((this.ObtenerAvisosOperationCompleted == null)) {
            this.ObtenerAvisosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtenerAvisosOperationCompleted);
        }
        this.InvokeAsync("ObtenerAvisos", new object[] {
                    ObtenerAvisosIn}, this.ObtenerAvisosOperationCompleted, userState);
    }
    
    private void OnObtenerAvisosOperationCompleted(object arg) {
        if ((this.ObtenerAvisosCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ObtenerAvisosCompleted(this, new ObtenerAvisosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    public new void CancelAsync(object userState) {
        base.CancelAsync(userState);
    }
}

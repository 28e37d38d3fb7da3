/// <summary>
/// Aplica TraceExtension (registro de los mensajes SOAP de los servicios de LexNET) al método del servicio.
/// </summary>
[System.AttributeUsage(System.AttributeTargets.Method)]
public class TraceExtensionAttribute : System.Web.Services.Protocols.SoapExtensionAttribute {

    private int priority;

    public override System.Type ExtensionType {
        get { return typeof(TraceExtension); }
    }

    public override int Priority {
        get { return priority; }
        set { priority = value; }
    }
}

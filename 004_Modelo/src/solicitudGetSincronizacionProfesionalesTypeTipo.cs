using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://wslexnet.webservices.lexnet/3.17")]
public enum solicitudGetSincronizacionProfesionalesTypeTipo {
    
    P,
    
    A,
    
    G,
}

// Stand-in for the cloud server library's licence states (Agentes.Cloud.InterfazCloud.Licencia).
namespace ModeloCloudClienteServidor.Agentes.Cloud.InterfazCloud
{
    public enum Licencia : short
    {
        desactivada = 0,
        activada = 1,
        enEstudio = 2
    }
}

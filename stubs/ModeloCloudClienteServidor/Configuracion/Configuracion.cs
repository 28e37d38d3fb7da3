// Stand-in for the cloud server library's Configuracion (connection to the maker's companies database): there is none here.
namespace ModeloCloudClienteServidor.Configuracion
{
    public static class Configuracion
    {
        public static string ConnectionEmpresas => null;
    }
}

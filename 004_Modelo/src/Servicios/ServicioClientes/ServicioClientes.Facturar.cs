namespace Modelo.Servicios.ServicioClientes
{
    public partial class ServicioClientes
    {
        /// <summary>
        /// Cliente al que se facturan los cobros del alumno; -1 si no tiene cliente a facturar.
        /// </summary>
        public int ObtenerIcodcliFacturarAlumnos(string instancia, int numEmpresa, int icodcli)
        {
            return ObtenerIcodcliClienteAFacturar(instancia, numEmpresa, icodcli) ?? -1;
        }

        /// <summary>
        /// Cliente al que se facturan los cobros del paciente; -1 si no tiene cliente a facturar.
        /// </summary>
        public int ObtenerIcodcliFacturarPacientes(string instancia, int numEmpresa, int icodcli)
        {
            return ObtenerIcodcliClienteAFacturar(instancia, numEmpresa, icodcli) ?? -1;
        }

        /// <summary>
        /// Centro de la ficha del cliente; null si no tiene.
        /// </summary>
        public int? ObtenerIdCentroDeCliente(string instancia, int numEmpresa, int icodcli)
        {
            return buscarCliente(instancia, numEmpresa, icodcli, false)?.idcentros;
        }
    }
}

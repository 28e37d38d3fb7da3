using Modelo.Factorias;
using tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente;

namespace Modelo.Servicios.ServicioHistorial
{
    public partial class ServicioHistorial
    {
        /// <summary>
        /// Indica si la persona del tipo está apuntada a alguna actuación (clase) del expediente.
        /// </summary>
        public bool TieneActuacionesExpediente(string instancia, int numEmpresa, int icodcli, int inumexp, int iyear, tipoCliente tipo)
        {
            return FactoriaDAOs.SegexpAlumnosDaoSqlServer.ClienteTieneActuacionesExpediente(instancia, numEmpresa, icodcli, inumexp, iyear, tipo);
        }
    }
}

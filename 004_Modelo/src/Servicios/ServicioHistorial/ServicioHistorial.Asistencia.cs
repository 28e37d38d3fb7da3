using System.Collections.Generic;
using System.Data;
using Modelo.Entidades;
using Modelo.Factorias;
using tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente;

namespace Modelo.Servicios.ServicioHistorial
{
    public partial class ServicioHistorial
    {
        /// <summary>
        /// Personas apuntadas a la actuación de expediente (clase) de id idActuacion, del tipo indicado.
        /// Con confirmado, solo las que tienen (true) o no tienen (false) la asistencia confirmada.
        /// </summary>
        public List<ISegexpClientes> ObtenerAsistenciaActuacion(string instancia, int numEmpresa, int idActuacion, tipoCliente tipo, bool? confirmado = null)
        {
            List<ISegexpClientes> asistentes = new List<ISegexpClientes>();
            segexp actuacion = buscarActuacionExpediente(instancia, numEmpresa, idActuacion);
            if (actuacion == null) return asistentes;

            var dao = FactoriaDAOs.SegexpAlumnosDaoSqlServer;
            DataTable tabla = dao.obtenerISegexpclientesActuacion(instancia, numEmpresa, actuacion.inumexp, actuacion.iyear, actuacion.dfechaact, actuacion.linea, tipo);
            foreach (DataRow fila in tabla.Rows)
            {
                ISegexpClientes asistente = dao.getISegexpclientesFromDataRow(fila);
                if (asistente != null && (confirmado == null || (asistente.confirmado == 1) == confirmado.Value))
                    asistentes.Add(asistente);
            }
            return asistentes;
        }
    }
}

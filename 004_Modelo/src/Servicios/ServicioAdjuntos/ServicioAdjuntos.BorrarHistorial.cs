using System;
using System.Data;

namespace Modelo.Servicios.ServicioAdjuntos
{
    public partial class ServicioAdjuntos
    {
        /// <summary>
        /// Borra todos los adjuntos de la actuación del historial del cliente.
        /// </summary>
        public void borrarTodosAdjuntosHistorialCliente(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea)
        {
            DataTable adjuntos = obtenerAdjuntosHistorialClientes(instancia, numEmpresa, icodcli, fecha, linea);
            string columnaId = adjuntos.Columns.Contains("id") ? "id" : "idadjun";
            foreach (DataRow fila in adjuntos.Rows)
                borrarAdjuntoHistorialClientes(instancia, numEmpresa, Convert.ToInt32(fila[columnaId]));
        }

        /// <summary>
        /// Borra todos los adjuntos de la actuación del historial del expediente.
        /// </summary>
        public void borrarTodosAdjuntosHistorialExpediente(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fecha, int linea)
        {
            DataTable adjuntos = obtenerAdjuntosHistorialExpedientes(instancia, numEmpresa, inumexp, iyear, fecha, linea);
            string columnaId = adjuntos.Columns.Contains("id") ? "id" : "idadjun";
            foreach (DataRow fila in adjuntos.Rows)
                borrarAdjuntoHistorialExpedientes(instancia, numEmpresa, Convert.ToInt32(fila[columnaId]));
        }
    }
}

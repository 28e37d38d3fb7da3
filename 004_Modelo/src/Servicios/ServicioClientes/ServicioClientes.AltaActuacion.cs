/*
 * Adds an overload of the client list used when creating an actuación that can blank personal
 * details on worker rows. It loads the table through the filtered overload. Then, for each row
 * whose tipobd equals the Trabajador client type, it sets every listed contact column that exists
 * in the table to DBNull.
 */
using System;
using System.Data;

namespace Modelo.Servicios.ServicioClientes
{
    public partial class ServicioClientes
    {
        private static readonly string[] CAMPOS_OCULTOS_TRABAJADOR = { "email", "snifcli", "stelefonocli", "smovilcli", "telefono2", "telefono3", "sdomiciliocli", "spoblacioncli", "sprovinciacli" };

        /// <summary>
        /// Como la sobrecarga con filtro; con soloNombreTrabajadores las fichas de trabajador sólo
        /// muestran el nombre.
        /// </summary>
        public DataTable obtenerListaClientesAltaActuacion(string instancia, int numEmpresa, tipoCliente tipoCliente, string filtro, bool cargaRetardada, bool soloNombreTrabajadores)
        {
            DataTable datos = obtenerListaClientesAltaActuacion(instancia, numEmpresa, tipoCliente, filtro);
            if (soloNombreTrabajadores && datos != null)
            {
                foreach (DataRow fila in datos.Rows)
                {
                    // Rows with a null tipobd are left untouched. Columns missing from the table
                    // are skipped, so the list can name fields that a given query does not return.
                    if (fila["tipobd"] == DBNull.Value || Convert.ToInt32(fila["tipobd"]) != (int)tipoCliente.Trabajador) continue;
                    foreach (string campo in CAMPOS_OCULTOS_TRABAJADOR)
                        if (datos.Columns.Contains(campo)) fila[campo] = DBNull.Value;
                }
            }
            return datos;
        }
    }
}

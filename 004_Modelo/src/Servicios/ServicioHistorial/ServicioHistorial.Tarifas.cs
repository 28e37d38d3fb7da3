/*
 * Reads tariffs from the company database chosen by instancia and numEmpresa. It can return one
 * tariff by id as an entity or the whole list as a table sorted by name, and both run read-only
 * SQL through FactoriaConexionSqlServer on the company connection string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Generic.UsuX;

namespace Modelo.Servicios.ServicioHistorial
{
    public partial class ServicioHistorial
    {
        /// <summary>
        /// La tarifa con ese id; null si no existe.
        /// </summary>
        public tarifas BuscarTarifa(string instancia, int numEmpresa, int idTarifa)
        {
            string sql = "SELECT idTarifa, nombre FROM tarifas WHERE idTarifa = @idTarifa";
            // The id is sent as a typed Int32 parameter bound to the @idTarifa placeholder.
            List<Parametro> parametros = new List<Parametro> { new Parametro(DbType.Int32, "idTarifa", idTarifa) };
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            // An empty result gives null; if several rows matched, only the first would be used.
            if (tabla.Rows.Count == 0) return null;
            return new tarifas
            {
                idTarifa = Convert.ToInt32(tabla.Rows[0]["idTarifa"]),
                nombre = Convert.ToString(tabla.Rows[0]["nombre"])
            };
        }

        /// <summary>
        /// Todas las tarifas (idTarifa, nombre) por nombre.
        /// </summary>
        public DataTable ObtenerTarifas(string instancia, int numEmpresa)
        {
            string sql = "SELECT idTarifa, nombre FROM tarifas ORDER BY nombre";
            // The query has no placeholders, so an empty parameter list is passed rather than
            // null.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, new List<Parametro>());
        }
    }
}

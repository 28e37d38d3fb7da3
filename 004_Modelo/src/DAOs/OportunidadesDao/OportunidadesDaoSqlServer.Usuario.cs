/*
 * Reads the opportunities assigned to one user from the company database chosen by instancia and
 * numEmpresa, joins each to its client's name, and returns them as a DataTable ordered by date.
 */
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Servicios.ServicioOportunidades;

namespace Modelo.DAOs.OportunidadesDao
{
    public partial class OportunidadesDaoSqlServer
    {
        /// <summary>
        /// Oportunidades del tipo asignadas al usuario; con soloAbiertas, sólo las que no tienen fecha de cierre.
        /// </summary>
        public DataTable obtenerOportunidadesUsuario(string instancia, int numEmpresa, int icodusu, bool soloAbiertas, ServicioOportunidades.TipoOportunidad tipoOportunidad)
        {
            // Only icodusu is sent as a parameter. The open-only condition and the type filter are
            // literal text added after the WHERE, so whatever GetFiltroTipoOportunidad returns
            // must fit between the icodusu condition and ORDER BY. The inner JOIN keeps only
            // opportunities whose icodcli has a matching client row.
            string consulta = "SELECT oporcli.icodopor, oporcli.icodcli, oporcli.dfecha, oporcli.oportunidad, oporcli.estado, oporcli.fechacierre, clientes.snombrecli " +
                " FROM oporcli JOIN clientes ON oporcli.icodcli = clientes.icodcli " +
                " WHERE oporcli.icodusu = @icodusu " +
                (soloAbiertas ? " AND oporcli.fechacierre IS NULL " : "") +
                GetFiltroTipoOportunidad(tipoOportunidad) +
                " ORDER BY oporcli.dfecha ";
            var parametros = new List<Parametro> { new Parametro(DbType.Int32, "icodusu", icodusu) };
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
    }
}

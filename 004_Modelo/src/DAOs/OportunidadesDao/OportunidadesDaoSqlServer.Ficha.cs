using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Servicios.ServicioOportunidades;

namespace Modelo.DAOs.OportunidadesDao
{
    public partial class OportunidadesDaoSqlServer
    {
        /// <summary>
        /// Oportunidades del cliente del tipo dado, las más recientes primero; con soloAbiertas, las
        /// que no están cerradas.
        /// </summary>
        public DataTable obtenerOportunidadesCliente(string instancia, int numEmpresa, int icodcli, ServicioOportunidades.TipoOportunidad tipoOportunidad, bool soloAbiertas)
        {
            string consulta = @"SELECT oporcli.icodcli, dfecha, linea, icodopor, icodusu, oportunidad, tipo, estado, etapa, importecierre, fechacierre,
                                subusu.nombre AS usuario
                                FROM oporcli
                                LEFT JOIN subusu ON oporcli.icodusu = subusu.icodsubusu
                                WHERE oporcli.icodcli = @icodcli " +
                                (soloAbiertas ? " AND ISNULL(estado, '') <> 'Cerrada' " : "") +
                                GetFiltroTipoOportunidad(tipoOportunidad, false) +
                                " ORDER BY dfecha DESC, linea DESC";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Suma de un campo de las actuaciones del historial vinculadas a la oportunidad; 0 si no hay.
        /// </summary>
        public decimal sumarHistorialOportunidad(string instancia, int numEmpresa, int icodopor, string campo)
        {
            string consulta = "SELECT SUM(" + (campo == "unidad" ? "unidad" : "importe") + ") AS total FROM segcli WHERE icodopor = @icodopor";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if (tabla.Rows.Count == 0 || tabla.Rows[0]["total"] == DBNull.Value)
                return 0m;
            return Convert.ToDecimal(tabla.Rows[0]["total"]);
        }
    }
}

/*
 * Reads the data behind an opportunity's detail view from oporcli, oporcuentas, cuencli and segcli
 * through FactoriaConexionSqlServer. It covers a client's opportunities of one type, the codes of
 * old open opportunities of several types, each concept with the amount already billed against it,
 * and a sum over the linked history entries. Open means estado is not 'Cerrada', with NULL counted
 * as open. Values always travel as parameters; the SQL text only changes by choosing between fixed
 * fragments or by generating parameter names.
 */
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
            // ISNULL turns a NULL estado into '', so opportunities without a state count as open;
            // without it, <> with NULL would leave them out. The type filter is appended after the
            // WHERE and before ORDER BY. Sorting by dfecha DESC and then linea DESC puts the
            // higher line first when two opportunities share a date.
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
        /// Códigos de las oportunidades abiertas de esos tipos con fecha anterior a limite.
        /// </summary>
        public List<int> obtenerOportunidadesAbiertasAntiguas(string instancia, int numEmpresa, List<string> tipos, DateTime limite)
        {
            List<int> resultado = new List<int>();
            // An empty list returns at once because IN () is not valid SQL.
            if (tipos.Count == 0)
                return resultado;

            List<Parametro> parametros = new List<Parametro>();
            List<string> nombres = new List<string>();
            // Each type gets its own numbered parameter. For example, tipos ["A", "B"] gives
            // "@tipo0, @tipo1", so the values themselves never enter the SQL text.
            for (int i = 0; i < tipos.Count; i++)
            {
                nombres.Add("@tipo" + i);
                parametros.Add(new Parametro(DbType.String, "tipo" + i, tipos[i]));
            }
            parametros.Add(new Parametro(DbType.DateTime, "limite", limite));

            // dfecha < @limite is strict, so an opportunity dated exactly at limite is not
            // included.
            string consulta = "SELECT icodopor FROM oporcli WHERE tipo IN (" + string.Join(", ", nombres) + ") " +
                              "AND ISNULL(estado, '') <> 'Cerrada' AND dfecha < @limite";

            foreach (DataRow fila in FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros).Rows)
                resultado.Add(Convert.ToInt32(fila["icodopor"]));
            return resultado;
        }

        /// <summary>
        /// Conceptos de la oportunidad con lo ya facturado de cada uno (facturado: importe de las
        /// cuentas del cliente enlazadas al concepto). Con soloPendientes, los que no están facturados del todo.
        /// </summary>
        public DataTable obtenerConceptosOportunidadFacturado(string instancia, int numEmpresa, int icodopor, bool soloPendientes)
        {
            // The correlated subquery adds up fsalidaseuro of the cuencli rows whose
            // icodclioporcuen, dfechaoporcuen and lineaoporcuen match the concept's icodcli,
            // dfecha and linea. The whole SELECT is wrapped as the derived table conceptos so the
            // outer WHERE can use the alias facturado, which the same SELECT could not.
            string consulta = @"SELECT * FROM (SELECT oporcuentas.*, subusu.nombre AS usuario,
                                    (SELECT SUM(ISNULL(c.fsalidaseuro, 0)) FROM cuencli c
                                     WHERE c.icodclioporcuen = oporcuentas.icodcli AND c.dfechaoporcuen = oporcuentas.dfecha AND c.lineaoporcuen = oporcuentas.linea) AS facturado
                                FROM oporcuentas
                                LEFT JOIN subusu ON subusu.icodsubusu = oporcuentas.icodusu
                                WHERE oporcuentas.icodopor = @icodopor) conceptos" +
                                (soloPendientes ? " WHERE ISNULL(facturado, 0) < ISNULL(prevision, 0)" : "");

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Suma de un campo de las actuaciones del historial vinculadas a la oportunidad; 0 si no hay.
        /// </summary>
        public decimal sumarHistorialOportunidad(string instancia, int numEmpresa, int icodopor, string campo)
        {
            // A column name cannot be a parameter, so campo only chooses between two fixed names:
            // "unidad" sums unidad, and any other value, null included, sums importe.
            string consulta = "SELECT SUM(" + (campo == "unidad" ? "unidad" : "importe") + ") AS total FROM segcli WHERE icodopor = @icodopor";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            // SUM over no matching rows returns NULL, and that is the case that maps to 0.
            if (tabla.Rows.Count == 0 || tabla.Rows[0]["total"] == DBNull.Value)
                return 0m;
            return Convert.ToDecimal(tabla.Rows[0]["total"]);
        }
    }
}

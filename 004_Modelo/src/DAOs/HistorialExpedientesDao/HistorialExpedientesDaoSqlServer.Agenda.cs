/*
 * Takes finished actuaciones older than a cutoff off the agenda for a set of users. It does this
 * in both the segcli and segexp tables of one company database and returns the total number of
 * rows changed.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Modelo.DAOs.HistorialExpedientesDao
{
    public partial class HistorialExpedientesDaoSqlServer
    {
        /// <summary>
        /// Quita de la agenda (agenda = 0) las actuaciones realizadas de los usuarios indicados con
        /// fecha anterior a fechaLimite, de clientes y de expedientes. Devuelve las filas cambiadas.
        /// </summary>
        public int QuitarDeAgendaRealizadasAnteriores(string instancia, int numEmpresa, List<int> codsSubUsu, DateTime fechaLimite)
        {
            // A null or empty list returns 0 without touching the database. This also keeps the
            // statement from ending in an empty IN ().
            if (codsSubUsu == null || codsSubUsu.Count == 0) return 0;
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.DateTime, "fechaLimite", fechaLimite));
            // Each code gets its own numbered parameter. For codes 7 and 9 the IN list becomes
            // "@subusu0, @subusu1", so only parameter names ever enter the SQL text.
            for (int i = 0; i < codsSubUsu.Count; i++)
                parametros.Add(new Parametro(DbType.Int32, "subusu" + i, codsSubUsu[i]));
            string usuarios = string.Join(", ", codsSubUsu.Select((c, i) => "@subusu" + i));

            string conexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            // The same SET and WHERE text is reused for both tables. Only rows still on the
            // agenda, already done and strictly before fechaLimite are touched.
            string condicion = " SET agenda = 0 WHERE agenda = 1 AND acturealizada = 1 AND dfechaact < @fechaLimite AND subusu IN (" + usuarios + ")";
            // The two affected-row counts are added, so the result covers changes in segcli plus
            // changes in segexp.
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(conexion, "UPDATE segcli" + condicion, parametros)
                 + FactoriaConexionSqlServer.ejecutarConsultaEscritura(conexion, "UPDATE segexp" + condicion, parametros);
        }
    }
}

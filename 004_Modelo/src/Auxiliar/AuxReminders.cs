using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;

namespace Modelo.Auxiliar
{
    /// <summary>
    /// Fecha de aviso guardada de los recordatorios de la agenda (la que queda al posponerlos).
    /// </summary>
    public static class AuxReminders
    {
        /// <summary>
        /// Guarda la fecha de aviso de una actuación de cliente (iyear -1, codigo es icodcli) o de
        /// expediente (codigo es inumexp); null la borra.
        /// </summary>
        public static void ActualizarFechaRecordatorio(string instancia, int numEmpresa, int codigo, int iyear, DateTime dfechaact, int linea, DateTime? fechaReminder)
        {
            string consulta = iyear == -1
                ? "UPDATE segcli SET fechaReminder = @fechaReminder WHERE icodcli = @codigo AND dfechaact = @dfechaact AND linea = @linea"
                : "UPDATE segexp SET fechaReminder = @fechaReminder WHERE inumexp = @codigo AND iyear = @iyear AND dfechaact = @dfechaact AND linea = @linea";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.DateTime, "fechaReminder", fechaReminder));
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Fechas de aviso guardadas de las actuaciones del periodo: origen (2 cliente, 1 expediente), id y fechaReminder.
        /// </summary>
        public static DataTable ObtenerFechasRecordatorio(string instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin)
        {
            string consulta = @"SELECT 2 AS origen, id, fechaReminder FROM segcli WHERE fechaReminder IS NOT NULL AND dfechaact >= @fechaInicio AND dfechaact <= @fechaFin
                UNION ALL
                SELECT 1 AS origen, id, fechaReminder FROM segexp WHERE fechaReminder IS NOT NULL AND dfechaact >= @fechaInicio AND dfechaact <= @fechaFin";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.DateTime, "fechaInicio", fechaInicio));
            parametros.Add(new Parametro(DbType.DateTime, "fechaFin", fechaFin));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
    }
}

/*
 * Builds the economic follow-up text report of one file from its cuenexpe rows. The constructor
 * loads the file for its description, reads the rows through ObtenerCuentas and keeps them as
 * DataSource. It writes one pipe-separated line per row plus a totals line, and passes all the
 * texts to Rellenar of the portrait InformeTexto base.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Gestor.Informes.ClasesInformes;
using static Modelo.Factorias.Servicios;

namespace Modelo.Gestor.Informes.Economico
{
    /// <summary>
    /// Seguimiento económico de un expediente: sus cuentas (cuenexpe) por fecha y línea, cada una
    /// en su columna según el tipo: cobros, provisiones y anticipos (entradas) en Cobros; suplidos,
    /// honorarios y derechos, gastos y el resto (salidas) en Suplidos, Derechos, Gastos y Varios.
    /// </summary>
    public class ListadoCuentasExp : InformeTexto
    {
        public ListadoCuentasExp(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // Only the description is used, through ?., so a file that comes back null leaves the
            // title ending in an empty name.
            expedien expediente = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);

            List<CuentaExp> cuentas = ObtenerCuentas(instancia, numEmpresa, inumexp, iyear);
            DataSource = cuentas;

            StringBuilder builder = new StringBuilder();
            // The column header goes into the lines text rather than the header label, which
            // receives an empty string.
            builder.AppendLine("Fecha | Descripción | Cobros | Suplidos | Derechos | Gastos | Varios");
            foreach (CuentaExp cuenta in cuentas)
                builder.AppendLine(string.Format("{0} | {1} | {2:N2} | {3:N2} | {4:N2} | {5:N2} | {6:N2}",
                    cuenta.Fecha, cuenta.Descripcion, cuenta.Cobros, cuenta.Suplidos, cuenta.Derechos, cuenta.Gastos, cuenta.Varios));

            // Cargos add the four outflow columns. For example, cobros 1,000.00 with suplidos
            // 200.00 and derechos 300.00 give cargos 500.00 and saldo 500.00. With no rows all
            // three totals show 0.00.
            decimal cobros = cuentas.Sum(c => c.Cobros);
            decimal cargos = cuentas.Sum(c => c.Suplidos + c.Derechos + c.Gastos + c.Varios);
            Rellenar(string.Format("Seguimiento económico del expediente {0}/{1}: {2}", inumexp, iyear, expediente?.descripcion), "",
                builder.ToString(), string.Format("Cobros: {0:N2}   Cargos: {1:N2}   Saldo: {2:N2}", cobros, cargos, cobros - cargos));
        }

        private static List<CuentaExp> ObtenerCuentas(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // UPPER makes the type match case-insensitive. ISNULL turns a missing type into an
            // empty string and missing amounts into 0, so the type and amount conversions below
            // never meet DBNull. Rows come ordered by date and then by line.
            string sql = "SELECT dfecha, linea, UPPER(ISNULL(stipo, '')) AS stipo, sdescripcion, ISNULL(fentradaseuro, 0) AS entradas, ISNULL(fsalidaseuro, 0) AS salidas " +
                " FROM cuenexpe WHERE inumexp = @inumexp AND iyear = @iyear ORDER BY dfecha, linea";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            List<CuentaExp> cuentas = new List<CuentaExp>();
            foreach (DataRow fila in tabla.Rows)
            {
                CuentaExp cuenta = new CuentaExp();
                // The date is shown in the current culture's short date format.
                cuenta.Fecha = Convert.ToDateTime(fila["dfecha"]).ToShortDateString();
                cuenta.Descripcion = Convert.ToString(fila["sdescripcion"]);
                decimal entradas = Convert.ToDecimal(fila["entradas"]);
                decimal salidas = Convert.ToDecimal(fila["salidas"]);
                // Each row fills one column only: inflow types take entradas and ignore salidas,
                // and all other types take salidas and ignore entradas. An empty or unknown type
                // lands in Varios.
                switch (Convert.ToString(fila["stipo"]))
                {
                    case "COBRO":
                    case "PROVISION":
                    case "ANTICIPO":
                        cuenta.Cobros = entradas;
                        break;
                    case "SUPLIDO":
                        cuenta.Suplidos = salidas;
                        break;
                    case "HONORARIO":
                    case "DERECHO":
                        cuenta.Derechos = salidas;
                        break;
                    case "GASTO":
                        cuenta.Gastos = salidas;
                        break;
                    default:
                        cuenta.Varios = salidas;
                        break;
                }
                cuentas.Add(cuenta);
            }
            return cuentas;
        }
    }
}

/*
 * Builds the IVA book summary for a period in one query. Issued invoice lines (side R) and
 * received records from contagastos (side S) are each grouped by the account's claseiva and their
 * rates, then combined with UNION ALL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;

namespace Modelo.DAOs.FacturasDao
{
    public partial class FacturasDaoSqlServer
    {
        /// <summary>
        /// IVA entre desde y hasta por clase de IVA de la cuenta (tipo de operación) y porcentaje:
        /// lado 'R' (repercutido, líneas de facturas emitidas) y 'S' (soportado, facturas recibidas).
        /// Columnas lado, claseiva, poriva, porrecargo, baseimp, totaliva. Sin usuarios, todos.
        /// </summary>
        public DataTable obtenerLibroIvaTiposOperacion(string instancia, int numEmpresa, int ejercicio, DateTime desde, DateTime hasta, List<int> codUsuarios)
        {
            List<Parametro> lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.DateTime, "desde", desde));
            lstParametros.Add(new Parametro(DbType.DateTime, "hasta", hasta));
            // The user filter becomes " in (@usu0,@usu1,...)" with one parameter per code and is
            // appended to both halves, so both sides cover the same users; a null or empty list
            // adds nothing.
            string filtroUsuarios = "";
            if (codUsuarios != null && codUsuarios.Count > 0)
            {
                List<string> nombres = new List<string>();
                for (int i = 0; i < codUsuarios.Count; i++)
                {
                    nombres.Add("@usu" + i);
                    lstParametros.Add(new Parametro(DbType.Int32, "usu" + i, codUsuarios[i]));
                }
                filtroUsuarios = " in (" + string.Join(",", nombres) + ")";
            }

            // The accounts table is named after the year, so ejercicio 7 reads [7cuentas]; since
            // ejercicio is an int, only digits reach the SQL. Lines whose IVA account is not in
            // that table get claseiva 0. The R side counts lines whose tipo starts with 'hono',
            // takes salidaeuro − totaldctoeuro as the base, and filters on the invoice date
            // f.fecha through the inner join.
            string consulta = @"select 'R' as lado, isnull(c.claseiva,0) as claseiva, isnull(l.poriva,0) as poriva, isnull(l.porrecargo,0) as porrecargo,
								sum(isnull(l.salidaeuro,0)-isnull(l.totaldctoeuro,0)) as baseimp, sum(isnull(l.totalIvaEuro,0)) as totaliva
								from linefact l
								inner join facturas f on (l.inumfactura=f.inumfactura and l.yearfact=f.yearfact and l.codsubusu=f.codsubusu and l.serie=f.serie)
								left join [" + ejercicio + @"cuentas] c on (c.numcta=l.ctaiva)
								where l.tipo like 'hono%' and f.fecha >= @desde and f.fecha <= @hasta";
            if (filtroUsuarios != "") consulta += " and f.codsubusu" + filtroUsuarios;
            consulta += @" group by isnull(c.claseiva,0), isnull(l.poriva,0), isnull(l.porrecargo,0)
								union all
								select 'S' as lado, isnull(c.claseiva,0) as claseiva, isnull(g.porimpuesto,0) as poriva, isnull(g.porrecargo,0) as porrecargo,
								sum(isnull(g.baseimp,0)) as baseimp, sum(isnull(g.importeiva,0)) as totaliva
								from contagastos g
								left join [" + ejercicio + @"cuentas] c on (c.numcta=g.ctaiva)
								where g.fecha >= @desde and g.fecha <= @hasta";
            if (filtroUsuarios != "") consulta += " and g.codsubusu" + filtroUsuarios;
            // Rows come out with R before S, then ordered by claseiva and poriva.
            consulta += " group by isnull(c.claseiva,0), isnull(g.porimpuesto,0), isnull(g.porrecargo,0) order by lado, claseiva, poriva";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lstParametros);
        }
    }
}

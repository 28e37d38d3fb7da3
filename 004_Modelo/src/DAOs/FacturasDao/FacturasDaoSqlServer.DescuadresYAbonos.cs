/*
 * Runs two invoice consistency checks and two id lookups by code, each against the company
 * database picked by instancia and numEmpresa. The checks return raw DataTables: one compares
 * invoice headers with the sales journal entries they point to, and the other compares header
 * totals with sums of the invoice lines. Both checks treat differences of up to 0.2 as matching.
 * The lookups return a nullable id, so a missing code (null) can be told apart from a found one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Modelo.DAOs.FacturasDao
{
    public partial class FacturasDaoSqlServer
    {
        public DataTable obtenerFactNoCoincideCuotaIvaBaseImpConDiario(string instancia, int numEmpresa, int ejercicio)
        {
            // Journal lines with tipofact 'V' are grouped by asiento, asiver and fecha, then
            // joined to invoices of year @ejercicio through asiefact = asiento. A row is listed
            // when the VAT differs, the base (totalderechoseuro minus totaldctoeuro) differs, or
            // the dates differ. For example, totalivaeuro 210.00 against a journal sum of 209.75
            // gives difcuota 0.25 and is listed, while 209.85 gives 0.15 and is not. Invoices with
            // no matching entry drop out because of the inner join. An entry split across two
            // dates forms two groups, and each is checked separately.
            string sql = "select f.inumfactura,f.yearfact,f.serie,f.codsubusu,f.fecha,dia.asiento,dia.totivadiario as totivadiario,f.totalivaeuro as totivafact,dia.basediario as basediario, (isnull(f.totalderechoseuro,0) - isnull(f.totaldctoeuro,0)) as basefactura, abs(isnull(f.totalivaeuro, 0) - isnull(dia.totivadiario, 0)) as difcuota, abs((isnull(f.totalderechoseuro, 0) - isnull(f.totaldctoeuro, 0)) - isnull(dia.basediario, 0)) as difbase, dia.asiver as asiver,dia.fecha as fechadir  from facturas f inner join (select sum(isnull(importeeuro, 0)) as totivadiario, sum(isnull(baseimp, 0)) as basediario, asiento, asiver,fecha from [{0}diario] where (tipofact = 'V') group by asiento, asiver,fecha) dia on asiefact = dia.asiento where yearcontafac = @ejercicio and (((abs(isnull(f.totalivaeuro, 0) - isnull(dia.totivadiario, 0)))>0.2) or ((abs((isnull(f.totalderechoseuro, 0) - isnull(f.totaldctoeuro, 0)) - isnull(dia.basediario, 0)))>0.2) or (f.fecha<>dia.fecha)) ";
            // Puts the year into the journal table name before the query runs. For example,
            // ejercicio 2023 turns [{0}diario] into [2023diario], so each year reads its own
            // journal table, while the same value is also bound as @ejercicio.
            sql = string.Format(sql, ejercicio);
            List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();
            parametros.Add(new Factorias.Parametro(System.Data.DbType.Int32, "ejercicio", ejercicio));
            return Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }
        public DataTable obtenerFactDescuadreEnTotales(string instancia, int numEmpresa, int yearfact )
        {
            string sql = "select f.inumfactura,f.yearfact,f.codsubusu,f.serie,f.fecha,totalderechoseuro,totaldctoeuro ,totalivaeuro,totalirpfeuro,totalprovisioneseuro,totalsuplidoseuro,l.totder,l2.totgas,l3.totprov,l.totiva,l.totirpf,l.totdcto,l4.total,f.totaleuro, CASE WHEN (abs(isnull(totalderechoseuro, 0) - isnull(l.totder, 0)) > 0.2) THEN totalderechoseuro ELSE null END AS totderFact, CASE WHEN(abs(isnull(totalderechoseuro, 0) - isnull(l.totder, 0)) > 0.2) THEN l.totder ELSE null END AS totderLin, CASE WHEN(abs(isnull(totaldctoeuro, 0) - isnull(l.totdcto, 0)) > 0.2) THEN totaldctoeuro ELSE null END AS totdctoFact, CASE WHEN(abs(isnull(totaldctoeuro, 0) - isnull(l.totdcto, 0)) > 0.2) THEN l.totdcto ELSE null END AS totdctoLin, CASE WHEN(abs(isnull(totalsuplidoseuro, 0) - isnull(l2.totgas, 0)) > 0.2) THEN totalsuplidoseuro ELSE null END AS totsupFact, CASE WHEN(abs(isnull(totalsuplidoseuro, 0) - isnull(l2.totgas, 0)) > 0.2) THEN l2.totgas ELSE null END AS totsupLin, CASE WHEN(abs(isnull(totalprovisioneseuro, 0) - isnull(l3.totprov, 0)) > 0.2) THEN totalprovisioneseuro ELSE null END AS totprovFact, CASE WHEN(abs(isnull(totalprovisioneseuro, 0) - isnull(l3.totprov, 0)) > 0.2) THEN l3.totprov ELSE null END AS totprovLin, CASE WHEN(abs(isnull(totalivaeuro, 0) - isnull(l.totiva, 0)) > 0.2) THEN totalivaeuro ELSE null END AS totivaFact, CASE WHEN(abs(isnull(totalivaeuro, 0) - isnull(l.totiva, 0)) > 0.2) THEN l.totiva ELSE null END AS totivaLin, CASE WHEN(abs(isnull(totalirpfeuro, 0) - isnull(l.totirpf, 0)) > 0.2) THEN totalirpfeuro ELSE null END AS totirpfFact, CASE WHEN(abs(isnull(totalirpfeuro, 0) - isnull(l.totirpf, 0)) > 0.2) THEN l.totirpf ELSE null END AS totirpfLin, CASE WHEN(abs(isnull(totaleuro, 0) - isnull(l4.total, 0)) > 0.2) THEN totaleuro ELSE null END AS totFact, CASE WHEN(abs(isnull(totaleuro, 0) - isnull(l4.total, 0)) > 0.2) THEN l4.total ELSE null END AS totLin from facturas f left join (select sum(isnull(salidaeuro, 0)) as totder, sum(isnull(totalivaeuro, 0)) as totiva, sum(isnull(totalirpfeuro, 0)) as totirpf, sum(isnull(totaldctoeuro, 0)) as totdcto, inumfactura, yearfact, codsubusu, serie from linefact where ((tipo = 'honorario') or(tipo = 'anticipo')) group by inumfactura,yearfact,codsubusu,serie) l on f.inumfactura = l.inumfactura and f.yearfact = l.yearfact and f.codsubusu = l.codsubusu and f.serie = l.serie left join (select sum(isnull(salidaeuro, 0)) as totgas, inumfactura, yearfact, codsubusu, serie from linefact where (tipo = 'gasto') group by inumfactura, yearfact, codsubusu, serie) l2 on f.inumfactura = l2.inumfactura and f.yearfact = l2.yearfact and f.codsubusu = l2.codsubusu and f.serie = l2.serie left join (select sum(isnull(entradaeuro, 0)) as totprov, inumfactura, yearfact, codsubusu, serie from linefact where (tipo = 'provision') group by inumfactura, yearfact, codsubusu, serie) l3 on f.inumfactura = l3.inumfactura and f.yearfact = l3.yearfact and f.codsubusu = l3.codsubusu and f.serie = l3.serie left join (select sum(isnull(totaleuro, 0)) as total, inumfactura, yearfact, codsubusu, serie from linefact group by inumfactura, yearfact, codsubusu, serie) l4 on f.inumfactura = l4.inumfactura and f.yearfact = l4.yearfact and f.codsubusu = l4.codsubusu and f.serie = l4.serie where f.yearfact =@yearfact and ((abs(isnull(totalderechoseuro, 0) - isnull(l.totder, 0)) > 0.2) or (abs(isnull(totalsuplidoseuro, 0) - isnull(l2.totgas, 0)) > 0.2) or (abs(isnull(totalprovisioneseuro, 0) - isnull(l3.totprov, 0)) > 0.2) or (abs(isnull(totalivaeuro, 0) - isnull(l.totiva, 0)) > 0.2) or (abs(isnull(totalirpfeuro, 0) - isnull(l.totirpf, 0)) > 0.2) or (abs(isnull(totaldctoeuro, 0) - isnull(l.totdcto, 0)) > 0.2) or (abs(isnull(totaleuro, 0) - isnull(l4.total, 0)) > 0.2)) ";
            List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();
            parametros.Add(new Factorias.Parametro(System.Data.DbType.Int32, "yearfact", yearfact));

            return Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }
        
        /// <summary>
        /// Returns the tiposfactura id for codigo, taken from the first matching row when several
        /// share the code.
        /// </summary>
        public Int32? getTipoFacturaAbono(string instancia, int numEmpresa, string codigo)
        {
            string sql = "select id from tiposfactura where codigo=@codigo";

            List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();
            parametros.Add(new Factorias.Parametro(System.Data.DbType.String, "codigo", codigo));
            System.Data.DataTable table = Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            if (table.Rows.Count > 0)
            {
                // A NULL id maps to 0, not null, so a null result means only that no row has this
                // code.
                return (table.Rows[0]["id"] is DBNull) ? 0 : Convert.ToInt32(table.Rows[0]["id"]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Works the same way as getTipoFacturaAbono but reads tiposrectificacion. It returns null
        /// when no row matches, 0 for a NULL id, and otherwise the first row's id.
        /// </summary>
        public Int32? getTipoRectificacionAbono(string instancia, int numEmpresa, string codigo)
        {
            string sql = "select id from tiposrectificacion where codigo=@codigo";

            List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();
            parametros.Add(new Factorias.Parametro(System.Data.DbType.String, "codigo", codigo));
            System.Data.DataTable table = Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            if (table.Rows.Count > 0)
            {
                return (table.Rows[0]["id"] is DBNull) ? 0 : Convert.ToInt32(table.Rows[0]["id"]);
            }
            else
            {
                return null;
            }
        }
    }
}

/*
 * Queries and deletes invoice lines (linefact) and builds the per-account summaries an invoice
 * needs: IVA, IRPF and fee totals grouped by account, all computed in SQL from the same discounted
 * base. Every method opens the company connection from instancia and numEmpresa and passes values
 * as named parameters. Only fixed choices are concatenated into the SQL text: total or totaleuro,
 * the tipo condition, and the tipocuenta expression. The multi-invoice listing takes a text list
 * of composite invoice ids, which parsearListaFiltro splits into separate parameters. Single lines
 * are identified by the invoice key plus fechaconcep and linea.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Modelo.DAOs.FacturasDao
{
    public partial class FacturasDaoSqlServer
    {
        /// <summary>
        /// Finds the invoice line that came from a client account entry: origen 'cli', inumexpexho
        /// equal to the client code, LineaCuentas equal to the account line, and no year set (iYear
        /// 0 or null). Returns null when nothing matches and the first match otherwise.
        /// </summary>
        public linefact obtenerLineaAsociadaACuentaFactura(String instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea)
        {
            String consulta = "select * from linefact where iNumExpExho=@codigo and (iYear=0 or iYear is null) and LineaCuentas=@linea and origen='cli' and fechaconcep=@fecha ";

            List<Parametro> ListaParametros = new List<Parametro>();
            ListaParametros.Add(new Parametro(DbType.Int32, "codigo", icodcli));
            // .Date drops the time of day, so the parameter is always midnight and the equality
            // with fechaconcep ignores any time the caller passed.
            ListaParametros.Add(new Parametro(DbType.DateTime, "fecha", dfecha.Date));
            ListaParametros.Add(new Parametro(DbType.Int32, "linea", linea));



            DataTable dataTable = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, ListaParametros);

            if (dataTable.Rows.Count == 0)
                return null;
            else
            {
                return ILinefact.parsearLineaFactura(dataTable.Rows[0]);
            }
        }


        /// <summary>
        /// Lists lines of several invoices, adding a tipocuenta column taken from the cuencli or
        /// the cuenexpe row the line came from, chosen by origen. The cuenexpe join also requires
        /// iyear to match, while the cuencli join does not.
        /// </summary>
        public System.Data.DataTable ObtenerListaConceptosVariasFacturas(String instancia, int numEmpresa, string filtro)
        {
            string campotipocuenta = "tipocuenta";

            // The select is wrapped in a derived table so the WHERE added later can filter on the
            // computed idfactura alias, shaped inumfactura_yearfact_codsubusu_serie, for example
            // 5_9_1_A. The Replace calls strip the "as tipocuenta" text from each
            // ConsultaCampoTipoCuenta expression so both fit in one CASE that names the column
            // once at the end.
            string consulta2 = "select * from (" +
                " SELECT   cast(linefact.inumfactura as varchar)+'_'+cast(linefact.yearfact as varchar)+'_'+cast(linefact.codsubusu as varchar)+'_'+cast(linefact.serie as varchar) as idfactura, "
            + "linefact.yearfact, linefact.inumfactura, linefact.codsubusu,  "
            + "fechaconcep, linefact.linea, linefact.serie, lineacuentas, "
            + "linefact.tipo, linefact.descripcion, entradaeuro, salidaeuro, "
            + "linefact.unidades, linefact.fpreciounitario, "
            + "TotalIvaEuro, TotalIrpfEuro, "
            + "totaleuro, linefact.ctaiva, linefact.dcto, linefact.dctolinea, linefact.iva, "
            + "linefact.ctairpf, linefact.irpf, "
            + "inumexpexho, inumproformarel, yearproformarel, "
            + "codsubusuproformarel,  "
            + "tipoproformarel, fechaconcepproformarel,  "
            + "lineaproformarel, linefact.pedidor, linefact.numero, linefact.tipounidad, case linefact.origen "
            + "when 'cli' then " + CuentasDao.CuentasClientesDaoSqlServer.ConsultaCampoTipoCuenta("cuencli", campotipocuenta).Replace("as " + campotipocuenta, "")
            + "  else " + CuentasDao.CuentasClientesDaoSqlServer.ConsultaCampoTipoCuenta("cuenexpe", campotipocuenta).Replace("as " + campotipocuenta, "")
            + " end as " + campotipocuenta + " "
            + "FROM   linefact "
            + "left join cuencli on linefact.origen = 'cli' and cuencli.dfecha = linefact.fechaconcep and cuencli.linea = linefact.lineacuentas and cuencli.icodcli = linefact.inumexpexho "
            + "left join cuenexpe on linefact.origen = 'exp' and cuenexpe.dfecha = linefact.fechaconcep and cuenexpe.linea = linefact.lineacuentas and cuenexpe.inumexp = linefact.inumexpexho and cuenexpe.iyear=linefact.iyear "
            + ") tbl ";

            List<Parametro> ListaParametros = new List<Parametro>();

            // With a null or empty filtro no WHERE is added and every line of every invoice is
            // returned.
            if (!String.IsNullOrEmpty(filtro))
            {
                List<string> valoresFiltro = parsearListaFiltro(filtro);
                List<string> nombresFiltro = new List<string>();
                for (int i = 0; i < valoresFiltro.Count; i++)
                {
                    // Each id becomes its own parameter, @idfactura0, @idfactura1 and so on, so
                    // the values are never pasted into the SQL text.
                    nombresFiltro.Add("@idfactura" + i);
                    ListaParametros.Add(new Parametro(DbType.String, "idfactura" + i, valoresFiltro[i]));
                }
                // If the filter parses to no values, the IN list is (NULL), which matches no row,
                // so the result is an empty table rather than a syntax error.
                consulta2 = consulta2 + " where idfactura in (" + (nombresFiltro.Count > 0 ? String.Join(",", nombresFiltro) : "NULL") + ")";
            }

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta2, ListaParametros);
        }

        /// <summary>
        /// Splits a filter such as "('5_9_1_A', 'x''y', 7)" into values. One outer pair of
        /// parentheses is removed, and commas and whitespace between values are skipped. A quoted
        /// value ends at the next lone quote, with a doubled quote read as one quote; an unquoted
        /// value runs to the next comma and is trimmed. The example yields 5_9_1_A, x'y and 7.
        /// </summary>
        private static List<string> parsearListaFiltro(string filtro)
        {
            List<string> valores = new List<string>();
            string texto = filtro.Trim();
            if (texto.StartsWith("(") && texto.EndsWith(")")) texto = texto.Substring(1, texto.Length - 2);
            int i = 0;
            while (i < texto.Length)
            {
                char c = texto[i];
                if (c == ',' || Char.IsWhiteSpace(c)) { i++; continue; }
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                if (c == '\'')
                {
                    i++;
                    while (i < texto.Length)
                    {
                        if (texto[i] == '\'')
                        {
                            // A doubled quote inside a quoted value appends one quote and skips
                            // both characters.
                            if (i + 1 < texto.Length && texto[i + 1] == '\'') { sb.Append('\''); i += 2; continue; }
                            i++;
                            // A single quote closes the value; if the closing quote is missing,
                            // the value runs to the end of the text.
                            break;
                        }
                        sb.Append(texto[i]);
                        i++;
                    }
                    valores.Add(sb.ToString());
                }
                else
                {
                    // Unquoted text keeps its inner spaces, so "a b,c" gives "a b" and "c".
                    while (i < texto.Length && texto[i] != ',') { sb.Append(texto[i]); i++; }
                    valores.Add(sb.ToString().Trim());
                }
            }
            return valores;
        }


        /// <summary>
        /// Groups the invoice's HONORARIO and ANTICIPO lines by IRPF account, service account and
        /// IRPF percentage, summing the discounted base and the withheld amount. Lines with no
        /// ctairpf or with irpf 0 are left out.
        /// </summary>
        public System.Data.DataTable ObtenerListaIrpfFactura(String instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie, decimal dcto)
        {
            // Base per line = salidaeuro × (1 − dctolinea/100) × (1 − dctolinea2/100) × (1 −
            // dcto/100), with nulls read as 0. For salidaeuro 100, dctolinea 10, dctolinea2 0 and
            // dcto 5 the base is 100 × 0.9 × 1 × 0.95 = 85.5, and with irpf 15 totalirpf is
            // 12.825. ctaservicio is the line's CtaServArt, or the invoice's ctahono when that is
            // null or empty. serie is compared with LIKE, so it is matched as a pattern.
            String consulta = " select ctairpf,sum(baseimp) as baseimpIrpf, sum(totalirpf) as totalirpf,irpf,ctaservicio from\r\n"
                                + "\t\t\t\t\t\t\t\t (\r\n"
                                + "\t\t\t\t\t\t\t\t\tselect\r\n"
                                + "\t\t\t\t\t\t\t\t\t(isnull(linefact.salidaeuro, 0) * (1.00 - (isnull(linefact.dctolinea, 0) / 100.00)) * (1.00 - (isnull(linefact.dctolinea2, 0) / 100.00))) * (1.00 - (@dcto / 100.00)) as baseimp,\r\n"
                                + "\t\t\t\t\t\t\t\t\t(isnull(linefact.salidaeuro, 0) * (1.00 - (isnull(linefact.dctolinea, 0) / 100.00)) * (1.00 - (isnull(linefact.dctolinea2, 0) / 100.00))) * (1.00 - (@dcto / 100.00)) * (isnull(linefact.irpf, 0) / 100.00) as totalirpf,\r\n"
                                + "\t\t\t\t\t\t\t\t\tlinefact.irpf,\r\n"
                                + "\t\t\t\t\t\t\t\t\tcase isnull(linefact.ctaservart, '')\r\n"
                                + "\t\t\t\t\t\t\t\t\twhen '' then facturas.ctahono \r\n"
                                + "\t\t\t\t\t\t\t\t\telse linefact.CtaServArt\r\n"
                                + "\t\t\t\t\t\t\t\t\tend as ctaservicio,\r\n"
                                + "\t\t\t\t\t\t\t\t\tlinefact.ctairpf from linefact\r\n"
                                + "\t\t\t\t\t\t\t\t\tleft join facturas on facturas.inumfactura = linefact.inumfactura and facturas.yearfact = linefact.yearfact and facturas.codsubusu = linefact.codsubusu and facturas.serie = linefact.serie\r\n"
                                + "\t\t\t\t\t\t\t\t\twhere linefact.yearfact = @yearfact and linefact.inumfactura = @inumfactura and linefact.serie like @serie and linefact.codsubusu = @codsubusu\r\n"
                                + "\t\t\t\t\t\t\t\t\tand(linefact.tipo like 'HONORARIO' or linefact.tipo like 'ANTICIPO') \r\n"
                                + "\t\t\t\t\t\t\t\t\tand isnull(linefact.ctairpf, '') <> '' and isnull(linefact.irpf,0)<>0\r\n"
                                + "\t\t\t\t\t\t\t\t)tbl\r\n"
                                + "\t\t\t\t\t\t\t\tgroup by ctairpf, ctaservicio, irpf ";


            List<Parametro> ListaParametros = new List<Parametro>();
            ListaParametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            ListaParametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            ListaParametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            ListaParametros.Add(new Parametro(DbType.String, "serie", serie));
            // dcto is a percentage applied to every line on top of both line discounts; 0 leaves
            // the base unchanged.
            ListaParametros.Add(new Parametro(DbType.Decimal, "dcto", dcto));


            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, ListaParametros);
        }

        /// <summary>
        /// Uses the same base as ObtenerListaIrpfFactura, grouped by IVA account, service account,
        /// iva, poriva and porrecargo, with totaliva = base × iva/100. Only lines with a non-empty
        /// ctaiva count, but unlike the IRPF list a 0% rate is kept, so such lines still add their
        /// base.
        /// </summary>
        public System.Data.DataTable ObtenerListaIvaFactura(String instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie, decimal dcto)
        {
            String consulta = " select ctaiva,sum(baseimp) as baseimpiva, sum(totaliva) as totaliva,iva,poriva,porrecargo,ctaservicio from\r\n"
                              + "\t\t\t\t\t\t\t\t (\r\n"
                              + "\t\t\t\t\t\t\t\t\t select\r\n"
                              + "\t\t\t\t\t\t\t\t\t (isnull(linefact.salidaeuro, 0) * (1.00 - (isnull(linefact.dctolinea, 0) / 100.00)) * (1.00 - (isnull(linefact.dctolinea2, 0) / 100.00))) * (1.00 - (@dcto / 100.00)) as baseimp,\r\n"
                              + "\t\t\t\t\t\t\t\t\t (isnull(linefact.salidaeuro, 0) * (1.00 - (isnull(linefact.dctolinea, 0) / 100.00)) * (1.00 - (isnull(linefact.dctolinea2, 0) / 100.00))) * (1.00 - (@dcto / 100.00)) * (isnull(linefact.iva, 0) / 100.00) as totaliva,\r\n"
                              + "\t\t\t\t\t\t\t\t\t linefact.iva,linefact.poriva,linefact.porrecargo,\r\n"
                              + "\t\t\t\t\t\t\t\t\t case isnull(linefact.ctaservart, '')\r\n"
                              + "\t\t\t\t\t\t\t\t\t when '' then facturas.ctahono \r\n"
                              + "\t\t\t\t\t\t\t\t\t else linefact.CtaServArt\r\n"
                              + "\t\t\t\t\t\t\t\t\t end as ctaservicio,\r\n"
                              + "\t\t\t\t\t\t\t\t\t linefact.ctaiva from linefact\r\n"
                              + "\t\t\t\t\t\t\t\t\t left join facturas on facturas.inumfactura = linefact.inumfactura and facturas.yearfact = linefact.yearfact and facturas.codsubusu = linefact.codsubusu and facturas.serie = linefact.serie\r\n"
                              + "\t\t\t\t\t\t\t\t\t where linefact.yearfact = @yearfact and linefact.inumfactura = @inumfactura and linefact.serie like @serie and linefact.codsubusu = @codsubusu\r\n"
                              + "\t\t\t\t\t\t\t\t\t and(linefact.tipo like 'HONORARIO' or linefact.tipo like 'ANTICIPO')\r\n"
                              + "\t\t\t\t\t\t\t\t\t and isnull(linefact.ctaiva, '') <> ''\r\n"
                              + "\t\t\t\t\t\t\t\t)tbl\r\n"
                              + "\t\t\t\t\t\t\t\tgroup by ctaiva, ctaservicio, iva, poriva, porrecargo ";


            List<Parametro> ListaParametros = new List<Parametro>();
            ListaParametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            ListaParametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            ListaParametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            ListaParametros.Add(new Parametro(DbType.String, "serie", serie));
            ListaParametros.Add(new Parametro(DbType.Decimal, "dcto", dcto));


            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, ListaParametros);
        }

        /// <summary>
        /// Sums the same discounted base per service account for HONORARIO and ANTICIPO lines, with
        /// no condition on tax accounts. Its totals therefore include every line the IVA and IRPF
        /// lists draw from.
        /// </summary>
        public System.Data.DataTable ObtenerListaHonorariosFactura(String instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie, decimal dcto)
        {
            String consulta = " select ctaservicio,sum(baseimp) as totalhonorario from\r\n"
                              + "\t\t\t\t\t\t\t\t (\r\n"
                              + "\t\t\t\t\t\t\t\t\tselect\r\n"
                              + "\t\t\t\t\t\t\t\t\t(isnull(linefact.salidaeuro, 0) * (1.00 - (isnull(linefact.dctolinea, 0) / 100.00)) * (1.00 - (isnull(linefact.dctolinea2, 0) / 100.00))) * (1.00 - (@dcto / 100.00)) as baseimp,\r\n"
                              + "\t\t\t\t\t\t\t\t\tcase isnull(linefact.ctaservart, '')\r\n"
                              + "\t\t\t\t\t\t\t\t\twhen '' then facturas.ctahono \r\n"
                              + "\t\t\t\t\t\t\t\t\telse linefact.CtaServArt\r\n"
                              + "\t\t\t\t\t\t\t\t\tend as ctaservicio from linefact\r\n"
                              + "\t\t\t\t\t\t\t\t\tleft join facturas on facturas.inumfactura = linefact.inumfactura and facturas.yearfact = linefact.yearfact and facturas.codsubusu = linefact.codsubusu and facturas.serie = linefact.serie\r\n"
                              + "\t\t\t\t\t\t\t\t\twhere linefact.yearfact = @yearfact and linefact.inumfactura = @inumfactura and linefact.serie like @serie and linefact.codsubusu = @codsubusu\r\n"
                              + "\t\t\t\t\t\t\t\t\tand(linefact.tipo like 'HONORARIO' or linefact.tipo like 'ANTICIPO')\r\n"
                              + "\t\t\t\t\t\t\t\t)tbl\r\n"
                              + "\t\t\t\t\t\t\t\tgroup by ctaservicio ";


            List<Parametro> ListaParametros = new List<Parametro>();
            ListaParametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            ListaParametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            ListaParametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            ListaParametros.Add(new Parametro(DbType.String, "serie", serie));
            ListaParametros.Add(new Parametro(DbType.Decimal, "dcto", dcto));


            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, ListaParametros);
        }

        /// <summary>
        /// Returns the raw amount and account columns of the invoice lines of one tipo.
        /// </summary>
        public System.Data.DataTable ObtenerListaTipoCuentaFactura(String instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie, string tipocuenta)
        {
            String consulta = " select ctaprovsupl,entrada,entradaeuro,salida,salidaeuro,ctaiva,ctairpf,iva,irpf,dcto,totaleuro,ctaservart,dctolinea,totalirpfeuro,totalivaeuro \r\n"
                                + "\t\t\t\t\t\t\t\t from linefact\r\n"
                                + "\t\t\t\t\t\t\t\t where linefact.yearfact = @yearfact and linefact.inumfactura = @inumfactura and linefact.serie like @serie and linefact.codsubusu = @codsubusu ";


            // Asking for HONORARIO also returns ANTICIPO lines, the same pairing the summaries
            // above use. tipocuenta is bound as a parameter but compared with LIKE, so any pattern
            // characters in it take effect.
            if (tipocuenta == "HONORARIO") consulta += " and ((linefact.tipo like @tipocuenta) or (linefact.tipo like 'ANTICIPO')) "; else consulta += " and (linefact.tipo like @tipocuenta) ";

            List<Parametro> ListaParametros = new List<Parametro>();
            ListaParametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            ListaParametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            ListaParametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            ListaParametros.Add(new Parametro(DbType.String, "serie", serie));
            ListaParametros.Add(new Parametro(DbType.String, "tipocuenta", tipocuenta));



            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, ListaParametros);
        }



        /// <summary>
        /// Sums the line totals of one invoice, from totaleuro when beuro is true and from total
        /// otherwise; the column name comes from the bool, never from caller text. With no matching
        /// lines SUM yields NULL and the method returns 0.
        /// </summary>
        public System.Decimal obtenerTotalFacturaPorTotales(String instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie,bool beuro)
        {
            String consulta = " select sum(isnull( " + (beuro ? "totaleuro" : "total") + ",0)) as total " + " from linefact " +
                " where inumfactura=@inumfactura and yearfact=@yearfact and codsubusu=@codsubusu and serie=@serie ";

            List<Parametro> ListaParametros = new List<Parametro>();
            ListaParametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            ListaParametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            ListaParametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            ListaParametros.Add(new Parametro(DbType.String, "serie", serie));

            object valor = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, ListaParametros);

            return (FactoriaConexionSqlServer.getNullableDecimal(valor) ?? Decimal.Zero);
        }

        /// <summary>
        /// Same sum over lineprof, where the fourth key part is tipoprof instead of serie.
        /// </summary>
        public System.Decimal obtenerTotalProformaPorTotales(String instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu,int tipoprof, bool beuro)
        {
            String consulta = " select sum(isnull( " + (beuro ? "totaleuro" : "total") + ",0)) as total " + " from lineprof " +
                " where inumfactura=@inumfactura and yearfact=@yearfact and codsubusu=@codsubusu and tipoprof=@tipoprof ";

            List<Parametro> ListaParametros = new List<Parametro>();
            ListaParametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            ListaParametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            ListaParametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            ListaParametros.Add(new Parametro(DbType.String, "tipoprof", tipoprof));

            object valor = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, ListaParametros);

            return (FactoriaConexionSqlServer.getNullableDecimal(valor) ?? Decimal.Zero);
        }


        /// <summary>
        /// Returns all lines of one invoice, newest fechaconcep first. Each line is enriched
        /// through the cuencli entry with the same invoice key, date and line number:
        /// bhonoarticulo, lote, the article's codigo and referencia, and the almacen name as
        /// ubicacion. Left joins keep lines that have no such entry, with those columns null.
        /// </summary>
        public System.Data.DataTable ObtenerListaConceptosFactura(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie)
        {
            string consulta = "  SELECT   linefact.yearfact, linefact.inumfactura, linefact.codsubusu, fechaconcep, linefact.linea, linefact.serie, lineacuentas,   linefact.tipo, linefact.descripcion, entradaeuro, salidaeuro, linefact.unidades, linefact.fpreciounitario,   TotalIvaEuro, TotalIrpfEuro, totaleuro, linefact.ctaiva, linefact.dcto, linefact.dctolinea, linefact.iva, linefact.ctairpf, linefact.irpf,   inumexpexho, linefact.iyear, inumproformarel, yearproformarel, codsubusuproformarel,linefact.CtaServArt, linefact.CtaProvSupl,   tipoproformarel, fechaconcepproformarel, lineaproformarel, linefact.pedidor, linefact.numero, cuencli.bhonoarticulo,   cuencli.lote, almacen.nombre as ubicacion, articulos.codigo, articulos.referencia, linefact.tipounidad, linefact.pedidor, linefact.numero,   linefact.fechaseg, linefact.lineaseg   FROM   linefact   left join cuencli on linefact.yearfact = cuencli.yearfact      and linefact.inumfactura = cuencli.inumfactura        and linefact.codsubusu = cuencli.codsubusu        and linefact.serie = cuencli.serie        and linefact.fechaconcep = cuencli.dfecha   " +
                "  and linefact.lineacuentas = cuencli.linea    left join articulos on articulos.id = cuencli.idartstock   " +
                "   left join almacen on almacen.id = cuencli.idalmacen   " +
                "   WHERE   linefact.yearfact = @yearfact and linefact.inumfactura = @inumfactura and   linefact.codsubusu = @codsubusu and linefact.serie = @serie " +
                "  ORDER BY fechaconcep DESC ";

            List<Parametro> ListaParametros = new List<Parametro>();
            ListaParametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            ListaParametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            ListaParametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            ListaParametros.Add(new Parametro(DbType.String, "serie", serie));


            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, ListaParametros);
        }

        /// <summary>
        /// Deletes every line of the invoice; the facturas header row is not touched. The affected
        /// count is discarded, so a key with no lines passes silently.
        /// </summary>
        public void eliminarLineasFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie)
        {
            string consulta = "DELETE linefact WHERE yearfact = @yearfact and inumfactura = @inumfactura and codsubusu = @codsubusu and serie = @serie ";

            List<Parametro> ListaParametros = new List<Parametro>();
            ListaParametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            ListaParametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            ListaParametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            ListaParametros.Add(new Parametro(DbType.String, "serie", serie));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, ListaParametros);
        }

        /// <summary>
        /// Deletes one line, picked by the invoice key plus fechaconcep and linea. The full
        /// DateTime is bound, time included, unlike the .Date lookup above.
        /// </summary>
        public void eliminarLineaFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, DateTime fechaconcep, int linea)
        {
            string consulta = "DELETE linefact WHERE yearfact = @yearfact and inumfactura = @inumfactura and codsubusu = @codsubusu and serie = @serie AND fechaconcep = @fechaconcep AND linea = @linea";

            List<Parametro> ListaParametros = new List<Parametro>();
            ListaParametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            ListaParametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            ListaParametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            ListaParametros.Add(new Parametro(DbType.String, "serie", serie));
            ListaParametros.Add(new Parametro(DbType.DateTime, "fechaconcep", fechaconcep));
            ListaParametros.Add(new Parametro(DbType.Int32, "linea", linea));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, ListaParametros);
        }
    }
}

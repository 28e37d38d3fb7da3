/*
 * Builds an in-memory report table from rows of invoice data, in one of two layouts picked by the
 * report type. crearReportePull first declares the columns and then, for each input row, chains
 * lookups from the row to its invoice line, from the line to its proforma and follow-up action,
 * and from the proforma to the client. The detail layout gathers article lines per client code,
 * writes them block by block and puts each block's total on its first row. The other layouts fill
 * a pending value buffer through ponerValor and commit it with crearFila. With grouping on,
 * crearFila merges rows that share a store code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Factorias;
using static Modelo.Factorias.Servicios;

namespace Modelo.Gestor.Auxiliar
{
    /// <summary>
    /// Columns must be declared with crearColumna before any values are set, because the value
    /// buffer is sized from the column count.
    /// </summary>
    public class ReportePersonalizado
    {
        /// <summary>
        /// Holds the rows produced so far. Columns are named by position, and the readable header
        /// text is kept in each column's Caption.
        /// </summary>
        DataTable datos;
        /// <summary>
        /// Buffer for the row being built. It stays null until the first ponerValor or crearFila
        /// call and is replaced by a fresh array each time a row is committed.
        /// </summary>
        object[] valores;
        /// <summary>
        /// Maps a store code, taken from column 9, to the first row written for that code, so later
        /// rows with the same code can be added into it.
        /// </summary>
        Dictionary<String, DataRow> valoresAgrupados;

        public DataTable Datos
        {
            get { return datos; }
            set { datos = value; }
        }

        /// <summary>
        /// Starts with an empty table and no value buffer. The buffer is created lazily, once
        /// columns exist.
        /// </summary>
        public ReportePersonalizado()
        {
            datos = new DataTable();
            valoresAgrupados = new Dictionary<string, DataRow>();
        }

        #region public methods

        /// <summary>
        /// Internal names come from the current column count, so the third column added is named
        /// "campo2". The visible header is stored separately as the Caption.
        /// </summary>
        public void crearColumna(string texto, Type tipo)
        {
            DataColumn col = datos.Columns.Add("campo" + datos.Columns.Count, tipo);
            col.Caption = texto;
        }

        /// <summary>
        /// The buffer is sized from the column count at its first use, so adding columns afterwards
        /// does not enlarge it. An index at or beyond that size throws.
        /// </summary>
        public void ponerValor(int indice, object obj)
        {
            if (valores == null) valores = new object[datos.Columns.Count];
            valores[indice] = obj;

        }

        /// <summary>
        /// Installs the caller's array as the pending values and commits it. Afterwards the class
        /// holds a new empty buffer, not the caller's array.
        /// </summary>
        public DataRow crearFila(object[] valoresArray, bool agrupar)
        {
            valores = valoresArray;
            return crearFila(agrupar);
        }

        /// <summary>
        /// Returns null when nothing is pending. It also returns null when the values were merged
        /// into an existing grouped row, so callers get a new row only when one was actually added.
        /// </summary>
        public DataRow crearFila(bool agrupar)
        {
            DataRow nuevoRow = null;
            if (valores == null) return null;

            if (agrupar)
            {
                //Los importes se agrupan por TIENDA (columna 9); se suman en PRECIO (15) y BASE IMPONIBLE (16)
                string cuenta = (string)valores[9] ?? "";
                if (valoresAgrupados.ContainsKey(cuenta))
                {
                    DataRow row = valoresAgrupados[cuenta];
                    Decimal importeCuenta = (Decimal)row[15];
                    importeCuenta += Convert.ToDecimal(valores[15]);
                    row[15] = importeCuenta;
                    row[16] = importeCuenta;
                }
                else
                {
                    nuevoRow = datos.Rows.Add(valores);
                    valoresAgrupados.Add(cuenta, nuevoRow);
                }
            }
            else
            {
                nuevoRow = datos.Rows.Add(valores);
            }

            // Resetting the buffer after each row keeps values from one row from carrying into the
            // next.
            valores = new object[datos.Columns.Count];
            return nuevoRow;
        }

        /// <summary>
        /// For DETALLE_MATERIAL_ELECTRICO it builds an eight-column detail layout. Any other type
        /// gets the nineteen-column layout filled by buscarValorPull, and only MATERIAL_ELECTRICO
        /// merges rows by store.
        /// </summary>
        public static ReportePersonalizado crearReportePull(string instancia, int numEmpresa, TipoReportePersonalizado tipo, DataTable datos)
        {
            ReportePersonalizado rPersonalizado = new ReportePersonalizado();

            if (tipo == TipoReportePersonalizado.DETALLE_MATERIAL_ELECTRICO)
            {
                rPersonalizado.crearColumna("Tienda", typeof(String));
                rPersonalizado.crearColumna("Cod art", typeof(String));
                rPersonalizado.crearColumna("Descripción", typeof(String));
                rPersonalizado.crearColumna("Precio", typeof(String));
                rPersonalizado.crearColumna("Precio c/ incremento", typeof(String));
                rPersonalizado.crearColumna("Unidad", typeof(String));
                rPersonalizado.crearColumna("Total", typeof(String));
                rPersonalizado.crearColumna("Total Tienda", typeof(String));

                // Collects each client's detail lines under its client code, so all of a store's
                // lines can be written together with a single total.
                Dictionary<string, List<object[]>> dictTiendaListaObjetos = new Dictionary<string, List<object[]>>();


                foreach (DataRow row in datos.Rows)
                {
                    linefact lineaFact = buscarLinefactAsociada(instancia, numEmpresa, row);
                    proforma prof = buscarAlbaranAsociado(instancia, numEmpresa, lineaFact);
                    segcli actCli = buscarActuacionAsociada(instancia, numEmpresa, lineaFact);
                    clientes cli = buscarClienteAsociado(instancia, numEmpresa, prof);

                    Decimal importeCuenta = 0;
                    object[] valoresArray = new object[8];
                    int? idArticulo = FactoriaConexionSqlServer.getNullableInt(row["idarticulo"]);
                    // Rows are skipped when there is no article id, no invoice line, no client or
                    // no client code. They are also skipped when the article is not found.
                    if (idArticulo == null || lineaFact == null || cli == null || cli.codigo == null)
                        continue;
                    articulos art = ServicioArticulos.buscarArticulo(instancia, numEmpresa, idArticulo.Value); 
                    if (art == null)
                        continue;
                    valoresArray[0] = cli.codigo;
                    valoresArray[1] = FactoriaConexionSqlServer.getNullableString(row["codigoarticulo"]);
                    valoresArray[2] = art.descripcion;
                    valoresArray[3] = art.preciocoste != null ? Math.Round(art.preciocoste.Value, 2).ToString() : "";
                    valoresArray[4] = art.preciovenSI != null ? Math.Round(art.preciovenSI.Value, 2).ToString() : "";
                    valoresArray[5] = lineaFact.unidades != null ? Convert.ToInt32(lineaFact.unidades.Value).ToString() : "";

                    // The line total is the sale price times the units converted to an integer.
                    // Example: a price of 3.456 and 4 units give 13.824, stored as "13.82". If
                    // either value is missing the total stays 0.
                    if (art.preciovenSI != null && lineaFact.unidades != null)
                        importeCuenta = art.preciovenSI.Value * Convert.ToInt32(lineaFact.unidades.Value);

                    valoresArray[6] = Math.Round(importeCuenta, 2).ToString();
                    valoresArray[7] = "";

                    if (dictTiendaListaObjetos.ContainsKey(cli.codigo))
                    {
                        List<object[]> lista = dictTiendaListaObjetos[cli.codigo];
                        lista.Add(valoresArray);
                        dictTiendaListaObjetos[cli.codigo] = lista;
                    }
                    else
                    {
                        List<object[]> lista = new List<object[]>();
                        lista.Add(valoresArray);
                        dictTiendaListaObjetos.Add(cli.codigo, lista);
                    }

                }

                // For each store, its lines are written in order and their column 6 amounts are
                // summed. An all-null row then separates it from the next store.
                foreach (var tienda in dictTiendaListaObjetos.Keys)
                {
                    DataRow principalt = null;
                    List<object[]> objetos = dictTiendaListaObjetos[tienda];
                    Decimal importeTienda = 0;
                    foreach (object[] valoresArray in objetos)
                    {
                        // Parses back the text written into column 6. Writing and parsing both use
                        // the current culture, so the round trip is consistent.
                        importeTienda += Decimal.Parse(valoresArray[6].ToString());
                        DataRow principal = rPersonalizado.crearFila(valoresArray, false);
                        if (principalt == null)
                            principalt = principal;
                    }

                    rPersonalizado.crearFila(new object[8], false);

                    // The store total goes only into column 7 of the store's first row. Example:
                    // lines of "10.00" and "5.50" give "15.50".
                    principalt[7] = Math.Round(importeTienda, 2).ToString();

                }
            }
            else
            {
                // Nineteen columns are declared here, matching indices 0 to 18 in buscarValorPull
                // and the fixed loop bound below. Columns 15 and 16 are typed decimal, which the
                // grouping in crearFila relies on.
                rPersonalizado.crearColumna("NIF CLIENTE", typeof(String));
                rPersonalizado.crearColumna("Nº FACTURA", typeof(String));
                rPersonalizado.crearColumna("AÑO FACTURA", typeof(String));
                rPersonalizado.crearColumna("MES FACTURA", typeof(String));
                rPersonalizado.crearColumna("DIA FACTURA", typeof(String));
                rPersonalizado.crearColumna("CUENTA", typeof(String));
                rPersonalizado.crearColumna("COD PPPTO", typeof(String));
                rPersonalizado.crearColumna("DESC.CODPPTO", typeof(String));
                rPersonalizado.crearColumna("COD PROYECTO", typeof(String));
                rPersonalizado.crearColumna("TDA / DPTO", typeof(String));
                rPersonalizado.crearColumna("NOMBRE", typeof(String));
                rPersonalizado.crearColumna("REF. PROVEED", typeof(String));
                rPersonalizado.crearColumna("DESCRIPCION REF", typeof(String));
                rPersonalizado.crearColumna("PEDIDO/INCIDENCIA", typeof(String));
                rPersonalizado.crearColumna("UNIDADES", typeof(int));
                rPersonalizado.crearColumna("PRECIO", typeof(decimal));
                rPersonalizado.crearColumna("BASE IMPONIBLE", typeof(decimal));
                rPersonalizado.crearColumna("TIPO DE IMPUESTO", typeof(String));
                rPersonalizado.crearColumna("% DE IMPUESTO", typeof(decimal));

                foreach (DataRow row in datos.Rows)
                {
                    linefact lineaFact = buscarLinefactAsociada(instancia, numEmpresa, row);
                    proforma prof = buscarAlbaranAsociado(instancia, numEmpresa, lineaFact);
                    segcli actCli = buscarActuacionAsociada(instancia, numEmpresa, lineaFact);
                    clientes cli = buscarClienteAsociado(instancia, numEmpresa, prof);

                    // Every cell comes from buscarValorPull, and the lookups above are passed in
                    // so each is done once per input row.
                    for (int i = 0; i < 19; i++)
                    {
                        rPersonalizado.ponerValor(i, buscarValorPull(i, tipo, row, instancia, numEmpresa, cli, actCli, lineaFact));
                    }

                    rPersonalizado.crearFila(tipo == TipoReportePersonalizado.MATERIAL_ELECTRICO);
                }
            }
            return rPersonalizado;
        }

        /// <summary>
        /// Finds the proforma only when all four reference fields are present on the invoice line.
        /// Otherwise it returns null.
        /// </summary>
        private static proforma buscarAlbaranAsociado(string instancia, int numEmpresa, linefact lineafactura)
        {
            proforma prof = null;
            if (lineafactura != null &&
                lineafactura.inumproformarel != null &&
                lineafactura.yearproformarel != null &&
                lineafactura.codsubusuproformarel != null && lineafactura.tipoproformarel != null)
            {
                prof = ServicioFacturacion.obtenerProforma(instancia, numEmpresa, lineafactura.yearproformarel.Value, lineafactura.inumproformarel.Value, lineafactura.codsubusuproformarel.Value, lineafactura.tipoproformarel.Value);

            }

            return prof;
        }

        /// <summary>
        /// The client is looked up by the proforma's inumexp. A failed lookup is logged and yields
        /// null, so one bad row does not stop the report.
        /// </summary>
        private static clientes buscarClienteAsociado(string instancia, int numEmpresa, proforma prof)
        {
            clientes cli = null;
            try
            {
                if (prof != null)
                    cli = ServicioClientes.buscarCliente(instancia, numEmpresa, prof.inumexp, true);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordError(e.ToString());
            }

            return cli;

        }

        /// <summary>
        /// Goes from the invoice line to its proforma line, then from that line's follow-up fields
        /// to the client action. Any missing link yields null, and exceptions are logged and
        /// swallowed.
        /// </summary>
        private static segcli buscarActuacionAsociada(string instancia, int numEmpresa, linefact lineafactura)
        {
            segcli actCli = null;
            try
            {
                if (lineafactura != null &&
                    lineafactura.inumproformarel != null &&
                    lineafactura.yearproformarel != null &&
                    lineafactura.codsubusuproformarel != null &&
                    lineafactura.fechaconcepproformarel != null &&
                    lineafactura.lineaproformarel != null && lineafactura.tipoproformarel != null)
                {
                    lineprof lpro = FactoriaDAOs.ProformasDAO.buscarLineaProforma(instancia, numEmpresa, lineafactura.yearproformarel.Value, lineafactura.inumproformarel.Value, lineafactura.codsubusuproformarel.Value, lineafactura.fechaconcepproformarel.Value, lineafactura.lineaproformarel.Value, lineafactura.tipoproformarel.Value);
                    if (lpro != null && lpro.inumexpexho != null && lpro.lineaseg != null && lpro.fechaseg != null)
                    {
                        actCli = ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, lpro.inumexpexho.Value, lpro.fechaseg.Value, lpro.lineaseg.Value, true, false);
                    }
                }
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordError(e.ToString());
            }
            return actCli;
        }

        /// <summary>
        /// Reads the invoice keys from the input row and asks for the associated line only when
        /// number, year, sub-user and date are all present. The series may be null. Errors such as
        /// a missing column or a failed cast are logged and give null.
        /// </summary>
        private static linefact buscarLinefactAsociada(string instancia, int numEmpresa, DataRow row)
        {
            linefact lineafactura = null;
            try
            {
                int icodCli = (int)row["icodcli"];
                int? inumFactura = FactoriaConexionSqlServer.getNullableInt(row["inumfactura"]);
                int? yearfactura = FactoriaConexionSqlServer.getNullableInt(row["yearfact"]);
                int? subUsuarioFactura = FactoriaConexionSqlServer.getNullableInt(row["codsubusufact"]);
                string serie = FactoriaConexionSqlServer.getNullableString(row["serie"]);
                DateTime? fecha = FactoriaConexionSqlServer.getNullableDateTime(row["dfecha"]);

                if (inumFactura != null && yearfactura != null && subUsuarioFactura != null && fecha != null)
                    lineafactura = FactoriaDAOs.FacturasDAO.obtenerLineaAsociadaACuentaFactura(instancia, numEmpresa, yearfactura.Value, inumFactura.Value, subUsuarioFactura.Value, fecha.Value, serie, "cli");
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordError(e.ToString());
            }

            return lineafactura;
        }

        /// <summary>
        /// Returns the value for one column of the nineteen-column layout. Indices outside 0 to 18
        /// give null.
        /// </summary>
        private static object buscarValorPull(int indiceColumna, TipoReportePersonalizado tipo, DataRow row, string instancia, int numEmpresa, clientes cli, segcli actuacion, linefact lineafactura)
        {
            switch (indiceColumna)
            {
                case 0: // NIF CLIENTE
                    return ("A00000000");
                case 1: // Nº FACTURA
                    return FactoriaConexionSqlServer.getNullableElement(row["inumfactura"]);
                case 2: // AÑO FACTURA
                    return FactoriaConexionSqlServer.getNullableElement(row["yearfact"]);
                case 3: // MES FACTURA
                    // When the invoice date is missing, month and day are reported as the text
                    // "0".
                    DateTime? fecha = FactoriaConexionSqlServer.getNullableDateTime(row["fechafact"]);
                    return fecha != null ? fecha.Value.Month.ToString() : "0";
                case 4: // DIA FACTURA
                    DateTime? fecha2 = FactoriaConexionSqlServer.getNullableDateTime(row["fechafact"]);
                    return fecha2 != null ? fecha2.Value.Day.ToString() : "0";
                case 5: // CUENTA
                    // The account depends only on the report type. Types not listed get an empty
                    // string.
                    switch (tipo)
                    {
                        case TipoReportePersonalizado.CUOTA: return "6221";
                        case TipoReportePersonalizado.FUERA_CUOTA:
                        case TipoReportePersonalizado.MATERIAL: return "6226";
                        case TipoReportePersonalizado.MATERIAL_ELECTRICO: return "6285";
                        default: return "";
                    }

                case 6: // COD PPPTO
                    switch (tipo)
                    {
                        case TipoReportePersonalizado.CUOTA: return "200";
                        // For FUERA_CUOTA the code is derived from the action type's text. For
                        // MATERIAL it comes from the row's "familia" column, through
                        // obtenerCodigoPropio.
                        case TipoReportePersonalizado.FUERA_CUOTA: return actuacion != null ? obtenerCodigoPropio(actuacion.tipo) : "";
                        case TipoReportePersonalizado.MATERIAL: return obtenerCodigoPropio(FactoriaConexionSqlServer.getNullableString(row["familia"]));
                        case TipoReportePersonalizado.MATERIAL_ELECTRICO: return "4401";
                        default: return "";
                    }

                case 7: // DESC.CODPPTO
                    switch (tipo)
                    {
                        case TipoReportePersonalizado.CUOTA: return "CUOTA";
                        case TipoReportePersonalizado.FUERA_CUOTA: return actuacion != null ? actuacion.tipo : "";
                        case TipoReportePersonalizado.MATERIAL: return "MATERIALES";
                        case TipoReportePersonalizado.MATERIAL_ELECTRICO: return "MATERIALES";
                        default: return "";
                    }
                case 8: // COD PROYECTO
                    return "";
                case 9: // TDA / DPTO
                    return cli != null ? cli.codigo : "";
                case 10: // NOMBRE
                    return cli != null ? cli.snombrecli : "";
                case 11: // REF. PROVEED
                    return "";
                case 12: // DESCRIPCION REF
                    return "";
                case 13: // PEDIDO/INCIDENCIA
                    return "";
                case 14: // UNIDADES
                    return 100;
                case 15: // PRECIO
                case 16: // BASE IMPONIBLE
                    if (lineafactura == null)
                        return 0;

                    // Uses the incoming amount when it is positive, otherwise the outgoing amount,
                    // multiplied by 100. Example: 12.50 becomes 1250. Both PRECIO and BASE
                    // IMPONIBLE get the same value.
                    if (lineafactura.entradaeuro != null && lineafactura.entradaeuro > 0)
                        return lineafactura.entradaeuro.Value * 100;
                    if (lineafactura.salidaeuro != null && lineafactura.salidaeuro > 0)
                        return lineafactura.salidaeuro.Value * 100;

                    return 0;
                case 17: // TIPO DE IMPUESTO
                    return "IVA";
                case 18: // % DE IMPUESTO
                    return 2100;
            }
            return null;
        }



        #endregion

        /// <summary>
        /// Matches the lowercased text, accepting both accented and unaccented spellings. Example:
        /// "Pintura" becomes "pintura" and returns "4331". Null or unrecognised text gives an empty
        /// string.
        /// </summary>
        private static string obtenerCodigoPropio(string descripcion)
        {
            if (descripcion == null) return "";
            // ToLower uses the current culture, so the comparison depends on the thread's culture
            // settings.
            switch (descripcion.ToLower())
            {
                case "albañilería":
                case "albañileria":
                    return "32";
                case "cuota":
                    return "200";
                case "carpintería":
                case "carpinteria":
                    return "222";
                case "cerrajería":
                case "cerrajeria":
                    return "225";
                case "cristalería":
                case "cristaleria":
                    return "234";
                case "suelo":
                    return "253";
                case "iluminación":
                case "iluminacion":
                    return "4401";
                case "pintura":
                    return "4331";
                case "fontanería":
                case "fontaneria":
                    return "4343";
            }
            return "";
        }
    }

}

/*
 * Turns the loaded export data into output rows and supplies the helpers that configure the export
 * form. CargarDatosExportacion first builds the header row, then walks every row of the main
 * table's default view. It takes main-table cells from GetValorTablaPrincipal and related-table
 * cells from GetValorRelacionado. When a related table has several rows for one main row, the main
 * row is written as several consecutive output rows ("blocks"), one per related row. Each output
 * row goes to exactly one of XML, the Interop Excel stream, the report list or EPPlus, and
 * optionally also to the Word DataTable that CrearDataTableExcelWord must have created. The
 * remaining methods set button visibility, check the privacy level, register extra columns and
 * extra-data queries, and expand invoice placeholders into SQL subqueries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Modelo;
using Controles;
using Comun.Seguridad;
using Modelo.Auxiliar;
using Microsoft.Office.Interop.Word;
using System.Data.SqlClient;
using Comun.AppContext;
using Modelo.DAOs;
using Modelo.DAOs.Factorias;
using Modelo.Logs;
using System.Net.Mail;
using Excel = Microsoft.Office.Interop.Excel;
using System.Linq;
using Modelo.Factorias;
using static Modelo.Auxiliar.ExcelExport;
using Controles.IxraLix;
using QRCoder;
using Modelo.Entidades;
using Google.Apis.Calendar.v3.Data;
using Google.Apis.Calendar.v3;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Modelo.Gestor;
using Comun.Auxiliar;
using Modelo.Conversores;
using Label = System.Windows.Forms.Label;
using Microsoft.Graph;

namespace Comun.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    public partial class frmExcelplantillas : LorreVik
    {
        #region Exportacion
        /// <summary>
        /// Resolves one main-table cell, checking in this priority: a formatting function, then
        /// extra data, then RTF conversion, then a plain column read. Only the first matching case
        /// is used, so a column with a formatting function never reads its extra data or its raw
        /// column value.
        /// </summary>
        public object GetValorTablaPrincipal(Columna columna, DataTable datosExportacion, DataRowView row, DataRow datosExtraFilaActual)
        {
            object datoFormateado = null;
            
            if (columna.funcionFormatting != null)
            {
                // The formatting function gets an empty string as data unless the column is a
                // custom field; in that case it gets the column's Campo name instead of a value.
                object data = "";

                if(columna.esPersoCampo)
                    data = columna.Campo;

                datoFormateado = columna.funcionFormatting(row, data, false, false);
            }
            else if (columna.DatoExtra) // Datos extra de una consulta a parte, traemos todo en el primer paso
            {
                // With no extra-data row for this main row the result stays null. A failed lookup,
                // such as a missing CampoDatoExtra column, is logged and also leaves null, so one
                // bad column does not stop the export.
                if (datosExtraFilaActual != null)
                {
                    try
                    {
                        datoFormateado = datosExtraFilaActual[columna.CampoDatoExtra];
                    }
                    catch (Exception e) { LogManager.RecordError("Error al obtener el dato extra: " + e.ToString()); }
                }
            }
            else if (columna.Tipo == TipoColumna.RtfATexto)
            {
                // A new context manager is built for every RTF cell. A listing with many rows and
                // RTF columns therefore does one detail lookup per cell.
                GestorContextoSinCache gestor = new GestorContextoSinCache(contexto, idgestor, Codusu);

                var txtValor =  gestor.ObtenerDetalle(idgrupoactual, row.Row, columna.Campo, objconsultaactual.idconsulta);
                // Report export keeps the raw RTF so the report can render it; every other output
                // gets plain text.
                datoFormateado = (ExportacionReport ? txtValor : RtfToText.convertirRtfToText(txtValor));
            }
            else
            {
                // A field missing from the export table yields an empty string rather than an
                // exception.
                if (columna.esPersoCampo && (columna.Tabla == "segcli" || columna.Tabla == "segexp"))
                    datoFormateado = datosExportacion.Columns.Contains(columna.Campo) ? row[columna.Campo] : "";
                else
                    datoFormateado = datosExportacion.Columns.Contains(columna.Campo) ? row[columna.Campo] : "";
            }

            return datoFormateado;
        }

        /// <summary>
        /// Returns the value of the related row at the given block index, or null when the table
        /// has no row that far. For example, with 2 related rows, index 2 returns null.
        /// </summary>
        public object GetValorRelacionado(Columna columna, DataRow[] datosActuales, int index)
        {
            object datoFormateado = null;

            if (datosActuales.Length > index)
            {
                if (!columna.esPersoCampo)
                {
                    string campo = columna.Campo;
                    // Extra-data columns read their CampoDatoExtra name when it is set, and fall
                    // back to Campo otherwise.
                    if (columna.DatoExtra && !string.IsNullOrWhiteSpace(columna.CampoDatoExtra))
                        campo = columna.CampoDatoExtra;

                    datoFormateado = datosActuales[index][campo];
                }
                else
                {
                    // Custom field names are stored bracketed, so "[Importe total]" is looked up
                    // as "Importe total".
                    var campo = columna.Campo.Replace("[", "").Replace("]", "");
                    datoFormateado = datosActuales[index][campo];
                }

                return datoFormateado;
            }
            else
                return datoFormateado;
        }

        /// <summary>
        /// Writes the header and then every data row to the chosen output. The header list's length
        /// fixes how many cells each later row has, because that list is reused for every row.
        /// </summary>
        public void CargarDatosExportacion(DataTable datosExportacion, DataTable datosExtra, List<Columna> columnasExportacion, Dictionary<string, DataTable> datosRelacionados, StreamWriter swWriter, ExcelBuilderEPPlus excelEPP, XmlBuilder xmlBuilder)
        {
            List<object> fila = new List<object>();

            // Esta primera parte es para escribir las cabeceras

            if (!this.ExportacionXML)
                fila = CargarEsquemaFila(columnasExportacion, swWriter, excelEPP);
            else
            {
                // XML output uses the columns' full texts as the row template instead of the
                // schema writer.
                foreach (Columna col in columnasExportacion)
                    fila.Add(col.TextoCompleto);
            }

            // A fresh report container is created per export. The date range is copied only when
            // dates are to be shown, otherwise both ends stay null.
            if (this.ExportacionReport)
            {
                _datosReport = new ListadoWord();
                _datosReport.fechaDesde = !_mostrarFechas ? default(DateTime?) : fechadesde;
                _datosReport.fechaHasta = !_mostrarFechas ? default(DateTime?) : fechahasta;
            }

            FilaListado filaReport = null;


            foreach (DataRowView row in datosExportacion.DefaultView)
            {
                bool bloqueAnterior = true;
                int numeroBloque = 0;
                
                // True when the export has an "iyear" column and this row has a non-empty value in
                // it. In multi-table exports this flag switches which table a client or case-file
                // column relates through.
                var tieneDuplicados = datosExportacion.Columns.Contains("iyear") && !string.IsNullOrEmpty(row["iyear"].ToString());

                // De forma especial, en el caso de la tabla relacionada que es la tabla principal
                // traemos unos campos de configuracion extra que no son parte de los datos principales

                Dictionary<string, DataRow[]> datosRelacionadosFilaActual = new Dictionary<string, DataRow[]>();

                DataRow datosExtraFilaActual = null;
                if (this.ExportacionReport)
                    filaReport = new FilaListado();


                // Clears the reused row before each main row so cells of the previous main row are
                // not carried over.
                for (int x = 0; x < fila.Count; x++)
                    fila[x] = string.Empty;

                // The key is null when no extra-data query is configured.
                datosExtraFilaActual = obtenerDatosExtraFilaActual(row, datosExtra, consultaDatosExtra?.CampoClave);

                // Block loop. Example: table A has 3 rows for this main row and table B has 1.
                // Block 0 writes the main columns plus A[0] and B[0]. Blocks 1 and 2 skip the main
                // columns and write A[1] and A[2]. The loop stops after block 2 because no table
                // has a row 3.
                do
                {
                    bloqueAnterior = false;
                    int ncol = -1;
                    // Todas las columnas que sacamos de la tabla principal, son extra, es decir no son
                    // de las tablas relacionadas sino son datos de la vista de exportacion

                    foreach (Columna columna in columnasExportacion)
                    {
                        ncol++;

                        // A column without a field produces an empty cell and is not added to the
                        // report row.
                        if (string.IsNullOrEmpty(columna.Campo))
                        {
                            fila[ncol] = string.Empty;
                            continue;
                        }

                        if (esTablaPrincipal(columna.Tabla))
                        {
                            if (numeroBloque > 0)
                            {
                                // Las columnas de la tabla principal las dejamos vacias
                                continue;
                            }
                            object valorColumna = GetValorTablaPrincipal(columna, datosExportacion, row, datosExtraFilaActual);

                            if (columna.Tipo == TipoColumna.RtfATexto && this.ExportacionReport)
                                fila[ncol] = valorColumna;
                            else
                                fila[ncol] = FormatearValor(columna, valorColumna);
                        }
                        else
                        {
                            ConsultaSqlDatos relacionada = InfoTablaRelacionada(columna.Tabla);
                            // In the commercial module, a client column on a row with a non-empty
                            // iyear takes its relation from "expedien", and a case-file column on a
                            // row without one takes its relation from "clientes".
                            if(tipoExportacion == TipoExportacion.VariasTablas)
                                if(tieneDuplicados && columna.Tabla == "clientes")
                                    relacionada = InfoTablaRelacionada("expedien");
                                else if(!tieneDuplicados && columna.Tabla == "expedien")
                                    relacionada = InfoTablaRelacionada("clientes");

                            // Obtenemos los datos relacionados de una tabla
                            DataRow[] datosActuales;

                            // The lookup key is the column's own table name even when the relation
                            // was switched above.
                            if (!datosRelacionadosFilaActual.ContainsKey(columna.Tabla))
                            {
                                string campoClavePrincipal = null;
                                // With no explicit relation field, the relation's own key is used
                                // only for commercial invoice lines; every other table relates
                                // through the main data key.
                                if (string.IsNullOrEmpty(relacionada.RelacionarPorCampo))
                                    campoClavePrincipal = (relacionada.CampoClave == idLineaFacturasCom) ? relacionada.CampoClave : CampoClaveDatosPrincipales; // Si esta vacio porq no hay filas para esa tabla
                                else                                                                     // en ese caso el idcomunicacion esta en como nombre de campo
                                    campoClavePrincipal = relacionada.RelacionarPorCampo;  // si tiene un campo indicado

                                var dtRelacionados = new DataRow[0]; // Si es diferente a null pq es un extra
                                int numEmpresaFila = ObtenerNumEmpresa(row);

                                // Invoice-line, proforma-line and commercial-invoice-line keys
                                // take the string path further below. All other keys are resolved
                                // to a composite string or a numeric code here.
                                if (campoClavePrincipal != idLineaFacturas && campoClavePrincipal != idLineaProformas && campoClavePrincipal != idLineaFacturasCom) // Simple filtro
                                {
                                    // En el caso del módulo comercial, no todos los datos estan unificados
                                    // mediante sus campos clave "codigo", por lo que hay que tratarlos en
                                    // función del tipo de informe de exportacion

                                    if (tipoExportacion == TipoExportacion.VariasTablas)
                                    {
                                        if (columna.Tabla == "subusu") // Es un poco especial al ser 2 clientes potenciales
                                        {
                                            campoClavePrincipal = "subusu";
                                        }
                                        else
                                        {
                                            // The first column of the row tells a case-file row
                                            // (value 1) from a client row. It must parse as an
                                            // integer, or Int32.Parse throws.
                                            if (Int32.Parse(row.Row[0].ToString()) == 1)
                                                campoClavePrincipal = idexp;
                                            else
                                                campoClavePrincipal = "icodcli"; // una misma fila puede ser de expediente o de cliente
                                        }
                                    }


                                    // Related tables are stored per company, under the table name
                                    // followed by the company number, e.g. "clientes" for company
                                    // 2 is "clientes2". A missing entry throws
                                    // KeyNotFoundException.
                                    string clave = FactoriaConexionSqlServer.getNullableString(
                                        obtenerClaveDatosPrincipal(row, campoClavePrincipal));
                                    
                                    // A composite key built with '|' separators is passed quoted
                                    // as a string, e.g. 120|A becomes '120|A'.
                                    if (clave.Contains('|')) // si clave es | es porq la clave esta formada por varios campos (inumfactura + anio)
                                        dtRelacionados = obtenerDatosRelacionadosFilaActual(
                                            datosRelacionados[columna.Tabla + numEmpresaFila.ToString()],
                                            relacionada.CampoClaveSinAliasTabla, "'" + clave + "'", agenda);
                                    else
                                    { 
                                        // A blank key becomes a null code. A non-numeric key makes
                                        // Convert.ToInt64 throw FormatException.
                                        var valClave = obtenerClaveDatosPrincipal(row, campoClavePrincipal);
                                        long? codCli = null;
                                        if (!string.IsNullOrWhiteSpace(valClave))
                                            codCli = Convert.ToInt64(valClave);
                                        dtRelacionados = obtenerDatosRelacionadosFilaActual(
                                            datosRelacionados[columna.Tabla + numEmpresaFila.ToString()],
                                            relacionada.CampoClaveSinAliasTabla, codCli, agenda);

                                    }
                                        
                                }
                                else
                                {
                                    // Only commercial-invoice-line keys are quoted, e.g. abc
                                    // becomes 'abc'. Blank keys are passed unquoted.
                                    string codrelacionado = obtenerClaveDatosPrincipal(row, campoClavePrincipal, true);
                                    if (campoClavePrincipal == idLineaFacturasCom && !string.IsNullOrWhiteSpace(codrelacionado))
                                        codrelacionado = $"'{codrelacionado}'"; // si es cadena le metemos comillas
                                    dtRelacionados = obtenerDatosRelacionadosFilaActual(
                                        datosRelacionados[columna.Tabla + numEmpresaFila.ToString()],
                                        relacionada.CampoClaveSinAliasTabla, 
                                        codrelacionado);
                                }

                                datosRelacionadosFilaActual.Add(columna.Tabla, dtRelacionados);
                            }

                            datosActuales = datosRelacionadosFilaActual[columna.Tabla];
                            // The column gets a value only while its table still has a row for
                            // this block. Any table with a further row requests another block.
                            if (datosActuales.Length > numeroBloque)
                            {
                                // En los casos de duplicados, el campo relacionado no es el mismo entonces hay
                                // que buscarlo manualmente
                                object valorRelacionado = GetValorRelacionado(columna, datosActuales, numeroBloque);
                                fila[ncol] = FormatearValor(columna, valorRelacionado);

                                if (datosActuales.Length > numeroBloque + 1)
                                    bloqueAnterior = true;
                            }
                        }
                        
                        // Report rows collect a column entry for every non-empty-field column
                        // processed in this block.
                        if (this.ExportacionReport)
                            filaReport.AnhadirColumna(new ColumnaListado(columna, fila[ncol]));
                    }
                    
                    // Exactly one target receives the row, checked in order: XML, then Interop
                    // Excel, then report, then EPPlus.
                    if (ExportacionXML) // Solo puede ser uno de los dos, xml o resto ()
                        xmlBuilder.EscribirElemento(columnasExportacion, fila);
                    else if (ExportadorExcel.UsarExcelInterop)
                        ExcelBuilder.escribirFila(swWriter, fila);
                    else if (ExportacionReport)
                        this._datosReport.Datos.Add(filaReport);
                    else
                        excelEPP.escribirFila(fila);
                    
                    // Word export is in addition to the main target and appends to datosExcelWord,
                    // so that table must already exist.
                    if(ExportacionAWord)
                        InsertarDataRowExcelWord(fila);

                    numeroBloque++;
                } while (bloqueAnterior);
            }   
        }
        #endregion

        /// <summary>
        /// Shows the report button only for custom listings, and the Excel and XML buttons only
        /// otherwise. The Word button also needs its flag set and Interop Excel off. Configuration
        /// is shown only to a supervisor operator.
        /// </summary>
        private void OpcionesVisualizacion()
        {
            this.btnExportarInforme.Visible = this.esListadoPersonalizado;
            this.btnExportarXML.Visible = this.btnExportar.Visible = !this.esListadoPersonalizado;
            this.btnExportarWord.Visible = !esListadoPersonalizado && MostrarBtnExportarWord && !ExportadorExcel.UsarExcelInterop;

            this.btnConfiguracion.Visible = this.operador != null && operador.EsSupervisor;

            // For a top toolbar, every DaltaVia_WinForms button in flowBotones plus the exit
            // button is moved to a 37-pixel panel. The secondary flow panel is right-aligned with
            // a 4-pixel margin.
            if (Comun.AppContext.AppContext.BotoneraArriba)
            {
                List<Control> botonesp = this.flowBotones.Controls.Cast<Control>().Where(x => x is DaltaVia_WinForms).ToList();
                botonesp.Add(this.btnSalir);

                this.pnlBotonesSuperior.Visible = true;
                this.pnlBotonesSuperior.Height = 37;
                this.mnFlowLayoutPanel1.Location = new System.Drawing.Point(pnlBotonesSuperior.Width - (mnFlowLayoutPanel1.Width + 4), 0);

                AuxMNStyle.CrearBotoneraSuperior(pnlBotonesSuperior, botonesp.ToArray(), mnFlowLayoutPanel1, true, null, pnlBotones, flowBotones);
            }
        }

        /// <summary>
        /// Reads the "privacidad"/"Excel" level, which may be null, and returns whether the
        /// operator passes it for "Plantillas Excel" in that company.
        /// </summary>
        private static bool TieneNivelPermisos(string instancia, int numEmpresa, Operador operador)
        {
            var res = true;

            var nivel = ServicioComun.obtenerConfiguracion<short?>(instancia, "privacidad", "Excel");
            if (!AuxNivelesPrivacidad.TengoPermiso(instancia, numEmpresa, operador, nivel, "Plantillas Excel"))
                res = false;

            return res;
        }

        /// <summary>
        /// Rebuilds the Word table with one column per header. A null header becomes an empty name,
        /// which DataTable renames automatically. A repeated header throws DuplicateNameException.
        /// </summary>
        private void CrearDataTableExcelWord(List<object> fila)
        {
            datosExcelWord = new DataTable();
            foreach (object cabecera in fila)
                datosExcelWord.Columns.Add(Convert.ToString(cabecera));
        }

        // Método para insertar DataRow en datosExcelWord 
        private void InsertarDataRowExcelWord(List<object> fila)
        {
            // The row must not have more values than the table has columns, or Rows.Add throws
            // ArgumentException.
            datosExcelWord.Rows.Add(fila.ToArray());
        }

        /// <summary>
        /// Registers ten fixed "exclipro" columns in columnasAll: three dates and seven with the
        /// default type.
        /// </summary>
        private void anadirColumnaExclipro()
        {
            añadirColumnaExtra(ref columnasAll, "exclipro", "dfechaalta", "dfechaalta", "F Alta", TipoColumna.Date);
            añadirColumnaExtra(ref columnasAll, "exclipro", "dfechabaja", "dfechabaja", "F Baja", TipoColumna.Date);
            añadirColumnaExtra(ref columnasAll, "exclipro", "dfmatricula", "dfmatricula", "F Matrícula", TipoColumna.Date);
            añadirColumnaExtra(ref columnasAll, "exclipro", "estado1", "estado1", "Relaciones");
            añadirColumnaExtra(ref columnasAll, "exclipro", "estado2", "estado2", "Estado 2");
            añadirColumnaExtra(ref columnasAll, "exclipro", "estado3", "estado3", "Estado 3");
            añadirColumnaExtra(ref columnasAll, "exclipro", "estado4", "estado4", "Estado 4");
            añadirColumnaExtra(ref columnasAll, "exclipro", "estado5", "estado5", "Estado 5");
            añadirColumnaExtra(ref columnasAll, "exclipro", "estado6", "estado6", "Estado 6");
            añadirColumnaExtra(ref columnasAll, "exclipro", "estadocurso", "estadocurso", "Estado Curso");
        }

        private void anadirColumnasExtraFacturas(string campo, string texto)
        {
            // Adds the extra-data column for the current table.
            añadirColumnaExtra(ref columnasAll, tabla, campo, campo, texto, TipoColumna.Text, null, true);

            // Replaces any earlier extra-data query, so only the last one registered is active.
            // Rows are keyed by number, year and series joined with '|', e.g. number 120 and
            // series A give "120|<year>|A", which matches the composite-key path of
            // CargarDatosExportacion.
            consultaDatosExtra = new ConsultaSqlDatos(tabla, texto, idLineaFacturas, "FROM facturas", "")
            {
                ExpresionClave = "(CONVERT(varchar(50),facturas.inumfactura) + '|' + CONVERT(varchar(10),facturas.yearfact) + '|' + facturas.serie)"
            };
        }

        private void anadirColumnasExtraProformas(string campo, string texto)
        {
            añadirColumnaExtra(ref columnasAll, tabla, campo, campo, texto, TipoColumna.Text, null, true);

            // Same as the invoice version but on proforma, using the proforma type as the third
            // key part.
            consultaDatosExtra = new ConsultaSqlDatos(tabla, texto, idLineaProformas, "FROM proforma", "")
            {
                ExpresionClave = "(CONVERT(varchar(255),proforma.inumfactura) + '|' + CONVERT(varchar(255),proforma.yearfact) + '|' + CONVERT(varchar(255),proforma.tipoprof))"
            };
        }
        /// <summary>
        /// Replaces each computed-field placeholder in the query with a correlated subquery aliased
        /// under the same name. The placeholder must appear where a select-list expression is
        /// valid, and every occurrence is replaced.
        /// </summary>
        private string reemplazarCampofacturas(string cons)
        {
            // Rate fields count the distinct rates on the invoice's matching lines. One rate is
            // shown as Str(value,5,2), e.g. 21 becomes "21.00". No lines give ''. Several
            // different rates give 'VARIOS'.
            string cambio = @" CASE (select count(distinct(ISNULL(poriva,0))) from linefact L where l.inumfactura = facturas.inumfactura and l.yearfact=facturas.yearfact and l.codsubusu=facturas.codsubusu and l.serie=facturas.serie and l.tipo='ANTICIPO')  WHEN 1 THEN Str((select distinct(ISNULL(poriva, 0)) from linefact L where l.inumfactura = facturas.inumfactura and l.yearfact = facturas.yearfact and l.codsubusu = facturas.codsubusu and l.serie = facturas.serie and l.tipo = 'ANTICIPO'),5,2)  WHEN 0 THEN ''  ELSE 'VARIOS' END as f_porivaanticipo ";
            cons = cons.Replace("f_porivaanticipo", cambio);

            cambio = @" CASE (select count(distinct(ISNULL(irpf,0))) from linefact L where l.inumfactura = facturas.inumfactura and l.yearfact=facturas.yearfact and l.codsubusu=facturas.codsubusu and l.serie=facturas.serie and l.tipo='ANTICIPO')  WHEN 1 THEN Str((select distinct(ISNULL(irpf, 0)) from linefact L where l.inumfactura = facturas.inumfactura and l.yearfact = facturas.yearfact and l.codsubusu = facturas.codsubusu and l.serie = facturas.serie and l.tipo = 'ANTICIPO'),5,2)  WHEN 0 THEN ''  ELSE 'VARIOS' END as f_porirpfanticipo ";
            cons = cons.Replace("f_porirpfanticipo", cambio);

            // Totals take each charged line net of its line discount and then of the general
            // discount on the remainder, times the rate percent, summed and rounded to 2 places.
            // Example: 100 with line discount 10 and general discount 5 leaves 85.5, and at 20%
            // that is 17.10.
            cambio = @" round((select isnull(sum(((isnull(fsalidaseuro, 0) - (((ISNULL(fsalidaseuro, 0) - (ISNULL(fsalidaseuro, 0) * (0.01 * ISNULL(dctolinea, 0)))) * (0.01 * ISNULL(dcto, 0))) + (ISNULL(fsalidaseuro, 0) * (0.01 * ISNULL(dctolinea, 0)))))  * (0.01 * isnull(iva, 0)))), 0) FROM cuencli where(stipo = 'ANTICIPO') and cuencli.inumfactura = facturas.inumfactura and cuencli.yearfact = facturas.yearfact and cuencli.codsubusu = facturas.codsubusu and cuencli.serie = facturas.serie and cuencli.facturado = 'S'),2) as f_totalivaanticipo ";
            cons = cons.Replace("f_totalivaanticipo", cambio);

            cambio = @" round((select isnull(sum(((isnull(fsalidaseuro, 0) - (((ISNULL(fsalidaseuro, 0) - (ISNULL(fsalidaseuro, 0) * (0.01 * ISNULL(dctolinea, 0)))) * (0.01 * ISNULL(dcto, 0))) + (ISNULL(fsalidaseuro, 0) * (0.01 * ISNULL(dctolinea, 0)))))  * (0.01 * isnull(irpf, 0)))), 0) FROM cuencli where(stipo = 'ANTICIPO') and cuencli.inumfactura = facturas.inumfactura and cuencli.yearfact = facturas.yearfact and cuencli.codsubusu = facturas.codsubusu and cuencli.serie = facturas.serie and cuencli.facturado = 'S'),2) as f_totalirpfanticipo ";
            cons = cons.Replace("f_totalirpfanticipo", cambio);

            // Expense fields use fee lines flagged as expenses (honogasto = 1).
            cambio = @" CASE (select count(distinct(ISNULL(poriva,0))) from cuencli where cuencli.inumfactura = facturas.inumfactura and cuencli.yearfact=facturas.yearfact and cuencli.codsubusu=facturas.codsubusu and cuencli.serie=facturas.serie and cuencli.stipo='HONORARIO' and ISNULL(cuencli.honogasto,0) = 1)  WHEN 1 THEN Str((select distinct(ISNULL(poriva, 0)) from cuencli where cuencli.inumfactura = facturas.inumfactura and cuencli.yearfact=facturas.yearfact and cuencli.codsubusu=facturas.codsubusu and cuencli.serie=facturas.serie and cuencli.stipo='HONORARIO' and ISNULL(cuencli.honogasto,0) = 1),5,2)  WHEN 0 THEN ''  ELSE 'VARIOS' END as f_porivagasto ";
            cons = cons.Replace("f_porivagasto", cambio);

            cambio = @" CASE (select count(distinct(ISNULL(irpf,0))) from cuencli where cuencli.inumfactura = facturas.inumfactura and cuencli.yearfact=facturas.yearfact and cuencli.codsubusu=facturas.codsubusu and cuencli.serie=facturas.serie and cuencli.stipo='HONORARIO' and ISNULL(cuencli.honogasto,0) = 1)  WHEN 1 THEN Str((select distinct(ISNULL(irpf, 0)) from cuencli where cuencli.inumfactura = facturas.inumfactura and cuencli.yearfact=facturas.yearfact and cuencli.codsubusu=facturas.codsubusu and cuencli.serie=facturas.serie and cuencli.stipo='HONORARIO' and ISNULL(cuencli.honogasto,0) = 1),5,2)  WHEN 0 THEN ''  ELSE 'VARIOS' END as f_porirpfgasto ";
            cons = cons.Replace("f_porirpfgasto", cambio);

            cambio = @" round((select isnull(sum(((isnull(fsalidaseuro, 0) - (((ISNULL(fsalidaseuro, 0) - (ISNULL(fsalidaseuro, 0) * (0.01 * ISNULL(dctolinea, 0)))) * (0.01 * ISNULL(dcto, 0))) + (ISNULL(fsalidaseuro, 0) * (0.01 * ISNULL(dctolinea, 0)))))  * (0.01 * isnull(iva, 0)))), 0) FROM cuencli where cuencli.stipo='HONORARIO' and (ISNULL(cuencli.honogasto,0) = 1) and cuencli.inumfactura = facturas.inumfactura and cuencli.yearfact = facturas.yearfact and cuencli.codsubusu = facturas.codsubusu and cuencli.serie = facturas.serie and cuencli.facturado = 'S'),2) as f_totalivagasto ";
            cons = cons.Replace("f_totalivagasto", cambio);

            cambio = @" round((select isnull(sum(((isnull(fsalidaseuro, 0) - (((ISNULL(fsalidaseuro, 0) - (ISNULL(fsalidaseuro, 0) * (0.01 * ISNULL(dctolinea, 0)))) * (0.01 * ISNULL(dcto, 0))) + (ISNULL(fsalidaseuro, 0) * (0.01 * ISNULL(dctolinea, 0)))))  * (0.01 * isnull(irpf, 0)))), 0) FROM cuencli where cuencli.stipo='HONORARIO' and (ISNULL(cuencli.honogasto,0) = 1) and cuencli.inumfactura = facturas.inumfactura and cuencli.yearfact = facturas.yearfact and cuencli.codsubusu = facturas.codsubusu and cuencli.serie = facturas.serie and cuencli.facturado = 'S'),2) as f_totalirpfgasto ";
            cons = cons.Replace("f_totalirpfgasto", cambio);

            // Fee fields use fee lines that are neither expenses nor articles (honogasto and
            // bhonoarticulo both 0 or null).
            cambio = @" CASE (select count(distinct(ISNULL(poriva,0))) from cuencli where cuencli.inumfactura = facturas.inumfactura and cuencli.yearfact=facturas.yearfact and cuencli.codsubusu=facturas.codsubusu and cuencli.serie=facturas.serie and cuencli.stipo='HONORARIO' and (ISNULL(honogasto,0) = 0) and (ISNULL(bhonoarticulo,0) = 0))  WHEN 1 THEN Str((select distinct(ISNULL(poriva, 0)) from cuencli where cuencli.inumfactura = facturas.inumfactura and cuencli.yearfact=facturas.yearfact and cuencli.codsubusu=facturas.codsubusu and cuencli.serie=facturas.serie and cuencli.stipo='HONORARIO' and  (ISNULL(honogasto,0) = 0) and (ISNULL(bhonoarticulo,0) = 0)),5,2)  WHEN 0 THEN ''  ELSE 'VARIOS' END as f_porivahonorario ";
            cons = cons.Replace("f_porivahonorario", cambio);

            cambio = @" CASE (select count(distinct(ISNULL(irpf,0))) from cuencli where cuencli.inumfactura = facturas.inumfactura and cuencli.yearfact=facturas.yearfact and cuencli.codsubusu=facturas.codsubusu and cuencli.serie=facturas.serie and cuencli.stipo='HONORARIO' and  (ISNULL(honogasto,0) = 0) and (ISNULL(bhonoarticulo,0) = 0))  WHEN 1 THEN Str((select distinct(ISNULL(irpf, 0)) from cuencli where cuencli.inumfactura = facturas.inumfactura and cuencli.yearfact=facturas.yearfact and cuencli.codsubusu=facturas.codsubusu and cuencli.serie=facturas.serie and cuencli.stipo='HONORARIO' and  (ISNULL(honogasto,0) = 0) and (ISNULL(bhonoarticulo,0) = 0)),5,2)  WHEN 0 THEN ''  ELSE 'VARIOS' END as f_porirpfhonorario ";
            cons = cons.Replace("f_porirpfhonorario", cambio);

            cambio = @" round((select isnull(sum(((isnull(fsalidaseuro, 0) - (((ISNULL(fsalidaseuro, 0) - (ISNULL(fsalidaseuro, 0) * (0.01 * ISNULL(dctolinea, 0)))) * (0.01 * ISNULL(dcto, 0))) + (ISNULL(fsalidaseuro, 0) * (0.01 * ISNULL(dctolinea, 0)))))  * (0.01 * isnull(iva, 0)))), 0) FROM cuencli where cuencli.stipo='HONORARIO' and  (ISNULL(honogasto,0) = 0) and (ISNULL(bhonoarticulo,0) = 0) and cuencli.inumfactura = facturas.inumfactura and cuencli.yearfact = facturas.yearfact and cuencli.codsubusu = facturas.codsubusu and cuencli.serie = facturas.serie and cuencli.facturado = 'S'),2) as f_totalivahonorario ";
            cons = cons.Replace("f_totalivahonorario", cambio);

            cambio = @" round((select isnull(sum(((isnull(fsalidaseuro, 0) - (((ISNULL(fsalidaseuro, 0) - (ISNULL(fsalidaseuro, 0) * (0.01 * ISNULL(dctolinea, 0)))) * (0.01 * ISNULL(dcto, 0))) + (ISNULL(fsalidaseuro, 0) * (0.01 * ISNULL(dctolinea, 0)))))  * (0.01 * isnull(irpf, 0)))), 0) FROM cuencli where cuencli.stipo='HONORARIO' and  (ISNULL(honogasto,0) = 0) and (ISNULL(bhonoarticulo,0) = 0) and cuencli.inumfactura = facturas.inumfactura and cuencli.yearfact = facturas.yearfact and cuencli.codsubusu = facturas.codsubusu and cuencli.serie = facturas.serie and cuencli.facturado = 'S'),2) as f_totalirpfhonorario ";
            cons = cons.Replace("f_totalirpfhonorario", cambio);

            // Placeholders absent from the query are left unchanged, so the query is returned as
            // it came in.
            return cons;
        }
    }
}

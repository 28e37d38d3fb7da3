/*
 * Turns tabular data into spreadsheet files: a WinForms DataGridView, a DataTable, a template
 * workbook filled with a table, or an invoice listing totalled per user. Grid exports are first
 * flattened into a new DataTable in display order, then passed to the stream-based Exportar. That
 * method writes column setup, a header row and one row per DefaultView row through one of two back
 * ends, chosen by the UsarExcelInterop app setting: the static ExcelBuilder, whose output starts
 * with an XML header, or the ExcelBuilderEPPlus wrapper defined below. The wrapper keeps a row
 * cursor, so its calls must follow the sheet from top to bottom, with Guardar or GuardarComo last.
 * Failures are logged through LogManager and reported as a false return instead of being thrown.
 */
using Modelo.Logs;
using Modelo.Properties;
using System;
using System.Data;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Web;
using Modelo.Entidades;
using System.Drawing;

namespace Modelo.Auxiliar
{
    public class ExportadorExcel
    {        
        /// <summary>
        /// AnchoColumnas is the default width for the interop back end and AnchoColumnasEPP for
        /// EPPlus, as chosen by AnchoColumnaPorDefecto; the invoice report also uses
        /// AnchoColumnasEPP directly.
        /// </summary>
        public const int AnchoColumnas = 110;
        public const int AnchoColumnasEPP = 20;

        public static bool UsarExcelInterop
        {
            get
            {
                // The setting is read again on every access. Only the exact string "1" selects the
                // interop back end, so a missing key (null) or any other value falls back to
                // EPPlus.
                return ConfigurationManager.AppSettings["UsarExcelInterop"] == "1";
            }
        }

        /// <summary>
        /// Shared static state holding the path of the last export made with
        /// exportarParaUsarFichero set. Each such export overwrites it, and other exports leave it
        /// unchanged.
        /// </summary>
        public static string RutaExcelExportado { get; private set; }
        public static int AnchoColumnaPorDefecto
        {
            get
            {
                return UsarExcelInterop ? AnchoColumnas : AnchoColumnasEPP;
            }
        }
        /// <summary>
        /// The file is written to the temp folder as day.month.year_HHmmss, with unpadded day and
        /// month. Its extension is xlt for interop and xlsx for EPPlus. Two calls within the same
        /// second produce the same name.
        /// </summary>
        public static string GenerateTempFilename()
        {
            string extFicheroTemp = UsarExcelInterop ? "xlt" : "xlsx";
            return string.Format("{0}{1}.{2}.{3}_{4}.{5}"
                , Path.GetTempPath(), DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year, DateTime.Now.ToString("HHmmss")
                , extFicheroTemp);         
        }


        /// <summary>
        /// Exports the grid with header texts as column names, visible columns only and formatted
        /// cell values. It can export only the selected rows and can drop the column named
        /// nombreColSel.
        /// </summary>
        public static bool Exportar(DataGridView grid, bool seleccionadas = false, bool exportarParaUsarFichero= false, string nombreColSel = null)
        {
            return Exportar(grid, true, true, true, null, seleccionadas, exportarParaUsarFichero, nombreColSel);
        }

        /// <summary>
        /// Same defaults as above, plus icon columns whose bitmaps are replaced by text values.
        /// </summary>
        public static bool Exportar(DataGridView grid, List<MNImageColumn> columnas)
        {

            return Exportar(grid, true, true, true, columnas, false, false,null);
        }

        /// <summary>
        /// Builds a DataTable that mirrors the grid as the user sees it, then hands it to
        /// Exportar(DataTable, bool), which uses every column of that table.
        /// </summary>
        public static bool Exportar(DataGridView grid, bool etiquetasEnNombresDeColumna, bool soloColumnasVisibles,
            bool mostrarValorVisible, List<MNImageColumn> columnasIcono = null, bool seleccionadas = false, bool exportarParaUsarFichero = false, string nombreColSel = null)
        {

            DataTable dt = null;

            List<string> columnasConImagenes = new List<string>();

            var datos = grid.DataSource as DataTable;

            // With all three flags off, the grid's own DataSource table is exported unchanged.
            // This skips hidden-column removal, header texts and icon mapping.
            if ((!soloColumnasVisibles) && (!etiquetasEnNombresDeColumna) && (!mostrarValorVisible))
                dt = grid.DataSource as DataTable;

            // This also runs when all flags are off but DataSource is not a DataTable; the cast
            // above then yields null.
            if (dt == null)
            {

                dt = new DataTable();
                var column = new List<int>() { };

                // Columns are added to dt in DisplayIndex order, so a grid column's DisplayIndex
                // is its position in dt. For example, a column with Index 3 shown first has
                // DisplayIndex 0 and fills dt column 0.
                var mapeoIndicePosicion = new Dictionary<int, int>();
                columnasIcono = columnasIcono ?? new List<MNImageColumn>();

                foreach (DataGridViewColumn col in grid.Columns.OfType<DataGridViewColumn>().OrderBy(x => x.DisplayIndex))
                {
                    mapeoIndicePosicion.Add(col.Index, col.DisplayIndex);
                    // DataTable rejects duplicate column names, so header texts (or names) must be
                    // unique among all grid columns. Hidden columns are added first and removed
                    // only at the end.
                    var nombreColumna = etiquetasEnNombresDeColumna ? col.HeaderText : col.Name;
                    // Hidden columns, when soloColumnasVisibles is set, and the column named
                    // nombreColSel are kept until all rows are filled, then removed. Keeping them
                    // lets mapeoIndicePosicion stay valid while the cells are copied.
                    if ((!col.Visible && soloColumnasVisibles)|| (nombreColSel != null && col.Name == nombreColSel))
                        column.Add(col.Index);
                    // Icon columns are matched by the chosen column name (header text or Name).
                    // They are recorded by grid Name because cells report their owning column's
                    // Name.
                    if (columnasIcono.Any(x => x.column == nombreColumna))
                    {
                        dt.Columns.Add(nombreColumna, typeof(string));
                        columnasConImagenes.Add(col.Name);
                    }
                    else
                        dt.Columns.Add(nombreColumna);
                }
                // With seleccionadas set, only rows in SelectedRows that are still flagged
                // Selected are exported, in the order SelectedRows returns them.
                var rows = seleccionadas ? grid.SelectedRows.Cast<DataGridViewRow>().Where(r => r.Selected) : grid.Rows.Cast<DataGridViewRow>();
                foreach (DataGridViewRow row in rows)
                {
                    DataRow drow = dt.NewRow();
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        // mostrarValorVisible picks the text the grid displays (FormattedValue)
                        // over the underlying Value.
                        var valor = mostrarValorVisible ? cell.FormattedValue : cell.Value;                        
                        if (columnasConImagenes.Contains(cell.OwningColumn.Name))
                        {
                            // The icon settings are found again through the dt column name at this
                            // cell's display position. This is the same name that was matched when
                            // the column was created.
                            var columnaIcono = columnasIcono.First(x => x.column == dt.Columns[mapeoIndicePosicion[cell.ColumnIndex]].ColumnName);
                            if (valor is Bitmap)
                            {
                                var encontrado = false;
                                foreach (var bmp in columnaIcono.valores.Keys)
                                {
                                    // The cell bitmap is compared with each key of valores through
                                    // MNImageColumn.CompareMemCmp. The first match supplies the
                                    // exported text.
                                    if (MNImageColumn.CompareMemCmp(bmp, (Bitmap)valor))
                                    {                                        
                                        valor = columnaIcono.valores[bmp];
                                        encontrado = true;
                                        break;
                                    }

                                }
                                // An unmatched bitmap, or a cell value that is not a Bitmap at
                                // all, exports the column's defaultValue.
                                if (!encontrado)
                                    valor = columnaIcono.defaultValue;                                                                
                            }
                            else
                                valor = columnaIcono.defaultValue;
                        }
                        
                        // The cell lands in the dt column at its display position, not at its grid
                        // index.
                        drow[mapeoIndicePosicion[cell.ColumnIndex]] = valor;
                    }
                    dt.Rows.Add(drow);
                }
                // Eliminamos columnas no visibles
                for (int i = column.Count - 1; i >= 0; i--)
                {                    
                    // The indices in column were collected in display order, so removing from the
                    // end deletes higher positions first. Lower positions still waiting to be
                    // removed therefore keep their place.
                    dt.Columns.RemoveAt(mapeoIndicePosicion[column[i]]);                    
                }

                // datos switches from the grid's source to the built table; it stays the raw
                // source only when that was reused above.
                datos = dt;
            }

            // No column list is passed on, so every column of datos is written, with its Caption
            // as the header.
            return Exportar(datos, exportarParaUsarFichero);
        }



        /// <summary>
        /// Writes datos to an already open stream that the caller owns; this method neither closes
        /// nor disposes it. Returns false after logging if any step throws.
        /// </summary>
        public static bool Exportar(DataTable datos, List<Columna> columnas, Stream stream)
        {           
                 
            StreamWriter file = null;
            ExcelBuilderEPPlus excelEpp = null;
            try
            {

                // The back end is decided here once per call. Every later step branches on the
                // same setting, so file and excelEpp are used only on their own side.
                if (UsarExcelInterop)
                {
                    file = new StreamWriter(stream);
                    // Cabecera XML
                    ExcelBuilder.escribirCabeceraExcel(file);
                }
                else
                {
                    excelEpp = new ExcelBuilderEPPlus(stream);
                }

                // Escribimos las columnas: ancho y título
                List<Object> cebeceras = new List<object>();
                List<int> indicesColumnas = new List<int>();

                // Without a column list, each table column is exported in ordinal order. On
                // EPPlus, crearColumnas also gives the header row its grey, centred, bordered
                // style before the names are written.
                if (columnas == null)
                {

                    if (UsarExcelInterop)
                        ExcelBuilder.crearColumnas(file, datos.Columns.Count);
                    else
                        excelEpp.crearColumnas(datos.Columns.Count);                        


                    // The header is the Caption, which DataTable defaults to the ColumnName when
                    // none was set.
                    foreach (DataColumn columna in datos.Columns)
                    {
                        cebeceras.Add(columna.Caption);
                        indicesColumnas.Add(columna.Ordinal);
                    }
                }
                else
                {
                    // EPPlus sheet columns are numbered from 1 and follow the list order, not
                    // Columna.indice.
                    int iColEpp = 1;
                    foreach (Columna columna in columnas)
                    {
                        if (UsarExcelInterop)
                            ExcelBuilder.crearColumna(file, columna.ancho);
                        else
                            excelEpp.crearColumna(iColEpp++, columna.ancho, columna.tipo);
                        cebeceras.Add(columna.cabecera);
                        // indice is the source column ordinal used to fetch each cell; -1 yields
                        // an empty column.
                        indicesColumnas.Add(columna.indice);
                    }

                }

                // Escribimos los nombres de las columnas
                if (UsarExcelInterop)
                    ExcelBuilder.escribirNombresColumnas(file, cebeceras);
                else
                    excelEpp.escribirNombresColumnas(cebeceras);
                
                // DefaultView is used, so any sort or row filter set on the table's default view
                // decides which rows are written and in what order.
                foreach (DataRowView fila in datos.DefaultView)
                {
                    // Montamos la lista de valores
                    cebeceras = new List<object>();
                    for (int i = 0; i < indicesColumnas.Count; i++)
                    {
                        // The value list is rebuilt per row, in the same order as the headers, so
                        // each value stays under its header.
                        if (indicesColumnas[i] == -1) // Columna sin nombre
                            cebeceras.Add(String.Empty);
                        else
                        {
                            DataColumn columna = datos.Columns[indicesColumnas[i]];
                            // A column with an empty name cannot be read by name, so its cells are
                            // written empty.
                            if (!String.IsNullOrEmpty(columna.ColumnName))
                            {
                                cebeceras.Add(FormatearValor(fila[columna.ColumnName]));
                            }
                            else
                                cebeceras.Add(String.Empty);
                        }
                    }

                    // Escribimos la fila
                    if (UsarExcelInterop)
                        ExcelBuilder.escribirFila(file, cebeceras);
                    else
                        excelEpp.escribirFila(cebeceras);
                }

                // The interop writer needs its closing markup and a Flush before the stream is
                // usable. EPPlus writes the whole package on Guardar.
                if (UsarExcelInterop)
                {
                    // Cerramos el fichero
                    ExcelBuilder.escribirFinalExcel(file);
                    file.Flush();
                }
                else
                {
                    excelEpp.Guardar();
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including one from a back end, is logged with its stack trace and
                // turned into false.
                LogManager.RecordMessage(ex.Message.ToString() + "  " + ex.StackTrace.ToString(), LogManager.MessageType.ERROR);
                return false;
            }
           
        }


        /// <summary>
        /// Exports to a new temp file. For interop, the raw output goes to name.temp and is
        /// converted into the final name by ExcelBuilder.convertirAExcel. For EPPlus, it is written
        /// to the final name directly.
        /// </summary>
        public static bool Exportar(DataTable datos, List<Columna> columnas, bool exportarParaUsarFichero = false)
        {
            String nombreArchivo = GenerateTempFilename();
            // The extra suffix is added only for interop, so the converted file can take the plain
            // temp name.
            string extensionPlantilla = UsarExcelInterop ? ".temp":"";
            try
            {
                // The using block closes the file before any conversion or opening, so the next
                // step gets a complete file.
                using (FileStream file = new FileStream(nombreArchivo+extensionPlantilla, FileMode.Create, FileAccess.ReadWrite)) {
                    Exportar(datos, columnas, file);
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.Message.ToString() + "  " + ex.StackTrace.ToString(), LogManager.MessageType.ERROR);
                return false;
            }
            // Convertimos a xlsx
            if ((UsarExcelInterop && ExcelBuilder.convertirAExcel(nombreArchivo+extensionPlantilla, nombreArchivo)) || !UsarExcelInterop)
            {
                // Abrimos el fichero
                if (!exportarParaUsarFichero)
                    AbrirFicheroExcel(nombreArchivo);
                else
                    RutaExcelExportado = nombreArchivo;
                // Reached when the interop conversion succeeded, or always on EPPlus. The file is
                // either opened in its associated application or has its path stored in
                // RutaExcelExportado for the caller.
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Exports every column of datos, in ordinal order, with no explicit column list.
        /// </summary>
        public static bool Exportar(DataTable datos, bool exportarParaUsarFichero = false)
        {
            return Exportar(datos, null, exportarParaUsarFichero);
        }

        /// <summary>
        /// Fills a copy of the template at excel.RutaPlantillaBase, starting at excel.FilaInicial
        /// and excel.ColInicial, and saves it to rutaFicheroTemp. Without a path, a generated temp
        /// name is used. The template itself is never opened for writing.
        /// </summary>
        public static bool ExportarUsandoPlantillaExcel(DataTable datos, ExcelExportacion excel, string rutaFicheroTemp = null, List<CeldaExcel> listaCeldas = null)
        {
            ExcelBuilderEPPlus excelepp = null;
            try
            {
                rutaFicheroTemp = rutaFicheroTemp ?? GenerateTempFilename();

                // copiamos base a temporal
                var rutaFicheroBase = excel.RutaPlantillaBase;
                // The copy keeps the template's file name inside the temp folder and overwrites
                // any earlier copy there.
                var rutaFicheroBaseTemporal = Path.Combine(Path.GetTempPath(), Path.GetFileName(rutaFicheroBase));
                File.Copy(rutaFicheroBase, rutaFicheroBaseTemporal, true);
                
                // cargamos el fichero con EPPlus
                using (FileStream filestream = new FileStream(rutaFicheroBaseTemporal, FileMode.Open, FileAccess.ReadWrite))
                {
                    // No default sheets are added; the template's first worksheet receives the
                    // data.
                    excelepp = new ExcelBuilderEPPlus(filestream, false, excel.FilaInicial, excel.ColInicial);

                    // Escribimos los nombres de las columnas
                    if (excel.InsertarCabeceras)
                    {
                        var cebeceras = new List<object>();
                        foreach (DataColumn columna in datos.Columns)
                            cebeceras.Add(columna.ColumnName);
                        // Headers here use ColumnName rather than Caption and are written without
                        // styling.
                        excelepp.escribirNombresColumnas(cebeceras, false);
                    }

                    foreach (DataRowView fila in datos.DefaultView)
                    {
                        // Montamos la lista de valores
                        var linea = new List<object>();

                        // Values follow the table's column ordinal order, matching the headers
                        // above.
                        foreach (DataColumn columna in datos.Columns)
                            linea.Add(FormatearValor(fila[columna.ColumnName]));

                        // Escribimos la fila
                        excelepp.escribirFila(linea);
                    }

                    if (listaCeldas != null)
                    {
                        // escribimos las celdas especiales
                        foreach (var celda in listaCeldas)
                        {
                            // Special cells use absolute sheet coordinates, do not move the row
                            // cursor, and are written after the rows. They overwrite whatever data
                            // landed in the same cells.
                            excelepp.escribirCelda(celda.Fila, celda.Col, celda.Valor);
                        }
                    }

                    // The copy's stream is closed before GuardarComo, which writes the workbook to
                    // a different path.
                    filestream.Close();

                    // guardamos
                    excelepp.GuardarComo(rutaFicheroTemp);
                }                     
                
                return true;
            }
            catch (Exception ex)
            {
                // Unlike the other exporters, this one logs through RecordError with a fixed
                // message.
                LogManager.RecordError("Error al exportar usando plantilla Excel", ex);
                return false;
            }
        }

        /// <summary>
        /// Writes an income report grouped by responsible user, always through EPPlus. datos holds
        /// one row per invoice; tablaConceptos holds concept lines with idfactura, tipocuenta and
        /// salidaeuro. Fees and expenses are summed per invoice and placed under each invoice row,
        /// with a totals row after each user's block.
        /// </summary>
        public static bool ExportarListadoFacturasAgrupadoUsuario(DataTable datos, Stream stream, DataTable tablaConceptos)
        {                    
            ExcelBuilderEPPlus excelEpp = null;
            var columnas = new List<Columna>();
            // The header texts here also drive the value switch below, so renaming one without the
            // matching case label makes that column export empty. The indice values are not used
            // to read data in this method.
            columnas.Add(CrearColumna("Factura", 40, 1));
            columnas.Add(CrearColumna("Fecha", 10, 2, TipoColumna.Fecha));
            columnas.Add(CrearColumna("Cliente", 50, 3));
            columnas.Add(CrearColumna("Expediente", AnchoColumnasEPP, 4));
            columnas.Add(CrearColumna("Responsable", 40, 5));
            columnas.Add(CrearColumna("Honorarios", AnchoColumnasEPP, 6, TipoColumna.Dinero));
            columnas.Add(CrearColumna("Gastos", AnchoColumnasEPP, 7, TipoColumna.Dinero));
            columnas.Add(CrearColumna("Total Ingresos", AnchoColumnasEPP, 8, TipoColumna.Dinero));

            // GroupBy keeps the order in which each user first appears, and Count is the number of
            // invoice rows for that user. Rows with a null codsubusu make Field<int> throw before
            // the try block.
            var gruposUsuarios = datos.AsEnumerable().GroupBy(row => new
            {
                CodSubUsu = row.Field<int>("codsubusu"),
                NombreUsu = row.Field<string>("nomsubusu"),
            }).Select(grp => new
            {                
                CodSubUsu = grp.Key.CodSubUsu,
                NombreUsu = grp.Key.NombreUsu,
                Count = grp.Count(),
            }).ToList();

            // Both maps are keyed by invoice key and accumulate salidaeuro, so several concept
            // lines for one invoice add up. For example, lines of 100 and 50 give 150.
            var dictHonorariosPorFactura = new Dictionary<string, decimal>();
            var dictGastosPorFactura = new Dictionary<string, decimal>();

            // recorremos tabla de conceptos y extraemos datos de honorarios y gastos
            foreach (var row in tablaConceptos.Rows)
            {
                var dsrow = row as DataRow;
                // idfactura must use the same number_year_user_series form that is built for each
                // invoice row below, or its amounts are never found.
                var clave = dsrow.Field<string>("idfactura");
                
                // Only the tipocuenta values HONORARIO and GASTO count; any other concept type is
                // ignored.
                if (dsrow.Field<string>("tipocuenta") == "HONORARIO")
                {
                    if (dictHonorariosPorFactura.ContainsKey(clave))
                        dictHonorariosPorFactura[clave] += dsrow.Field<decimal>("salidaeuro");
                    else
                        dictHonorariosPorFactura.Add(clave, dsrow.Field<decimal>("salidaeuro"));
                }
                else if (dsrow.Field<string>("tipocuenta") == "GASTO")
                {
                    if (dictGastosPorFactura.ContainsKey(clave))
                        dictGastosPorFactura[clave] += dsrow.Field<decimal>("salidaeuro");
                    else
                        dictGastosPorFactura.Add(clave, dsrow.Field<decimal>("salidaeuro"));
                }                            

            }

            try
            {
                // Cargamos el builder
                excelEpp = new ExcelBuilderEPPlus(stream);

                List<object> cebeceras = new List<object>();
                List<int> indicesColumnas = new List<int>();

                if (columnas != null)
                {
                    int iColEpp = 1;
                    foreach (Columna columna in columnas)
                    {
                        excelEpp.crearColumna(iColEpp++, columna.ancho, columna.tipo);
                        cebeceras.Add(columna.cabecera);
                        indicesColumnas.Add(columna.indice);
                    }

                }

                // Título
                excelEpp.escribirTitulo("Informe de Ingresos Facturados en Excel", columnas.Count);

                // Nombres de las columnas
                excelEpp.escribirNombresColumnas(cebeceras,true);

                // First user's name row: bold, grey, not centred, and styled across all report
                // columns.
                excelEpp.escribirFila(new List<object>() { gruposUsuarios[0].NombreUsu }, true, columnas.Count, true, true, false);
                // Running position inside the current user's group; the loop assumes DefaultView
                // yields each user's rows consecutively, in the same order as gruposUsuarios.
                var indiceUsuario = 0;
                var filasPorUsuario = 0;

                // fila de totales
                var totalHonsPorUsuario = 0.0m;
                var totalGastosPorUsuario = 0.0m;
                // Starts at zero, like the two totals above.
                var totalPorUsuario = totalHonsPorUsuario + totalGastosPorUsuario;


                // Escribimos las filas
                foreach (DataRowView fila in datos.DefaultView)
                {
                    // Per row: values are built, written unstyled, then filasPorUsuario is
                    // compared with the group's Count. When they match, a totals row is written
                    // with the label in column 1, nulls in columns 2 to 5, and the three sums
                    // under Honorarios, Gastos and Total Ingresos. The next user's name row
                    // follows.
                    cebeceras = new List<object>();           
                    
                    // numfactura + año + codusuario
                    var claveFactura = fila["inumfactura"].ToString() + "_"
                        + fila["yearfact"].ToString() + "_"
                        + fila["codsubusu"].ToString() + "_"
                        + fila["serie"].ToString();

                    // The value is chosen by header text, so the report columns can be reordered
                    // in the list above without changing this switch.
                    foreach (var col in columnas)
                    {
                        switch (col.cabecera)
                        {
                            case "Factura":
                                // Invoice label as serie-yearfact/inumfactura, for example A-Y/15.
                                cebeceras.Add(fila["serie"] + "-" + fila["yearfact"] + "/" + fila["inumfactura"]);
                                break;
                            case "Fecha":
                                cebeceras.Add(fila["fecha"]);
                                break;
                            case "Cliente":
                                cebeceras.Add(fila["nombrecli"]);                                
                                break;
                            case "Expediente":
                                cebeceras.Add(fila["tipoexp"] + "-" + fila["iyearexpediente"] + "/" + fila["inumexpediente"]);
                                break;
                            case "Responsable":
                                cebeceras.Add(fila["nomsubusu"]);                                
                                break;
                            case "Honorarios":

                                // Missing amounts export as the integer 0 and add nothing to the
                                // user's totals.
                                if (dictHonorariosPorFactura.Keys.Contains(claveFactura))
                                {
                                    cebeceras.Add(dictHonorariosPorFactura[claveFactura]);
                                    totalHonsPorUsuario += dictHonorariosPorFactura[claveFactura];
                                }
                                else
                                    cebeceras.Add(0);
                                    break;
                            case "Gastos":
                                if (dictGastosPorFactura.Keys.Contains(claveFactura))
                                {
                                    cebeceras.Add(dictGastosPorFactura[claveFactura]);
                                    totalGastosPorUsuario += dictGastosPorFactura[claveFactura];
                                }
                                else
                                    cebeceras.Add(0);
                                break;
                            case "Total Ingresos":
                                // The invoice total is recomputed from both maps, so it equals the
                                // Honorarios value plus the Gastos value shown on the same row.
                                var totalFactura = 0.0m;
                                totalFactura += dictHonorariosPorFactura.Keys.Contains(claveFactura) ? 
                                    dictHonorariosPorFactura[claveFactura] : 0m;

                                totalFactura += dictGastosPorFactura.Keys.Contains(claveFactura) ? 
                                    dictGastosPorFactura[claveFactura] : 0m;
                                cebeceras.Add(totalFactura);
                                totalPorUsuario += totalFactura;
                                break;
                            default:
                                cebeceras.Add(String.Empty);
                                break;
                        }
                    }                    
                  
                    // Escribimos la fila 
                    excelEpp.escribirFila(cebeceras,false, null, true, true, true);

                    // los usuarios están ordenados por la factura
                    if (++filasPorUsuario == gruposUsuarios[indiceUsuario].Count)
                    {
                        // si llegamos al final del grupo de registros para un usuario escribimos el total

                        // fila de totales
                        excelEpp.escribirFila(
                            new List<object>() { 
                                "Total " + gruposUsuarios[indiceUsuario].NombreUsu,
                                null, null, null, null, // relleno de columnas vacías
                                totalHonsPorUsuario, 
                                totalGastosPorUsuario, 
                                totalPorUsuario}
                            , true, columnas.Count, true,false,false);

                        
                        // reseteamos los valores de totales
                        totalHonsPorUsuario = decimal.Zero;
                        // All three sums restart at zero, so each totals row covers only its own
                        // user's invoices.
                        totalGastosPorUsuario = decimal.Zero;
                        totalPorUsuario = decimal.Zero;

                        // The row counter restarts for the next group.
                        filasPorUsuario = 0;
                        // The name row is written only if another user follows, so the report ends
                        // on the last user's totals row.
                        if (++indiceUsuario < gruposUsuarios.Count)
                        {
                            excelEpp.escribirFila(new List<object>() { gruposUsuarios[indiceUsuario].NombreUsu }, true, columnas.Count, true, true, false);
                        }
                    }
                }


                // Saves the package into the stream given to the builder; the caller keeps
                // ownership of the stream.
                excelEpp.Guardar();

                return true;
            }
            catch (Exception ex)
            {
                // Same logging and false return as the generic exporter.
                LogManager.RecordMessage(ex.Message.ToString() + "  " + ex.StackTrace.ToString(), LogManager.MessageType.ERROR);
                return false;
            }
                
            
            

        }

        /// <summary>
        /// Builds a report column; tipo defaults to Automático, which leaves the cell format unset.
        /// </summary>
        private static Columna CrearColumna(string cabecera, int ancho, int indice, TipoColumna tipo = TipoColumna.Automático)
        {
            return new Columna
            {
                cabecera = cabecera,
                ancho = ancho,
                indice = indice,
                tipo = tipo
            };
        }

        /// <summary>
        /// Exports every column of datos into a new in-memory stream and puts it in the session
        /// under ExportStreame, with type xls. The stream is stored even when the export failed.
        /// </summary>
        public static void ExportarWeb(DataTable datos, HttpContext Context) {
           
            // Inicializamos el stream a devolver
            MemoryStream stream = new MemoryStream();

            // Cargamos la lista de columnas
            List<ExportadorExcel.Columna> columnas = null;            
                        
            try
            {
                    // Ejecutamos la exportación
                    Exportar(datos, columnas, stream);
                                    
            }
            catch (Exception ex)
            {                
                // Exportar already catches its own failures, so this handler only sees errors
                // raised outside it.
                LogManager.RecordMessage(ex.Message.ToString() + "  " + ex.StackTrace.ToString(), LogManager.MessageType.ERROR);
            }
            
            // Devolvemos el resultado
            Context.Session["ExportStreame"] = stream;
            // The type value is set to xls whichever back end produced the stream.
            Context.Session["type"] = "xls";
        }

        /// <summary>
        /// Opens the exported file with the shell, passing -t as an argument. Nothing happens if
        /// the path does not exist.
        /// </summary>
        public static void AbrirFicheroExcel(string ruta)
        {
            if (File.Exists(ruta))
            {
                Process proceso = new Process();
                proceso.StartInfo.FileName = ruta;
                proceso.StartInfo.Arguments = "-t";
                proceso.Start();
            }
        }
               

        /// <summary>
        /// Describes one exported column: its header text, width, source column ordinal (-1 for an
        /// empty column) and cell format.
        /// </summary>
        public struct Columna
        {
            public string cabecera { get; set; }
            public int ancho { get; set; }
            public int indice { get; set; }
            public TipoColumna tipo { get; set; }
        }
        /// <summary>
        /// Only Fecha, Hora, Tiempo and Dinero get a number format in crearColumna. Imagen, Numero
        /// and Automático leave the cell format unset.
        /// </summary>
        public enum TipoColumna
        {
            Automático = 0,
            Fecha,
            Hora,
            Tiempo,
            Dinero,
            Imagen,
            Numero,
            /// <summary>
            /// These aliases share values with Automático and Dinero, so the switch treats them the
            /// same.
            /// </summary>
            None = Automático,
            Moneda = Dinero
        }
        /// <summary>
        /// Null and DBNull become an empty string and booleans become Sí or No; all other values
        /// pass through unchanged, so dates and numbers keep their type in EPPlus cells.
        /// </summary>
        protected static Object FormatearValor(object valor)
        {
            if ((valor == null) || (valor == DBNull.Value))
                return "";
            else if (valor is Boolean)
                return ((Boolean)valor) ? "Sí" : "No";
            else
                return valor;
        }


    }


    /// <summary>
    /// Wraps an EPPlus package and writes every row and style to the first worksheet,
    /// Worksheets[1]. It keeps a row cursor that only moves forward.
    /// </summary>
    public class ExcelBuilderEPPlus
    {
        OfficeOpenXml.ExcelPackage excel = null;
        /// <summary>
        /// FilaActual is the sheet row the next escribirFila writes to. ColInicial is where its
        /// values start.
        /// </summary>
        int FilaActual = 1;
        int ColInicial = 1;

        /// <summary>
        /// By default three empty sheets are added; pass false when the stream already holds a
        /// workbook, as a template does.
        /// </summary>
        public ExcelBuilderEPPlus(Stream stream, bool crearHojasPorDefecto = true, int filaInicial = 1,int colinicial = 1)
        {
            excel = new OfficeOpenXml.ExcelPackage(stream);

            if (crearHojasPorDefecto)
            {
                CrearWorkSheet("Hoja1");
                CrearWorkSheet("Hoja2");
                CrearWorkSheet("Hoja3");
            }
            
            // Sheet coordinates are 1-based, so values below 1 are raised to 1.
            FilaActual = Math.Max(filaInicial,1);
            ColInicial = Math.Max(colinicial, 1);
        }

        private OfficeOpenXml.ExcelWorksheet CrearWorkSheet(string nombre)
        {
            // Every new sheet uses Arial 10 for all cells, unless a cell is styled otherwise.
            var worksheet = excel.Workbook.Worksheets.Add(nombre);

            // por defecto ponemos la fuente Arial
            worksheet.Cells.Style.Font.Name = "Arial";
            worksheet.Cells.Style.Font.Size = 10;
            return worksheet;
        }

        private void CambiarEstiloBorde(OfficeOpenXml.Style.ExcelBorderItem borde)
        {
            // Thin black line, used for all four sides of styled cells.
            borde.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            borde.Color.SetColor(System.Drawing.Color.Black);
        }

        /// <summary>
        /// Sets a column's width and, for some types, a number format applied to the whole column.
        /// </summary>
        public void crearColumna(int posicion, int anchoColumna, ExportadorExcel.TipoColumna tipo = ExportadorExcel.TipoColumna.Automático)
        {
            var fila = excel.Workbook.Worksheets[1];
            var columna = fila.Column(posicion);
            columna.Width = anchoColumna;
            String formatoEntero = null;
            switch (tipo)
            {
                case ExportadorExcel.TipoColumna.Fecha:
                    formatoEntero = "dd/MM/yyyy";
                    break;
                case ExportadorExcel.TipoColumna.Hora:
                    formatoEntero = "HH:mm:ss";
                    break;
                case ExportadorExcel.TipoColumna.Tiempo:
                    // Bracketed hours keep counting beyond 24, for durations rather than times of
                    // day.
                    formatoEntero = "[HH]:mm:ss";
                    break;
                case ExportadorExcel.TipoColumna.Dinero:
                    // Two decimals, thousands separator and a euro sign.
                    formatoEntero = @"#,##0.00 €";
                    break;
                default:
                    break;
            }
            if (formatoEntero != null)
                columna.Style.Numberformat.Format = formatoEntero;                
        }

        /// <summary>
        /// Creates numero columns from position 1 with the same width. tipos may be shorter than
        /// numero; columns past its end get Automático.
        /// </summary>
        public void crearColumnas(int numero, List<ExportadorExcel.TipoColumna> tipos = null, int anchoColumna = 20)
        {
            for (int i =0; i < numero; i++)
                crearColumna(i + 1, anchoColumna, (tipos != null && tipos.Count > i) ? tipos[i] : ExportadorExcel.TipoColumna.Automático);

            // Estilamos
            var fila = excel.Workbook.Worksheets[1];
            // Styles the cursor row (the header row when called before any write) across the new
            // columns, without moving the cursor.
            var celdas = fila.Cells[FilaActual,1, FilaActual, numero];            
            // Clears the column number format on these cells, so a date or money header text is
            // not formatted as a value.
            celdas.Style.Numberformat.Format = "";
            celdas.Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
            celdas.Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
            celdas.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.Silver);
            CambiarEstiloBorde(celdas.Style.Border.Top);
            CambiarEstiloBorde(celdas.Style.Border.Right);
            CambiarEstiloBorde(celdas.Style.Border.Bottom);
            CambiarEstiloBorde(celdas.Style.Border.Left);
        }

        public void escribirNombresColumnas(List<Object> fila, bool aplicarEstilo= false)
        {
            // Header names are an ordinary row, so they advance the cursor like any data row.
            escribirFila(fila, aplicarEstilo);
        }

        /// <summary>
        /// Styles columns 1 to columnaFinal of the cursor row. It is called before the cursor
        /// advances, so it always styles the row just written.
        /// </summary>
        private void AplicarEstiloFilaActual(int columnaFinal, bool bold, bool gris, bool centrado)
        {
            var fila = excel.Workbook.Worksheets[1];
            // The range always starts at column 1, even when ColInicial is larger.
            var celdas = fila.Cells[FilaActual, 1, FilaActual, columnaFinal];
            celdas.Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;

            if (centrado)
                celdas.Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;

            if (gris)
                celdas.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.Silver);
            else
                celdas.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.White);
            if (bold)
                celdas.Style.Font.Bold = true;

            CambiarEstiloBorde(celdas.Style.Border.Top);
            CambiarEstiloBorde(celdas.Style.Border.Right);
            CambiarEstiloBorde(celdas.Style.Border.Bottom);
            CambiarEstiloBorde(celdas.Style.Border.Left);
        }

        /// <summary>
        /// Writes three rows, each merged from column 1 to columnaFinalMerge: a blank row, the
        /// title in bold and centred on white, and another blank row.
        /// </summary>
        public void escribirTitulo(string titulo, int columnaFinalMerge)
        {
            var worksheet = excel.Workbook.Worksheets[1];

            // The merge is set before each write, while FilaActual still points at the row being
            // written.
            worksheet.Cells[FilaActual, 1, FilaActual, columnaFinalMerge].Merge = true;
            escribirFila(new List<object>() { String.Empty});

            worksheet.Cells[FilaActual, 1, FilaActual, columnaFinalMerge].Merge = true;
            // Arguments: styled, across columnaFinalMerge columns, bold, not grey; centring keeps
            // its default of true.
            escribirFila(new List<object>() { titulo },true, columnaFinalMerge, true,false);


            worksheet.Cells[FilaActual, 1, FilaActual, columnaFinalMerge].Merge = true;
            escribirFila(new List<object>() { String.Empty });

        }

        /// <summary>
        /// Writes each value from ColInicial rightwards on the cursor row, optionally styles it,
        /// then moves to the next row. Without aplicarEstilo, the bold, gris and centrado flags are
        /// ignored.
        /// </summary>
        public void escribirFila(List<Object> valores, bool aplicarEstilo = false, int? columnaFinal = null, bool bold = true, bool gris = true, bool centrado = true)
        {

            var fila = excel.Workbook.Worksheets[1];

            for (int i = 0; i < valores.Count; i++)
            {   
                // Null values still overwrite the cell, as in the blank columns of the invoice
                // totals rows.
                fila.Cells[FilaActual, ColInicial + i].Value = valores[i];
                                
            }

            if (aplicarEstilo)
                AplicarEstiloFilaActual(columnaFinal ?? valores.Count, bold, gris, centrado);
                        
            // The cursor advances even for an empty list, leaving a blank row.
            FilaActual++;
        }

        /// <summary>
        /// Writes one cell at absolute coordinates and leaves the row cursor untouched.
        /// </summary>
        public void escribirCelda(int fila, int columna, string valor)
        {
            var worksheet = excel.Workbook.Worksheets[1];
            worksheet.Cells[fila, columna].Value = valor;
        }

        public void Guardar()
        {
            // Writes the package to the stream it was created with.
            excel.Save();
        }

        public void GuardarComo(string ruta)
        {
            // Writes the package to a file at ruta instead of the original stream.
            excel.SaveAs(new FileInfo(ruta));            
        }
    }
}

/*
 * Builds DevExpress report layouts in code. It binds a copy of a DataTable as the report's data,
 * adds bands, registers two named row styles, and turns column definitions into a header table
 * plus a bound detail table. crearTablaGrid refers by name to the styles that EstiloFilas
 * registers, and it places its tables in the ReportHeader and Detail bands, which must already
 * exist. crearTabla, crearLabel and crearImagen place standalone tables, labels and pictures in a
 * chosen band; CeldasValores carries per-cell text, alignment and padding for crearTabla.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;

namespace Modelo.Auxiliar
{
    public static class ConversorReport
    {
        /// <summary>
        /// Describes one column for crearTablaGrid: header is the caption, name is the DataTable
        /// column to bind, and visible decides whether a cell pair is emitted at all.
        /// </summary>
        public class ColumnaReport
        {
            public string header;
            public string name;
            public bool visible;

            public ColumnaReport(string header, string name, bool visible)
            {
                this.header = header;
                this.name = name;
                this.visible = visible;
            }
        }

        /// <summary>
        /// Función que rellena el dataSource del report pasado como argumento con un datatable
        /// </summary>
        /// <param name="report"></param>
        /// <param name="datatable"></param>
        public static void RellenarDataSet(XtraReport report, DataTable datatable)
        {
            //datatable a datasource
            DataSet datos = new DataSet();
            datos.DataSetName = "Datos";
            DataTable tableDatos = new DataTable();
            // Adds a copy, so the report does not follow later edits to the caller's table, and
            // the caller's table is not attached to this DataSet.
            datos.Tables.Add(datatable.Copy());
            report.DataSource = datos;
            // Points DataMember at the copied table by its own name, so report bindings resolve
            // against that table.
            report.DataMember = ((DataSet)report.DataSource).Tables[0].TableName;

        }

        /// <summary>
        /// Método para crear 3 segmentos al Report pasado como argumento.
        /// </summary>
        /// <param name="report"></param>
        public static void CrearSegmentos(XtraReport report)
        {
            //Cabecera
            PageHeaderBand bandCabecera = new PageHeaderBand();
            // All three bands start 20 units high.
            bandCabecera.Height = 20;

            //centro
            DetailBand bandCentro = new DetailBand();
            bandCentro.Height = 20;

            //final
            ReportFooterBand bandFinal = new ReportFooterBand();
            bandFinal.Height = 20;

            //add a los segmentos del report
            report.Bands.AddRange(new Band[] { bandCabecera, bandCentro, bandFinal });
        }

        /// <summary>
        /// Método para añadir estilo a las filas par e impar.
        /// </summary>
        /// <param name="report"></param>
        /// <param name="ColorfilaImpar"></param>
        /// <param name="ColorfilaPar"></param>
        public static void EstiloFilas(XtraReport report, Color ColorfilaImpar, Color ColorfilaPar)
        {
            //estilo filas impar
            XRControlStyle estiloFilaImpar = new XRControlStyle();
            estiloFilaImpar.BackColor = ColorfilaImpar;
            // UseBackColor makes the style's colour apply; UseBorders false leaves each cell's own
            // Borders, as set in crearTablaGrid, in effect.
            estiloFilaImpar.StyleUsing.UseBackColor = true;
            estiloFilaImpar.StyleUsing.UseBorders = false;
            //Nombre
            estiloFilaImpar.Name = "estiloImpar";

            //estilo filas par
            XRControlStyle estiloFilasPar = new XRControlStyle();
            estiloFilasPar.BackColor = ColorfilaPar;
            estiloFilasPar.StyleUsing.UseBackColor = true;
            estiloFilasPar.StyleUsing.UseBorders = false;
            //Nombre
            estiloFilasPar.Name = "estiloPar";

            //add estilos al report
            report.StyleSheet.AddRange(new XRControlStyle[] { estiloFilaImpar, estiloFilasPar });
        }

        /// <summary>
        /// Takes data and columns straight from a DataGridView; its DataSource must be a DataTable,
        /// otherwise the cast throws InvalidCastException.
        /// </summary>
        public static void crearTablaGrid(XtraReport report, DataGridView grid)
        {
            crearTablaGrid(report, (DataTable)grid.DataSource, (DataGridViewColumnCollection)grid.Columns);
        }

        public static void crearTablaGrid(XtraReport report, DataTable datatable, DataGridViewColumnCollection Columnas, int columnaIni = 0, int columnaFin = 0, int? numeroColumnaFija = null)
        {
            List<ColumnaReport> columnas = new List<ColumnaReport>();
            List<string> campos = new List<string>();
            // Keeps grid column order, so columnaIni, columnaFin and numeroColumnaFija are grid
            // column positions.
            foreach (DataGridViewColumn columna in Columnas)
                columnas.Add(new ConversorReport.ColumnaReport(columna.HeaderText, columna.Name, columna.Visible));

            crearTablaGrid(report, datatable, columnas, columnaIni, columnaFin, numeroColumnaFija);
        }

        /// <summary>
        /// Copies the data into the report as RellenarDataSet does, then builds a one-row header
        /// table and a one-row detail table whose cells bind to the named columns in the range
        /// [columnaIni, columnaFin).
        /// </summary>
        public static void crearTablaGrid(XtraReport report, DataTable datatable, List<ColumnaReport> columnas, int columnaIni = 0, int columnaFin = 0, int? numeroColumnaFija = null)
        {
            DataSet datos = new DataSet();
            datos.DataSetName = "Datos";
            DataTable tableDatos = new DataTable();
            datos.Tables.Add(datatable.Copy());
            report.DataSource = datos;
            report.DataMember = ((DataSet)report.DataSource).Tables[0].TableName;

            // A columnaFin of 0 means "through the last column".
            if (columnaFin == 0)
                columnaFin = columnas.Count;

            int cantidadColumnas = columnaFin - columnaIni;

            // Example: page width 850 and margins 100 + 100 leave 650; with columns 0 to 5, each
            // cell is 650 / 5 = 130. Hidden columns in the range still count in the divisor, the
            // fixed column does not, and integer division drops any remainder.
            int anchoCelda = (report.PageWidth - (report.Margins.Left + report.Margins.Right)) / cantidadColumnas;

            XRTable table = new XRTable();
            table.Height = 20;
            table.Width = (report.PageWidth - (report.Margins.Left + report.Margins.Right));
            XRTableRow rowHeader = new XRTableRow();
            rowHeader.Width = table.Width;
            table.Rows.Add(rowHeader);
            // The BeginInit/EndInit pairs around cell creation group the layout changes of both
            // tables until all cells are added.
            table.BeginInit();

            XRTable tableDetail = new XRTable();
            tableDetail.Height = 20;
            tableDetail.Width = report.PageWidth - (report.Margins.Left + report.Margins.Right);

            XRTableRow rowTable = new XRTableRow();
            rowTable.Width = tableDetail.Width;
            tableDetail.Rows.Add(rowTable);
            // These names must match the styles registered by EstiloFilas; detail rows then
            // alternate background colours.
            tableDetail.EvenStyleName = "estiloPar";
            tableDetail.OddStyleName = "estiloImpar";
            tableDetail.BeginInit();

            //parámetro opcional columnaFija: columnas que queremos que salgan siempre en el reporte (al principio)
            if (numeroColumnaFija != null)
            {
                // The fixed column is emitted before the range and only if it is visible. If its
                // index also lies inside the range, it is emitted a second time by the loop below.
                if (columnas[(int)numeroColumnaFija].visible)
                {
                    XRTableCell cellHeader = new XRTableCell();
                    cellHeader.Width = anchoCelda;
                    cellHeader.Text = columnas[(int)numeroColumnaFija].header;
                    cellHeader.TextAlignment = TextAlignment.MiddleCenter;
                    XRTableCell cellDetail = new XRTableCell();
                    cellDetail.Width = anchoCelda;
                    // Each grid column's Name must be a column of the table; the binding uses that
                    // column's ColumnName.
                    cellDetail.DataBindings.Add("Text", null, datos.Tables[0].Columns[columnas[(int)numeroColumnaFija].name].ColumnName);
                    cellDetail.TextAlignment = TextAlignment.MiddleCenter;

                    // Column 0 gets no right border, because the next cell's header draws its left
                    // edge with BorderSide.All and its detail cell with a left border, so the
                    // shared edge is drawn only once.
                    if (numeroColumnaFija == 0)
                    {
                        cellHeader.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom;
                        cellDetail.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom;
                    }
                    else
                    {
                        cellHeader.Borders = DevExpress.XtraPrinting.BorderSide.All;
                        cellDetail.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right;
                    }

                    //rellenamos la cabecera, row y el detail table
                    rowHeader.Cells.Add(cellHeader);
                    rowTable.Cells.Add(cellDetail);
                }
            }

            // Only visible columns add cells, so the emitted cells can take up less than the full
            // table width.
            for (int i = columnaIni; i < columnaFin; i++)
            {
                if (columnas[i].visible)
                {
                    XRTableCell cellHeader = new XRTableCell();
                    cellHeader.Width = anchoCelda;
                    cellHeader.Text = columnas[i].header;
                    cellHeader.TextAlignment = TextAlignment.MiddleCenter;
                    XRTableCell cellDetail = new XRTableCell();
                    cellDetail.Width = anchoCelda;
                    cellDetail.DataBindings.Add("Text", null, datos.Tables[0].Columns[columnas[i].name].ColumnName);
                    cellDetail.TextAlignment = TextAlignment.MiddleCenter;

                    // Same border rule as the fixed column, keyed on the grid position i rather
                    // than on the emitted cell count.
                    if (i == 0)
                    {
                        cellHeader.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom;
                        cellDetail.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom;
                    }
                    else
                    {
                        cellHeader.Borders = DevExpress.XtraPrinting.BorderSide.All;
                        cellDetail.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right;
                    }

                    //rellenamos la cabecera, row y el detail table
                    rowHeader.Cells.Add(cellHeader);
                    rowTable.Cells.Add(cellDetail);
                }
            }

            table.EndInit();
            tableDetail.EndInit();

            // The header table sits 20 units below the ReportHeader band's current height; for a
            // band 50 high, y = 70. CrearSegmentos adds no ReportHeader band, so callers must add
            // one first.
            table.LocationF = new PointF(0, report.Bands[BandKind.ReportHeader].Height + 20);
            report.Bands[BandKind.ReportHeader].Controls.Add(table);
            report.Bands[BandKind.Detail].Controls.Add(tableDetail);

        }

        /// <summary>
        /// Builds a numeroFilas × numeroColumnas.Count grid. numeroColumnas maps each column index,
        /// counted from 0 without gaps, to a percentage of the table width. The table width is
        /// porcentajeAnchoTabla percent of the printable width. Example: printable width 650 at 50%
        /// gives 325, and {0:30, 1:70} gives cells 97 and 227 after integer division. Passing null
        /// explicitly for altoTabla, porcentajeAnchoTabla or alingCelda throws
        /// InvalidOperationException at the casts.
        /// </summary>
        public static void crearTabla(XtraReport report, BandKind segmento, Dictionary<int, int> numeroColumnas, int numeroFilas, System.Drawing.Point localizacion, List<CeldasValores> valoresTexto, int? altoTabla = 100, int? porcentajeAnchoTabla = 100, TextAlignment? alingCelda = TextAlignment.MiddleCenter)
        {
            XRTable tablaXr = new XRTable();
            tablaXr.Height = (int)((int)altoTabla);
            tablaXr.Width = (report.PageWidth - (report.Margins.Left + report.Margins.Right)) * (int)porcentajeAnchoTabla / 100;
            tablaXr.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right;
            tablaXr.Location = localizacion;
            tablaXr.BeginInit();

            for (int filas = 0; filas < numeroFilas; filas++)
            {
                //crear fila
                XRTableRow row = new XRTableRow();
                row.Width = tablaXr.Width;
                tablaXr.Rows.Add(row);

                for (int columna = 0; columna < numeroColumnas.Count; columna++)
                {
                    //crear celda
                    XRTableCell cell = new XRTableCell();
                    // numeroColumnas[columna] throws KeyNotFoundException if a key between 0 and
                    // Count-1 is missing.
                    cell.Width = tablaXr.Width * numeroColumnas[columna] / 100;
                    cell.TextAlignment = (TextAlignment)alingCelda;
                    cell.Padding = PaddingInfo.Empty.All;

                    //rellenar celdas con valoresTexto
                    if (valoresTexto != null)
                    {
                        // CeldasValores positions count from 1, hence the -1. For example, fila 1,
                        // columna 2 fills row 0, cell 1. When several entries match the same cell,
                        // the first one wins.
                        var celdas = valoresTexto.Where(i => i.columna - 1 == columna && i.fila - 1 == filas);
                        if (celdas.Count() > 0)
                        {
                            cell.Text = celdas.ToList()[0].texto;
                            // A matching entry replaces the default alignment; an entry with a
                            // null alineacion throws at this cast.
                            cell.TextAlignment = (TextAlignment)celdas.ToList()[0].alineacion;
                            // Padding is replaced only when the entry carries one; otherwise the
                            // cell keeps the empty padding set above.
                            if (celdas.ToList()[0].padding != null)
                                cell.Padding = (PaddingInfo)celdas.ToList()[0].padding;
                        }
                    }
                    row.Cells.Add(cell);
                }
            }

            tablaXr.EndInit();
            //añadir tabla al segmento
            report.Bands[segmento].Controls.Add(tablaXr);
        }

        /// <summary>
        /// Adds a label with the given name, text, position, size and font to the band segmento,
        /// which must already exist in the report.
        /// </summary>
        public static void crearLabel(XtraReport report, BandKind segmento, string id, string texto, Point localizacion,Size tamaño,Font fuente)
        {
            XRLabel label = new XRLabel();
            label.Location = localizacion;
            label.Name = id;
            label.Text=texto;
            label.Size = tamaño;
            label.Font = fuente;
            //añadir label al segmento
            report.Bands[segmento].Controls.Add(label);
        }

        /// <summary>
        /// Adds a picture box loading its image from rutaImagen through ImageUrl, sized from
        /// tamaño, with sizeMode deciding how the image fits (Normal by default).
        /// </summary>
        public static void crearImagen(XtraReport report, BandKind segmento, Point localizacion,Size tamaño, string rutaImagen, ImageSizeMode sizeMode = ImageSizeMode.Normal)
        {
            XRPictureBox pictureBox1 = new DevExpress.XtraReports.UI.XRPictureBox();
            pictureBox1.Sizing = sizeMode;
            pictureBox1.Location = localizacion;
            pictureBox1.ImageUrl = rutaImagen;
            pictureBox1.HeightF = tamaño.Height;
            pictureBox1.WidthF = tamaño.Width;
            //añadir imagen al segmento
            report.Bands[segmento].Controls.Add(pictureBox1);

        }
    }

    /// <summary>
    /// One cell value for crearTabla: 1-based column and row, text, and an optional alignment and
    /// padding that override the table defaults.
    /// </summary>
    public class CeldasValores
    {
        public int columna;
        public int fila;
        public string texto;
        public TextAlignment? alineacion;
        public PaddingInfo? padding;

        /// <summary>
        /// Clase para meter texto a un tabla
        /// </summary>
        /// <param name="columna"></param>
        /// <param name="fila"></param>
        /// <param name="texto"></param>
        /// <param name="alineacion"></param>
        /// <param name="padding"></param>
        public CeldasValores(int columna, int fila, string texto, TextAlignment? alineacion = TextAlignment.MiddleCenter,PaddingInfo? padding=null)
        {
            this.columna = columna;
            this.fila = fila;
            this.texto = texto;
            this.alineacion = alineacion;
            // Keeps padding null when none is given, so crearTabla can tell "not set" from an
            // explicit value.
            if (padding != null)
                this.padding = (PaddingInfo)padding;
            else
                this.padding = null;
        }
    }
}

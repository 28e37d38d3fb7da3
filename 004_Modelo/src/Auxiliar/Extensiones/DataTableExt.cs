/*
 * DataTable helpers that strip RTF from a string column in place, add a captioned column and sum a
 * column with Compute. It also renders a table as HTML, either as raw markup or as an HtmlTable
 * control styled by an optional EstiloTabla.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace Modelo.Auxiliar.Extensiones
{
    public static class DataTableExt
    {
        public static void LimpiarRTF(
            this System.Data.DataTable tabla,
            string columna)
        {
            // Debug.Assert runs only in debug builds. Release builds go straight to the loop.
            System.Diagnostics.Debug.Assert(tabla.Columns.Contains(columna),
                string.Format(
                    "La columna \"{0}\" no existe en la tabla.",
                    columna));
            System.Diagnostics.Debug.Assert(tabla.Columns[columna].DataType == typeof(string),
                "La columna tiene que ser de tipo string.");

            foreach (System.Data.DataRow fila in tabla.Rows)
            {
                // Each cell is overwritten with its plain-text conversion.
                fila[columna] = Conversores.RtfToText.convertirRtfToText(
                    fila.Field<string>(columna)); 
            }
        }

        public static void CrearColumna(this System.Data.DataTable tabla, Type tipo, string campo, string texto)
        {
            System.Data.DataColumn columna = new System.Data.DataColumn(campo, tipo);
            columna.Caption = texto;
            tabla.Columns.Add(columna);
        }

        /// <summary>
        /// Headers use the column names, not their captions, in bold td cells. DBNull cells render
        /// empty because DBNull.ToString returns an empty string.
        /// </summary>
        public static string ToHtmlString(this System.Data.DataTable tabla, bool cabeceras = true)
        {
            StringBuilder htmlTable = new StringBuilder();
            //Abrimos la tabla en html
            htmlTable.Append("<table border=\"1\" cellspacing=\"0\">");
            //Abrimos la cabecera de las columnas
            if (cabeceras)
            {
                htmlTable.Append("<thead>");
                htmlTable.Append("<tr>");
                for (int columna = 0; columna < tabla.Columns.Count; columna++)
                {
                    htmlTable.Append("<td>");
                    htmlTable.Append("<b>");
                    htmlTable.Append(tabla.Columns[columna].ColumnName);
                    htmlTable.Append("</b>");
                    htmlTable.Append("</td>");
                }
                htmlTable.Append("</tr>");
                //Cerramos la cabecera
                htmlTable.Append("</thead>");
            }
            //Abrimos el cuerpo de la tabla en html
            htmlTable.Append("<tbody>");
            //Creamos las las filas de la tabla
            for (int fila = 0; fila < tabla.Rows.Count; fila++)
            {
                htmlTable.Append("<tr>");
                for (int columna = 0; columna < tabla.Columns.Count; columna++)
                {
                    htmlTable.Append("<td>");
                    htmlTable.Append(tabla.Rows[fila][columna].ToString());
                    htmlTable.Append("</td>");
                }
                htmlTable.Append("</tr>");
            }
            //Cerramos el cuerpo de la tabla
            htmlTable.Append("</tbody>");
            //Cerramos la tabla
            htmlTable.Append("</table>");
            return htmlTable.ToString();
        }

        /// <summary>
        /// With no estilo the table gets border 1, bold header cells and no width. In the Inferior
        /// border mode the table border is 0 and each cell draws only a bottom line instead.
        /// </summary>
        public static System.Web.UI.HtmlControls.HtmlTable ToHtmlTable(this System.Data.DataTable tabla, Modelo.Correo.AuxiliarCorreo.EstiloTabla estilo = null)
        {
            //Creamos la tabla
            System.Web.UI.HtmlControls.HtmlTable htmlTable = new System.Web.UI.HtmlControls.HtmlTable();
            htmlTable.CellSpacing = 0;

            var bTipoBordeInferior = estilo?.tipoBorde == Modelo.Correo.AuxiliarCorreo.TipoBorde.Inferior;
            htmlTable.Border = bTipoBordeInferior ? 0 : 1;

            // With a null estilo the lifted comparison is false, so no width is set.
            if (estilo?.AnchoPixeles > 0)
            {
                htmlTable.Width = $"{estilo.AnchoPixeles}px";
            }

            //Creamos las columnas de la cabecera
            if (estilo?.cabeceras ?? true)
            {
                System.Web.UI.HtmlControls.HtmlTableRow htmlRow = new System.Web.UI.HtmlControls.HtmlTableRow();
                for (int i = 0; i < tabla.Columns.Count; i++)
                {
                    System.Web.UI.HtmlControls.HtmlTableCell tableCell = new System.Web.UI.HtmlControls.HtmlTableCell();
                    if (estilo?.estiloCeldaCabecera != null)
                        estilo.estiloCeldaCabecera.ForEach(css => tableCell.Style.Add(css.Key, css.Value));
                    else
                        tableCell.Style.Add("font-weight", "bold");
                    if (bTipoBordeInferior)
                    {
                        tableCell.Style.Add("border", "none");
                        tableCell.Style.Add("border-bottom", "1px solid black");
                    }
                    tableCell.InnerHtml = tabla.Columns[i].ColumnName;
                    htmlRow.Cells.Add(tableCell);

                }
                htmlTable.Rows.Add(htmlRow);
            }

            //Establecemos las filas
            for (int i = 0; i < tabla.Rows.Count; i++)
            {
                System.Web.UI.HtmlControls.HtmlTableRow htmlRow = new System.Web.UI.HtmlControls.HtmlTableRow();
                // The last row is treated as a footer only when estiloCeldaFooter is set. It then
                // takes the footer style instead of estiloCelda and, in Inferior mode, gets no
                // bottom line.
                var bEsUltimaFila = estilo?.estiloCeldaFooter != null && i == tabla.Rows.Count - 1;
                for (int j = 0; j < tabla.Columns.Count; j++)
                {
                    System.Web.UI.HtmlControls.HtmlTableCell tableCell = new System.Web.UI.HtmlControls.HtmlTableCell();
                    if (bEsUltimaFila)
                        estilo?.estiloCeldaFooter.ForEach(css => tableCell.Style.Add(css.Key, css.Value));
                    else if (estilo?.estiloCelda != null)
                        estilo?.estiloCelda.ForEach(css => tableCell.Style.Add(css.Key, css.Value));
                    if (bTipoBordeInferior)
                    {
                        tableCell.Style.Add("border", "none");
                        if (!bEsUltimaFila)
                            tableCell.Style.Add("border-bottom", "1px solid black");
                    }
                    tableCell.InnerHtml = tabla.Rows[i][j].ToString();
                    htmlRow.Cells.Add(tableCell);
                }
                htmlTable.Rows.Add(htmlRow);
            }

            return htmlTable;
        }

        // http://stackoverflow.com/questions/5209393/linq-way-to-sum-a-datatable-column
        // http://stackoverflow.com/questions/16647590/sum-datatable-column-with-condition
        // http://stackoverflow.com/questions/9802482/using-linq-to-select-one-column-from-a-datatable
        public static T Sumatorio<T>(this System.Data.DataTable tabla, string campo, string filtro = "")
        {
            // An empty filter sums every row. With no rows or only nulls Compute returns DBNull,
            // which becomes 0 of type T. Otherwise the boxed sum is unboxed straight to T, so T
            // must match the sum's type, for example decimal for a decimal column.
            var sumObject = tabla.Compute($"SUM({campo})", filtro);
            return (T) (sumObject is DBNull
                ? Convert.ChangeType(0, typeof(T))
                : sumObject);
        }
    }
}
